using System;
namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// String constants used for help keywords.
	/// </summary>
	sealed internal class HelpConstants
	{
		/// <summary>
		/// Keywork that represents the Help Topic for the TaskGuideView.
		/// </summary>
		public const System.String TaskGuideViewHelpLink = "Task Guide";
	}
}
