// Stand-in for the maker's Welririx.Resources string service: reads the web application's
// string table (App_Data/Strings.txt, "Key=Text" lines); a key that is not there gives the key itself.
using System.Collections.Generic;
using System.IO;
using System.Web.Hosting;
using Welririx.Core;

namespace Welririx.Resources
{
	public class LocalStrings
	{
		private Dictionary<string, string> m_dicStrings;

		public string LoadLocalString(string p_sKey, params object[] p_oArgs)
		{
			string l_sText;
			if (!Table.TryGetValue(p_sKey, out l_sText))
			{
				return p_sKey;
			}
			return p_oArgs.Length > 0 && l_sText.Contains("{0}") ? string.Format(l_sText, p_oArgs) : l_sText;
		}

		public Result LoadLocalString(ref string p_sText, object p_oOwner, string p_sKey)
		{
			p_sText = LoadLocalString(p_sKey);
			return Result.Success;
		}

		private Dictionary<string, string> Table
		{
			get
			{
				if (m_dicStrings == null)
				{
					Dictionary<string, string> l_dicStrings = new Dictionary<string, string>();
					string l_sPath = HostingEnvironment.MapPath("~/App_Data/Strings.txt");
					if (l_sPath != null && File.Exists(l_sPath))
					{
						foreach (string l_sLine in File.ReadAllLines(l_sPath))
						{
							int l_iEquals = l_sLine.IndexOf('=');
							if (l_iEquals > 0 && !l_sLine.StartsWith("#"))
							{
								l_dicStrings[l_sLine.Substring(0, l_iEquals).Trim()] = l_sLine.Substring(l_iEquals + 1).Trim();
							}
						}
					}
					m_dicStrings = l_dicStrings;
				}
				return m_dicStrings;
			}
		}
	}
}
