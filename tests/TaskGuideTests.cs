/*
 * Drives the Task Guide the way the host does: each test builds a TaskGuideApplication, takes its
 * controller, and records the application event types it sends. A link is clicked by finding its
 * LinkLabel by text in the view's controls and invoking the protected OnLinkClicked through
 * reflection. The click therefore travels through control, view and controller as a mouse click
 * would. TestNode gives an element its own page whose links are named after their actions, so
 * tests can pick links by action name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Agilent.TMFramework.Connectivity;
using Xunit;

namespace Agilent.TMFramework.Connectivity.Tests
{
	/// <summary>
	/// The Task Guide's jobs, through the start class, view, controller and control as the host
	/// joins them.
	/// </summary>
	public class TaskGuideTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets fresh services, a fresh
		/// application and an empty event list.
		/// </summary>
		private ApplicationServices m_services = new ApplicationServices("TaskGuide.chm");
		private TaskGuideApplication m_application;
		private TaskGuideController m_controller;
		/// <summary>
		/// Event types are kept in the order they arrive, so assertions also check their order.
		/// </summary>
		private List<ApplicationEventType> m_events = new List<ApplicationEventType>();

		public TaskGuideTests()
		{
			m_application = new TaskGuideApplication(m_services);
			m_controller = (TaskGuideController) m_application.View.ViewController;
			m_controller.ApplicationEvent += new ApplicationEventHandler(Controller_ApplicationEvent);
		}

		private void Controller_ApplicationEvent(object sender, ApplicationEventArgs e)
		{
			// Every application event must come from the controller itself.
			Assert.Same(m_controller, sender);
			m_events.Add(e.EventType);
		}

		/// <summary>
		/// A node whose element has its own page "Test", with a link for each action, named by it.
		/// </summary>
		private static IxTreeNode TestNode(IocElementType type, params String[] actions)
		{
			String links = String.Empty;
			foreach (String action in actions)
			{
				// Each action name is both the link's text and its action attribute. For actions
				// {"Refresh"}, Click("Refresh") clicks the link whose action parses to
				// TaskGuideAction.Refresh.
				links += String.Format("<Link text=\"{0}\" image=\"NoIcon\" action=\"{0}\" />", action);
			}
			String pages = "<TaskGuide><Page name=\"Test\" title=\"Test\">" + links + "</Page></TaskGuide>";
			// The state name "Test" matches the page name, so selecting the node shows this page.
			return new IxTreeNode("Test", new IocElement(type, "Test", pages));
		}

		/// <summary>
		/// Searches depth-first and returns link texts in control order, which lets a test compare
		/// the exact list of links shown.
		/// </summary>
		private static List<String> Links(Control parent)
		{
			List<String> links = new List<String>();
			foreach (Control child in parent.Controls)
			{
				if (child is LinkLabel)
				{
					links.Add(child.Text);
				}
				links.AddRange(Links(child));
			}
			return links;
		}

		/// <summary>
		/// Returns the first match depth-first. A null text matches any text, and the exact type
		/// comparison skips subclasses.
		/// </summary>
		private static Control Find(Control parent, Type type, String text)
		{
			foreach (Control child in parent.Controls)
			{
				if ((child.GetType() == type) && ((text == null) || (child.Text == text)))
				{
					return child;
				}
				Control found = Find(child, type, text);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		private static void Raise(Control control, String method, EventArgs e)
		{
			// These On methods are protected, so reflection is the only way to raise the event as
			// the control itself would.
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] {e});
		}

		private void Click(String text)
		{
			LinkLabel link = (LinkLabel) Find(m_application.View, typeof(LinkLabel), text);
			Assert.NotNull(link);
			// A LinkLabel has one link covering its whole text by default, and that link is passed
			// as the clicked one.
			Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
		}

		[Fact]
		public void LocalLinkClickReachesApplicationAsItsEvent()
		{
			// Syncing first shows the start page, without which the link would not be found.
			m_controller.SyncContext("StartPage");
			Click("Add an interface");
			Assert.Equal(new ApplicationEventType[] {ApplicationEventType.AceTmAddInterface}, m_events.ToArray());
		}

		[Fact]
		public void ViewWithoutServicesLoadsPagesAndTakesHelp()
		{
			TaskGuideView view = new TaskGuideView();
			view.SelectPage("StartPage");
			HelpEventArgs help = new HelpEventArgs(System.Drawing.Point.Empty);
			// A view built without services must still mark the help request as handled.
			Raise(view, "OnHelpRequested", help);
			Assert.True(help.Handled);
		}

		[Fact]
		public void HelpLinkShowsHelpAndSendsNothing()
		{
			m_controller.SyncContext("StartPage");
			Click("Help on the Task Guide");
			Assert.Empty(m_events);
		}

		[Theory]
		[InlineData(IocElementType.Instrument, new ApplicationEventType[] {ApplicationEventType.AceTmDeleteLxiDevice, ApplicationEventType.AceTmEnableLxiDevice, ApplicationEventType.AceTmDisableLxiDevice})]
		[InlineData(IocElementType.InstrumentInterfaceSubunit, new ApplicationEventType[] {ApplicationEventType.AceTmDeleteInstrumentSubunit, ApplicationEventType.AceTmEnableInstrumentSubunit, ApplicationEventType.AceTmDisableInstrumentSubunit})]
		[InlineData(IocElementType.VisaAlias, new ApplicationEventType[] {ApplicationEventType.AceTmDeleteVisaAlias})]
		public void DeviceActionsPickTheEventByElementType(IocElementType type, ApplicationEventType[] expected)
		{
			// The same three links are clicked for each type. A VISA alias expects only its delete
			// event, so its enable and disable clicks must send nothing.
			m_controller.UpdateExplorerContext(TestNode(type, "DeleteDevice", "EnableDevice", "DisableDevice"), false);
			Click("DeleteDevice");
			Click("EnableDevice");
			Click("DisableDevice");
			Assert.Equal(expected, m_events.ToArray());
		}

		[Fact]
		public void RefreshAllRescansOnlyWhileAutoDiscoveryIsEnabled()
		{
			m_controller.SyncContext("StartPage");
			Click("Rescan the system");
			Assert.Empty(m_events);
			m_services.SettingsManager.UserSettings.AddSetting("ApplicationUtilities.AutoDiscoveryEnabled", "True", SettingsScope.ReadWriteLocal);
			// The start page is still shown, so the same link is clicked again, now with
			// auto-discovery set to "True".
			Click("Rescan the system");
			Assert.Equal(new ApplicationEventType[] {ApplicationEventType.AceTmRescanSystem}, m_events.ToArray());
		}

		[Fact]
		public void CloseButtonAsksForTheConfigurationGuide()
		{
			// The first Button in the view is the caption's close button.
			Raise(Find(m_application.View, typeof(Button), null), "OnClick", EventArgs.Empty);
			Assert.Equal(new ApplicationEventType[] {ApplicationEventType.AceTmShowConfigurationGuide}, m_events.ToArray());
		}

		[Fact]
		public void UpdateExplorerContextSetsTheStateAndShowsTheElementsPage()
		{
			IxTreeNode lan = new IxTreeNode("LAN", new IocElement(IocElementType.InterfaceLxiVxi11, "InterfaceLxiVxi11", null));
			// The flag controls a state item: with false, "Add an instrument" is hidden, and with
			// true it is shown.
			m_controller.UpdateExplorerContext(lan, false);
			Assert.DoesNotContain("Add an instrument", Links(m_application.View));
			m_controller.UpdateExplorerContext(lan, true);
			Assert.Contains("Add an instrument", Links(m_application.View));

			IxTreeNode node = TestNode(IocElementType.Instrument, "Refresh");
			m_controller.UpdateExplorerContext(node, true);
			Assert.Same(node.IocElement, m_controller.Model.Element);
			// Only the element's own page is shown, so its single link is all that appears.
			Assert.Equal(new String[] {"Refresh"}, Links(m_application.View));
		}

		[Fact]
		public void UnreadableElementDefinitionIsLoggedNotThrown()
		{
			// Standard error is restored in finally, so a throwing call cannot leave later tests
			// writing into this StringWriter.
			TextWriter error = Console.Error;
			StringWriter log = new StringWriter();
			Console.SetError(log);
			try
			{
				// "<TaskGuide>" is unterminated XML. The test expects it to be logged, and the
				// page named "Instrument" to be shown instead.
				m_controller.UpdateExplorerContext(new IxTreeNode("Bad", new IocElement(IocElementType.Instrument, "Instrument", "<TaskGuide>")), false);
			}
			finally
			{
				Console.SetError(error);
			}
			Assert.Contains("Task Guide definitions could not be loaded for module IocElement", log.ToString());
			Assert.Contains("Delete the instrument", Links(m_application.View));
		}

		[Fact]
		public void SyncContextByNameClearsTheElement()
		{
			m_controller.UpdateExplorerContext(TestNode(IocElementType.Instrument, "Refresh"), false);
			m_controller.SyncContext("StartPage");
			Assert.Null(m_controller.Model.Element);
			Assert.Equal("StartPage", m_controller.Model.CurrentContextName);
			Assert.Contains("Rescan the system", Links(m_application.View));
		}

		[Fact]
		public void ModelKeepsStateDataUntilCleared()
		{
			TaskGuideModel model = m_controller.Model;
			// The later value replaces the earlier one, and a null key stores nothing.
			model.SetStateData("key", 1);
			model.SetStateData("key", 2);
			model.SetStateData(null, 3);
			Assert.Equal(2, model.GetStateData("key"));
			Assert.Null(model.GetStateData(null));
			model.ClearStateData();
			Assert.Null(model.GetStateData("key"));
		}

		[Fact]
		public void ContextMenuEventReachesApplication()
		{
			List<object> received = new List<object>();
			m_controller.ContextMenuEvent += delegate(object sender, ContextMenuEventArgs e) { received.Add(sender); received.Add(e); };
			ContextMenuEventArgs args = new ContextMenuEventArgs();
			// The sender and arguments must reach the application unchanged.
			m_controller.ReceiveContextMenuEvent(this, args);
			Assert.Equal(new object[] {this, args}, received);
		}

		[Fact]
		public void StartInsertsTheExampleSettingOnce()
		{
			// Starting the application inserts "true" by default, but it must keep a value that is
			// already there, such as "false".
			Assert.Equal("true", m_services.SettingsManager.UserSettings.GetValue(SettingsConstants.ExampleUserSetting));
			ApplicationServices services = new ApplicationServices("TaskGuide.chm");
			services.SettingsManager.UserSettings.AddSetting(SettingsConstants.ExampleUserSetting, "false", SettingsScope.ReadWriteLocal);
			new TaskGuideApplication(services);
			Assert.Equal("false", services.SettingsManager.UserSettings.GetValue(SettingsConstants.ExampleUserSetting));
		}

		[Fact]
		public void EmbeddedDefinitionGivesEveryElementTypeItsPage()
		{
			foreach (IocElementType type in Enum.GetValues(typeof(IocElementType)))
			{
				// Each element type, with no definition of its own, must get a page with at least
				// one link.
				m_controller.UpdateExplorerContext(new IxTreeNode(type.ToString(), new IocElement(type, type.ToString(), null)), true);
				Assert.NotEmpty(Links(m_application.View));
			}
		}

		[Fact]
		public void AddPagesWithoutDefinitionNamesTheModule()
		{
			// An object with no definition must produce an ApplicationException that names its
			// type ("Object") and wraps the ArgumentNullException.
			ApplicationException ex = Assert.Throws<ApplicationException>(delegate { m_application.View.AddPages(new object()); });
			Assert.Equal("The Task Guide definition of module Object could not be read.", ex.Message);
			Assert.IsType<ArgumentNullException>(ex.InnerException);
		}
	}
}
