/*
 * Hosts the Task Guide view in a window beside a hand-built explorer tree of sample elements, and
 * prints the controller's application and context menu events to the console. Main turns each
 * command-line argument into a user setting before the application object is built, so the view
 * starts with those settings already in place. The constructor takes the view's controller,
 * subscribes to its two events, fills the tree, and syncs the pane to "StartPage". After that,
 * each tree selection hands the chosen node to the controller.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Agilent.TMFramework.Connectivity;

namespace TaskGuideExample
{
	/// <summary>
	/// A short host of the Task Guide pane: an explorer tree beside the pane, printing the
	/// application events that the pane's controller sends.
	/// </summary>
	public class ExampleForm : Form
	{
		private TaskGuideController m_controller;

		/// <summary>
		/// Starts the host. Each name=value argument is added to the user settings, for example
		/// ApplicationUtilities.AutoDiscoveryEnabled=True.
		/// </summary>
		[STAThread]
		public static void Main(String[] args)
		{
			ApplicationServices services = new ApplicationServices("TaskGuide.chm");
			foreach (String arg in args)
			{
				// The split is at the first '=', so a value may itself contain '='. For example,
				// A=B=C gives the name A and the value B=C.
				int split = arg.IndexOf('=');
				services.SettingsManager.UserSettings.AddSetting(arg.Substring(0, split), arg.Substring(split + 1), SettingsScope.ReadWriteLocal);
			}
			// This is subscribed before Application.Run, so exceptions thrown on the UI thread are
			// reported here instead of in the default error dialog.
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
			Application.Run(new ExampleForm(new TaskGuideApplication(services)));
		}

		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			Console.WriteLine("Error: {0}", e.Exception.Message);
		}

		private ExampleForm(TaskGuideApplication application)
		{
			Text = "Task Guide example";
			Width = 640;
			Height = 480;
			TaskGuideView view = application.View;
			view.ViewTitle = "Task Guide";
			// The cast relies on the view's controller being a TaskGuideController.
			m_controller = (TaskGuideController) view.ViewController;
			m_controller.ApplicationEvent += new ApplicationEventHandler(Controller_ApplicationEvent);
			m_controller.ContextMenuEvent += new ContextMenuEventHandler(Controller_ContextMenuEvent);

			// The oscilloscope's own page definition is read from beside the executable, so the
			// form cannot be built without that file.
			String scopePages = File.ReadAllText(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Oscilloscope.xml"));
			// The second IocElement argument names the page shown for the element. Only the
			// oscilloscope also carries its own definition; the others pass null.
			TreeNode lan = new IxTreeNode("LAN (TCPIP0)", new IocElement(IocElementType.InterfaceLxiVxi11, "InterfaceLxiVxi11", null));
			lan.Nodes.Add(new IxTreeNode("Multimeter", new IocElement(IocElementType.Instrument, "Instrument", null)));
			lan.Nodes.Add(new IxTreeNode("Oscilloscope", new IocElement(IocElementType.Instrument, "Oscilloscope", scopePages)));
			TreeNode gpib = new IxTreeNode("GPIB (GPIB0)", new IocElement(IocElementType.InterfaceVisa, "InterfaceVisa", null));
			gpib.Nodes.Add(new IxTreeNode("Switch subunit", new IocElement(IocElementType.InstrumentInterfaceSubunit, "InstrumentInterfaceSubunit", null)));
			TreeView tree = new TreeView();
			tree.Dock = DockStyle.Left;
			tree.Width = 200;
			tree.Nodes.Add(lan);
			tree.Nodes.Add(gpib);
			tree.Nodes.Add(new IxTreeNode("MyDmm (alias)", new IocElement(IocElementType.VisaAlias, "VisaAlias", null)));
			tree.ExpandAll();
			tree.AfterSelect += new TreeViewEventHandler(Tree_AfterSelect);
			// The Fill view is added before the Left tree because WinForms docks later-added
			// controls first. The tree takes its 200 pixels, and the view fills the rest.
			view.Dock = DockStyle.Fill;
			Controls.Add(view);
			Controls.Add(tree);
			// This shows the start page before any node is selected.
			m_controller.SyncContext("StartPage");
		}

		private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			IocElementType type = ((IxTreeNode) e.Node).IocElement.PrimaryElementType;
			// The flag is true only for the LAN and GPIB interface nodes.
			m_controller.UpdateExplorerContext((IxTreeNode) e.Node,
				(type == IocElementType.InterfaceLxiVxi11) || (type == IocElementType.InterfaceVisa));
		}

		private void Controller_ApplicationEvent(object sender, ApplicationEventArgs e)
		{
			Console.WriteLine("ApplicationEvent: {0}", e.EventType);
		}

		private void Controller_ContextMenuEvent(object sender, ContextMenuEventArgs e)
		{
			Console.WriteLine("ContextMenuEvent: {0}", e.GetType().Name);
		}
	}
}
