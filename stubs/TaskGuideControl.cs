// Stand-in for the library Agilent.TMFramework.InternalUtils.WinForms, which cannot be had here:
// a small Task Guide control, written from its callers. It shows a caption bar with a close
// button and the current page's title and links, read from page definitions of this form:
//   <TaskGuide>
//     <Page name="StateName" title="Title">
//       <Link text="Text" image="ImageName" action="Action" helpKind="Keyword" helpTopic="Topic" state="StateItem" />
//       <Link text="Text" image="ImageName" url="http://..." />
//     </Page>
//   </TaskGuide>
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Agilent.TMFramework.InternalUtils.WinForms
{
	/// <summary>
	/// Shows a page of task links for the current context.
	/// </summary>
	public class TaskGuideControl : UserControl
	{
		private Panel m_captionPanel = new Panel();
		private Label m_captionLabel = new Label();
		private Button m_closeButton = new Button();
		private Panel m_body = new Panel();
		private Hashtable m_pages = new Hashtable();
		private Hashtable m_stateItems = new Hashtable();
		private String m_currentPage = String.Empty;
		private String[] m_imageNames = new String[0];
		private ImageList m_imageList;
		private Boolean m_captionVisible = true;
		private Boolean m_navigatorVisible = true;
		private TaskGuideRenderMode m_renderMode;

		/// <summary>
		/// Builds the control with an empty caption and no page.
		/// </summary>
		public TaskGuideControl()
		{
			m_captionLabel.Dock = DockStyle.Fill;
			m_captionLabel.TextAlign = ContentAlignment.MiddleLeft;
			m_closeButton.Dock = DockStyle.Right;
			m_closeButton.Width = 20;
			m_closeButton.FlatStyle = FlatStyle.Flat;
			m_closeButton.Text = "X";
			m_closeButton.Click += new EventHandler(CloseButton_Click);
			m_captionPanel.Dock = DockStyle.Top;
			m_captionPanel.Height = 20;
			m_captionPanel.Controls.Add(m_captionLabel);
			m_captionPanel.Controls.Add(m_closeButton);
			m_body.Dock = DockStyle.Fill;
			m_body.AutoScroll = true;
			m_body.ForeColor = SystemColors.ControlText;
			Controls.Add(m_body);
			Controls.Add(m_captionPanel);
		}

		/// <summary>
		/// Raised when the close button of the caption is clicked.
		/// </summary>
		public event EventHandler CloseButtonClicked;

		/// <summary>
		/// Raised each time a page is selected, before it is shown.
		/// </summary>
		public event EventHandler LoadPage;

		/// <summary>
		/// Raised when a link that names an action is clicked.
		/// </summary>
		public event TaskGuideLocalLinkClickedEventHandler LocalLinkClicked;

		/// <summary>
		/// Raised when a link that names a url is clicked.
		/// </summary>
		public event TaskGuideUrlLinkClickedEventHandler UrlLinkClicked;

		/// <summary>
		/// The caption's text.
		/// </summary>
		public String CaptionText
		{
			get {return m_captionLabel.Text;}
			set {m_captionLabel.Text = value;}
		}

		/// <summary>
		/// Whether the caption is shown.
		/// </summary>
		public Boolean CaptionVisible
		{
			get {return m_captionVisible;}
			set {m_captionVisible = value; m_captionPanel.Visible = value;}
		}

		/// <summary>
		/// The caption's background color.
		/// </summary>
		public Color CaptionBackColor
		{
			get {return m_captionPanel.BackColor;}
			set {m_captionPanel.BackColor = value;}
		}

		/// <summary>
		/// The caption's text color.
		/// </summary>
		public Color CaptionForeColor
		{
			get {return m_captionPanel.ForeColor;}
			set {m_captionPanel.ForeColor = value;}
		}

		/// <summary>
		/// The caption's font.
		/// </summary>
		public Font CaptionFont
		{
			get {return m_captionLabel.Font;}
			set {m_captionLabel.Font = value;}
		}

		/// <summary>
		/// Whether the caption is drawn with a sunken border.
		/// </summary>
		public Boolean DecorateCaption
		{
			get {return m_captionLabel.BorderStyle == BorderStyle.Fixed3D;}
			set {m_captionLabel.BorderStyle = value ? BorderStyle.Fixed3D : BorderStyle.None;}
		}

		/// <summary>
		/// Whether the page navigator is wanted; kept as set.
		/// </summary>
		public Boolean NavigatorVisible
		{
			get {return m_navigatorVisible;}
			set {m_navigatorVisible = value;}
		}

		/// <summary>
		/// How the control draws itself; kept as set.
		/// </summary>
		public TaskGuideRenderMode RenderMode
		{
			get {return m_renderMode;}
			set {m_renderMode = value;}
		}

		/// <summary>
		/// The images that links show, looked up through ImageNames.
		/// </summary>
		public ImageList ImageList
		{
			get {return m_imageList;}
			set {m_imageList = value;}
		}

		/// <summary>
		/// The names of the images in ImageList, in its order, as links name them.
		/// </summary>
		public String[] ImageNames
		{
			get {return m_imageNames;}
			set {m_imageNames = value;}
		}

		/// <summary>
		/// The name of the page shown. Setting it raises LoadPage, then shows that page;
		/// String.Empty, or a name with no page, shows none.
		/// </summary>
		public String CurrentPage
		{
			get {return m_currentPage;}
			set
			{
				m_currentPage = value;
				if (LoadPage != null)
				{
					LoadPage(this, EventArgs.Empty);
				}
				ShowPage();
			}
		}

		/// <summary>
		/// Adds the pages of a page definition; a page replaces the one of the same name.
		/// </summary>
		/// <param name="stream">The page definition.</param>
		public void AddPages(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);
			foreach (XmlElement page in doc.DocumentElement.SelectNodes("Page"))
			{
				ArrayList links = new ArrayList();
				foreach (XmlElement link in page.SelectNodes("Link"))
				{
					links.Add(new TaskGuideLink(link, links.Count));
				}
				m_pages[page.GetAttribute("name")] = new TaskGuidePage(page.GetAttribute("title"), links);
			}
		}

		/// <summary>
		/// Adds a state item, or replaces the one of the same name.
		/// </summary>
		public void AddStateItem(TaskGuideStateItem stateItem)
		{
			m_stateItems[stateItem.Name] = stateItem;
		}

		/// <summary>
		/// Removes all state items, which hides every link that names one.
		/// </summary>
		public void ClearStateItems()
		{
			m_stateItems.Clear();
		}

		private void ShowPage()
		{
			while (m_body.Controls.Count > 0)
			{
				m_body.Controls[0].Dispose();
			}
			TaskGuidePage page = (TaskGuidePage) m_pages[m_currentPage];
			if (page == null)
			{
				return;
			}
			Label title = new Label();
			title.Text = page.Title;
			title.Font = new Font(Font, FontStyle.Bold);
			title.Location = new Point(4, 4);
			title.AutoSize = true;
			m_body.Controls.Add(title);
			int y = 28;
			foreach (TaskGuideLink link in page.Links)
			{
				TaskGuideStateItem state = (TaskGuideStateItem) m_stateItems[link.StateName];
				if ((link.StateName.Length > 0) && ((state == null) || (state.Value != Boolean.TrueString)))
				{
					continue;
				}
				int index = Array.IndexOf(m_imageNames, link.ImageName);
				PictureBox icon = new PictureBox();
				icon.SetBounds(8, y, 16, 16);
				if ((m_imageList != null) && (index >= 0) && (index < m_imageList.Images.Count))
				{
					icon.Image = m_imageList.Images[index];
				}
				LinkLabel label = new LinkLabel();
				label.Text = link.Text;
				label.Location = new Point(28, y);
				label.AutoSize = true;
				label.Tag = link.Args;
				label.LinkClicked += new LinkLabelLinkClickedEventHandler(Link_LinkClicked);
				m_body.Controls.Add(icon);
				m_body.Controls.Add(label);
				y += 22;
			}
		}

		private void Link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			TaskGuideLocalLinkClickEventArgs args = (TaskGuideLocalLinkClickEventArgs) ((Control) sender).Tag;
			TaskGuideUrlLinkClickEventArgs urlArgs = args as TaskGuideUrlLinkClickEventArgs;
			if (urlArgs != null)
			{
				if (UrlLinkClicked != null)
				{
					UrlLinkClicked(this, urlArgs);
				}
			}
			else if (LocalLinkClicked != null)
			{
				LocalLinkClicked(this, args);
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			if (CloseButtonClicked != null)
			{
				CloseButtonClicked(this, e);
			}
		}

		/// <summary>
		/// A page: its title and its links.
		/// </summary>
		private class TaskGuidePage
		{
			public String Title;
			public ArrayList Links;

			public TaskGuidePage(String title, ArrayList links)
			{
				Title = title;
				Links = links;
			}
		}

		/// <summary>
		/// A link: its text, image and state item, and what a click on it tells.
		/// </summary>
		private class TaskGuideLink
		{
			public String Text;
			public String ImageName;
			public String StateName;
			public TaskGuideLocalLinkClickEventArgs Args;

			public TaskGuideLink(XmlElement link, int itemNumber)
			{
				Text = link.GetAttribute("text");
				ImageName = link.GetAttribute("image");
				StateName = link.GetAttribute("state");
				TaskGuideAction action = TaskGuideAction.NoAction;
				HelpType helpKind = HelpType.None;
				if (link.HasAttribute("action"))
				{
					action = (TaskGuideAction) Enum.Parse(typeof(TaskGuideAction), link.GetAttribute("action"));
				}
				if (link.HasAttribute("helpKind"))
				{
					helpKind = (HelpType) Enum.Parse(typeof(HelpType), link.GetAttribute("helpKind"));
				}
				String helpTopic = link.GetAttribute("helpTopic");
				if (link.HasAttribute("url"))
				{
					Args = new TaskGuideUrlLinkClickEventArgs(action, helpKind, helpTopic, itemNumber, link.GetAttribute("url"));
				}
				else
				{
					Args = new TaskGuideLocalLinkClickEventArgs(action, helpKind, helpTopic, itemNumber);
				}
			}
		}
	}
}
