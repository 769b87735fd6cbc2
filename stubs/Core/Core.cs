// Stand-in for the maker's Welririx.Core (Result, defaults, conversions, the server application).
// Only the members the Billing applets and objects call; not the maker's code.
using System;
using System.Collections.Generic;
using Welririx.Core.AccessControl;
using Welririx.Resources;

namespace Welririx.Core
{
	public enum ResultSeverity
	{
		Success,
		Information,
		Warning,
		Error
	}

	/// <summary>Outcome of a call; summed with += it keeps the worst severity and every message.</summary>
	public class Result
	{
		private readonly List<string> m_lstMessages = new List<string>();

		public Result()
		{}
		public Result(object p_oSource, long p_lCode, ResultSeverity p_eSeverity, string p_sMessage)
		{
			Severity = p_eSeverity;
			if (!string.IsNullOrEmpty(p_sMessage))
			{
				m_lstMessages.Add(p_sMessage);
			}
		}

		public static Result Success
		{
			get { return new Result(); }
		}
		/// <summary>A load that found nothing: still a success.</summary>
		public static Result NoDataFound
		{
			get { return new Result { IsNoDataFound = true }; }
		}

		public ResultSeverity Severity { get; private set; }
		public bool IsNoDataFound { get; private set; }
		public bool IsSuccess
		{
			get { return Severity != ResultSeverity.Error; }
		}
		public IList<string> Messages
		{
			get { return m_lstMessages; }
		}

		public static Result operator +(Result p_rLeft, Result p_rRight)
		{
			Result l_rSum = new Result();
			foreach (Result l_rPart in new[] { p_rLeft, p_rRight })
			{
				if (l_rPart != null)
				{
					l_rSum.Severity = l_rPart.Severity > l_rSum.Severity ? l_rPart.Severity : l_rSum.Severity;
					l_rSum.IsNoDataFound |= l_rPart.IsNoDataFound;
					l_rSum.m_lstMessages.AddRange(l_rPart.m_lstMessages);
				}
			}
			return l_rSum;
		}
	}

	public static class NullDefault
	{
		public const string StringDefault = "";
		public const int IntDefault = 0;
		public const bool BoolDefault = false;
	}

	public static class Converter
	{
		public static string CastToString(object p_oValue)
		{
			return p_oValue == null ? NullDefault.StringDefault : p_oValue.ToString();
		}

		public static int CastToInt(object p_oValue)
		{
			int l_iValue;
			if (p_oValue is Enum || p_oValue is IConvertible && !(p_oValue is string))
			{
				return Convert.ToInt32(p_oValue);
			}
			return int.TryParse(CastToString(p_oValue), out l_iValue) ? l_iValue : NullDefault.IntDefault;
		}

		/// <summary>Converts a control's value to a property's type (enums by name or number); FormatException where it can't.</summary>
		public static object ConvertTo(object p_oValue, Type p_tType)
		{
			string l_sValue = CastToString(p_oValue).Trim();
			if (p_tType == typeof(string))
			{
				return CastToString(p_oValue);
			}
			if (p_oValue != null && p_tType.IsInstanceOfType(p_oValue))
			{
				return p_oValue;
			}
			if (p_tType.IsEnum)
			{
				int l_iNumber;
				if (int.TryParse(l_sValue, out l_iNumber))
				{
					return Enum.ToObject(p_tType, l_iNumber);
				}
				if (Enum.IsDefined(p_tType, l_sValue))
				{
					return Enum.Parse(p_tType, l_sValue);
				}
				throw new FormatException(l_sValue);
			}
			if (l_sValue.Length == 0)
			{
				return Activator.CreateInstance(p_tType);
			}
			return Convert.ChangeType(l_sValue, p_tType);
		}
	}

	/// <summary>The running server: components by moniker, strings, the date.</summary>
	public class ServerApplication
	{
		public static readonly ServerApplication Current = new ServerApplication();

		public LocalStrings Strings { get; } = new LocalStrings();

		/// <summary>Creates the class of that full name for the user.</summary>
		public object NewComponent(string p_sMoniker, IAccessUser p_oUser)
		{
			foreach (System.Reflection.Assembly l_oAssembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type l_tType = l_oAssembly.GetType(p_sMoniker);
				if (l_tType != null)
				{
					object l_oComponent = Activator.CreateInstance(l_tType);
					Business.BusinessComponent l_oBusiness = l_oComponent as Business.BusinessComponent;
					if (l_oBusiness != null)
					{
						l_oBusiness.User = p_oUser;
					}
					return l_oComponent;
				}
			}
			return null;
		}

		public DateTime GetDateNow()
		{
			return Date.Clock.Now;
		}
	}
}

namespace Welririx.Core.Date
{
	public static class Clock
	{
		public static DateTime Now
		{
			get { return DateTime.Now; }
		}
	}
}

namespace Welririx.Core.AccessControl
{
	public class Employee
	{
		public int EmployeeID { get; set; }
	}

	public interface IAccessUser
	{
		Employee Employee { get; }
	}

	/// <summary>The signed-in user; sign-in itself is not rebuilt.</summary>
	public class AccessUser : IAccessUser
	{
		public Employee Employee { get; } = new Employee { EmployeeID = 1 };
	}
}
