// Stand-in for the maker's page commands and event delegate (Welririx.UI.Web.Events): each command
// shows its effect on the page handling the request.
using System.Web.UI.WebControls;
using Welririx.Core;

namespace Welririx.UI.Web.Events
{
	public delegate Result EventDelegate(params object[] p_oArgs);

	public abstract class Command
	{
		internal abstract Result Execute(Controls.Page p_oPage);
	}

	public class CmdSetInternalButtonDisabled : Command
	{
		private readonly string m_sID;
		private readonly bool m_bDisabled;

		public CmdSetInternalButtonDisabled(string p_sID, bool p_bDisabled)
		{
			m_sID = p_sID;
			m_bDisabled = p_bDisabled;
		}
		internal override Result Execute(Controls.Page p_oPage)
		{
			WebControl l_oButton = p_oPage.FindByID(m_sID) as WebControl;
			if (l_oButton != null)
			{
				l_oButton.Enabled = !m_bDisabled;
			}
			return Result.Success;
		}
	}

	public class CmdSetTextTemplateVisibility : Command
	{
		private readonly string m_sID;
		private readonly bool m_bVisible;

		public CmdSetTextTemplateVisibility(string p_sID, bool p_bVisible)
		{
			m_sID = p_sID;
			m_bVisible = p_bVisible;
		}
		internal override Result Execute(Controls.Page p_oPage)
		{
			System.Web.UI.Control l_oTemplate = p_oPage.FindByID(m_sID);
			if (l_oTemplate != null)
			{
				l_oTemplate.Visible = m_bVisible;
			}
			return Result.Success;
		}
	}

	/// <summary>Shows a message beside the control of that decorated name.</summary>
	public class CmdSetValidationMsg : Command
	{
		private readonly string m_sDecoratedName;
		private readonly string m_sMessage;

		public CmdSetValidationMsg(string p_sDecoratedName, string p_sMessage)
		{
			m_sDecoratedName = p_sDecoratedName;
			m_sMessage = p_sMessage;
		}
		internal override Result Execute(Controls.Page p_oPage)
		{
			p_oPage.ValidationMessages[m_sDecoratedName ?? ""] = m_sMessage;
			return Result.Success;
		}
	}

	public class CmdShowMessageBox : Command
	{
		public enum MessageBoxType
		{
			OK,
			YesNo,
			Information
		}
		public enum MessageBoxButton
		{
			OK,
			Yes,
			No
		}

		internal readonly string Message;
		internal readonly MessageBoxType Type;
		internal readonly string Title;

		public CmdShowMessageBox(string p_sMessage, MessageBoxType p_eType, string p_sTitle)
		{
			Message = p_sMessage;
			Type = p_eType;
			Title = p_sTitle;
		}
		internal override Result Execute(Controls.Page p_oPage)
		{
			p_oPage.MessageBox = this;
			return Result.Success;
		}
	}
}

namespace Welririx.UI.Web.Display
{
	/// <summary>A grid's value: the rows it shows.</summary>
	public class GridState
	{
		public System.Data.DataTable Data { get; private set; }

		public Result AddData(System.Data.DataTable p_dtData, bool p_bAppend)
		{
			if (p_bAppend && Data != null)
			{
				Data.Merge(p_dtData);
			}
			else
			{
				Data = p_dtData.Copy();
			}
			return Result.Success;
		}
	}
}
