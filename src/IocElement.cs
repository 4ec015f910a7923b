using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// The kinds of elements in the application's explorer tree.
	/// </summary>
	public enum IocElementType
	{
		Instrument,
		InterfaceLxiVxi11,
		InterfaceVisa,
		InstrumentInterfaceSubunit,
		VisaAlias,
	};

	/// <summary>
	/// An element of the instrument connectivity configuration: an interface, an instrument, a
	/// VISA alias ...
	/// </summary>
	public class IocElement
	{
		private IocElementType m_type;
		private String m_stateName;
		private String m_taskGuideData;

		/// <summary>
		/// Builds an element.
		/// </summary>
		/// <param name="type">The kind of element.</param>
		/// <param name="stateName">The name of the Task Guide page that shows this element.</param>
		/// <param name="taskGuideData">The element's own Task Guide page definition, or null when
		/// it has none.</param>
		public IocElement(IocElementType type, String stateName, String taskGuideData)
		{
			m_type = type;
			m_stateName = stateName;
			m_taskGuideData = taskGuideData;
		}

		/// <summary>
		/// The kind of element.
		/// </summary>
		public IocElementType PrimaryElementType
		{
			get {return m_type;}
		}

		/// <summary>
		/// The name of the Task Guide page that shows this element.
		/// </summary>
		public String TaskGuideStateName
		{
			get {return m_stateName;}
		}

		/// <summary>
		/// A new stream over the element's own Task Guide page definition, or null when it has
		/// none.
		/// </summary>
		public Stream TaskGuideDataStream
		{
			get
			{
				if (m_taskGuideData == null)
				{
					return null;
				}
				return new MemoryStream(Encoding.UTF8.GetBytes(m_taskGuideData));
			}
		}
	}

	/// <summary>
	/// A node of the application's explorer tree, carrying its element.
	/// </summary>
	public class IxTreeNode : TreeNode
	{
		private IocElement m_element;

		/// <summary>
		/// Builds a node that shows the given text for the given element.
		/// </summary>
		public IxTreeNode(String text, IocElement element) : base(text)
		{
			m_element = element;
		}

		/// <summary>
		/// The element of this node.
		/// </summary>
		public IocElement IocElement
		{
			get {return m_element;}
		}
	}
}
