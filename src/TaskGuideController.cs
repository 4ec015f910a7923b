using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Schema;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// User interface controller for the Connection Guide presentation.
	/// </summary>
	public class TaskGuideController : Agilent.TMFramework.Connectivity.ViewController
	{
		private Agilent.TMFramework.Connectivity.TaskGuideView m_View;
		private Agilent.TMFramework.InternalUtils.WinForms.TaskGuideStateItem m_AddInstrumentState;
		private const string c_canAddInstrument = "CanAddInstrument";

		/// <summary>
		/// The controller's constructor
		/// </summary>
		/// <param name="view">A reference to the controller's view</param>
		/// <param name="services">A reference to the services class</param>
		public TaskGuideController(Control view,Agilent.TMFramework.Connectivity.ApplicationServices services)
			: base(view, services)
		{
			// The cast throws InvalidCastException unless the view passed in is a TaskGuideView,
			// so the base view and this typed reference always refer to the same object.
			m_View = (Agilent.TMFramework.Connectivity.TaskGuideView) view;
			m_View.SendViewEvent += new Agilent.TMFramework.Connectivity.ViewEventHandler(ReceiveViewEvent);
			m_View.TGViewCloseEvent += new System.EventHandler(ViewClose);
			// The state item starts as "True" so that add-instrument links are available until
			// UpdateExplorerContext supplies the real value.
			m_AddInstrumentState = new Agilent.TMFramework.InternalUtils.WinForms.TaskGuideStateItem(c_canAddInstrument, "True");
			m_View.AddStateItem(m_AddInstrumentState);
		}

		/// <summary>
		/// Handles events from the view
		/// </summary>
		/// <param name="sender">The object that generated the event</param>
		/// <param name="e">The eventargs</param>
		public override void ReceiveViewEvent(object sender, Agilent.TMFramework.Connectivity.ViewEventArgs e)
		{
			// Events that are not TaskGuideViewEventArgs are ignored without any logging.
			TaskGuideViewEventArgs TGe = e as TaskGuideViewEventArgs;

			if (TGe != null)
			{
				// Handle the Task Guide view events...
				IocElement elem = Model.Element;

				// Only the URL-link constructor of TaskGuideViewEventArgs clears this flag, so
				// every other event is handled as a local link.
				if (TGe.IsLocalLink == true)
				{
					string actionName = TGe.ActionName;
					if ((actionName != null) && (actionName.Length > 0))
					{
						Agilent.TMFramework.Connectivity.ApplicationEventArgs e2p = null;
						// Each handled action sends a single application event and returns.
						// Actions that only break fall through and send nothing, and unknown names
						// are logged.
						switch (actionName)
						{
								// ================================================
								// Miscellaneous Local Link Actions that don't cause
								//  an event to be sent to the Applications.
							case "NoAction":
							// These actions are recognised so that they are not logged as unknown,
							// but the controller takes no action on them.
							case "NavigateToTaskPage":
							case "MenuAction":
							case "ChangeSelection":
							case "GetWebUpdates":
							case "OpenExternalLink":
								break;
								// ================================================
								// AceTM Instrument Manager Task Page Local Link Actions
							case "AddInterface":
								e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmAddInterface, null);
								OnApplicationEvent(e2p);
								return;
							case "AddInstrument":
								e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmManualConnect, null);
								OnApplicationEvent(e2p);
								return;
							case "ConnectNewLanDevice":
							case "StartDriverUpdateManager":
								break;
							case "StartInteractiveIo":
								e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceStartInteractiveIo, null);
								OnApplicationEvent(e2p);
								return;
							case "StartVxiResourceManager":
								e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceStartVxiResourceManager, null);
								OnApplicationEvent(e2p);
								return;
								// ================================================
								// AceTM Explorer Task Page Local Link Actions
							case "RefreshAll":
								// Rescan runs only when auto-discovery is enabled.
								// Convert.ToBoolean accepts "True" or "False" in any case, returns
								// false for null, and throws FormatException on any other text.
								string autoDiscoveryValue = m_services.SettingsManager.UserSettings.GetValue("ApplicationUtilities.AutoDiscoveryEnabled");
								bool refreshAll = System.Convert.ToBoolean(autoDiscoveryValue);
								if (refreshAll)
								{
									e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmRescanSystem, null);
									OnApplicationEvent(e2p);
								}
								return;
							case "Refresh":
								e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmRefreshNode, null);
								OnApplicationEvent(e2p);
								return;
							case "EditFriendlyName":
								e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmEditName, null);
								OnApplicationEvent(e2p);
								return;
							case "DeleteDevice":
								// Which delete event is raised depends on the selected element's
								// type. This dereferences Model.Element, so a null element here
								// throws.
								switch (elem.PrimaryElementType)
								{
									case IocElementType.Instrument:
									case IocElementType.InterfaceLxiVxi11:
									case IocElementType.InterfaceVisa:
										e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmDeleteLxiDevice, null);
										break;
									case IocElementType.InstrumentInterfaceSubunit:
										e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmDeleteInstrumentSubunit, null);
										break;
									case IocElementType.VisaAlias:
										e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmDeleteVisaAlias, null);
										break;
									default:
										e2p = null;
										break;
								}
								// Element types with no matching delete event leave the switch
								// with nothing sent and nothing logged.
								if (e2p == null)
								{
									break;
								}
								OnApplicationEvent(e2p);
								return;
							case "EnableDevice":
								// Only instruments, LXI/VISA interfaces and subunits can be
								// enabled. VISA aliases and all other types are skipped without a
								// message.
								switch (elem.PrimaryElementType)
								{
									case IocElementType.Instrument:
									case IocElementType.InterfaceLxiVxi11:
									case IocElementType.InterfaceVisa:
										e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmEnableLxiDevice, null);
										break;
									case IocElementType.InstrumentInterfaceSubunit:
										e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmEnableInstrumentSubunit, null);
										break;
									default:
										e2p = null;
										break;
								}
								if (e2p == null)
								{
									break;
								}
								OnApplicationEvent(e2p);
								return;
							case "DisableDevice":
								// The type rules for disabling match those used for enabling.
								switch (elem.PrimaryElementType)
								{
									case IocElementType.Instrument:
									case IocElementType.InterfaceLxiVxi11:
									case IocElementType.InterfaceVisa:
										e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmDisableLxiDevice, null);
										break;
									case IocElementType.InstrumentInterfaceSubunit:
										e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmDisableInstrumentSubunit, null);
										break;
									default:
										e2p = null;
										break;
								}
								if (e2p == null)
								{
									break;
								}
								OnApplicationEvent(e2p);
								return;
							case "SaveConfiguration":
								e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmSaveConfigurationAction, null);
								OnApplicationEvent(e2p);
								return;
							case "DoDriverUpdates":
								e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceDriverUpdateAction, null);
								OnApplicationEvent(e2p);
								return;
							case "DoPropertyEdit":
							case "ChangeConfigurationSettings":
								e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmProperties, null);
								OnApplicationEvent(e2p);
								return;
								// NB: Help is built into this TaskGuideController object

							case "ShowHelp":
								// Help is shown only for the Keyword and HelpFile kinds, and both
								// of them open the keyword index with the topic.
								if ((TGe.HelpContext == Agilent.TMFramework.InternalUtils.WinForms.HelpType.Keyword) ||
									(TGe.HelpContext == Agilent.TMFramework.InternalUtils.WinForms.HelpType.HelpFile))
								{
									System.String topic = TGe.HelpTopic;
									// Call the F1 help
									m_help.ShowHelp(m_View, HelpNavigator.KeywordIndex, topic);
								}
								return;

							case "AddVisaAlias":
								e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmAddVisaAlias, null);
								OnApplicationEvent(e2p);
								return;
							case "EditVisaAlias":
								e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmEditVisaAlias, null);
								OnApplicationEvent(e2p);
								return;
							case "DeleteVisaAlias":
								e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmDeleteVisaAlias, null);
								OnApplicationEvent(e2p);
								return;
							// An action name that is not handled here is logged as an error and
							// otherwise ignored.
							default:
								string msg = string.Format("Unknown action request: {0}", actionName);
								IoLog.Error(msg, "TaskGuideController.ReceiveViewEvent");
								return;
						}
					}
				}
				else
				{
					// check for external link
					string url = TGe.Url;
					if ((url != null) && (url.Length != 0))
					{
						// Process.Start hands the URL to the shell so it opens in the default
						// handler. A failure throws out of this handler.
						System.Diagnostics.Process.Start(url);
					}
				}
			}
		}

		/// <summary>
		/// Closing the guide view asks the application to show the configuration guide again.
		/// </summary>
		private void ViewClose(object sender, System.EventArgs e)
		{
			Agilent.TMFramework.Connectivity.ApplicationEventArgs e2p = new Agilent.TMFramework.Connectivity.ApplicationEventArgs(ApplicationEventType.AceTmShowConfigurationGuide, null);
			OnApplicationEvent(e2p);
		}

		/// <summary>
		/// Handles context menu events from the view
		/// </summary>
		/// <param name="sender">The object that generated the event</param>
		/// <param name="e">The eventargs</param>
		public override void ReceiveContextMenuEvent(object sender, Agilent.TMFramework.Connectivity.ContextMenuEventArgs e)
		{
			OnContextMenuEvent(sender, e);
		}

		/// <summary>
		/// Indicates to the controller that the view is being shut down by the framework
		/// </summary>
		public void Shutdown()
		{
		}

		/// <summary>
		/// Indicates to the view that the applicaiton context has changed
		/// </summary>
		/// <param name="e">Context descriptor</param>
		public void UpdateApplicationContext(ApplicationEventArgs e)
		{
			// respond to application context changes...
		}
		/// <summary>
		/// Indicates to the view that the exploirer context has changed
		/// </summary>
		/// <param name="node">The selected node in the Explorer Tree View</param>
		public void UpdateExplorerContext(IxTreeNode node, bool canAddInstrument)
		{
			// respond to changes in the selected node...
			IocElement element = node.IocElement;
			// Apply state to the role where appropriate...
			m_AddInstrumentState.Value = canAddInstrument.ToString();
			// This sets the model's element, which also replaces the context name, and then
			// selects that element's page.
			SyncContext(element);
		}

		/// <summary>
		/// Access the underlying Model associated with the view
		/// </summary>
		public TaskGuideModel Model
		{
			get
			{
				return m_View.Model;
			}
		}

		/// <summary>
		/// Causes the underlying ConnectionGuideView to select a state based on the supplied context name
		/// </summary>
		/// <param name="contextName">The unique name assigned to the context in the Connection Guide Model</param>
		public void SyncContext(String contextName)
		{
			// Setting the context name clears Model.Element, so link actions that depend on the
			// element type will fail until an element is set again.
			Model.CurrentContextName = contextName;
			SyncContext();
		}

		private void SyncContext()
		{
			m_View.SelectPage(Model.CurrentContextName);
		}

		/// <summary>
		/// Causes the underlying ConnectionGuideView to select a state based
		/// on the supplied Ioc Element state value.
		/// </summary>
		/// <param name="element">An IocElement.</param>
		public void SyncContext(IocElement element)
		{
			Model.Element = element;
			// The page is selected from the element's own state name. Model.Element's setter has
			// already copied that same name into CurrentContextName.
			m_View.SelectPage( element.TaskGuideStateName );
		}
	}
}
