/*
 * Tests the test window, which is opened by posting the setup screen's link and then loading the
 * iframe's address in a second Browser that shares the first one's HttpClient and so its cookies.
 * An address is picked by posting the search control with the address key as the event argument.
 * Generated account numbers are read from the first cell of each grid row. Only the Generate test
 * saves a setup, and it saves under Billing, the type that is selected when the screen opens.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Welririx.Billing.Tests.SetupScreenTests;

namespace Welririx.Billing.Tests
{
	/// <summary>The test window, opened from the setup screen's link in the running web app.</summary>
	public class TestWindowTests
	{
		private const string Search = "ctlSearchMoveInAddress$ebSearchEdit";
		private const string Generate = "Button2";
		private const string Clear = "Button3";

		private static Browser OpenTestWindow(Browser p_oScreen)
		{
			p_oScreen.Post("lblTestConfiguration");
			// The new window starts with no URL of its own, so the iframe's relative address is
			// resolved against the base address.
			return p_oScreen.NewWindow().Get(Regex.Match(p_oScreen.Html, "<iframe[^>]*src=\"([^\"]*)\"").Groups[1].Value);
		}

		private static Browser PickAddress(Browser p_oWindow, int p_iAddressKey)
		{
			return p_oWindow.Post("ctlSearchMoveInAddress", p_iAddressKey.ToString());
		}

		private static string[] AccountNumbers(Browser p_oWindow)
		{
			// Header rows have no <td> and do not match, so only generated rows are counted.
			return Regex.Matches(p_oWindow.Html, "<tr><td>([^<]*)</td>").Cast<Match>().Select(p_oRow => p_oRow.Groups[1].Value).ToArray();
		}

		[Fact]
		public void OpenTestWindow_IsTitledWithAnEmptyGrid()
		{
			Browser l_oWindow = OpenTestWindow(Browser.OpenSetupScreen());

			Assert.Matches(@"<title>\s*Generate Account Numbers\s*</title>", l_oWindow.Html);
			Assert.Contains("id=\"gdAcctNoResults\"", l_oWindow.Html);
			Assert.Empty(AccountNumbers(l_oWindow));
		}

		[Fact]
		public void PickAddress_ShowsItAndEditClearsIt()
		{
			Browser l_oWindow = OpenTestWindow(Browser.OpenSetupScreen()).Post("lblLoad");
			Assert.Equal("Address could not be loaded", l_oWindow.Messages);

			PickAddress(l_oWindow, 3);
			Assert.Equal("14 Harbour Road, Welton", l_oWindow.Text("lblSelectedAddress"));
			Assert.Equal("Edit", l_oWindow.Text("lblLoad"));
			Assert.True(l_oWindow.IsDisabled(Search));

			l_oWindow.Post("lblLoad");
			Assert.Equal("", l_oWindow.Text("lblSelectedAddress"));
			Assert.Equal("Load", l_oWindow.Text("lblLoad"));
			Assert.False(l_oWindow.IsDisabled(Search));
		}

		[Fact]
		public void Generate_AddsAccountNumbersThatFollowTheSavedBillingSetup()
		{
			Browser l_oScreen = Browser.OpenSetupScreen().Change(IncrementMethod, Counter);
			// Custom "XY" with "-", then a 4-digit Counter starting at 1 with leading zeros, and a
			// blanked segment 3.
			SetSegment(l_oScreen, 1, "Custom", "2").Change(Detail(1, "ebCustomValueValue"), "XY").Change(SeparatorCheck(1), "on").Change(Separator(1), "-");
			SetSegment(l_oScreen, 2, "Counter", "4").Change(Detail(2, "ebCounterLocationOwnerIncStartAt"), "1").Change(Detail(2, "chkCounterLocationOwnerIncStartAtLeadingZero"), "on");
			Assert.Contains("saved", Save(l_oScreen.Change(SegmentType(3), "Blank")).Messages);
			// The second save changes only the custom value to "AB", so numbers beginning with
			// "AB" show that the latest save is used.
			Assert.Contains("saved", Save(l_oScreen.Change(Detail(1, "ebCustomValueValue"), "AB")).Messages);

			Browser l_oWindow = OpenTestWindow(l_oScreen).Click(Generate);
			// Without a picked address, Generate is refused with this message and adds no row.
			Assert.Equal("Address is required to generate address based Account.", l_oWindow.Messages);

			PickAddress(l_oWindow, 2).Post("", "", Generate, "ebAccountClass", "RES", "DropDownBox1", "Owner").Click(Generate);
			// The first Post generates with class RES and Owner, and the Click generates again
			// with the fields as they were posted. The counter gives 0001 and then 0002.
			Assert.Equal(new[] { "AB-0001", "AB-0002" }, AccountNumbers(l_oWindow));
			Assert.Contains("<td>RES</td>", l_oWindow.Html);
			Assert.Contains("<td>12 Harbour Road, Welton</td>", l_oWindow.Html);
		}

		[Fact]
		public void Clear_EmptiesAddressValuesAndGrid()
		{
			Browser l_oWindow = PickAddress(OpenTestWindow(Browser.OpenSetupScreen()), 4).Post("", "", Generate, "ebAccountClass", "RES");
			// A single generate adds exactly one row.
			Assert.Single(AccountNumbers(l_oWindow));

			l_oWindow.Click(Clear);
			Assert.Equal("", l_oWindow.Text("lblSelectedAddress"));
			Assert.Equal("", l_oWindow.Fields()["ebAccountClass"]);
			Assert.Empty(AccountNumbers(l_oWindow));
		}
	}
}
