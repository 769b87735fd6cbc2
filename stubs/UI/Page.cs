// Stand-in for the maker's applet page (Welririx.UI.Web.Controls.Page), a real System.Web page: it finds its
// applet in the session by its URL, rebuilds the swapped views, moves posted values into the bound components,
// calls the applet method a control names, puts the components' values back and shows commands and messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web.Controls
{
	/// <summary>A control with a value, bound to a component property ("ComponentId.Property") and naming the applet method its change or click calls.</summary>
	public interface IWelririxControl
	{
		string Bind { get; set; }
		string Event { get; set; }
		object ControlValue { get; set; }
	}

	/// <summary>A control that shows a contained child applet; events inside it go to that applet.</summary>
	internal interface IAppletContainer
	{
		VisualApplet ContainedApplet { get; }
	}

	public class Page : System.Web.UI.Page
	{
		private VisualApplet m_oApplet;
		private readonly Dictionary<Control, string> m_dicOriginalIDs = new Dictionary<Control, string>();
		private readonly StringBuilder m_sbWindows = new StringBuilder();
		private Result m_rResult = Result.Success;
		private string m_sRedirect;
		internal readonly HashSet<IWelririxControl> ConversionErrors = new HashSet<IWelririxControl>();
		internal readonly Dictionary<string, string> ValidationMessages = new Dictionary<string, string>();
		internal CmdShowMessageBox MessageBox;

		internal VisualApplet Applet
		{
			get { return m_oApplet ?? (m_oApplet = AppletHost.Find(Request.Path)); }
		}

		public Result AddCommand(Command p_oCommand)
		{
			return p_oCommand.Execute(this);
		}

		internal static IEnumerable<Control> Descendants(Control p_oRoot)
		{
			foreach (Control l_oChild in p_oRoot.Controls)
			{
				yield return l_oChild;
				foreach (Control l_oDescendant in Descendants(l_oChild))
				{
					yield return l_oDescendant;
				}
			}
		}

		internal Control FindByID(string p_sID)
		{
			return Descendants(this).FirstOrDefault(p_oControl => p_oControl.ID == p_sID);
		}

		protected override void OnInit(EventArgs e)
		{
			if (Applet == null)
			{
				throw new HttpException(404, "No screen is running for this page; start it with start.axd?applet=<moniker>.");
			}
			foreach (SwappedView l_oView in Applet.Views)
			{
				LoadView(l_oView);
			}
			base.OnInit(e);
		}

		/// <summary>Loads a view into its container and gives its controls the IDs and Binds the applet gave them.</summary>
		internal Result LoadView(SwappedView p_oView)
		{
			Control l_oContainer = FindByID(p_oView.Container);
			if (l_oContainer == null)
			{
				return new Result(this, 0, ResultSeverity.Error, "No container " + p_oView.Container);
			}
			l_oContainer.Controls.Clear();
			Control l_oView = LoadControl(p_oView.Path);
			l_oView.ID = p_oView.Container + "_vw";
			l_oContainer.Controls.Add(l_oView);
			foreach (Control l_oControl in Descendants(l_oView).Where(p_oControl => p_oControl.ID != null).ToList())
			{
				string l_sValue;
				m_dicOriginalIDs[l_oControl] = l_oControl.ID;
				if (p_oView.Binds.TryGetValue(l_oControl.ID, out l_sValue))
				{
					((IWelririxControl)l_oControl).Bind = l_sValue;
				}
				if (p_oView.IDs.TryGetValue(l_oControl.ID, out l_sValue))
				{
					l_oControl.ID = l_sValue;
				}
			}
			return Result.Success;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!Applet.Loaded)
			{
				m_rResult += Applet.RunInitialLoad();
			}
			else if (IsPostBack)
			{
				ReadBoundControls();
				m_rResult += RaiseEvent();
			}
		}

		private VisualApplet OwnerOf(Control p_oControl)
		{
			for (Control l_oControl = p_oControl; l_oControl != null; l_oControl = l_oControl.Parent)
			{
				IAppletContainer l_oContainer = l_oControl as IAppletContainer;
				if (l_oContainer != null && l_oContainer.ContainedApplet != null)
				{
					return l_oContainer.ContainedApplet;
				}
			}
			return Applet;
		}

		private IEnumerable<IWelririxControl> BoundControls()
		{
			return Descendants(this).OfType<IWelririxControl>().Where(p_oControl => p_oControl is IPostBackDataHandler && !string.IsNullOrEmpty(p_oControl.Bind)).ToList();
		}

		/// <summary>Posted values into the components, converted to the properties' types.</summary>
		private void ReadBoundControls()
		{
			foreach (IWelririxControl l_oControl in BoundControls().Where(p_oControl => ((WebControl)p_oControl).Enabled && p_oControl.ControlValue != null))
			{
				object l_oTarget;
				PropertyInfo l_oProperty = OwnerOf((Control)l_oControl).ResolveBind(l_oControl.Bind, out l_oTarget);
				try
				{
					if (l_oProperty != null)
					{
						l_oProperty.SetValue(l_oTarget, Converter.ConvertTo(l_oControl.ControlValue, l_oProperty.PropertyType));
					}
				}
				catch (Exception l_oException) when (l_oException is FormatException || l_oException is OverflowException || l_oException is InvalidCastException)
				{
					ConversionErrors.Add(l_oControl);
				}
			}
		}

		/// <summary>Calls the applet method named by the control that posted the page (or answers the message box).</summary>
		private Result RaiseEvent()
		{
			string l_sTarget = Request.Form["__EVENTTARGET"];
			if (l_sTarget == UniqueID)
			{
				return Applet.AnswerMessageBox(Request.Form["__EVENTARGUMENT"]);
			}
			Control l_oSource = string.IsNullOrEmpty(l_sTarget)
				? Descendants(this).OfType<System.Web.UI.WebControls.Button>().FirstOrDefault(p_oButton => Request.Form[p_oButton.UniqueID] != null)
				: Descendants(this).FirstOrDefault(p_oControl => p_oControl.UniqueID == l_sTarget);
			IWelririxControl l_oControl = l_oSource as IWelririxControl;
			if (l_oControl == null || string.IsNullOrEmpty(l_oControl.Event))
			{
				return Result.Success;
			}
			VisualApplet l_oApplet = OwnerOf(l_oSource);
			MethodInfo l_oMethod = l_oApplet.GetType().GetMethod(l_oControl.Event, Type.EmptyTypes);
			if (l_oMethod == null)
			{
				return new Result(this, 0, ResultSeverity.Error, "No method " + l_oControl.Event);
			}
			l_oApplet.EventArgument = Request.Form["__EVENTARGUMENT"];
			try
			{
				return (Result)l_oMethod.Invoke(l_oApplet, null);
			}
			catch (TargetInvocationException l_oException)
			{
				ExceptionDispatchInfo.Capture(l_oException.InnerException).Throw();
				throw;
			}
		}

		internal void RedirectTo(string p_sUrl)
		{
			m_sRedirect = p_sUrl;
			Response.Redirect(ResolveUrl(p_sUrl), false);
		}

		internal void ShowModal(string p_sUrl, int p_iWidth, int p_iHeight, string p_sTitle)
		{
			m_sbWindows.AppendFormat("<div id=\"wxModal\" class=\"wxModal\"><div class=\"wxTitle\">{0}</div><iframe name=\"wxModalFrame\" src=\"{1}\" width=\"{2}\" height=\"{3}\"></iframe></div>",
				HttpUtility.HtmlEncode(p_sTitle), HttpUtility.HtmlAttributeEncode(ResolveUrl(p_sUrl)), p_iWidth, p_iHeight);
		}

		internal void CloseWindow()
		{
			m_sbWindows.Append("<script>var m = window.parent.document.getElementById('wxModal'); if (window.parent !== window && m) { m.parentNode.removeChild(m); } else { window.close(); }</script>");
		}

		internal void RenderValidationMessage(Control p_oControl, HtmlTextWriter p_oWriter)
		{
			string l_sMessage;
			if (ValidationMessages.TryGetValue(p_oControl.ClientID, out l_sMessage))
			{
				p_oWriter.Write("<span class=\"wxValidation\">" + HttpUtility.HtmlEncode(l_sMessage) + "</span>");
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			if (m_sRedirect == null)
			{
				WriteBoundControls();
				SaveViews();
				if (Applet.Title != null)
				{
					Title = Applet.Title;
				}
				ShowWindows();
			}
			base.OnPreRender(e);
		}

		/// <summary>The components' values back into the bound controls (not where a posted value did not convert).</summary>
		private void WriteBoundControls()
		{
			foreach (IWelririxControl l_oControl in BoundControls().Where(p_oControl => !ConversionErrors.Contains(p_oControl)))
			{
				object l_oTarget;
				PropertyInfo l_oProperty = OwnerOf((Control)l_oControl).ResolveBind(l_oControl.Bind, out l_oTarget);
				if (l_oProperty != null)
				{
					l_oControl.ControlValue = l_oProperty.GetValue(l_oTarget);
				}
			}
		}

		private void SaveViews()
		{
			foreach (SwappedView l_oView in Applet.Views)
			{
				Control l_oContainer = FindByID(l_oView.Container);
				l_oView.IDs.Clear();
				l_oView.Binds.Clear();
				foreach (Control l_oControl in l_oContainer == null ? new Control[0] : Descendants(l_oContainer))
				{
					string l_sOriginalID;
					if (m_dicOriginalIDs.TryGetValue(l_oControl, out l_sOriginalID))
					{
						l_oView.IDs[l_sOriginalID] = l_oControl.ID;
						if (l_oControl is IWelririxControl && ((IWelririxControl)l_oControl).Bind != null)
						{
							l_oView.Binds[l_sOriginalID] = ((IWelririxControl)l_oControl).Bind;
						}
					}
				}
			}
		}

		/// <summary>The message box, errors and windows opened or closed by this request, at the end of the form.</summary>
		private void ShowWindows()
		{
			StringBuilder l_sbHtml = new StringBuilder();
			if (!m_rResult.IsSuccess)
			{
				l_sbHtml.Append("<div class=\"wxErrors\">" + HttpUtility.HtmlEncode(string.Join(" ", m_rResult.Messages)) + "</div>");
			}
			if (MessageBox != null)
			{
				l_sbHtml.AppendFormat("<div id=\"wxMessageBox\" class=\"wxMessageBox\"><div class=\"wxTitle\">{0}</div><p>{1}</p>", HttpUtility.HtmlEncode(MessageBox.Title), HttpUtility.HtmlEncode(MessageBox.Message));
				if (MessageBox.Type == CmdShowMessageBox.MessageBoxType.YesNo)
				{
					l_sbHtml.AppendFormat("<input type=\"button\" value=\"Yes\" onclick=\"{0}\" /> <input type=\"button\" value=\"No\" onclick=\"{1}\" />",
						HttpUtility.HtmlAttributeEncode(ClientScript.GetPostBackEventReference(this, "Ok")), HttpUtility.HtmlAttributeEncode(ClientScript.GetPostBackEventReference(this, "Cancel")));
				}
				else
				{
					l_sbHtml.Append("<input type=\"button\" value=\"OK\" onclick=\"this.parentNode.style.display='none'\" />");
				}
				l_sbHtml.Append("</div>");
			}
			l_sbHtml.Append(m_sbWindows);
			if (l_sbHtml.Length > 0)
			{
				Form.Controls.Add(new LiteralControl(l_sbHtml.ToString()));
			}
		}

		protected override void Render(HtmlTextWriter p_oWriter)
		{
			if (m_sRedirect == null)
			{
				base.Render(p_oWriter);
			}
		}
	}
}
