using System;
using System.Windows.Forms;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// The base of the application's views: a user control that sends its events to its
	/// controller through SendViewEvent.
	/// </summary>
	public class BaseView : UserControl
	{
		/// <summary>
		/// The application's help, or null when the view was built without services.
		/// </summary>
		protected ApplicationHelp m_help;
		private Boolean m_titleVisible = true;

		/// <summary>
		/// Builds a view without application services.
		/// </summary>
		public BaseView()
		{
		}

		/// <summary>
		/// Builds a view that shows the help of the given application services.
		/// </summary>
		/// <param name="services">The application's services.</param>
		public BaseView(ApplicationServices services)
		{
			m_help = services.Help;
		}

		/// <summary>
		/// Raised for each event that the view sends to its controller.
		/// </summary>
		public event ViewEventHandler SendViewEvent;

		/// <summary>
		/// Sends an event to the controller, with this view as its sender.
		/// </summary>
		/// <param name="e">The event to send.</param>
		protected void OnViewEvent(ViewEventArgs e)
		{
			if (SendViewEvent != null)
			{
				SendViewEvent(this, e);
			}
		}

		/// <summary>
		/// The controller of this view; none for the base view.
		/// </summary>
		public virtual ViewController ViewController
		{
			get {return null;}
		}

		/// <summary>
		/// The title of the view.
		/// </summary>
		public virtual String ViewTitle
		{
			get {return Text;}
			set {Text = value;}
		}

		/// <summary>
		/// Whether the title of the view is shown.
		/// </summary>
		public virtual Boolean ViewTitleVisible
		{
			get {return m_titleVisible;}
			set {m_titleVisible = value;}
		}
	}
}
