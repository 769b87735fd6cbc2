// Stand-in for the maker's Welririx web controls: real System.Web controls with a Bind (the component
// property they show) and an Event (the applet method their change or click calls; it posts the page back).
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Display;

namespace Welririx.UI.Web.Controls
{
	public class GroupArea : Panel
	{}

	public class UserControlContainer : Panel
	{}

	public class NavigationBar : Panel
	{}

	/// <summary>A block the applet shows or hides.</summary>
	public class TextTemplate : Panel
	{}

	public class EditBox : TextBox, IWelririxControl
	{
		public string Bind { get; set; }
		private string m_sEvent;
		public string Event
		{
			get { return m_sEvent; }
			set { m_sEvent = value; AutoPostBack = !string.IsNullOrEmpty(value); }
		}
		public object ControlValue
		{
			get { return Text; }
			set { Text = Converter.CastToString(value); }
		}
		protected override void Render(HtmlTextWriter p_oWriter)
		{
			base.Render(p_oWriter);
			((Page)Page).RenderValidationMessage(this, p_oWriter);
		}
	}

	public class CheckBox : System.Web.UI.WebControls.CheckBox, IWelririxControl
	{
		public string Bind { get; set; }
		private string m_sEvent;
		public string Event
		{
			get { return m_sEvent; }
			set { m_sEvent = value; AutoPostBack = !string.IsNullOrEmpty(value); }
		}
		public object ControlValue
		{
			get { return Checked; }
			set { Checked = Convert.ToBoolean(value); }
		}
		protected override void Render(HtmlTextWriter p_oWriter)
		{
			base.Render(p_oWriter);
			((Page)Page).RenderValidationMessage(this, p_oWriter);
		}
	}

	/// <summary>An item of a DropDownBox, added in code or written in the markup.</summary>
	public class DropDownItem : Control
	{
		public DropDownItem()
		{}
		public DropDownItem(string p_sText, string p_sValue, string p_sImageUrl)
		{
			Text = p_sText;
			Value = p_sValue;
		}
		public string Text { get; set; }
		public string Value { get; set; }

		public static implicit operator ListItem(DropDownItem p_oItem)
		{
			return new ListItem(p_oItem.Text, p_oItem.Value ?? p_oItem.Text);
		}
	}

	[ParseChildren(false)]
	public class DropDownBox : DropDownList, IWelririxControl
	{
		public string Bind { get; set; }
		private string m_sEvent;
		public string Event
		{
			get { return m_sEvent; }
			set { m_sEvent = value; AutoPostBack = !string.IsNullOrEmpty(value); }
		}
		/// <summary>The selected value; a value set is matched against the items' values by name, or by number for an enum.</summary>
		public object ControlValue
		{
			get { return SelectedIndex < 0 ? null : SelectedValue; }
			set
			{
				string l_sName = Converter.CastToString(value);
				string l_sNumber = value is Enum ? Converter.CastToString(Converter.CastToInt(value)) : l_sName;
				Select(Items.Cast<ListItem>().FirstOrDefault(p_oItem => p_oItem.Value == l_sName || p_oItem.Value == l_sNumber));
			}
		}
		public string SelectedText
		{
			get { return SelectedItem == null ? null : SelectedItem.Text; }
			set { Select(Items.FindByText(value)); }
		}
		private void Select(ListItem p_oItem)
		{
			ClearSelection();
			if (p_oItem != null)
			{
				p_oItem.Selected = true;
			}
		}
		/// <summary>Mono renders no disabled attribute on a disabled select.</summary>
		protected override void AddAttributesToRender(HtmlTextWriter p_oWriter)
		{
			base.AddAttributesToRender(p_oWriter);
			if (!Enabled)
			{
				p_oWriter.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			}
		}
		protected override void AddParsedSubObject(object p_oObject)
		{
			if (p_oObject is DropDownItem)
			{
				Items.Add((DropDownItem)p_oObject);
			}
		}
		protected override void Render(HtmlTextWriter p_oWriter)
		{
			base.Render(p_oWriter);
			((Page)Page).RenderValidationMessage(this, p_oWriter);
		}
	}

	/// <summary>A label; with an Event it is a link that calls that applet method.</summary>
	public class Label : System.Web.UI.WebControls.Label, IWelririxControl
	{
		public string Bind { get; set; }
		public string Event { get; set; }
		public object ControlValue
		{
			get { return Text; }
			set { Text = Converter.CastToString(value); }
		}
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (!string.IsNullOrEmpty(Event))
			{
				Page.ClientScript.GetPostBackEventReference(this, "");
			}
		}
		protected override void Render(HtmlTextWriter p_oWriter)
		{
			if (string.IsNullOrEmpty(Event))
			{
				base.Render(p_oWriter);
				return;
			}
			p_oWriter.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			p_oWriter.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, ""));
			p_oWriter.RenderBeginTag(HtmlTextWriterTag.A);
			p_oWriter.WriteEncodedText(Text);
			p_oWriter.RenderEndTag();
		}
	}

	public class Button : System.Web.UI.WebControls.Button, IWelririxControl
	{
		public string Bind { get; set; }
		public string Event { get; set; }
		public object ControlValue
		{
			get { return Text; }
			set { Text = Converter.CastToString(value); }
		}
	}

	/// <summary>A table whose value is a GridState; Columns lists "column=Header" pairs separated by ';'.</summary>
	public class Grid : WebControl, IWelririxControl
	{
		public string Bind { get; set; }
		public string Event { get; set; }
		public string Columns { get; set; }
		public object ControlValue
		{
			get
			{
				VisualApplet l_oApplet = ((Page)Page).Applet;
				GridState l_oState;
				if (!l_oApplet.GridStates.TryGetValue(ClientID, out l_oState))
				{
					l_oApplet.GridStates[ClientID] = l_oState = new GridState();
				}
				return l_oState;
			}
			set {}
		}
		protected override void Render(HtmlTextWriter p_oWriter)
		{
			string[][] l_arrColumns = (Columns ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p_sColumn => p_sColumn.Split('=')).ToArray();
			DataTable l_dtData = ((GridState)ControlValue).Data;
			p_oWriter.Write("<table id=\"" + ClientID + "\" class=\"wxGrid\"><tr>");
			foreach (string[] l_arrColumn in l_arrColumns)
			{
				p_oWriter.Write("<th>" + HttpUtility.HtmlEncode(l_arrColumn[l_arrColumn.Length - 1]) + "</th>");
			}
			p_oWriter.Write("</tr>");
			foreach (DataRow l_drRow in l_dtData == null ? new DataRow[0] : l_dtData.Rows.Cast<DataRow>().ToArray())
			{
				p_oWriter.Write("<tr>");
				foreach (string[] l_arrColumn in l_arrColumns)
				{
					p_oWriter.Write("<td>" + HttpUtility.HtmlEncode(Converter.CastToString(l_drRow[l_arrColumn[0]])) + "</td>");
				}
				p_oWriter.Write("</tr>");
			}
			p_oWriter.Write("</table>");
		}
	}
}
