using System;
using System.Windows.Forms;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// The base of the application's controllers. A controller receives its view's events and
	/// hands the application's events on through ApplicationEvent and ContextMenuEvent.
	/// </summary>
	public abstract class ViewController
	{
		/// <summary>
		/// The application's services.
		/// </summary>
		protected ApplicationServices m_services;
		/// <summary>
		/// The application's help.
		/// </summary>
		protected ApplicationHelp m_help;

		/// <summary>
		/// The controller's constructor.
		/// </summary>
		/// <param name="view">The controller's view.</param>
		/// <param name="services">The application's services.</param>
		protected ViewController(Control view, ApplicationServices services)
		{
			m_services = services;
			m_help = services.Help;
		}

		/// <summary>
		/// Raised for each event that the controller sends to the application.
		/// </summary>
		public event ApplicationEventHandler ApplicationEvent;

		/// <summary>
		/// Raised for each context menu event that the controller hands on to the application.
		/// </summary>
		public event ContextMenuEventHandler ContextMenuEvent;

		/// <summary>
		/// Handles events from the view.
		/// </summary>
		public abstract void ReceiveViewEvent(object sender, ViewEventArgs e);

		/// <summary>
		/// Handles context menu events from the view.
		/// </summary>
		public abstract void ReceiveContextMenuEvent(object sender, ContextMenuEventArgs e);

		/// <summary>
		/// Sends an event to the application, with this controller as its sender.
		/// </summary>
		/// <param name="e">The event to send.</param>
		protected void OnApplicationEvent(ApplicationEventArgs e)
		{
			if (ApplicationEvent != null)
			{
				ApplicationEvent(this, e);
			}
		}

		/// <summary>
		/// Hands a context menu event on to the application.
		/// </summary>
		/// <param name="sender">The object that generated the event.</param>
		/// <param name="e">The context menu event.</param>
		protected void OnContextMenuEvent(object sender, ContextMenuEventArgs e)
		{
			if (ContextMenuEvent != null)
			{
				ContextMenuEvent(sender, e);
			}
		}
	}
}
