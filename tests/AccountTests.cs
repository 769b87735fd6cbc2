/*
 * Checks Account.CreateTestAccount against number-generation setups saved directly through the
 * library. Each test saves a setup for one account type with SaveSetup, builds an empty table with
 * NewTable, and then calls Generate several times on that same table. Because every call adds a
 * row to the shared table, later numbers can depend on rows added earlier, such as counters and
 * per-address counts. Generate returns the number from the newest row, and each assertion pins the
 * exact string built from the segments.
 */
using System.Data;
using Welririx.Core;
using Xunit;

namespace Welririx.Billing.Tests
{
	/// <summary>CreateTestAccount's rules per segment type; each test keeps to an account type of its own.</summary>
	public class AccountTests
	{
		private static void SaveSetup(AccountType p_eType, AcctNumberGenerationMethod p_eMethod, params AccountNumberGenerationSegment[] p_arrSegments)
		{
			// ProcessCollectionsRecursively is set so that the segment collection added below is
			// saved together with the setup.
			AccountNumberGenerationSetup l_objSetup = new AccountNumberGenerationSetup { AccountType = p_eType, IncrementMethod = p_eMethod, ProcessCollectionsRecursively = true };
			for (int i = 0; i < p_arrSegments.Length; i++)
			{
				// Segment numbers are 1-based and come from argument position, so the order of the
				// arguments is the order of the segments in the generated number.
				p_arrSegments[i].SegmentNumber = i + 1;
				l_objSetup.AccountNumberGenerationSegmentSetup.Add(p_arrSegments[i]);
			}
			// A failed save stops the test here, before any number is generated from a stale
			// setup.
			Assert.True(l_objSetup.Add().IsSuccess);
		}

		/// <summary>The table as the test window makes it.</summary>
		private static DataTable NewTable()
		{
			DataTable l_dtAccounts = new DataTable();
			foreach (string l_sColumn in new[] { "gcSegment1", "gcSegment2", "gcSegment3", "gcSegment4", "gcSegment5", "gcTestAccountNumber", "gcClass", "gcCycle", "gcGroup", "gcSubGroup", "gcArea", "gcOwnerTenant", "gcAddress" })
			{
				l_dtAccounts.Columns.Add(l_sColumn, typeof(string));
			}
			// Only the address key column is an int; every other column, segment values included,
			// holds text.
			l_dtAccounts.Columns.Add("gcAddrKey", typeof(int));
			return l_dtAccounts;
		}

		private static string Generate(DataTable p_dtAccounts, AccountType p_eType, int p_iAddressKey, string p_sOwnerTenant, string p_sAccountClass = "")
		{
			Account l_objAccount = new Account { AccountType = p_eType, OwnerTenant = p_sOwnerTenant, AccountClass = p_sAccountClass };
			l_objAccount.Address.AddressKey = p_iAddressKey;
			l_objAccount.Address.LoadByKey();
			Result l_rResult = l_objAccount.CreateTestAccount(ref p_dtAccounts);
			Assert.True(l_rResult.IsSuccess);
			// The result is read from the last row, so this depends on CreateTestAccount appending
			// a new row rather than changing an existing one.
			return (string)p_dtAccounts.Rows[p_dtAccounts.Rows.Count - 1]["gcTestAccountNumber"];
		}

		[Fact]
		public void Counter_CountsEveryRowAfterCustomAndBusinessObjectValuesWithSeparatorsAndLeadingZeros()
		{
			SaveSetup(AccountType.Billing, AcctNumberGenerationMethod.Counter,
				new AccountNumberGenerationSegment { SegmentType = AcctNoGenSegmentType.Custom, NumberOfDigits = 2, CustomValue = "AB", Separator = "-" },
				new AccountNumberGenerationSegment { SegmentType = AcctNoGenSegmentType.BusinessObject, NumberOfDigits = 4, BusinessObjectMoniker = "Welririx.Billing.AccountClass", HasLeadingZeros = true, Separator = "/" },
				new AccountNumberGenerationSegment { SegmentType = AcctNoGenSegmentType.Counter, NumberOfDigits = 3, StartAt = 7 });
			DataTable l_dtAccounts = NewTable();

			// "AB" plus "-" comes first; class "RES" is padded to four characters as "0RES" and
			// followed by "/"; the counter starts at 7 and is not padded, giving "AB-0RES/7".
			Assert.Equal("AB-0RES/7", Generate(l_dtAccounts, AccountType.Billing, 2, "Owner", "RES"));
			// The counter moves to 8 whatever the owner/tenant or class, and "R2" pads to "00R2".
			Assert.Equal("AB-00R2/8", Generate(l_dtAccounts, AccountType.Billing, 2, "Tenant", "R2"));
			// The segment columns hold each segment's padded value, without its separator.
			Assert.Equal("0RES", l_dtAccounts.Rows[0]["gcSegment2"]);
			Assert.Equal("12 Harbour Road, Welton", l_dtAccounts.Rows[0]["gcAddress"]);
		}

		[Fact]
		public void Location_KeepsAnAddressNumber_AndOwnerTenantCountsAtTheAddressOrShowsTheOwnerAs()
		{
			SaveSetup(AccountType.Ownership, AcctNumberGenerationMethod.Location,
				new AccountNumberGenerationSegment { SegmentType = AcctNoGenSegmentType.Location, NumberOfDigits = 2, StartAt = 1, HasLeadingZeros = true, Separator = "-" },
				new AccountNumberGenerationSegment { SegmentType = AcctNoGenSegmentType.Owner, NumberOfDigits = 1, StartAt = 1, Separator = "-" },
				new AccountNumberGenerationSegment { SegmentType = AcctNoGenSegmentType.OwnTen, NumberOfDigits = 2, StartAt = 1, HasLeadingZeros = true, isDisplayOwnerAs = true, DisplayOwnerAs = 0 });
			DataTable l_dtAccounts = NewTable();

			// Address 2 takes location 01. The Owner segment shows 1 for the first account there,
			// and an owner's OwnTen shows DisplayOwnerAs 0 padded to "00".
			Assert.Equal("01-1-00", Generate(l_dtAccounts, AccountType.Ownership, 2, "Owner"));
			// The tenant at the same address keeps 01, the Owner segment shows 2, and OwnTen
			// counts to 02.
			Assert.Equal("01-2-02", Generate(l_dtAccounts, AccountType.Ownership, 2, "Tenant"));
			// A new address takes the next location, 02, and its Owner segment starts again at 1.
			Assert.Equal("02-1-00", Generate(l_dtAccounts, AccountType.Ownership, 3, "Owner"));
			// Returning to address 2 keeps its location number 01 instead of taking a new one.
			Assert.Equal("01-2-00", Generate(l_dtAccounts, AccountType.Ownership, 2, "Owner"));
			Assert.Equal("02-2-02", Generate(l_dtAccounts, AccountType.Ownership, 3, "Tenant"));
		}

		[Fact]
		public void OwnerTenant_WithAnIndicator_CountsOwnersAndTenantsApart()
		{
			SaveSetup(AccountType.Service, AcctNumberGenerationMethod.Location,
				new AccountNumberGenerationSegment { SegmentType = AcctNoGenSegmentType.Location, NumberOfDigits = 1, StartAt = 1, Separator = "-" },
				new AccountNumberGenerationSegment { SegmentType = AcctNoGenSegmentType.Indicator, NumberOfDigits = 1, OwnerIndicator = "O", TenantIndicator = "T", Separator = "-" },
				new AccountNumberGenerationSegment { SegmentType = AcctNoGenSegmentType.OwnTen, NumberOfDigits = 2, StartAt = 1, HasLeadingZeros = true, CountOwnerSeparately = true });
			DataTable l_dtAccounts = NewTable();

			// With CountOwnerSeparately, owners and tenants at address 5 have separate OwnTen
			// counts that both start at 01, and the indicator segment shows O or T.
			Assert.Equal("1-O-01", Generate(l_dtAccounts, AccountType.Service, 5, "Owner"));
			Assert.Equal("1-T-01", Generate(l_dtAccounts, AccountType.Service, 5, "Tenant"));
			Assert.Equal("1-T-02", Generate(l_dtAccounts, AccountType.Service, 5, "Tenant"));
			// The second owner gets 02 even after two tenants, because the tenants' count does not
			// move the owners' count.
			Assert.Equal("1-O-02", Generate(l_dtAccounts, AccountType.Service, 5, "Owner"));
		}
	}
}
