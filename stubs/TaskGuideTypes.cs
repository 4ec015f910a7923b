// Stand-in for the library Agilent.TMFramework.InternalUtils.WinForms, which cannot be had here:
// the Task Guide control's event, state and enum types, written from their callers.
using System;

namespace Agilent.TMFramework.InternalUtils.WinForms
{
	/// <summary>
	/// The actions that a Task Guide link may name.
	/// </summary>
	public enum TaskGuideAction
	{
		NoAction,
		NavigateToTaskPage,
		MenuAction,
		ChangeSelection,
		GetWebUpdates,
		OpenExternalLink,
		AddInterface,
		AddInstrument,
		ConnectNewLanDevice,
		StartDriverUpdateManager,
		StartInteractiveIo,
		StartVxiResourceManager,
		RefreshAll,
		Refresh,
		EditFriendlyName,
		DeleteDevice,
		EnableDevice,
		DisableDevice,
		SaveConfiguration,
		DoDriverUpdates,
		DoPropertyEdit,
		ChangeConfigurationSettings,
		ShowHelp,
		AddVisaAlias,
		EditVisaAlias,
		DeleteVisaAlias,
	};

	/// <summary>
	/// The kinds of help that a link may ask for.
	/// </summary>
	public enum HelpType
	{
		None,
		Keyword,
		HelpFile,
	};

	/// <summary>
	/// How the Task Guide control draws itself.
	/// </summary>
	public enum TaskGuideRenderMode
	{
		Themed,
	};

	/// <summary>
	/// Handles a click on a Task Guide link that names an action.
	/// </summary>
	public delegate void TaskGuideLocalLinkClickedEventHandler(object sender, TaskGuideLocalLinkClickEventArgs eventArg);

	/// <summary>
	/// Handles a click on a Task Guide link that names a url.
	/// </summary>
	public delegate void TaskGuideUrlLinkClickedEventHandler(object sender, TaskGuideUrlLinkClickEventArgs eventArg);

	/// <summary>
	/// Describes a click on a Task Guide link that names an action.
	/// </summary>
	public class TaskGuideLocalLinkClickEventArgs : EventArgs
	{
		private TaskGuideAction m_action;
		private HelpType m_helpKind;
		private String m_helpTopic;
		private int m_itemNumber;

		/// <summary>
		/// Describes a link.
		/// </summary>
		/// <param name="action">The link's action.</param>
		/// <param name="helpKind">The kind of help that the link asks for.</param>
		/// <param name="helpTopic">The help topic that the link asks for.</param>
		/// <param name="itemNumber">The link's position on its page, from 0.</param>
		public TaskGuideLocalLinkClickEventArgs(TaskGuideAction action, HelpType helpKind, String helpTopic, int itemNumber)
		{
			m_action = action;
			m_helpKind = helpKind;
			m_helpTopic = helpTopic;
			m_itemNumber = itemNumber;
		}

		/// <summary>
		/// The link's action.
		/// </summary>
		public TaskGuideAction Action
		{
			get {return m_action;}
		}

		/// <summary>
		/// The kind of help that the link asks for.
		/// </summary>
		public HelpType HelpKind
		{
			get {return m_helpKind;}
		}

		/// <summary>
		/// The help topic that the link asks for.
		/// </summary>
		public String HelpTopic
		{
			get {return m_helpTopic;}
		}

		/// <summary>
		/// The link's position on its page, from 0.
		/// </summary>
		public int ItemNumber
		{
			get {return m_itemNumber;}
		}
	}

	/// <summary>
	/// Describes a click on a Task Guide link that names a url.
	/// </summary>
	public class TaskGuideUrlLinkClickEventArgs : TaskGuideLocalLinkClickEventArgs
	{
		private String m_url;

		/// <summary>
		/// Describes a link with a url.
		/// </summary>
		public TaskGuideUrlLinkClickEventArgs(TaskGuideAction action, HelpType helpKind, String helpTopic, int itemNumber, String url)
			: base(action, helpKind, helpTopic, itemNumber)
		{
			m_url = url;
		}

		/// <summary>
		/// The link's url.
		/// </summary>
		public String Url
		{
			get {return m_url;}
		}
	}

	/// <summary>
	/// A named value that decides whether the links that name it are shown: they are while the
	/// value is "True".
	/// </summary>
	public class TaskGuideStateItem
	{
		private String m_name;
		private String m_value;

		/// <summary>
		/// Builds a state item.
		/// </summary>
		public TaskGuideStateItem(String name, String value)
		{
			m_name = name;
			m_value = value;
		}

		/// <summary>
		/// The item's name, as links name it.
		/// </summary>
		public String Name
		{
			get {return m_name;}
		}

		/// <summary>
		/// The item's value.
		/// </summary>
		public String Value
		{
			get {return m_value;}
			set {m_value = value;}
		}
	}
}
