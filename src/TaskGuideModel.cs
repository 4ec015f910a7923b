using System;
using System.Collections;
using System.IO;
using System.Runtime;
using System.Xml.Schema;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// An application specific Model object that can be displayed by the
	/// view and modified by the user.
	/// </summary>
	public class TaskGuideModel
	{
		/// <summary>
		/// This table holds any key-to-object pairs stored through SetStateData. It starts empty
		/// and is never null.
		/// </summary>
		private Hashtable m_stateData = null; 
		private IocElement m_element = null;
		private string m_currentContext = String.Empty;

		/// <summary>
		/// Default constructor for the TaskGuideModel.
		/// </summary>
		public TaskGuideModel()
		{
			m_stateData = new Hashtable();
			m_currentContext = String.Empty;
		}

		/// <summary>
		/// Construct a TaskGuideModel from streams representing the GuideDefinition schema
		/// and task guide data.
		/// </summary>
		/// <param name="schema"></param>
		/// <param name="data"></param>
		public TaskGuideModel(Stream schema, Stream data)
		{
			// The schema and data streams are not read, so this gives the same empty model as the
			// default constructor.
			m_stateData = new Hashtable();
			m_currentContext = String.Empty;
		}

		/// <summary>
		///  Validation event handler used when reading the GuideDesign schema file to create TaskGuide model.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void schemaValidationEventHandler(object sender, ValidationEventArgs e)
		{
			String msg = "Validation failure reading the GuideDefinition schema!";
			IoLog.Error(msg, "TaskGuideModel.schemaValidationEventHandler");
		}

		/// <summary>
		///  Validation event handler used when reading the GuideDesign schema file to create TaskGuide model.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rdr_ValidationEventHandler(object sender, ValidationEventArgs e)
		{
			String msg = e.Message;
			IoLog.Error(msg, "TaskGuideModel.rdr_ValidationEventHandler");
		}

		/// <summary>
		/// Specifies (gets or sets) which state is displayed in the Task Guide.  The text
		/// must be a valid state context name.
		/// </summary>
		public string CurrentContextName
		{
			get
			{
				return m_currentContext;
			}
			set
			{
				m_currentContext = value;
				// A context name and an element could point to different pages, so setting the
				// name discards the element.
				m_element = null;			// IocElement and CurrentContext may conflict.
			}
		}

		/// <summary>
		/// The IOC element for which the Task Guide should display help.
		/// </summary>
		public IocElement Element
		{
			get {return m_element;}

			set 
			{
				m_element = value;		// IocElement and CurrentContext may conflict.
				// Assigning null throws NullReferenceException here. When an element is set, the
				// context name follows it and the two stay consistent.
				m_currentContext = value.TaskGuideStateName;
			}
		}

		/// <summary>
		/// This method is an example of how to save and application state.  When an Ace TaskGuide
		/// is executed it will allow its Model object to save information about itself using the
		/// ClearStateData and SetStateData methods.  Later, when the application is restarted it
		/// will allow the Model to retieve that information with the GetStateData method.
		/// </summary>
		/// <param name="key">The name of the data value to be stored.</param>
		/// <param name="data">An object containing that data to be stored.</param>
		public void SetStateData(String key, Object data)
		{
			// Null keys are ignored. A repeated key replaces the stored value, and null data is
			// stored as given.
			if (key == null) return;
			this.m_stateData[key] = data;
		}

		/// <summary>
		/// This method is an example of how to recover an application state previously saved with the
		/// SetStateData method.  When an Ace Application is started, it will have an opportunity
		/// to inspect its saved model to determine whether or not an initial state should be set
		/// for the Ace Application.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public Object GetStateData(String key)
		{
			if (key == null) return null;
			// A missing key returns null, the same result as a key that was stored with null.
			return this.m_stateData[key];
		}

		/// <summary>
		/// This method is an example of how to clear all stored application state information.
		/// </summary>
		public void ClearStateData()
		{
			this.m_stateData.Clear();
		}
	}
}
