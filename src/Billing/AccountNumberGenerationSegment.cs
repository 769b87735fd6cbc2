/*
 * Defines one segment of an account-number format that belongs to a generation setup, and a
 * collection of such segments. The interface exposes the segment settings, and the class
 * implements them on BusinessComponent, whose records are keyed by AccountNumberGenerationSegKey.
 * LoadAccountNumberGenerationSegment finds the row by setup key and segment number, copies its key
 * onto this object, and then reloads through LoadByKey. Reading AccountNumberGenerationSetup
 * builds and loads a new setup object from the stored setup key each time. The collection accepts
 * segments typed as the interface and casts them to the concrete class.
 */
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Billing
{
	public interface IAccountNumberGenerationSegment
	{
		int AccountNumberGenerationSegKey { get; }
		IAccountNumberGenerationSetup AccountNumberGenerationSetup { get; }
		int SegmentNumber { get; set; }
		AcctNoGenSegmentType SegmentType { get; set; }
		int NumberOfDigits { get; set; }
		string Separator { get; set; }
		int StartAt { get; set; }
		bool HasLeadingZeros { get; set; }
		string CustomValue { get; set; }
		string BusinessObjectMoniker { get; set; }
		string OwnerIndicator { get; set; }
		string TenantIndicator { get; set; }
		bool CountOwnerSeparately { get; set; }
		bool isDisplayOwnerAs { get; set; }
		int DisplayOwnerAs { get; set; }
		Result LoadAccountNumberGenerationSegment(int p_iSegmentNumber, int p_iAccountNumberGenerationSetupKey);
		Result Delete();
		Result Clear();
		bool IsDirty();
	}

	/// <summary>One segment of an account number.</summary>
	public class AccountNumberGenerationSegment : BusinessComponent, IAccountNumberGenerationSegment
	{
		public int AccountNumberGenerationSegKey { get; set; }
		/// <summary>Key of the setup the segment belongs to.</summary>
		public int AccountNumberGenerationSetupKey { get; set; }
		public int SegmentNumber { get; set; }
		public AcctNoGenSegmentType SegmentType { get; set; }
		public int NumberOfDigits { get; set; }
		public string Separator { get; set; } = NullDefault.StringDefault;
		public int StartAt { get; set; }
		public bool HasLeadingZeros { get; set; }
		public string CustomValue { get; set; } = NullDefault.StringDefault;
		public string BusinessObjectMoniker { get; set; } = NullDefault.StringDefault;
		public string OwnerIndicator { get; set; } = NullDefault.StringDefault;
		public string TenantIndicator { get; set; } = NullDefault.StringDefault;
		public bool CountOwnerSeparately { get; set; }
		public bool isDisplayOwnerAs { get; set; }
		public int DisplayOwnerAs { get; set; }

		/// <summary>
		/// The returned string matches the name of the AccountNumberGenerationSegKey property, so
		/// the two must stay in step.
		/// </summary>
		protected override string KeyProperty
		{
			get { return "AccountNumberGenerationSegKey"; }
		}

		/// <summary>The setup the segment belongs to, as saved.</summary>
		public IAccountNumberGenerationSetup AccountNumberGenerationSetup
		{
			// Each read creates a new setup object and calls LoadByKey on it, so every access
			// loads it again. The segment keeps no reference to the result, so changes made to the
			// returned object are not held here.
			get
			{
				AccountNumberGenerationSetup l_objSetup = new AccountNumberGenerationSetup { AccountNumberGenerationSetupKey = AccountNumberGenerationSetupKey };
				l_objSetup.LoadByKey();
				return l_objSetup;
			}
		}

		/// <summary>Loads segment p_iSegmentNumber of that setup.</summary>
		public Result LoadAccountNumberGenerationSegment(int p_iSegmentNumber, int p_iAccountNumberGenerationSetupKey)
		{
			Result l_rReturn = Result.Success;
			BusinessCollection<AccountNumberGenerationSegment> l_colSegments = new BusinessCollection<AccountNumberGenerationSegment>();
			DBOperativeCollection l_colFilter = new DBOperativeCollection();
			// These two filters select the segment by its setup key and by its position number
			// within that setup.
			l_colFilter.Add(new IDOperativeByCommonID("Billing", "AccountNumberGenerationSegment.AccountNumberGenerationSetupKey", ComparisonOperator.equals, p_iAccountNumberGenerationSetupKey));
			l_colFilter.Add(new IDOperativeByCommonID("Billing", "AccountNumberGenerationSegment.SegmentNumber", ComparisonOperator.equals, p_iSegmentNumber));
			// Results are added into l_rReturn, so a failed Load is carried into the value
			// returned even though the method goes on.
			l_rReturn += l_colSegments.Load(null, l_colFilter, null);
			// If no row matches, the key and all other properties stay as they were and no reload
			// happens. If several rows match, only the first is used.
			if (l_colSegments.Count > 0)
			{
				AccountNumberGenerationSegKey = l_colSegments[0].AccountNumberGenerationSegKey;
				// The key copied from the first row lets LoadByKey fill this object from the
				// stored record.
				l_rReturn += LoadByKey();
			}
			return l_rReturn;
		}
	}

	public class AccountNumberGenerationSegmentCollection : BusinessCollection<AccountNumberGenerationSegment>
	{
		public Result Add(IAccountNumberGenerationSegment p_objSegment)
		{
			// The cast throws InvalidCastException for any IAccountNumberGenerationSegment
			// implementation other than AccountNumberGenerationSegment.
			return base.Add((AccountNumberGenerationSegment)p_objSegment);
		}
	}
}
