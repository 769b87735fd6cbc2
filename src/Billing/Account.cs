/*
 * Makes sample account numbers for an account from the number-generation setup saved for its
 * account type. CreateTestAccount loads that setup and its segments 1 to 5. It asks
 * GetSegmentValue for each loaded segment's value, then writes those values, the joined number and
 * the account's fields as a new row of the caller's table. GetSegmentValue counts the rows already
 * in that table, so repeated calls on one table give a running sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Property;

namespace Welririx.Billing
{
	public interface IAccount
	{
		Address Address { get; }
		DateTime OpenDate { get; set; }
		AccountStatus Status { get; set; }
		Employee StatusBy { get; }
		DateTime StatusDateTime { get; set; }
		MoveInStatus MoveInStatus { get; set; }
		Result Clear();
		Result CreateTestAccount(ref DataTable p_dtTestAccounts);
	}

	/// <summary>An account: its type, the values its number can be made of, its address and its status.</summary>
	public class Account : BusinessComponent, IAccount
	{
		/// <summary>
		/// Matched exactly against OwnerTenant and each row's gcOwnerTenant; any other text counts
		/// as tenant.
		/// </summary>
		private const string m_OWNER = "Owner";

		public int AccountKey { get; set; }
		public AccountType AccountType { get; set; } = AccountType.Billing;
		public string AccountClass { get; set; } = NullDefault.StringDefault;
		public string BillingCycle { get; set; } = NullDefault.StringDefault;
		public string Area { get; set; } = NullDefault.StringDefault;
		public string Group { get; set; } = NullDefault.StringDefault;
		public string SubGroup { get; set; } = NullDefault.StringDefault;
		/// <summary>"Owner" or "Tenant".</summary>
		public string OwnerTenant { get; set; } = NullDefault.StringDefault;
		public Address Address { get; private set; } = new Address();
		public DateTime OpenDate { get; set; }
		public AccountStatus Status { get; set; }
		public Employee StatusBy { get; } = new Employee();
		public DateTime StatusDateTime { get; set; }
		public MoveInStatus MoveInStatus { get; set; }

		protected override string KeyProperty
		{
			get { return "AccountKey"; }
		}

		public override Result Clear()
		{
			// Address has a private setter, so the class replaces it itself with a fresh Address
			// before the base clear runs.
			Address = new Address();
			return base.Clear();
		}

		/// <summary>
		/// Makes the account's number from the saved setup of its account type and appends it as a row to the table;
		/// the rows already there are the accounts made before it.
		/// </summary>
		public Result CreateTestAccount(ref DataTable p_dtTestAccounts)
		{
			Result l_rReturn = Result.Success;
			AccountNumberGenerationSetup l_objSetup = new AccountNumberGenerationSetup();
			l_rReturn += l_objSetup.LoadAccountNumberGenerationSetup(AccountType);
			// Without a setup for the type the method stops with an error and adds no row.
			if (!l_objSetup.IsLoaded)
			{
				return l_rReturn + new Result(this, 0, ResultSeverity.Error, "No account number generation setup for " + AccountType);
			}
			List<AccountNumberGenerationSegment> l_lstSegments = new List<AccountNumberGenerationSegment>();
			// A segment number with nothing saved is skipped and the rest close up: with segments
			// 1, 2 and 4 saved, segment 4 fills gcSegment3.
			for (int i = 1; i <= 5; i++)
			{
				AccountNumberGenerationSegment l_objSegment = new AccountNumberGenerationSegment();
				l_rReturn += l_objSegment.LoadAccountNumberGenerationSegment(i, l_objSetup.AccountNumberGenerationSetupKey);
				if (!l_rReturn.IsSuccess)
				{
					return l_rReturn;
				}
				if (l_objSegment.IsLoaded)
				{
					l_lstSegments.Add(l_objSegment);
				}
			}
			string l_sAddress = NullDefault.StringDefault;
			l_rReturn += Address.AsString(ref l_sAddress);

			// The row joins the table only after all its values are made, so every count in
			// GetSegmentValue covers earlier accounts and not this one.
			DataRow l_drAccount = p_dtTestAccounts.NewRow();
			string l_sAccountNumber = NullDefault.StringDefault;
			for (int i = 0; i < l_lstSegments.Count; i++)
			{
				string l_sValue = GetSegmentValue(l_lstSegments[i], l_lstSegments, p_dtTestAccounts);
				l_drAccount["gcSegment" + (i + 1)] = l_sValue;
				// Each value is followed by its own segment's separator: values 12 and 007 with
				// separators "-" and none give 12-007.
				l_sAccountNumber += l_sValue + l_lstSegments[i].Separator;
			}
			// The caller's table must already have all these columns and one gcSegment column per
			// loaded segment.
			l_drAccount["gcTestAccountNumber"] = l_sAccountNumber;
			l_drAccount["gcClass"] = AccountClass;
			l_drAccount["gcCycle"] = BillingCycle;
			l_drAccount["gcGroup"] = Group;
			l_drAccount["gcSubGroup"] = SubGroup;
			l_drAccount["gcArea"] = Area;
			l_drAccount["gcOwnerTenant"] = OwnerTenant;
			l_drAccount["gcAddress"] = l_sAddress;
			l_drAccount["gcAddrKey"] = Address.AddressKey;
			p_dtTestAccounts.Rows.Add(l_drAccount);
			return l_rReturn;
		}

		private string GetSegmentValue(AccountNumberGenerationSegment p_objSegment, List<AccountNumberGenerationSegment> p_lstSegments, DataTable p_dtTestAccounts)
		{
			bool l_bOwner = OwnerTenant == m_OWNER;
			List<DataRow> l_lstRows = p_dtTestAccounts.Rows.Cast<DataRow>().ToList();
			// Earlier rows with this address key, which the Owner and OwnTen segments count.
			List<DataRow> l_lstAddressRows = l_lstRows.Where(p_drRow => Converter.CastToInt(p_drRow["gcAddrKey"]) == Address.AddressKey).ToList();
			string l_sValue = NullDefault.StringDefault;
			switch (p_objSegment.SegmentType)
			{
				case AcctNoGenSegmentType.Custom:
					l_sValue = p_objSegment.CustomValue;
					break;
				case AcctNoGenSegmentType.BusinessObject:
					l_sValue = GetBusinessObjectValue(p_objSegment.BusinessObjectMoniker);
					break;
				case AcctNoGenSegmentType.Indicator:
					l_sValue = l_bOwner ? p_objSegment.OwnerIndicator : p_objSegment.TenantIndicator;
					break;
				case AcctNoGenSegmentType.Counter:
					// With StartAt 100 and three earlier rows this gives 103; the first account in
					// an empty table gets 100.
					l_sValue = Converter.CastToString(p_objSegment.StartAt + l_lstRows.Count);
					break;
				case AcctNoGenSegmentType.Location:
					// Keys in order of first appearance: after rows with keys 5, 5, 9, key 9 gets
					// StartAt + 1 and a new key 12 gets StartAt + 2.
					List<int> l_lstAddresses = l_lstRows.Select(p_drRow => Converter.CastToInt(p_drRow["gcAddrKey"])).Distinct().ToList();
					int l_iPosition = l_lstAddresses.IndexOf(Address.AddressKey);
					l_sValue = Converter.CastToString(p_objSegment.StartAt + (l_iPosition < 0 ? l_lstAddresses.Count : l_iPosition));
					break;
				case AcctNoGenSegmentType.Owner:
					// One earlier owner row at this address gives StartAt + 1.
					l_sValue = Converter.CastToString(p_objSegment.StartAt + l_lstAddressRows.Count(p_drRow => Converter.CastToString(p_drRow["gcOwnerTenant"]) == m_OWNER));
					break;
				case AcctNoGenSegmentType.OwnTen:
					// DisplayOwnerAs replaces the count for an owner only when the number also has
					// an Owner segment.
					if (l_bOwner && p_objSegment.isDisplayOwnerAs && p_lstSegments.Any(p_objOther => p_objOther.SegmentType == AcctNoGenSegmentType.Owner))
					{
						l_sValue = Converter.CastToString(p_objSegment.DisplayOwnerAs);
					}
					else if (p_objSegment.CountOwnerSeparately && p_lstSegments.Any(p_objOther => p_objOther.SegmentType == AcctNoGenSegmentType.Indicator))
					{
						// Counts owners and tenants apart: with one owner and two tenants at the
						// address, a new tenant gets StartAt + 2 here and StartAt + 3 in the
						// branch below.
						l_sValue = Converter.CastToString(p_objSegment.StartAt + l_lstAddressRows.Count(p_drRow => Converter.CastToString(p_drRow["gcOwnerTenant"]) == OwnerTenant));
					}
					else
					{
						l_sValue = Converter.CastToString(p_objSegment.StartAt + l_lstAddressRows.Count);
					}
					break;
			}
			// Segment types not listed above keep the default value. PadLeft widens but never
			// cuts: 7 with three digits gives 007, while 1234 stays as it is.
			return p_objSegment.HasLeadingZeros ? l_sValue.PadLeft(p_objSegment.NumberOfDigits, '0') : l_sValue;
		}

		/// <summary>The account's value for the business object a moniker names.</summary>
		private string GetBusinessObjectValue(string p_sMoniker)
		{
			switch (p_sMoniker)
			{
				case "Welririx.Billing.AccountClass":
					return AccountClass;
				case "Welririx.Billing.BillingCycle":
					return BillingCycle;
				case "Welririx.Billing.Area":
					return Area;
				case "Welririx.Billing.Group":
					return Group;
				case "Welririx.Billing.SubGroup":
					return SubGroup;
				case "Welririx.Billing.OwnerTenant":
					return OwnerTenant;
				case "Welririx.Property.Address":
					// This segment takes the address key, not the address text.
					return Converter.CastToString(Address.AddressKey);
			}
			return NullDefault.StringDefault;
		}
	}
}
