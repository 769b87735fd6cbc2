using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Welririx.Billing.Tests
{
	/// <summary>Drives the running web app as a browser would: keeps the session cookie and posts a page's form back.</summary>
	public class Browser
	{
		public static readonly string BaseUrl = Environment.GetEnvironmentVariable("WELRIRIX_URL") ?? "http://127.0.0.1:8080";
		private readonly HttpClient m_oClient;

		public Browser()
		{
			// The cookie container keeps the session cookie; windows made by NewWindow share this
			// client and so the session.
			m_oClient = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(BaseUrl) };
		}
		private Browser(HttpClient p_oClient)
		{
			m_oClient = p_oClient;
		}

		public Uri Url { get; private set; }
		public string Html { get; private set; }

		/// <summary>The setup screen, started as the product's menu would.</summary>
		public static Browser OpenSetupScreen()
		{
			return new Browser().Get("/start.axd?applet=Welririx.Billing.AccountNumberGenerationSetupApplet");
		}

		/// <summary>The same session in another window.</summary>
		public Browser NewWindow()
		{
			return new Browser(m_oClient);
		}

		public Browser Get(string p_sUrl)
		{
			// A relative URL resolves against the current page, or against BaseUrl before any page
			// has loaded.
			return Send(m_oClient.GetAsync(new Uri(Url ?? m_oClient.BaseAddress, p_sUrl)).Result);
		}

		/// <summary>Posts the form back: the control p_sTarget raised the event (or p_sButton was clicked), with the changed fields.</summary>
		public Browser Post(string p_sTarget, string p_sArgument = "", string p_sButton = null, params string[] p_arrChanges)
		{
			Dictionary<string, string> l_dicFields = Fields();
			l_dicFields["__EVENTTARGET"] = p_sTarget;
			l_dicFields["__EVENTARGUMENT"] = p_sArgument;
			// Changes come as name/value pairs, so the array must have an even length; a null
			// value drops the field, as a browser leaves an unticked check box out of its post.
			for (int i = 0; i < p_arrChanges.Length; i += 2)
			{
				if (p_arrChanges[i + 1] == null)
				{
					l_dicFields.Remove(p_arrChanges[i]);
				}
				else
				{
					l_dicFields[p_arrChanges[i]] = p_arrChanges[i + 1];
				}
			}
			if (p_sButton != null)
			{
				// Fields leaves submit buttons out, so the clicked one is added here, posted with
				// its name as its value.
				l_dicFields[p_sButton] = p_sButton;
			}
			// The form always posts back to the current page's URL.
			return Send(m_oClient.PostAsync(Url, new FormUrlEncodedContent(l_dicFields)).Result);
		}

		/// <summary>A control's change: posts the new value with that control as the event's source.</summary>
		public Browser Change(string p_sName, string p_sValue)
		{
			return Post(p_sName, "", null, p_sName, p_sValue);
		}

		public Browser Click(string p_sButton)
		{
			return Post("", "", p_sButton);
		}

		private Browser Send(HttpResponseMessage p_oResponse)
		{
			// The body is read before the status check so a failing page's text goes into the
			// exception.
			Html = p_oResponse.Content.ReadAsStringAsync().Result;
			if (!p_oResponse.IsSuccessStatusCode)
			{
				throw new InvalidOperationException((int)p_oResponse.StatusCode + ": " + Html);
			}
			// After redirects RequestUri is the final address, so later posts go to the page
			// actually shown; Url stays as it was when the request fails.
			Url = p_oResponse.RequestMessage.RequestUri;
			return this;
		}

		/// <summary>What the browser would post: enabled inputs, checked check boxes, the selected option of each select.</summary>
		public Dictionary<string, string> Fields()
		{
			Dictionary<string, string> l_dicFields = new Dictionary<string, string>();
			foreach (Match l_oInput in Regex.Matches(Html, @"<input\b([^>]*)>"))
			{
				Dictionary<string, string> l_dicAttributes = Attributes(l_oInput.Groups[1].Value);
				string l_sType = l_dicAttributes.ContainsKey("type") ? l_dicAttributes["type"] : "text";
				if (l_dicAttributes.ContainsKey("name") && !l_dicAttributes.ContainsKey("disabled") && l_sType != "submit" && l_sType != "button"
					&& (l_sType != "checkbox" || l_dicAttributes.ContainsKey("checked")))
				{
					// A ticked check box posts "on" whatever its value attribute says.
					l_dicFields[l_dicAttributes["name"]] = l_sType == "checkbox" ? "on" : l_dicAttributes.ContainsKey("value") ? l_dicAttributes["value"] : "";
				}
			}
			foreach (Match l_oSelect in Regex.Matches(Html, @"<select\b([^>]*)>(.*?)</select>", RegexOptions.Singleline))
			{
				Dictionary<string, string> l_dicAttributes = Attributes(l_oSelect.Groups[1].Value);
				List<Dictionary<string, string>> l_lstOptions = Regex.Matches(l_oSelect.Groups[2].Value, @"<option\b([^>]*)>").Cast<Match>().Select(p_oOption => Attributes(p_oOption.Groups[1].Value)).ToList();
				if (!l_dicAttributes.ContainsKey("disabled") && l_lstOptions.Count > 0)
				{
					// With no selected option the first one is posted, as a browser does.
					l_dicFields[l_dicAttributes["name"]] = (l_lstOptions.FirstOrDefault(p_dicOption => p_dicOption.ContainsKey("selected")) ?? l_lstOptions[0])["value"];
				}
			}
			return l_dicFields;
		}

		/// <summary>The option texts of a select, and whether it is disabled.</summary>
		public List<string> Options(string p_sName, out bool p_bDisabled)
		{
			Match l_oSelect = Regex.Match(Html, "<select name=\"" + Regex.Escape(p_sName) + "\"([^>]*)>(.*?)</select>", RegexOptions.Singleline);
			// A select is found only when its name is its first attribute, and disabled only in
			// the form disabled="disabled"; with no match the list is empty and the flag false.
			p_bDisabled = l_oSelect.Groups[1].Value.Contains("disabled=\"disabled\"");
			return Regex.Matches(l_oSelect.Groups[2].Value, @">([^<]+)</option>").Cast<Match>().Select(p_oOption => p_oOption.Groups[1].Value).ToList();
		}

		public bool IsDisabled(string p_sName)
		{
			// A name absent from the page, or a field not posted (disabled, or an unticked check
			// box), both read as disabled.
			return !Regex.IsMatch(Html, "name=\"" + Regex.Escape(p_sName) + "\"") || !Fields().ContainsKey(p_sName);
		}

		/// <summary>The text of the message box (or of the messages beside controls) the page shows.</summary>
		public string Messages
		{
			// Each match fills only one of the three groups, so joining them gives that match's
			// text.
			get { return WebUtility.HtmlDecode(string.Join(" | ", Regex.Matches(Html, "class=\"wxMessageBox\">.*?<p>(.*?)</p>|class=\"wxValidation\">(.*?)</span>|class=\"wxErrors\">(.*?)</div>", RegexOptions.Singleline).Cast<Match>().Select(p_oMatch => p_oMatch.Groups[1].Value + p_oMatch.Groups[2].Value + p_oMatch.Groups[3].Value))); }
		}

		public string CharactersRemaining
		{
			get { return Regex.Match(Html, @"value=""(-?\d+ Characters Remaining)""").Groups[1].Value; }
		}

		/// <summary>The text of the element with that id.</summary>
		public string Text(string p_sID)
		{
			return WebUtility.HtmlDecode(Regex.Match(Html, "id=\"" + p_sID + "\"[^>]*>([^<]*)<").Groups[1].Value);
		}

		private static Dictionary<string, string> Attributes(string p_sTag)
		{
			// Only double-quoted attributes are read, so a bare disabled or checked attribute is
			// not seen; a repeated attribute name throws.
			return Regex.Matches(p_sTag, @"([\w-]+)=""([^""]*)""").Cast<Match>().ToDictionary(p_oMatch => p_oMatch.Groups[1].Value.ToLowerInvariant(), p_oMatch => WebUtility.HtmlDecode(p_oMatch.Groups[2].Value));
		}
	}
}
