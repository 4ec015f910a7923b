using System;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// A class derived from ViewEventArgs that is used in this application to pass information
	/// in either direction between the controller and the view.
	/// </summary>
	public class TaskGuideViewEventArgs : ViewEventArgs
	{
		/// <summary>
		/// A ViewEventArgs constructor that handles a local list event.
		/// </summary>
		/// <param name="args">The TaskGuideLocalLinkEventArgs parameter is
		/// included in ViewEventArgs so that the controller will know which
		/// kind of hyperlink event triggered the view into generating this event.</param>
		public TaskGuideViewEventArgs(Agilent.TMFramework.InternalUtils.WinForms.TaskGuideLocalLinkClickEventArgs args)
		{
			// With null arguments the defaults stay in place: empty action, help topic and URL,
			// item number -1, and the local-link flag left true.
			if (args == null)
			{
				return;
			}

			// The action enum is turned into its name, and the controller's switch compares
			// against those names.
			m_action = args.Action.ToString();
			m_helpContext = args.HelpKind;
			m_helpTopic = args.HelpTopic;
			m_itemNumber = args.ItemNumber;
		}

		/// <summary>
		/// A ViewEventArgs constructor that handles a URL link event.
		/// </summary>
		/// <param name="args">Url list event.</param>
		public TaskGuideViewEventArgs(Agilent.TMFramework.InternalUtils.WinForms.TaskGuideUrlLinkClickEventArgs args)
		{
			if (args == null)
			{
				return;
			}

			m_action = args.Action.ToString();
			m_helpContext = args.HelpKind;
			m_helpTopic = args.HelpTopic;
			m_itemNumber = args.ItemNumber;
			// Only this constructor marks the event as non-local, which sends it to the
			// controller's URL branch.
			m_isLocalLink = false;
			m_url = args.Url;
		}

		/// <summary>
		/// Indicates to the controller that the linkType of the clicked on link is Local
		/// </summary>
		public bool IsLocalLink
		{
			get
			{
				return m_isLocalLink;
			}
		}

		/// <summary>
		/// An action name is passed from the view to the controller when the
		/// user selects a link in a hyperlink element.  The controller can use
		/// this action to do what is required when the user clicks on a link.
		/// </summary>
		public String ActionName
		{
			get
			{
				return m_action;
			}
		}

		/// <summary>
		/// The help topic is used if the user selects either "What's This?" or Topic Help
		/// from the current Task Guide's local menu.  If neither of those help topics are selected
		/// then this argument is ignored.
		/// </summary>
		public String HelpTopic
		{
			get
			{
				return m_helpTopic;
			}
		}

		/// <summary>
		/// The type of help selected (from the local menu) by the user.
		/// </summary>
		public Agilent.TMFramework.InternalUtils.WinForms.HelpType HelpContext
		{
			get
			{
				return m_helpContext;
			}
		}

		/// <summary>
		/// Read only, basic data type property that returns an action associated with a
		/// list event.
		/// </summary>
		public int ItemNumber
		{
			get { return m_itemNumber;}
		}

		/// <summary>
		/// If this event type is an external link then this property will return the associated URL.
		/// </summary>
		public String Url
		{
			get { return m_url;}
		}

		private Agilent.TMFramework.InternalUtils.WinForms.HelpType m_helpContext;
		private string m_action = String.Empty;
		private string m_helpTopic = String.Empty;
		private string m_url = String.Empty;

		/// <summary>
		/// The value -1 means no item number was supplied.
		/// </summary>
		private int m_itemNumber = -1;
		private bool m_isLocalLink = true;
	}
}
