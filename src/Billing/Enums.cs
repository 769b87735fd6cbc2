/*
 * Declares billing enumerations: account types, account and move-in statuses, generation methods,
 * and the segment kinds that account numbers are built from.
 */
namespace Welririx.Billing
{
	public enum AccountType
	{
		None,
		Billing,
		Ownership,
		Service,
		Customer
	}

	public enum AcctNumberGenerationMethod
	{
		Undefined,
		Counter,
		Location
	}

	public enum AcctNoGenSegmentType
	{
		Blank,
		BusinessObject,
		Counter,
		Custom,
		Indicator,
		Location,
		Owner,
		OwnTen
	}

	public enum AccountStatus
	{
		None,
		Active
	}

	public enum MoveInStatus
	{
		None,
		MoveIn
	}
}
