using System;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Defines the kinds of events that a controller sends to the application.
	/// </summary>
	public enum ApplicationEventType
	{
		AceTmAddInterface,
		AceTmManualConnect,
		AceStartInteractiveIo,
		AceStartVxiResourceManager,
		AceTmRescanSystem,
		AceTmRefreshNode,
		AceTmEditName,
		AceTmDeleteLxiDevice,
		AceTmDeleteInstrumentSubunit,
		AceTmDeleteVisaAlias,
		AceTmEnableLxiDevice,
		AceTmEnableInstrumentSubunit,
		AceTmDisableLxiDevice,
		AceTmDisableInstrumentSubunit,
		AceTmSaveConfigurationAction,
		AceDriverUpdateAction,
		AceTmProperties,
		AceTmAddVisaAlias,
		AceTmEditVisaAlias,
		AceTmShowConfigurationGuide,
	};

	/// <summary>
	/// Handles an event that a controller sends to the application.
	/// </summary>
	public delegate void ApplicationEventHandler(object sender, ApplicationEventArgs e);

	/// <summary>
	/// Handles a context menu event that a controller hands on to the application.
	/// </summary>
	public delegate void ContextMenuEventHandler(object sender, ContextMenuEventArgs e);

	/// <summary>
	/// The information that a controller passes to the application with an event.
	/// </summary>
	public class ApplicationEventArgs : EventArgs
	{
		/// <summary>
		/// The constructor for this object.
		/// </summary>
		/// <param name="EventType">Identifies the kind of event being passed.</param>
		/// <param name="EventPayload">Whatever the controller passes to the application.</param>
		public ApplicationEventArgs(ApplicationEventType EventType, Object EventPayload)
		{
			m_EventType = EventType;
			m_EventPayload = EventPayload;
		}

		/// <summary>
		/// The kind of event being sent by the controller to the application.
		/// </summary>
		public ApplicationEventType EventType
		{
			get {return m_EventType;}
		}

		/// <summary>
		/// The data passed to the application along with the event.
		/// </summary>
		public Object EventPayload
		{
			get {return m_EventPayload;}
		}

		private ApplicationEventType m_EventType;
		private Object m_EventPayload;
	}
}
