// Stands in for the framework's data access (Dot.StreamObject): entities, criteria and queries
// over SQLite through Mono.Data.Sqlite. Written from the screen's calls; every value is a parameter.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		public string Name { get; set; }
		public string TableName { get; set; }
		public string ColumnName { get; set; }

		/// <summary>
		/// Finds a column given as COLUMN or TABLE.COLUMN among the mappings; "" or an unknown
		/// name gives null.
		/// </summary>
		internal static AttributeMapping Find(IEnumerable<AttributeMapping> maps, string name)
		{
			name = (name ?? "").Trim();
			return name == "" ? null : maps.FirstOrDefault(m => string.Equals(m.ColumnName, name, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(m.TableName + "." + m.ColumnName, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>LIKE pattern: '*' is '%'; data with no wildcard matches anywhere.</summary>
		internal static string Like(string data)
		{
			data = data.Replace('*', '%');
			return data.IndexOf('%') < 0 ? "%" + data + "%" : data;
		}
	}

	public class LogisticException : Exception
	{
		public string Name;
		public string Logistic;
		public string Refx;

		public LogisticException(string cName, string cLogistic, string cRefx) : base(cName + " " + cLogistic + " " + cRefx)
		{
			Name = cName;
			Logistic = cLogistic;
			Refx = cRefx;
		}
	}

	public static class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG = false;

		public static void Debug(string cFile, string cMessage)
		{
			if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine("DEBUG " + cFile + ": " + cMessage);
		}

		public static void Error(string cFile, string cMessage)
		{
			Console.Error.WriteLine("ERROR " + cFile + ": " + cMessage);
		}

		public static void Error(string cFile, Exception ex)
		{
			Error(cFile, ex.ToString());
		}
	}

	public static class Util
	{
		public static bool IsNullOrEmpty(string cValue)
		{
			return string.IsNullOrEmpty(cValue);
		}
	}

	public class EntityObject
	{
		public bool Verified;

		/// <summary>Table and mapped properties of an entity type: those of its first mapped table.</summary>
		internal static List<KeyValuePair<PropertyInfo, AttributeMapping>> Mappings(Type type, out string table)
		{
			var maps = type.GetProperties()
				.Select(p => new KeyValuePair<PropertyInfo, AttributeMapping>(p, (AttributeMapping)Attribute.GetCustomAttribute(p, typeof(AttributeMapping))))
				.Where(m => m.Value != null).ToList();
			string first = maps.Count == 0 ? "" : maps[0].Value.TableName;
			table = first;
			return maps.Where(m => m.Value.TableName == first).ToList();
		}
	}

	/// <summary>SQL text with its parameter values (@p0, @p1, ...).</summary>
	public class Statement
	{
		public string Text = "";
		public List<object> Values = new List<object>();
	}

	public class Condition
	{
		private readonly List<AttributeMapping> _Maps;
		private readonly List<object> _Values;
		private readonly List<string> _Terms = new List<string>();
		private readonly List<Condition> _Any = new List<Condition>();

		internal Condition(List<AttributeMapping> maps, List<object> values)
		{
			_Maps = maps;
			_Values = values;
		}

		private void Add(string cColumn, string cOperator, object oValue)
		{
			AttributeMapping map = AttributeMapping.Find(_Maps, cColumn);
			if (map == null) return;
			_Terms.Add(map.ColumnName + " " + cOperator + " @p" + _Values.Count);
			_Values.Add(oValue);
		}

		public void Equals(string cColumn, string cValue) { Add(cColumn, "=", cValue); }
		public void GreaterThan(string cColumn, string cValue) { Add(cColumn, ">", cValue); }
		public void LessThan(string cColumn, string cValue) { Add(cColumn, "<", cValue); }

		public void Expression(string cColumn, string cData)
		{
			if (!string.IsNullOrEmpty(cData)) Add(cColumn, "LIKE", AttributeMapping.Like(cData));
		}

		/// <summary>A sub-condition: the sub-conditions are OR-ed together, and the group is AND-ed here.</summary>
		public Condition NewCondition()
		{
			Condition objCondition = new Condition(_Maps, _Values);
			_Any.Add(objCondition);
			return objCondition;
		}

		internal string Sql()
		{
			List<string> parts = _Terms.ToList();
			List<string> any = _Any.Select(c => c.Sql()).Where(s => s != "").ToList();
			if (any.Count > 0) parts.Add("(" + string.Join(" OR ", any) + ")");
			return parts.Count == 0 ? "" : "(" + string.Join(" AND ", parts) + ")";
		}
	}

	public class CriteriaRetrieve
	{
		internal readonly Type EntityType;
		internal readonly string Table;
		internal readonly List<KeyValuePair<PropertyInfo, AttributeMapping>> Maps;
		internal readonly List<object> Values = new List<object>();
		private readonly List<string> _Order = new List<string>();
		private Condition _Condition;
		public int Top;

		public CriteriaRetrieve(Type objType)
		{
			EntityType = objType;
			Maps = EntityObject.Mappings(objType, out Table);
		}

		public Condition NewCondition()
		{
			_Condition = new Condition(Maps.Select(m => m.Value).ToList(), Values);
			return _Condition;
		}

		public void OrderBy(string cColumn, bool bAsc)
		{
			AttributeMapping map = AttributeMapping.Find(Maps.Select(m => m.Value), cColumn);
			if (map != null) _Order.Add(map.ColumnName + (bAsc ? " ASC" : " DESC"));
		}

		internal string Sql()
		{
			string where = _Condition == null ? "" : _Condition.Sql();
			return "SELECT " + string.Join(", ", Maps.Select(m => m.Value.ColumnName)) + " FROM " + Table
				+ (where == "" ? "" : " WHERE " + where)
				+ (_Order.Count == 0 ? "" : " ORDER BY " + string.Join(", ", _Order))
				+ (Top > 0 ? " LIMIT " + Top : "");
		}
	}

	/// <summary>
	/// One SQLite connection to the file DbName. Writeable = true begins a transaction; without
	/// one the connection is opened for each call and closed after it.
	/// </summary>
	public class StreamContext
	{
		private readonly SqliteConnection _Connection;
		private SqliteTransaction _Transaction;

		public StreamContext(string cDbName)
		{
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, cDbName ?? "");
			_Connection = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True");
		}

		public bool Writeable
		{
			set
			{
				if (value && _Transaction == null)
				{
					Open();
					_Transaction = _Connection.BeginTransaction();
				}
			}
		}

		public void Commit()
		{
			if (_Transaction != null) _Transaction.Commit();
			_Transaction = null;
		}

		public void RollBack()
		{
			if (_Transaction != null) _Transaction.Rollback();
			_Transaction = null;
		}

		public void Close()
		{
			RollBack();
			_Connection.Close();
		}

		private void Open()
		{
			if (_Connection.State != System.Data.ConnectionState.Open) _Connection.Open();
		}

		/// <summary>Reads at most nTop rows (0 = all) of a statement; NULL reads as DBNull.</summary>
		internal List<object[]> Query(string cSql, IList<object> values, int nTop = 0)
		{
			List<object[]> rows = new List<object[]>();
			Run(cSql, values, cmd =>
			{
				using (SqliteDataReader reader = cmd.ExecuteReader())
				{
					while ((nTop <= 0 || rows.Count < nTop) && reader.Read())
					{
						object[] row = new object[reader.FieldCount];
						reader.GetValues(row);
						rows.Add(row);
					}
				}
			});
			return rows;
		}

		internal void Execute(string cSql, IList<object> values)
		{
			Run(cSql, values, cmd => cmd.ExecuteNonQuery());
		}

		private void Run(string cSql, IList<object> values, Action<SqliteCommand> action)
		{
			Open();
			try
			{
				using (SqliteCommand cmd = _Connection.CreateCommand())
				{
					cmd.CommandText = cSql;
					cmd.Transaction = _Transaction;
					for (int i = 0; i < values.Count; i++) cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
					action(cmd);
				}
			}
			finally
			{
				if (_Transaction == null) _Connection.Close();
			}
		}

		/// <summary>The primary-key columns of a table, as the database declares them.</summary>
		internal HashSet<string> KeyColumns(string cTable)
		{
			HashSet<string> keys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (object[] row in Query("SELECT name, pk FROM pragma_table_info(@p0)", new object[] { cTable }))
			{
				if (Convert.ToInt64(row[1]) > 0) keys.Add((string)row[0]);
			}
			return keys;
		}

		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
		{
			List<EntityObject> result = new List<EntityObject>();
			foreach (object[] row in Query(objCriteria.Sql(), objCriteria.Values))
			{
				EntityObject objEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
				Fill(objEntity, objCriteria.Maps, row);
				result.Add(objEntity);
			}
			return result;
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
		{
			return RetrieveEntitys(objCriteria).Cast<T>().ToList();
		}

		public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
		{
			return RetrieveEntitys(objCriteria).FirstOrDefault();
		}

		/// <summary>Loads the row whose key equals the entity's key; Verified tells whether it was found.</summary>
		public void RetrieveEntity(EntityObject objEntity)
		{
			string table;
			var maps = EntityObject.Mappings(objEntity.GetType(), out table);
			List<object> values = new List<object>();
			List<object[]> rows = Query("SELECT " + string.Join(", ", maps.Select(m => m.Value.ColumnName)) + " FROM " + table
				+ " WHERE " + KeyWhere(objEntity, maps, table, values), values, 1);
			objEntity.Verified = rows.Count > 0;
			if (objEntity.Verified) Fill(objEntity, maps, rows[0]);
		}

		/// <summary>Updates a Verified entity by its key, else inserts it.</summary>
		public void SaveChanges(EntityObject objEntity)
		{
			string table;
			var maps = EntityObject.Mappings(objEntity.GetType(), out table);
			List<object> values = maps.Select(m => Stored(m.Key.GetValue(objEntity))).ToList();
			if (objEntity.Verified)
			{
				string sets = string.Join(", ", maps.Select((m, i) => m.Value.ColumnName + " = @p" + i));
				Execute("UPDATE " + table + " SET " + sets + " WHERE " + KeyWhere(objEntity, maps, table, values), values);
			}
			else
			{
				Execute("INSERT INTO " + table + " (" + string.Join(", ", maps.Select(m => m.Value.ColumnName)) + ") VALUES ("
					+ string.Join(", ", maps.Select((m, i) => "@p" + i)) + ")", values);
				objEntity.Verified = true;
			}
		}

		public void DeleteEntity(EntityObject objEntity)
		{
			string table;
			var maps = EntityObject.Mappings(objEntity.GetType(), out table);
			List<object> values = new List<object>();
			Execute("DELETE FROM " + table + " WHERE " + KeyWhere(objEntity, maps, table, values), values);
		}

		private string KeyWhere(EntityObject objEntity, List<KeyValuePair<PropertyInfo, AttributeMapping>> maps, string cTable, List<object> values)
		{
			HashSet<string> keys = KeyColumns(cTable);
			List<string> terms = new List<string>();
			foreach (var m in maps.Where(m => keys.Contains(m.Value.ColumnName)))
			{
				terms.Add(m.Value.ColumnName + " = @p" + values.Count);
				values.Add(Stored(m.Key.GetValue(objEntity)));
			}
			return string.Join(" AND ", terms);
		}

		/// <summary>"", DateTime.MinValue and 0 are stored as NULL.</summary>
		private static object Stored(object oValue)
		{
			if (oValue is string && (string)oValue == "") return null;
			if (oValue is DateTime && (DateTime)oValue == DateTime.MinValue) return null;
			if (oValue is int && (int)oValue == 0) return null;
			return oValue;
		}

		private static void Fill(EntityObject objEntity, List<KeyValuePair<PropertyInfo, AttributeMapping>> maps, object[] row)
		{
			for (int i = 0; i < maps.Count; i++)
			{
				Type type = maps[i].Key.PropertyType;
				object oValue = row[i];
				if (oValue == null || oValue is DBNull)
				{
					oValue = type == typeof(string) ? "" : Activator.CreateInstance(type);
				}
				maps[i].Key.SetValue(objEntity, Convert.ChangeType(oValue, type, System.Globalization.CultureInfo.InvariantCulture));
			}
			objEntity.Verified = true;
		}
	}

	/// <summary>Reads a statement's rows (at most Top) into memory on Open.</summary>
	public class QueryRows
	{
		private readonly StreamContext _Trans;
		private List<object[]> _Rows = new List<object[]>();
		private int _Index;
		public Statement CommandText = new Statement();
		public int Top;

		public QueryRows(StreamContext objTrans)
		{
			_Trans = objTrans;
		}

		public void Open()
		{
			_Rows = _Trans.Query(CommandText.Text, CommandText.Values, Top);
			_Index = 0;
		}

		public bool EOF { get { return _Index >= _Rows.Count; } }

		/// <summary>Column i of the current row; NULL reads as "".</summary>
		public object this[int i]
		{
			get { object oValue = _Rows[_Index][i]; return oValue is DBNull ? "" : oValue; }
		}

		public void MoveNext() { _Index++; }

		public void Close() { _Rows.Clear(); }
	}

	/// <summary>A table of rows by column name: XDeclareStart empties it, then AddNew, set, Update add a row.</summary>
	public class Wxf
	{
		public List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();
		private Dictionary<string, object> _Row;

		public void XDeclareStart() { Rows.Clear(); }
		public void XDeclare(AttributeMapping objMap) { }
		public void XDeclareFinal() { }
		public void AddNew() { _Row = new Dictionary<string, object>(); }

		public object this[string cName]
		{
			set { _Row[cName] = value; }
		}

		public string PK_DATA
		{
			set { _Row["PK_DATA"] = value; }
		}

		public void Update() { Rows.Add(_Row); }
	}
}
