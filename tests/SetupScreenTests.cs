/*
 * Tests the account number generation setup screen by driving the running web app through Browser,
 * one fresh session per test. Each Change or Click is a full postback, and the next step reads the
 * page that postback returned, so steps run strictly in order on one Browser. The constants and
 * name helpers build the posted control names for segment rows 1 to 5, both the left-hand type,
 * characters and separator controls and the per-type detail controls. Saved setups persist on the
 * server, so tests save only under Service and compare values against the stored ones to show
 * whether a save took effect.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Welririx.Billing.Tests
{
	/// <summary>The setup screen, used through the running web app. Billing is set up by the test-window tests,
	/// Service by the save tests; Ownership is never saved.</summary>
	public class SetupScreenTests
	{
		public const string AccountType = "ddbAccountType";
		public const string IncrementMethod = "uccIncrementMethod_vw$ddbIncrementMethod";
		/// <summary>
		/// These are option values posted for the account type and increment method dropdowns.
		/// Segment types, by contrast, are posted by their names, such as "Counter".
		/// </summary>
		public const string Billing = "1", Ownership = "2", Service = "3", Counter = "1", Location = "2";

		public static string SegmentType(int p_iSegment) { return "uccLeftSegment" + p_iSegment + "_vw$ddbSegmentType" + p_iSegment; }
		public static string Characters(int p_iSegment) { return "uccLeftSegment" + p_iSegment + "_vw$ebSegmentCharacters" + p_iSegment; }
		public static string SeparatorCheck(int p_iSegment) { return "uccLeftSegment" + p_iSegment + "_vw$chkSeparatorSegment" + p_iSegment; }
		public static string Separator(int p_iSegment) { return "uccLeftSegment" + p_iSegment + "_vw$ebSeparatorSegment" + p_iSegment; }
		/// <summary>
		/// The control name is followed by the segment number, so Detail(2, "ebCustomValueValue")
		/// gives "uccSegment2_vw$ebCustomValueValue2".
		/// </summary>
		public static string Detail(int p_iSegment, string p_sControl) { return "uccSegment" + p_iSegment + "_vw$" + p_sControl + p_iSegment; }

		public static Browser SetSegment(Browser p_oScreen, int p_iSegment, string p_sType, string p_sCharacters)
		{
			// The type is posted first, and the characters value is then posted on the page that
			// the type change returned.
			return p_oScreen.Change(SegmentType(p_iSegment), p_sType).Change(Characters(p_iSegment), p_sCharacters);
		}

		public static Browser Save(Browser p_oScreen)
		{
			// Clicking Save raises a confirmation, and posting "Ok" with "__Page" as the event
			// target answers it; the save test shows that "Cancel" answers it the other way.
			return p_oScreen.Click("btnSave").Post("__Page", "Ok");
		}

		private static bool SaveEnabled(Browser p_oScreen)
		{
			// This looks for a disabled attribute after btnSave's name within the same tag.
			return !Regex.IsMatch(p_oScreen.Html, "name=\"btnSave\"[^>]*disabled");
		}

		[Fact]
		public void OpenScreen_ShowsBillingWithItsIncrementMethodSegmentsAndCharactersRemaining()
		{
			Browser l_oScreen = Browser.OpenSetupScreen();
			bool l_bDisabled;

			// Billing is the type selected when the screen opens.
			Assert.Equal(Billing, l_oScreen.Fields()[AccountType]);
			Assert.Equal(new[] { "Location", "Counter" }, l_oScreen.Options(IncrementMethod, out l_bDisabled));
			Assert.All(Enumerable.Range(1, 5), p_iSegment => Assert.Contains(SegmentType(p_iSegment), l_oScreen.Html));
			Assert.Contains("Test Configuration", l_oScreen.Html);
			Assert.False(SaveEnabled(l_oScreen));
			// Used characters are the sum, over non-Blank segments, of each segment's characters
			// plus one for each non-empty separator. For example, Counter 5 with "-" uses 6, which
			// leaves 21 of 27.
			int l_iUsed = Enumerable.Range(1, 5).Where(p_iSegment => l_oScreen.Fields().ContainsKey(SegmentType(p_iSegment)) && l_oScreen.Fields()[SegmentType(p_iSegment)] != "Blank")
				.Sum(p_iSegment => int.Parse(l_oScreen.Fields()[Characters(p_iSegment)]) + (l_oScreen.Fields().ContainsKey(Separator(p_iSegment)) && l_oScreen.Fields()[Separator(p_iSegment)].Length > 0 ? 1 : 0));
			Assert.Equal(27 - l_iUsed + " Characters Remaining", l_oScreen.CharactersRemaining);
		}

		[Fact]
		public void ChangeAccountType_LoadsThatTypesSetup()
		{
			Browser l_oScreen = Browser.OpenSetupScreen().Change(AccountType, Ownership);
			bool l_bDisabled;

			// Ownership offers only Counter. Since no test saves Ownership and each test has a new
			// session, its segments start empty and all 27 characters remain.
			Assert.Equal(new[] { "Counter" }, l_oScreen.Options(IncrementMethod, out l_bDisabled));
			Assert.DoesNotContain("Test Configuration", l_oScreen.Html);
			Assert.Equal("27 Characters Remaining", l_oScreen.CharactersRemaining);

			l_oScreen.Change(AccountType, Billing);
			Assert.Contains("Test Configuration", l_oScreen.Html);
			Assert.Equal(new[] { "Location", "Counter" }, l_oScreen.Options(IncrementMethod, out l_bDisabled));
		}

		[Fact]
		public void ChangeIncrementMethod_OffersItsSegmentTypesAndBlanksSegmentsSavedUnderTheOther()
		{
			Browser l_oScreen = Browser.OpenSetupScreen().Change(AccountType, Service).Change(IncrementMethod, Counter);
			bool l_bDisabled;
			// Segment 1 is saved as a four-character Counter under the Counter method, so the
			// switches below can be compared with a stored row.
			Save(SetSegment(l_oScreen, 1, "Counter", "4"));

			l_oScreen.Change(IncrementMethod, Location);
			// Location offers all eight segment types. The row saved under Counter shows Blank
			// because it belongs to the other method.
			Assert.Equal(new[] { "Blank", "BusinessObject", "Counter", "Custom", "Indicator", "Location", "Owner", "OwnTen" }, l_oScreen.Options(SegmentType(1), out l_bDisabled));
			Assert.Equal("Blank", l_oScreen.Fields()[SegmentType(1)]);

			l_oScreen.Change(IncrementMethod, Counter);
			Assert.Equal(new[] { "Blank", "BusinessObject", "Counter", "Custom" }, l_oScreen.Options(SegmentType(1), out l_bDisabled));
			// Switching back to Counter brings back the saved type and its characters.
			Assert.Equal("Counter", l_oScreen.Fields()[SegmentType(1)]);
			Assert.Equal("4", l_oScreen.Fields()[Characters(1)]);
		}

		[Fact]
		public void ChangeSegmentType_ShowsItsDetailAndOpensTheNextRow()
		{
			Browser l_oScreen = Browser.OpenSetupScreen().Change(AccountType, Ownership);
			bool l_bDisabled;

			for (int i = 1; i <= 5; i++)
			{
				// Each row is enabled only after the row before it has a type, so this checks
				// every row just before it is filled.
				Assert.False(l_oScreen.IsDisabled(SegmentType(i)));
				SetSegment(l_oScreen, i, "Counter", "2");
				Assert.Equal("0", l_oScreen.Fields()[Detail(i, "ebCounterLocationOwnerIncStartAt")]);
			}
			// Five segments of 2 characters with no separators use 10, which leaves 17.
			Assert.Equal("17 Characters Remaining", l_oScreen.CharactersRemaining);

			l_oScreen.Change(SegmentType(1), "Custom");
			Assert.Equal("", l_oScreen.Fields()[Detail(1, "ebCustomValueValue")]);
			// Once later rows are in use, segment 1 no longer offers Blank.
			Assert.DoesNotContain("Blank", l_oScreen.Options(SegmentType(1), out l_bDisabled));
		}

		[Fact]
		public void ChangeNumberOfCharacters_UpdatesCharactersRemaining()
		{
			Browser l_oScreen = SetSegment(Browser.OpenSetupScreen().Change(AccountType, Ownership), 1, "Counter", "5");

			Assert.Equal("22 Characters Remaining", l_oScreen.CharactersRemaining);
		}

		[Fact]
		public void TickSeparator_EnablesTheBoxAndUntickClearsIt()
		{
			Browser l_oScreen = SetSegment(Browser.OpenSetupScreen().Change(AccountType, Ownership), 1, "Counter", "5");
			// The separator box stays disabled until its check box is ticked.
			Assert.True(l_oScreen.IsDisabled(Separator(1)));

			// Ticking is posted as "on", and the separator "-" then costs one character: 27 - 5 -
			// 1 = 21.
			l_oScreen.Change(SeparatorCheck(1), "on").Change(Separator(1), "-");
			Assert.Equal("21 Characters Remaining", l_oScreen.CharactersRemaining);

			// A null value removes the check box from the post, just as an unticked box is not
			// sent, so the box is disabled and its "-" is cleared.
			l_oScreen.Change(SeparatorCheck(1), null);
			Assert.True(l_oScreen.IsDisabled(Separator(1)));
			Assert.DoesNotContain("value=\"-\"", l_oScreen.Html);
			Assert.Equal("22 Characters Remaining", l_oScreen.CharactersRemaining);
		}

		[Fact]
		public void Save_AsksThenSavesTheSetupAndDeletesBlankRows()
		{
			Browser l_oScreen = Browser.OpenSetupScreen();
			Assert.False(SaveEnabled(l_oScreen));
			l_oScreen.Change(AccountType, Service).Change(IncrementMethod, Counter);
			// A value different from the stored one is picked so that the reopened screen shows
			// whether a save happened, whatever earlier runs left behind.
			string l_sCharacters = l_oScreen.Fields()[Characters(1)] == "6" ? "7" : "6";
			SetSegment(SetSegment(l_oScreen, 1, "Counter", l_sCharacters), 2, "Custom", "2").Change(Detail(2, "ebCustomValueValue"), "AB");
			Assert.True(SaveEnabled(l_oScreen));
			l_oScreen.Click("btnSave");
			Assert.Contains("Save the account number generation setup?", l_oScreen.Messages);
			l_oScreen.Post("__Page", "Cancel");
			Assert.DoesNotContain("saved", l_oScreen.Messages);
			// After Cancel, a new session still shows the old stored characters.
			Assert.NotEqual(l_sCharacters, Browser.OpenSetupScreen().Change(AccountType, Service).Fields()[Characters(1)]);

			Assert.Contains("The account number generation setup was saved.", Save(l_oScreen).Messages);
			Assert.Equal(l_sCharacters, Browser.OpenSetupScreen().Change(AccountType, Service).Fields()[Characters(1)]);
			// Setting segment 2 to Blank and saving removes that row, so a reopened screen shows
			// Blank for it.
			Save(l_oScreen.Change(Characters(1), "5").Change(SegmentType(2), "Blank"));

			Browser l_oReopened = Browser.OpenSetupScreen().Change(AccountType, Service);
			Assert.Equal("5", l_oReopened.Fields()[Characters(1)]);
			Assert.Equal("Blank", l_oReopened.Fields()[SegmentType(2)]);
		}

		/// <summary>
		/// Each row gives the increment method, segment 1's type and characters, an optional detail
		/// control with its value, and part of the expected refusal. For example, a 2-character
		/// custom segment rejects a start value of 100, and a Location setup with only a Location
		/// segment lacks an Owner/Tenant.
		/// </summary>
		[Theory]
		[InlineData(Counter, "Counter", "28", null, null, "longer than 27 characters")]
		[InlineData(Counter, "Custom", "3", "ebCustomValueValue", "AB", "custom value must be as long")]
		[InlineData(Location, "Indicator", "1", "ebOwnerIndicator", "O", "tenant indicator must be as long")]
		[InlineData(Counter, "Counter", "2", "ebCounterLocationOwnerIncStartAt", "100", "start value is longer")]
		[InlineData(Counter, "Custom", "2", "ebCustomValueValue", "AB", "needs a Counter segment")]
		[InlineData(Location, "Counter", "2", null, null, "needs a Location segment")]
		[InlineData(Location, "Location", "2", null, null, "needs an Owner/Tenant")]
		public void Save_RefusesAnInvalidSetupWithItsMessage(string p_sMethod, string p_sType, string p_sCharacters, string p_sDetail, string p_sValue, string p_sMessage)
		{
			Browser l_oScreen = SetSegment(Browser.OpenSetupScreen().Change(AccountType, Service).Change(IncrementMethod, p_sMethod), 1, p_sType, p_sCharacters);
			if (p_sDetail != null)
			{
				l_oScreen.Change(Detail(1, p_sDetail), p_sValue);
			}

			Assert.Contains(p_sMessage, Save(l_oScreen).Messages);
			// The refusal must come without the saved message.
			Assert.DoesNotContain("saved", l_oScreen.Messages);
		}

		[Fact]
		public void Save_WithLettersForANumber_ShowsAMessageBesideTheBoxAndDoesNotAsk()
		{
			// "x7" fails the number check when Save is clicked, so no confirmation appears, and
			// the typed text stays in the box.
			Browser l_oScreen = SetSegment(Browser.OpenSetupScreen().Change(AccountType, Ownership), 1, "Counter", "x7").Click("btnSave");

			Assert.Equal("Please enter a valid value.", l_oScreen.Messages);
			Assert.Equal("x7", l_oScreen.Fields()[Characters(1)]);
		}

		[Fact]
		public void TestConfiguration_OpensTheTestWindow()
		{
			Browser l_oScreen = Browser.OpenSetupScreen().Post("lblTestConfiguration");

			// Posting the link's target makes the page show an iframe that points to the test
			// window page.
			Assert.Matches("<iframe[^>]*src=\"/Billing/AccountNumberGenerationSetupDemo.aspx\"", l_oScreen.Html);
		}
	}
}
