/*
 * Finds, loads and saves the account-number setup of an account type together with its segments.
 * LoadAccountNumberGenerationSetup filters the setups by account type, takes the first key found
 * and reloads itself by that key. Add and Update save the setup and then, through SaveSegments,
 * the segments queued in AccountNumberGenerationSegmentSetup.
 */
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Billing
{
	public interface IAccountNumberGenerationSetup
	{
		int AccountNumberGenerationSetupKey { get; set; }
		AccountType AccountType { get; set; }
		AcctNumberGenerationMethod IncrementMethod { get; set; }
		AccountNumberGenerationSegmentCollection AccountNumberGenerationSegmentSetup { get; }
		bool IsLoaded { get; }
		bool ProcessCollectionsRecursively { get; set; }
		Result LoadAccountNumberGenerationSetup(AccountType p_eAccountType);
		Result LoadByKey();
		Result Add();
		Result Update();
		bool IsDirty();
	}

	public interface IAccountNumberGenerationSetupCollection
	{
		int Count { get; }
		IAccountNumberGenerationSetup this[int p_iIndex] { get; }
		Result Load(object p_oKeys, DBOperativeCollection p_colFilter, DBOperativeCollection p_colOrderBy);
	}

	/// <summary>How the account numbers of one account type are made: the increment method and up to five segments.</summary>
	public class AccountNumberGenerationSetup : BusinessComponent, IAccountNumberGenerationSetup
	{
		public int AccountNumberGenerationSetupKey { get; set; }
		public AccountType AccountType { get; set; }
		public AcctNumberGenerationMethod IncrementMethod { get; set; }
		/// <summary>The segments to save with the setup.</summary>
		public AccountNumberGenerationSegmentCollection AccountNumberGenerationSegmentSetup { get; } = new AccountNumberGenerationSegmentCollection();

		protected override string KeyProperty
		{
			get { return "AccountNumberGenerationSetupKey"; }
		}

		/// <summary>Loads the setup of that account type.</summary>
		public Result LoadAccountNumberGenerationSetup(AccountType p_eAccountType)
		{
			Result l_rReturn = Result.Success;
			AccountNumberGenerationSetupCollection l_colSetups = new AccountNumberGenerationSetupCollection();
			DBOperativeCollection l_colFilter = new DBOperativeCollection();
			l_colFilter.Add(new IDOperativeByCommonID("Billing", "AccountNumberGenerationSetup.AccountType", ComparisonOperator.equals, p_eAccountType));
			l_rReturn += l_colSetups.Load(null, l_colFilter, null);
			// With no match the key is left as it was and LoadByKey is not called; with several
			// matches only the first one loaded is used.
			if (l_colSetups.Count > 0)
			{
				AccountNumberGenerationSetupKey = l_colSetups[0].AccountNumberGenerationSetupKey;
				l_rReturn += LoadByKey();
			}
			return l_rReturn;
		}

		public override Result Add()
		{
			// Both parts always run, the base save first; SaveSegments then copies the setup's key
			// onto each queued segment, and the two results are summed.
			return base.Add() + SaveSegments();
		}

		public override Result Update()
		{
			return base.Update() + SaveSegments();
		}

		/// <summary>With ProcessCollectionsRecursively, the segments added to the setup are saved under it.</summary>
		private Result SaveSegments()
		{
			Result l_rReturn = Result.Success;
			// Without this flag the queued segments are neither saved nor removed from the queue.
			if (ProcessCollectionsRecursively)
			{
				foreach (AccountNumberGenerationSegment l_objSegment in AccountNumberGenerationSegmentSetup)
				{
					l_objSegment.AccountNumberGenerationSetupKey = AccountNumberGenerationSetupKey;
					// A key above zero means the segment is updated; zero or less means it is
					// added.
					l_rReturn += l_objSegment.AccountNumberGenerationSegKey > 0 ? l_objSegment.Update() : l_objSegment.Add();
				}
				// Emptied after saving, so a later Update does not save the same segments again.
				AccountNumberGenerationSegmentSetup.Clear();
			}
			return l_rReturn;
		}
	}

	public class AccountNumberGenerationSetupCollection : BusinessCollection<AccountNumberGenerationSetup>, IAccountNumberGenerationSetupCollection
	{
		/// <summary>
		/// Passes to the collection's own indexer, so the interface hands out items as
		/// IAccountNumberGenerationSetup.
		/// </summary>
		IAccountNumberGenerationSetup IAccountNumberGenerationSetupCollection.this[int p_iIndex]
		{
			get { return this[p_iIndex]; }
		}
	}
}
