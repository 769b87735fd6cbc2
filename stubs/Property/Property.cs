// Stand-in for the product's Property module (another module, not in this tree): the address component over the
// small address list in Addresses.txt, the contained address search applet, and the control that shows it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Property;
using Welririx.UI.Web;

namespace Welririx.Property
{
	public class Address : BusinessComponent
	{
		static Address()
		{
			using (StreamReader l_oReader = new StreamReader(typeof(Address).Assembly.GetManifestResourceStream("Welririx.Property.Addresses.txt")))
			{
				string l_sLine;
				while ((l_sLine = l_oReader.ReadLine()) != null)
				{
					string[] l_arrFields = l_sLine.Split('|');
					if (!l_sLine.StartsWith("#") && l_arrFields.Length == 3)
					{
						new Address { AddressKey = int.Parse(l_arrFields[0]), Text = l_arrFields[1], IsExpired = l_arrFields[2] == "1" }.Update();
					}
				}
			}
		}

		public int AddressKey { get; set; }
		public string Text { get; set; } = NullDefault.StringDefault;
		public bool IsExpired { get; set; }

		protected override string KeyProperty
		{
			get { return "AddressKey"; }
		}

		/// <summary>The address on one line.</summary>
		public Result AsString(ref string p_sAddress)
		{
			p_sAddress = Text;
			return Result.Success;
		}

		/// <summary>Addresses whose text contains p_sText (any case); expired ones only when asked for.</summary>
		public static List<Address> Find(string p_sText, bool p_bIncludeExpired)
		{
			BusinessCollection<Address> l_colAddresses = new BusinessCollection<Address>();
			l_colAddresses.Load(null, null, null);
			return l_colAddresses.Where(p_oAddress => (p_bIncludeExpired || !p_oAddress.IsExpired)
				&& p_oAddress.Text.IndexOf(p_sText ?? "", StringComparison.OrdinalIgnoreCase) >= 0).ToList();
		}
	}

	/// <summary>The address search applet: a search box, an include-expired box and the matches to pick from.</summary>
	public class AddressFullApplet : VisualApplet
	{
		public int PrimaryKey { get; private set; }
		public List<Address> Matches { get; private set; }

		protected override Result SetDefaultValues()
		{
			Matches = Address.Find(NullDefault.StringDefault, false);
			return base.SetDefaultValues();
		}

		public Result OnSearch()
		{
			Matches = Address.Find(Converter.CastToString(GetControlValueContaining("SearchEdit")), (bool)GetControlValueContaining("cbExpired"));
			return Result.Success;
		}

		/// <summary>A match was picked: its key becomes the PrimaryKey and the parent applet takes it up.</summary>
		public Result OnPickAddress()
		{
			PrimaryKey = Converter.CastToInt(EventArgument);
			return ContinueParent();
		}
	}
}

namespace Welririx.UI.Web.Controls
{
	/// <summary>Shows the contained applet named by Applet (the address search); Bind is where its pick goes.</summary>
	public class AddressControlBase : WebControl, INamingContainer, IAppletContainer, IWelririxControl
	{
		private AddressFullApplet m_oApplet;

		public string Applet { get; set; }
		public string Bind { get; set; }
		public string Event
		{
			get { return "OnPickAddress"; }
			set {}
		}
		public object ControlValue
		{
			get { return m_oApplet == null ? 0 : m_oApplet.PrimaryKey; }
			set {}
		}
		VisualApplet IAppletContainer.ContainedApplet
		{
			get { return m_oApplet; }
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			VisualApplet l_oParent = ((Page)Page).Applet;
			if (l_oParent != null)
			{
				m_oApplet = (AddressFullApplet)l_oParent.Contain(Applet, Bind);
				m_oApplet.ViewRoot = this;
			}
			Controls.Add(new LiteralControl("Search "));
			Controls.Add(new EditBox { ID = "ebSearchEdit" });
			Controls.Add(new CheckBox { ID = "cbExpired", Text = "Include expired" });
			Controls.Add(new Button { ID = "btnSearch", Text = "Search", Event = "OnSearch" });
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			Page.ClientScript.GetPostBackEventReference(this, "");
		}

		protected override void RenderContents(HtmlTextWriter p_oWriter)
		{
			base.RenderContents(p_oWriter);
			p_oWriter.Write("<ul class=\"wxMatches\">");
			foreach (Address l_oAddress in m_oApplet == null ? new List<Address>() : m_oApplet.Matches)
			{
				p_oWriter.Write("<li><a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, Converter.CastToString(l_oAddress.AddressKey)) + "\">"
					+ System.Web.HttpUtility.HtmlEncode(l_oAddress.Text) + (l_oAddress.IsExpired ? " (expired)" : "") + "</a></li>");
			}
			p_oWriter.Write("</ul>");
		}
	}
}
