// Stand-in for the maker's business-component persistence (Welririx.Core.Business / .Data).
// Records live in an in-memory store for as long as the server runs, in place of the product's database.
// A record is the component's simple read/write properties (numbers, text, flags, enums, dates).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;

namespace Welririx.Core.Data
{
	public enum ComparisonOperator
	{
		equals
	}

	public enum OrderByDirection
	{
		Ascending
	}

	/// <summary>A filter ("Type.Property" equals value) or an ordering ("Type.Property" ascending).</summary>
	public class IDOperativeByCommonID
	{
		public IDOperativeByCommonID(string p_sModule, string p_sCommonID, ComparisonOperator p_eOperator, object p_oValue)
		{
			Property = p_sCommonID.Substring(p_sCommonID.LastIndexOf('.') + 1);
			Value = p_oValue;
		}
		public IDOperativeByCommonID(string p_sModule, string p_sCommonID, OrderByDirection p_eDirection)
			: this(p_sModule, p_sCommonID, ComparisonOperator.equals, null)
		{}

		public string Property { get; }
		public object Value { get; }
	}

	public class DBOperativeCollection : List<IDOperativeByCommonID>
	{}
}

namespace Welririx.Core.Business
{
	internal static class Store
	{
		private static readonly Dictionary<Type, SortedDictionary<int, Dictionary<string, object>>> s_dicTables = new Dictionary<Type, SortedDictionary<int, Dictionary<string, object>>>();
		private static readonly Dictionary<Type, int> s_dicLastKeys = new Dictionary<Type, int>();

		public static SortedDictionary<int, Dictionary<string, object>> Table(Type p_tType)
		{
			SortedDictionary<int, Dictionary<string, object>> l_dicTable;
			if (!s_dicTables.TryGetValue(p_tType, out l_dicTable))
			{
				s_dicTables[p_tType] = l_dicTable = new SortedDictionary<int, Dictionary<string, object>>();
			}
			return l_dicTable;
		}

		/// <summary>Keys are handed out from 1 up.</summary>
		public static int NextKey(Type p_tType)
		{
			int l_iKey;
			s_dicLastKeys.TryGetValue(p_tType, out l_iKey);
			s_dicLastKeys[p_tType] = l_iKey = l_iKey + 1;
			return l_iKey;
		}
	}

	public abstract class BusinessComponent
	{
		private Dictionary<string, object> m_dicSaved;

		public IAccessUser User { get; set; }
		public bool IsLoaded { get; private set; }
		public bool ProcessCollectionsRecursively { get; set; }

		/// <summary>Name of the property that holds the record's key.</summary>
		protected abstract string KeyProperty { get; }

		private int Key
		{
			get { return (int)GetType().GetProperty(KeyProperty).GetValue(this); }
			set { GetType().GetProperty(KeyProperty).SetValue(this, value); }
		}

		public virtual Result LoadByKey()
		{
			Dictionary<string, object> l_dicRecord;
			lock (typeof(Store))
			{
				Store.Table(GetType()).TryGetValue(Key, out l_dicRecord);
			}
			if (l_dicRecord == null)
			{
				IsLoaded = false;
				return Result.NoDataFound;
			}
			Apply(l_dicRecord);
			return Result.Success;
		}

		public virtual Result Add()
		{
			lock (typeof(Store))
			{
				Key = Store.NextKey(GetType());
			}
			return Update();
		}

		/// <summary>Writes the record under its key.</summary>
		public virtual Result Update()
		{
			Dictionary<string, object> l_dicRecord = Snapshot();
			lock (typeof(Store))
			{
				Store.Table(GetType())[Key] = l_dicRecord;
			}
			m_dicSaved = l_dicRecord;
			IsLoaded = true;
			return Result.Success;
		}

		public virtual Result Delete()
		{
			lock (typeof(Store))
			{
				Store.Table(GetType()).Remove(Key);
			}
			IsLoaded = false;
			return Result.Success;
		}

		/// <summary>Back to a new component's values.</summary>
		public virtual Result Clear()
		{
			Apply(((BusinessComponent)Activator.CreateInstance(GetType())).Snapshot());
			IsLoaded = false;
			return Result.Success;
		}

		/// <summary>True once a property differs from what was loaded, saved or cleared.</summary>
		public bool IsDirty()
		{
			return m_dicSaved != null && Snapshot().Any(p_kvp => !Equals(p_kvp.Value, m_dicSaved[p_kvp.Key]));
		}

		internal void Apply(Dictionary<string, object> p_dicRecord)
		{
			foreach (PropertyInfo l_oProperty in RecordProperties(GetType()))
			{
				l_oProperty.SetValue(this, p_dicRecord[l_oProperty.Name]);
			}
			m_dicSaved = p_dicRecord;
			IsLoaded = true;
		}

		private Dictionary<string, object> Snapshot()
		{
			return RecordProperties(GetType()).ToDictionary(p_oProperty => p_oProperty.Name, p_oProperty => p_oProperty.GetValue(this));
		}

		internal static IEnumerable<PropertyInfo> RecordProperties(Type p_tType)
		{
			return p_tType.GetProperties().Where(p_oProperty => p_oProperty.CanWrite && p_oProperty.DeclaringType != typeof(BusinessComponent)
				&& (p_oProperty.PropertyType.IsPrimitive || p_oProperty.PropertyType.IsEnum || p_oProperty.PropertyType == typeof(string) || p_oProperty.PropertyType == typeof(DateTime)));
		}
	}

	/// <summary>Records of one component type, loaded by filter and order.</summary>
	public class BusinessCollection<T> : IEnumerable<T> where T : BusinessComponent, new()
	{
		private readonly List<T> m_lstItems = new List<T>();

		public int Count
		{
			get { return m_lstItems.Count; }
		}
		public T this[int p_iIndex]
		{
			get { return m_lstItems[p_iIndex]; }
		}

		/// <summary>Adds a component once; adding it again changes nothing.</summary>
		public Result Add(T p_oItem)
		{
			if (!m_lstItems.Contains(p_oItem))
			{
				m_lstItems.Add(p_oItem);
			}
			return Result.Success;
		}

		public void Clear()
		{
			m_lstItems.Clear();
		}

		public Result Load(object p_oKeys, DBOperativeCollection p_colFilter, DBOperativeCollection p_colOrderBy)
		{
			List<Dictionary<string, object>> l_lstRecords;
			lock (typeof(Store))
			{
				l_lstRecords = Store.Table(typeof(T)).Values.Where(p_dicRecord => p_colFilter == null
					|| p_colFilter.All(p_oFilter => Equals(p_dicRecord[p_oFilter.Property], Converter.ConvertTo(p_oFilter.Value, p_dicRecord[p_oFilter.Property].GetType())))).ToList();
			}
			foreach (IDOperativeByCommonID l_oOrder in Enumerable.Reverse(p_colOrderBy ?? new DBOperativeCollection()))
			{
				l_lstRecords = l_lstRecords.OrderBy(p_dicRecord => p_dicRecord[l_oOrder.Property]).ToList();
			}
			m_lstItems.Clear();
			foreach (Dictionary<string, object> l_dicRecord in l_lstRecords)
			{
				T l_oItem = new T();
				l_oItem.Apply(l_dicRecord);
				m_lstItems.Add(l_oItem);
			}
			return m_lstItems.Count > 0 ? Result.Success : Result.NoDataFound;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return m_lstItems.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
