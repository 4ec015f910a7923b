using System;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Defines the kinds of events that may be sent by the controller object to the view
	/// object.
	/// </summary>
	public enum CgEventType
	{
		/// <summary>
		/// A non-functional sample event constant.       
		/// </summary>
		TestEvent,
	};
    
	/// <summary>
	/// A class derived from ViewEventArgs that is used in this application to pass information
	/// from the controller to the view.
	/// </summary>
	public class CgEventArgs : ViewEventArgs
	{
		/// <summary>
		/// The constructor for this object.
		/// </summary>
		/// <param name="EventType">Identifies the kind of event being passed.</param>
		/// <param name="EventPayload">An output parameter that can passed whatever the controller
		/// wants to pass to the view.</param>
		public CgEventArgs(CgEventType EventType, Object EventPayload)
		{
			// Both values are stored as given, and the payload is not copied.
			m_EventType = EventType;
			m_EventPayload = EventPayload;
		}

		/// <summary>
		/// Read only, basic data type property that returns an enumerated value identifing the
		/// kind of event being sent by the controller to the view.
		/// </summary>
		public CgEventType EventType
		{
			get {return m_EventType;}
		}

		/// <summary>
		/// Used to pass controller-side data to the view along with the
		/// event.
		/// </summary>
		public Object EventPayload
		{
			get {return m_EventPayload;}
		}

		private CgEventType m_EventType;
		private Object m_EventPayload;
	}
}
