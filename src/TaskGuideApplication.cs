using System;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// The TaskGuide AceApplication: the host creates it to get the Task Guide view with its
	/// settings and pages in place.
	/// </summary>
	public class TaskGuideApplication
	{
		private TaskGuideView m_view;

		/// <summary>
		/// Inserts the initial settings, creates the view with its controller and model, and adds
		/// the pages of this application's GuideDefinition.xml.
		/// </summary>
		/// <param name="services">The host's application services.</param>
		public TaskGuideApplication(ApplicationServices services)
		{
			new SettingsConstants().InitializeSettings(services.SettingsManager);
			m_view = new TaskGuideView(services);
			m_view.AddPages(this);
		}

		/// <summary>
		/// The Task Guide view.
		/// </summary>
		public TaskGuideView View
		{
			get {return m_view;}
		}
	}
}
