using System;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Handles an event that a view sends to its controller.
	/// </summary>
	public delegate void ViewEventHandler(object sender, ViewEventArgs e);

	/// <summary>
	/// The base class of the information that a view passes to its controller, and a controller
	/// to its view.
	/// </summary>
	public class ViewEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Describes a context menu event that a controller hands on to the application.
	/// </summary>
	public class ContextMenuEventArgs : EventArgs
	{
	}
}
