// Stand-in for the maker's applet framework (Welririx.UI.Web.VisualApplet and its host).
// An applet is started by its moniker, kept in the ASP.NET session under its page's URL, and shown by
// Welririx.UI.Web.Controls.Page; only the members the Billing applets call, doing what their callers expect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Display;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web
{
	public enum PageValidationMode
	{
		Disabled,
		Enabled
	}

	/// <summary>A child applet as its parent sees it; Bind is set for one contained in the parent's view.</summary>
	public class VisualDelegate
	{
		internal VisualDelegate(VisualApplet p_oApplet, string p_sBind)
		{
			Applet = p_oApplet;
			Bind = p_sBind;
		}
		public VisualApplet Applet { get; }
		public string Bind { get; }
	}

	public class ContainedVisualDelegate : VisualDelegate
	{
		internal ContainedVisualDelegate(VisualApplet p_oApplet, string p_sBind) : base(p_oApplet, p_sBind)
		{}
	}

	public class ComponentList
	{
		private readonly Dictionary<string, object> m_dicComponents = new Dictionary<string, object>();

		public void Add(object p_oComponent, string p_sID)
		{
			m_dicComponents[p_sID] = p_oComponent;
		}
		public object GetByID(string p_sID)
		{
			object l_oComponent;
			m_dicComponents.TryGetValue(p_sID, out l_oComponent);
			return l_oComponent;
		}
	}

	/// <summary>A user control swapped into a container, with the IDs and Binds the applet gave its controls.</summary>
	internal class SwappedView
	{
		public string Container;
		public string Path;
		public Dictionary<string, string> IDs = new Dictionary<string, string>();
		public Dictionary<string, string> Binds = new Dictionary<string, string>();
	}

	public abstract class VisualApplet
	{
		private readonly Dictionary<string, object> m_dicState = new Dictionary<string, object>();
		private readonly List<VisualDelegate> m_lstChildren = new List<VisualDelegate>();
		internal readonly List<SwappedView> Views = new List<SwappedView>();
		internal readonly Dictionary<string, GridState> GridStates = new Dictionary<string, GridState>();
		internal VisualApplet Parent;
		internal bool Loaded;
		internal string ViewUrl;
		internal string Title;
		internal Control ViewRoot;
		internal EventDelegate MessageBoxAnswer;

		protected ComponentList CompList { get; private set; } = new ComponentList();
		protected virtual string PageUrl
		{
			get { return null; }
		}
		/// <summary>The folder of the module's pages: ~/Billing for Welririx.Billing.</summary>
		protected string PagePath
		{
			get { return "~/" + GetType().Namespace.Substring(GetType().Namespace.LastIndexOf('.') + 1); }
		}
		protected ServerApplication ServerApplication
		{
			get { return ServerApplication.Current; }
		}
		protected IAccessUser CurrentUser
		{
			get { return AppletHost.User; }
		}
		/// <summary>The page handling the current request.</summary>
		protected Controls.Page Page
		{
			get { return HttpContext.Current.Handler as Controls.Page; }
		}
		protected bool IsClean { get; set; } = true;
		protected PageValidationMode PageValidationMode { get; set; }
		/// <summary>The argument posted with the event being handled.</summary>
		protected internal string EventArgument { get; internal set; }
		protected IEnumerable<VisualDelegate> ChildDelegates
		{
			get { return m_lstChildren; }
		}
		/// <summary>Decorated names of the applet's view controls and their values.</summary>
		public IDictionary ControlValues
		{
			get { return ViewControls().ToDictionary(p_oControl => ((Control)p_oControl).ClientID, p_oControl => p_oControl.ControlValue); }
		}

		protected virtual void CleanUpStateSettings()
		{
			m_dicState.Clear();
		}
		protected virtual Result SetDefaultValues()
		{
			return Result.Success;
		}
		public virtual Result InitView()
		{
			return Result.Success;
		}
		protected virtual Result InitialLoad()
		{
			return Result.Success;
		}
		protected virtual Result CheckContinue()
		{
			return Result.Success;
		}
		public virtual Result DefaultClearRule()
		{
			return Result.Success;
		}

		#region Host
		/// <summary>Starts (or starts afresh) the applet: SetDefaultValues, then InitView.</summary>
		internal Result Start()
		{
			Result l_rReturn = Result.Success;
			CleanUpStateSettings();
			CompList = new ComponentList();
			Views.Clear();
			GridStates.Clear();
			Loaded = false;
			l_rReturn += SetDefaultValues();
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += InitView();
			}
			return l_rReturn;
		}
		internal Result RunInitialLoad()
		{
			Loaded = true;
			return InitialLoad();
		}
		/// <summary>The setup page's Cancel: unsaved changes are dropped and the applet starts afresh.</summary>
		public Result Cancel()
		{
			return Start();
		}
		/// <summary>Closes the applet's window.</summary>
		public Result Close()
		{
			AppletHost.Unregister(this);
			if (Parent != null)
			{
				Parent.m_lstChildren.RemoveAll(p_dlgChild => p_dlgChild.Applet == this);
			}
			Page.CloseWindow();
			return Result.Success;
		}
		internal Result AnswerMessageBox(string p_sAnswer)
		{
			EventDelegate l_dlgAnswer = MessageBoxAnswer;
			MessageBoxAnswer = null;
			return l_dlgAnswer == null ? Result.Success : l_dlgAnswer(p_sAnswer);
		}
		/// <summary>The child applet shown in this applet's view by a container control, created once.</summary>
		internal VisualApplet Contain(string p_sMoniker, string p_sBind)
		{
			VisualDelegate l_dlgChild = m_lstChildren.FirstOrDefault(p_dlgChild => p_dlgChild is ContainedVisualDelegate && p_dlgChild.Applet.GetType().FullName == p_sMoniker);
			if (l_dlgChild == null)
			{
				VisualApplet l_oChild = NewComponent(p_sMoniker) as VisualApplet;
				l_oChild.Parent = this;
				l_oChild.Start();
				m_lstChildren.Add(l_dlgChild = new ContainedVisualDelegate(l_oChild, p_sBind));
			}
			return l_dlgChild.Applet;
		}
		/// <summary>A contained applet picked a record: the parent takes it up.</summary>
		protected Result ContinueParent()
		{
			return Parent == null ? Result.Success : Parent.CheckContinue();
		}
		internal IEnumerable<IWelririxControl> ViewControls()
		{
			return Controls.Page.Descendants(ViewRoot ?? Page).OfType<IWelririxControl>();
		}
		/// <summary>The component and property a Bind ("ComponentId.Property" or a longer path) names.</summary>
		internal PropertyInfo ResolveBind(string p_sBind, out object p_oTarget)
		{
			string[] l_arrParts = p_sBind.Split('.');
			p_oTarget = CompList.GetByID(l_arrParts[0]);
			for (int i = 1; i < l_arrParts.Length - 1 && p_oTarget != null; i++)
			{
				PropertyInfo l_oProperty = p_oTarget.GetType().GetProperty(l_arrParts[i]);
				p_oTarget = l_oProperty == null ? null : l_oProperty.GetValue(p_oTarget);
			}
			return p_oTarget == null ? null : p_oTarget.GetType().GetProperty(l_arrParts[l_arrParts.Length - 1]);
		}
		#endregion

		protected object NewComponent(string p_sMoniker)
		{
			return ServerApplication.NewComponent(p_sMoniker, CurrentUser);
		}

		protected Result SetViewPage(string p_sUrl)
		{
			AppletHost.Register(this, p_sUrl);
			if (Page != null)
			{
				Page.RedirectTo(p_sUrl);
			}
			return Result.Success;
		}
		protected Result SetViewTabTitle(string p_sTitle)
		{
			Title = p_sTitle;
			return Result.Success;
		}
		/// <summary>Shows this applet's page in a window of its own over the current page.</summary>
		protected Result OpenModalWindow(string p_sUrl, int p_iWidth, int p_iHeight, string p_sTitle)
		{
			AppletHost.Register(this, p_sUrl);
			Page.ShowModal(p_sUrl, p_iWidth, p_iHeight, p_sTitle);
			return Result.Success;
		}
		protected Result OpenMessageBox(string p_sMessage, CmdShowMessageBox.MessageBoxType p_eType, string p_sTitle, string p_sIcon, EventDelegate p_dlgClose, object p_oTag)
		{
			MessageBoxAnswer = p_dlgClose;
			return Page.AddCommand(new CmdShowMessageBox(p_sMessage, p_eType, p_sTitle));
		}
		protected Result OpenMessageBox(string p_sMessage, CmdShowMessageBox.MessageBoxType p_eType, string p_sTitle, string p_sIcon, int p_iWidth, int p_iHeight, bool p_bResizable, EventDelegate p_dlgClose, CmdShowMessageBox.MessageBoxButton p_eDefaultButton)
		{
			return OpenMessageBox(p_sMessage, p_eType, p_sTitle, p_sIcon, p_dlgClose, null);
		}

		protected string LoadLocalString(string p_sKey)
		{
			return ServerApplication.Strings.LoadLocalString(p_sKey);
		}
		protected Result LoadLocalString(ref string p_sText, string p_sKey)
		{
			return ServerApplication.Strings.LoadLocalString(ref p_sText, this, p_sKey);
		}

		/// <summary>Loads the user control at p_sVirtualPath into the container, in place of what it held.</summary>
		protected Result SwapView(string p_sContainerID, string p_sVirtualPath)
		{
			SwappedView l_oView = Views.FirstOrDefault(p_oView => p_oView.Container == p_sContainerID);
			if (l_oView == null)
			{
				Views.Add(l_oView = new SwappedView { Container = p_sContainerID });
			}
			l_oView.Path = p_sVirtualPath;
			l_oView.IDs.Clear();
			l_oView.Binds.Clear();
			return Page.LoadView(l_oView);
		}

		/// <summary>The control with that ID anywhere on the page, user controls included.</summary>
		protected object FindControl(string p_sID)
		{
			return Page.FindByID(p_sID);
		}
		protected string GetDecoratedName(string p_sID)
		{
			Control l_oControl = Page.FindByID(p_sID);
			return l_oControl == null ? null : l_oControl.ClientID;
		}
		protected object GetControlValue(string p_sID)
		{
			IWelririxControl l_oControl = ViewControls().FirstOrDefault(p_oControl => ((Control)p_oControl).ID == p_sID);
			return l_oControl == null ? null : l_oControl.ControlValue;
		}
		protected object GetControlValueContaining(string p_sPart)
		{
			IWelririxControl l_oControl = ViewControls().FirstOrDefault(p_oControl => ((Control)p_oControl).ClientID.Contains(p_sPart));
			return l_oControl == null ? null : l_oControl.ControlValue;
		}
		protected Result SetControlValue(string p_sID, object p_oValue)
		{
			return SetControlValue(ViewControls().FirstOrDefault(p_oControl => ((Control)p_oControl).ID == p_sID), p_sID, p_oValue);
		}
		protected Result SetControlValueContaining(string p_sPart, object p_oValue)
		{
			return SetControlValue(ViewControls().FirstOrDefault(p_oControl => ((Control)p_oControl).ClientID.Contains(p_sPart)), p_sPart, p_oValue);
		}
		private Result SetControlValue(IWelririxControl p_oControl, string p_sName, object p_oValue)
		{
			if (p_oControl == null)
			{
				return new Result(this, 0, ResultSeverity.Error, "Control not found: " + p_sName);
			}
			p_oControl.ControlValue = p_oValue;
			return Result.Success;
		}
		protected Result SetControlAttribute(string p_sDecoratedName, string p_sAttribute, object p_oValue)
		{
			System.Web.UI.WebControls.WebControl l_oControl = Controls.Page.Descendants(Page).OfType<System.Web.UI.WebControls.WebControl>().FirstOrDefault(p_oControl => p_oControl.ClientID == p_sDecoratedName);
			if (l_oControl == null)
			{
				return new Result(this, 0, ResultSeverity.Error, "Control not found: " + p_sDecoratedName);
			}
			if (p_sAttribute.Equals("enabled", StringComparison.OrdinalIgnoreCase))
			{
				l_oControl.Enabled = Convert.ToBoolean(p_oValue);
			}
			else
			{
				l_oControl.Attributes[p_sAttribute] = Converter.CastToString(p_oValue);
			}
			return Result.Success;
		}

		/// <summary>False, with a message beside each control, where a posted value did not fit its bound property.</summary>
		protected bool ValidatePageControls()
		{
			if (PageValidationMode != PageValidationMode.Enabled)
			{
				return true;
			}
			bool l_bValid = true;
			foreach (IWelririxControl l_oControl in ViewControls().Where(p_oControl => Page.ConversionErrors.Contains(p_oControl)))
			{
				l_bValid = false;
				Page.AddCommand(new CmdSetValidationMsg(((Control)l_oControl).ClientID, LoadLocalString("INVALIDValue")));
			}
			return l_bValid;
		}
		protected Result ValidateChildApplets()
		{
			Result l_rReturn = Result.Success;
			foreach (VisualDelegate l_dlgChild in m_lstChildren)
			{
				if (!l_dlgChild.Applet.ValidatePageControls())
				{
					l_rReturn += new Result(l_dlgChild.Applet, 0, ResultSeverity.Error, LoadLocalString("INVALIDValue"));
				}
			}
			return l_rReturn;
		}

		protected Result CallChildApplet(string p_sMoniker, object p_oParameters, EventDelegate p_dlgReturn)
		{
			VisualApplet l_oChild = NewComponent(p_sMoniker) as VisualApplet;
			if (l_oChild == null)
			{
				return new Result(this, 0, ResultSeverity.Error, "No applet " + p_sMoniker);
			}
			l_oChild.Parent = this;
			m_lstChildren.RemoveAll(p_dlgChild => p_dlgChild.Applet.GetType() == l_oChild.GetType());
			m_lstChildren.Add(new VisualDelegate(l_oChild, null));
			return l_oChild.Start();
		}
		protected Result GetChildApplet(string p_sMoniker, out VisualApplet p_oChild)
		{
			VisualDelegate l_dlgChild = m_lstChildren.FirstOrDefault(p_dlgChild => p_dlgChild.Applet.GetType().FullName == p_sMoniker);
			p_oChild = l_dlgChild == null ? null : l_dlgChild.Applet;
			return p_oChild == null ? new Result(this, 0, ResultSeverity.Error, "No child applet " + p_sMoniker) : Result.Success;
		}
		protected object GetDelegateProperty(VisualDelegate p_dlgChild, string p_sProperty)
		{
			PropertyInfo l_oProperty = p_dlgChild.Applet.GetType().GetProperty(p_sProperty);
			return l_oProperty == null ? null : l_oProperty.GetValue(p_dlgChild.Applet);
		}
		protected Result SetComponentProperty(string p_sBind, object p_oValue)
		{
			object l_oTarget;
			PropertyInfo l_oProperty = ResolveBind(p_sBind, out l_oTarget);
			if (l_oProperty == null)
			{
				return new Result(this, 0, ResultSeverity.Error, "Nothing bound to " + p_sBind);
			}
			l_oProperty.SetValue(l_oTarget, Converter.ConvertTo(p_oValue, l_oProperty.PropertyType));
			return Result.Success;
		}

		protected void SaveStateValue(string p_sKey, object p_oValue)
		{
			m_dicState[p_sKey] = p_oValue;
		}
		protected object GetStateValue(string p_sKey)
		{
			object l_oValue;
			m_dicState.TryGetValue(p_sKey, out l_oValue);
			return l_oValue;
		}
		protected void ClearStateValue(string p_sKey)
		{
			m_dicState.Remove(p_sKey);
		}
	}

	/// <summary>The session's running applets, each under the URL of its page.</summary>
	internal static class AppletHost
	{
		public static readonly IAccessUser User = new AccessUser();

		private static Dictionary<string, VisualApplet> Applets
		{
			get
			{
				HttpSessionState l_oSession = HttpContext.Current.Session;
				Dictionary<string, VisualApplet> l_dicApplets = l_oSession["Welririx.Applets"] as Dictionary<string, VisualApplet>;
				if (l_dicApplets == null)
				{
					l_oSession["Welririx.Applets"] = l_dicApplets = new Dictionary<string, VisualApplet>();
				}
				return l_dicApplets;
			}
		}

		public static string Key(string p_sUrl)
		{
			return VirtualPathUtility.ToAbsolute(p_sUrl).ToLowerInvariant();
		}
		public static void Register(VisualApplet p_oApplet, string p_sUrl)
		{
			p_oApplet.ViewUrl = p_sUrl;
			Applets[Key(p_sUrl)] = p_oApplet;
		}
		public static void Unregister(VisualApplet p_oApplet)
		{
			foreach (string l_sKey in Applets.Where(p_kvp => p_kvp.Value == p_oApplet).Select(p_kvp => p_kvp.Key).ToList())
			{
				Applets.Remove(l_sKey);
			}
		}
		public static VisualApplet Find(string p_sUrl)
		{
			VisualApplet l_oApplet;
			Applets.TryGetValue(Key(p_sUrl), out l_oApplet);
			return l_oApplet;
		}
	}

	/// <summary>start.axd?applet=Moniker starts that applet, as the product's menu would, and shows its page.</summary>
	public class AppletStartHandler : IHttpHandler, IRequiresSessionState
	{
		public bool IsReusable
		{
			get { return true; }
		}

		public void ProcessRequest(HttpContext p_oContext)
		{
			VisualApplet l_oApplet = ServerApplication.Current.NewComponent(p_oContext.Request.QueryString["applet"] ?? "", AppletHost.User) as VisualApplet;
			if (l_oApplet == null)
			{
				throw new HttpException(404, "No applet " + p_oContext.Request.QueryString["applet"]);
			}
			Result l_rReturn = l_oApplet.Start();
			if (!l_rReturn.IsSuccess || l_oApplet.ViewUrl == null)
			{
				throw new HttpException(500, string.Join("; ", l_rReturn.Messages));
			}
			p_oContext.Response.Redirect(VirtualPathUtility.ToAbsolute(l_oApplet.ViewUrl), false);
		}
	}
}
