/*
 * Wraps a task guide control in a view that loads guide pages and relays the control's link and
 * close events. Pages come either from a module's embedded definition resource or from an
 * element's own data stream. Local and URL link clicks go first to this class's typed events and
 * then, wrapped in TaskGuideViewEventArgs, to OnViewEvent. The constructors taking services also
 * create the controller and model; the parameterless one leaves both null.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Agilent.TMFramework.InternalUtils.WinForms;
namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Summary description for AceTaskGuideView.
	/// </summary>
	public class TaskGuideView : BaseView
	{
		private const string SchemaFileName = "GuideDefinition.xsd";
		/// <summary>
		/// Resource names are formed as namespace plus this name, so a module in namespace A.B
		/// reads "A.B.GuideDefinition.xml".
		/// </summary>
		private const string DefinitionFileName = "GuideDefinition.xml";

		private TaskGuideControl m_taskGuideControl;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList m_taskGuideImageList;

		private TaskGuideController m_Controller;
		private TaskGuideModel  m_model;

		/// <summary>
		/// m_Controller and m_model stay null here, so ViewController and Model return null; the
		/// page-load handler checks Model for this.
		/// </summary>
		public TaskGuideView()
		{
			InitializeComponent();
			// InitializeView must run after InitializeComponent, because it uses the control and
			// image list created there.
			InitializeView();
		}

		public TaskGuideView(ApplicationServices services) : base(services)
		{
			InitializeComponent();
			m_Controller = new TaskGuideController(this, services);		
			m_model = new TaskGuideModel();
			InitializeView();
		}

		public TaskGuideView(ApplicationServices services, Stream schema,
			Stream data) : base(services)
		{
			InitializeComponent();
			m_Controller = new TaskGuideController(this, services);		
			// The model is built from the caller's schema and data streams rather than with its
			// default constructor.
			m_model = new TaskGuideModel(schema, data);
			InitializeView();
		}

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskGuideView));
			this.m_taskGuideControl = new Agilent.TMFramework.InternalUtils.WinForms.TaskGuideControl();
			this.m_taskGuideImageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// m_taskGuideControl
			// 
			this.m_taskGuideControl.BackColor = System.Drawing.Color.GhostWhite;
			this.m_taskGuideControl.CaptionBackColor = System.Drawing.Color.CornflowerBlue;
			this.m_taskGuideControl.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_taskGuideControl.CaptionForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.m_taskGuideControl.DecorateCaption = false;
			resources.ApplyResources(this.m_taskGuideControl, "m_taskGuideControl");
			this.m_taskGuideControl.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.m_taskGuideControl.ImageNames = new string[] {
			"NoIcon",
			"HelpIcon",
			"RefreshIcon",
			"EditIcon",
			"SearchIcon",
			"HomeIcon",
			"DownloadIcon",
			"NextStepIcon",
			"OffsiteLinkIcon",
			"AboutIcon",
			"InformationIcon",
			"DisableIcon",
			"SaveConfigIcon",
			"AddAliasIcon",
			"DeleteIcon",
			"StopIgnoringIcon",
			"AddInterfaceIcon",
			"InteractiveIOIcon",
			"VisaAliasIcon",
			"AddInstrumentIcon",
			"DownloadDriverIcon"};
			this.m_taskGuideControl.Name = "m_taskGuideControl";
			this.m_taskGuideControl.NavigatorVisible = false;
			this.m_taskGuideControl.UrlLinkClicked += new Agilent.TMFramework.InternalUtils.WinForms.TaskGuideUrlLinkClickedEventHandler(this.m_taskGuideControl_UrlLinkClicked);
			this.m_taskGuideControl.LocalLinkClicked += new Agilent.TMFramework.InternalUtils.WinForms.TaskGuideLocalLinkClickedEventHandler(this.m_taskGuideControl_LocalLinkClicked);
			this.m_taskGuideControl.CloseButtonClicked += new System.EventHandler(this.m_taskGuideControl_CloseButtonClicked);
			this.m_taskGuideControl.LoadPage += new System.EventHandler(this.m_taskGuideControl_LoadPage);
			// 
			// m_taskGuideImageList
			// 
			this.m_taskGuideImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_taskGuideImageList.ImageStream")));
			this.m_taskGuideImageList.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(0)), ((System.Byte)(254)));
			this.m_taskGuideImageList.Images.SetKeyName(0, "");
			this.m_taskGuideImageList.Images.SetKeyName(1, "");
			this.m_taskGuideImageList.Images.SetKeyName(2, "");
			this.m_taskGuideImageList.Images.SetKeyName(3, "");
			this.m_taskGuideImageList.Images.SetKeyName(4, "");
			this.m_taskGuideImageList.Images.SetKeyName(5, "");
			this.m_taskGuideImageList.Images.SetKeyName(6, "");
			this.m_taskGuideImageList.Images.SetKeyName(7, "");
			this.m_taskGuideImageList.Images.SetKeyName(8, "");
			this.m_taskGuideImageList.Images.SetKeyName(9, "");
			this.m_taskGuideImageList.Images.SetKeyName(10, "");
			this.m_taskGuideImageList.Images.SetKeyName(11, "");
			this.m_taskGuideImageList.Images.SetKeyName(12, "");
			this.m_taskGuideImageList.Images.SetKeyName(13, "");
			this.m_taskGuideImageList.Images.SetKeyName(14, "");
			this.m_taskGuideImageList.Images.SetKeyName(15, "");
			this.m_taskGuideImageList.Images.SetKeyName(16, "");
			this.m_taskGuideImageList.Images.SetKeyName(17, "IIO-15.ico");
			this.m_taskGuideImageList.Images.SetKeyName(18, "");
			this.m_taskGuideImageList.Images.SetKeyName(19, "");
			this.m_taskGuideImageList.Images.SetKeyName(20, "import1.png");
			this.m_taskGuideImageList.Images.SetKeyName(21, "");
			// 
			// TaskGuideView
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.GhostWhite;
			this.Controls.Add(this.m_taskGuideControl);
			this.Name = "TaskGuideView";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.TaskGuideView_HelpRequested);
			this.ResumeLayout(false);
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal; the base class is called
			// in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeView()
		{
			// Attaches the designer image list and sets themed rendering; the ImageList property
			// can swap the list later.
			m_taskGuideControl.ImageList = m_taskGuideImageList;
			m_taskGuideControl.RenderMode = TaskGuideRenderMode.Themed;
		}

		private void TaskGuideView_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			if (m_help != null)
			{
				m_help.ShowHelp(this, HelpNavigator.KeywordIndex, HelpConstants.TaskGuideViewHelpLink);
			}
			// Marked handled even when no help object exists, so the request is not passed on.
			hlpevent.Handled = true;
		}
		private void OnLocalLinkClick(object sender, TaskGuideLocalLinkClickEventArgs eventArg)
		{
			// Typed subscribers get the raw arguments first; the same click then goes to the
			// generic view event pipeline.
			if (TaskGuideLocalLinkClickEvent != null)
			{
				TaskGuideLocalLinkClickEvent(sender, eventArg);
			}
			TaskGuideViewEventArgs args = new TaskGuideViewEventArgs(eventArg);
			OnViewEvent(args);
		}

		private void OnUrlLinkClick(object sender, TaskGuideUrlLinkClickEventArgs eventArg)
		{
			if (TaskGuideUrlLinkClickEvent != null)
			{
				TaskGuideUrlLinkClickEvent(sender, eventArg);
			}
			TaskGuideViewEventArgs args = new TaskGuideViewEventArgs(eventArg);
			OnViewEvent(args);
		}

		public override ViewController ViewController
		{
			get
			{
				return m_Controller;
			}
		}

		public override String ViewTitle
		{
			get
			{
				// The view title is the control's caption text, so setting either changes both.
				return m_taskGuideControl.CaptionText;
			}
			set
			{
				m_taskGuideControl.CaptionText = value;
			}
		}

		public override Boolean ViewTitleVisible
		{
			get
			{
				return m_taskGuideControl.CaptionVisible;
			}
			set
			{
				m_taskGuideControl.CaptionVisible = value;
			}
		}

		public TaskGuideModel Model
		{
			get
			{
				return m_model;
			}
		}

		//Provide access to the stored taskguide image list
		public ImageList ImageList
		{
			get
			{
				return m_taskGuideControl.ImageList;
			}
			set
			{
				m_taskGuideControl.ImageList = value;
			}
		}
	
		public void ResetView()
		{
			m_taskGuideControl.CurrentPage = String.Empty;
		}

		public void AddPages(object module)
		{
			Stream defStream = null;
			try
			{
				// The definition is taken from the assembly that defines the module's type, under
				// that type's namespace.
				String moduleNamespace = module.GetType().Namespace;
				String definitionPath = String.Format("{0}.{1}", 
					moduleNamespace, DefinitionFileName);
				// GetManifestResourceStream returns null when no resource has that name, and the
				// control is then given null.
				defStream = module.GetType().Assembly.GetManifestResourceStream(definitionPath);

				m_taskGuideControl.AddPages(defStream);
			}
			catch (Exception ex)
			{
				String message = String.Format(
					ResMgr.GetString("TGReaderUtility.GetSchemaStream.Error1"), module.GetType().Name);
				// Any load failure is rethrown as ApplicationException carrying the module's type
				// name and the original exception.
				throw new ApplicationException(message, ex);
			}
			finally
			{
				if (defStream != null)
				{
					// The resource stream is closed whether or not loading succeeded.
					defStream.Close();
				}
			}
		}

		/// <summary>
		/// Adds the pages to the TG from a IocElement's definition.
		/// </summary>
		/// <param name="element"></param>
		public void AddElementPages(IocElement element)
		{
			Stream defStream = null;
			try
			{
				defStream = element.TaskGuideDataStream;
				// Elements without task guide data are skipped with no error.
				if (defStream != null)
				{
					m_taskGuideControl.AddPages(defStream);
				}
			}
		    catch 
		    {
                // Unlike AddPages, failures here are only logged and not rethrown, so a bad
                // element definition does not stop the caller.
                IoLog.Error(string.Format("Task Guide definitions could not be loaded for module {0}", element.GetType().Name), "TaskGuideView.AddElementPages");
		    }
		}

		public void SelectPage(String contextName)
		{
			// The context name selects which loaded page the control shows.
			m_taskGuideControl.CurrentPage = contextName;
		}

		public void AddStateItem(TaskGuideStateItem stateItem)
		{
			// Null state items are ignored rather than passed to the control.
			if (stateItem == null)
			{
				return;
			}

			m_taskGuideControl.AddStateItem(stateItem);
		}

		public void ClearStateItems()
		{
			m_taskGuideControl.ClearStateItems();
		}

		/// <summary>
		/// Local Link click event and delegate
		/// </summary>
		public delegate void TGLink_Click(object sender, TaskGuideLocalLinkClickEventArgs eventArg);
		public event TGLink_Click TaskGuideLocalLinkClickEvent;

		/// <summary>
		/// URL Link click event and delegate
		/// </summary>
		public delegate void TGUrlLink_Click(object sender, TaskGuideUrlLinkClickEventArgs eventArg);
		public event TGUrlLink_Click TaskGuideUrlLinkClickEvent;


		/// <summary>
		/// Close event and delegate
		/// </summary>
		public event EventHandler TGViewCloseEvent;
		private void m_taskGuideControl_LocalLinkClicked(object sender, TaskGuideLocalLinkClickEventArgs eventArg)
		{
			OnLocalLinkClick(sender, eventArg);
		}

		private void m_taskGuideControl_UrlLinkClicked(object sender, TaskGuideUrlLinkClickEventArgs eventArg)
		{
			OnUrlLinkClick(sender, eventArg);
		}

		private void m_taskGuideControl_CloseButtonClicked(object sender, EventArgs e)
		{
			if (TGViewCloseEvent != null)
			{
				// The close is forwarded with the control as sender, not this view.
				TGViewCloseEvent(sender, e);
			}
		}

		/// <summary>
		/// Element pages are added again on every page load, but only when the view has a model
		/// and it holds an element.
		/// </summary>
		private void m_taskGuideControl_LoadPage(object sender, EventArgs e)
		{
            var element = (Model != null) ? Model.Element : null;
            if (element == null)
            {
                return;
            }
            AddElementPages(element);
		}
    }
}
