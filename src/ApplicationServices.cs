using System;
using System.Windows.Forms;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// The services that the host application gives its views and controllers.
	/// </summary>
	public class ApplicationServices
	{
		private SettingsManager m_settingsManager = new SettingsManager();
		private ApplicationHelp m_help;

		/// <summary>
		/// Builds the services of an application.
		/// </summary>
		/// <param name="helpFile">The path or URL of the application's help file.</param>
		public ApplicationServices(String helpFile)
		{
			m_help = new ApplicationHelp(helpFile);
		}

		/// <summary>
		/// The application's settings.
		/// </summary>
		public SettingsManager SettingsManager
		{
			get {return m_settingsManager;}
		}

		/// <summary>
		/// The application's help.
		/// </summary>
		public ApplicationHelp Help
		{
			get {return m_help;}
		}
	}

	/// <summary>
	/// Shows topics of the application's help file.
	/// </summary>
	public class ApplicationHelp
	{
		private String m_helpFile;

		/// <summary>
		/// Builds the help of an application.
		/// </summary>
		/// <param name="helpFile">The path or URL of the application's help file.</param>
		public ApplicationHelp(String helpFile)
		{
			m_helpFile = helpFile;
		}

		/// <summary>
		/// Shows the help file's contents at the given navigator and keyword.
		/// </summary>
		/// <param name="parent">The control that asks for help.</param>
		/// <param name="navigator">Which part of the help file to show.</param>
		/// <param name="keyword">The keyword or topic to show.</param>
		public void ShowHelp(Control parent, HelpNavigator navigator, String keyword)
		{
			System.Windows.Forms.Help.ShowHelp(parent, m_helpFile, navigator, keyword);
		}
	}
}
