using System;
using System.Collections.Generic;
using System.Data;

namespace Cognex.Designer.Database.Internal
{
	/// <summary>
	/// The function to convert SqlType and CLR Type.
	/// </summary>
	public class SqlTypeConversions
	{
		/// <summary>
		/// static HashTable to store Sql type and CLR Type. 
		/// Sql type as key, CLR type as value.
		/// </summary>
		private static readonly Dictionary<string, Type> sqlTypeToClrType;

		/// <summary>
		/// static HashTable to store CLR type and Sql Type. 
		/// CLR type as key, Sql type as value.
		/// </summary>
		private static readonly Dictionary<Type, string> clrTypeToSqlType;

		/// <summary>
		/// static HashTable to store CLR type and DbType. 
		/// CLR type as key, DbType as value.
		/// </summary>
		private static readonly Dictionary<Type, DbType> clrTypeToDbType;

		static SqlTypeConversions()
		{
			// Keys compare without regard to case, so "sqltype_int32" finds the same entry, and
			// names that differ only in case count as duplicates.
			sqlTypeToClrType = new Dictionary<string, Type>(StringComparer.InvariantCultureIgnoreCase);
			clrTypeToSqlType = new Dictionary<Type, string>();
			clrTypeToDbType = new Dictionary<Type, DbType>();
			// The three maps are built separately and are not inverses of each other, so a round
			// trip can change the type: char gives "SqlType_Char", which reads back as char[].
			InitSqlTypeToCLRTypeMap();
			InitCLRTypeToSqlTypeMap();
			InitClrTypeToDbTypeMap();
		}

		/// <summary>
		/// Get Sql type by CLR type.
		/// </summary>
		/// <param name="clrType">The CLR type.</param>
		/// <returns></returns>
		public static string GetSQLDbTypeName(Type clrType)
		{
			// A type with no entry, such as ushort or char[], throws KeyNotFoundException even
			// though GetDbType accepts both. A null type throws ArgumentNullException.
			return clrTypeToSqlType[clrType];
		}

		/// <summary>
		/// Determines whether the specified SQL type has corresponding Clr type.
		/// </summary>
		/// <param name="sqlType">Type of the SQL.</param>
		/// <returns>
		/// <c>true</c> if the specified SQL type has corresponding Clr type; otherwise, <c>false</c>.
		/// </returns>
		public static bool HasCLRType(string sqlType)
		{
			// A null name throws ArgumentNullException rather than returning false.
			return sqlTypeToClrType.ContainsKey(sqlType);
		}

		/// <summary>
		/// Get CLR type by Sql type.
		/// </summary>
		/// <param name="sqlType">Sql type</param>
		/// <returns>The corresponding CLR type.</returns>
		public static Type GetCLRType(string sqlType)
		{
			if (sqlTypeToClrType.ContainsKey(sqlType))
			{
				return sqlTypeToClrType[sqlType];
			}
			else
			{
				throw new NotSupportedException("Unsupported SqlType: " + sqlType);
			}
		}

		/// <summary>
		/// Maps from CLR type <see cref="Type"/>
		/// to database specific <see cref="DbType"/>.
		/// </summary>
		/// <param name="clrType">CLR type.</param>
		/// <returns>Database specific type</returns>
		public static DbType GetDbType(Type clrType)
		{
			if (clrTypeToDbType.ContainsKey(clrType))
			{
				return clrTypeToDbType[clrType];
			}
			else
			{
				// This throws a plain Exception, not the NotSupportedException that GetCLRType
				// throws, so callers must catch the two lookups differently.
				throw new Exception(string.Format("Unsupported CLR type {0} cannot be converted to DbType", clrType));
			}
		}

		private static void InitCLRTypeToSqlTypeMap()
		{
			clrTypeToSqlType.Add(typeof(bool), "SqlType_Boolean");
			clrTypeToSqlType.Add(typeof(byte), "SqlType_Byte");
			clrTypeToSqlType.Add(typeof(byte[]), "SqlType_Binary");
			clrTypeToSqlType.Add(typeof(char), "SqlType_Char");
			clrTypeToSqlType.Add(typeof(DateTime), "SqlType_DateTime");
			clrTypeToSqlType.Add(typeof(DateTimeOffset), "SqlType_DateTimeOffset");
			clrTypeToSqlType.Add(typeof(decimal), "SqlType_Decimal");
			clrTypeToSqlType.Add(typeof(double), "SqlType_Double");
			clrTypeToSqlType.Add(typeof(Guid), "SqlType_Guid");
			clrTypeToSqlType.Add(typeof(short), "SqlType_Int16");
			clrTypeToSqlType.Add(typeof(int), "SqlType_Int32");
			clrTypeToSqlType.Add(typeof(long), "SqlType_Int64");
			clrTypeToSqlType.Add(typeof(float), "SqlType_Single");
			clrTypeToSqlType.Add(typeof(string), "SqlType_String");
			clrTypeToSqlType.Add(typeof(TimeSpan), "SqlType_Time");
		}

		private static void InitClrTypeToDbTypeMap()
		{
			clrTypeToDbType.Add(typeof(byte[]), DbType.Binary);
			clrTypeToDbType.Add(typeof(bool), DbType.Boolean);
			clrTypeToDbType.Add(typeof(byte), DbType.Byte);
			// A single char maps to a fixed-length ANSI string, while char[] below maps to the
			// Unicode fixed-length type.
			clrTypeToDbType.Add(typeof(char), DbType.AnsiStringFixedLength);
			clrTypeToDbType.Add(typeof(DateTime), DbType.DateTime);
			clrTypeToDbType.Add(typeof(DateTimeOffset), DbType.DateTimeOffset);
			clrTypeToDbType.Add(typeof(decimal), DbType.Decimal);
			clrTypeToDbType.Add(typeof(double), DbType.Double);
			clrTypeToDbType.Add(typeof(Guid), DbType.Guid);
			clrTypeToDbType.Add(typeof(short), DbType.Int16);
			clrTypeToDbType.Add(typeof(int), DbType.Int32);
			clrTypeToDbType.Add(typeof(long), DbType.Int64);
			clrTypeToDbType.Add(typeof(float), DbType.Single);
			clrTypeToDbType.Add(typeof(string), DbType.String);
			clrTypeToDbType.Add(typeof(char[]), DbType.StringFixedLength);
			clrTypeToDbType.Add(typeof(TimeSpan), DbType.Time);
			clrTypeToDbType.Add(typeof(ushort), DbType.UInt16);
			clrTypeToDbType.Add(typeof(uint), DbType.UInt32);
			clrTypeToDbType.Add(typeof(ulong), DbType.UInt64);
			clrTypeToDbType.Add(typeof(System.Data.SqlTypes.SqlXml), DbType.Xml);
		}

		private static void InitSqlTypeToCLRTypeMap()
		{
			// Order matters because the first registration of a name wins. Core entries set here
			// are not replaced by the repeats in the extended list or by the aliases.
			MapCoreSqlTypes();
			MapExtendedSqlTypes();
			mapSQLTypetoCLR("SqlTypeAlias_Boolean", typeof(bool));
			mapSQLTypetoCLR("SqlTypeAlias_String2", typeof(string));
			mapSQLTypetoCLR("SqlTypeAlias_Int32", typeof(int));
			mapSQLTypetoCLR("SqlTypeAlias_Double", typeof(double));
			mapSQLTypetoCLR("SqlTypeAlias_DateTime1", typeof(DateTime));
		}

		private static void MapCoreSqlTypes()
		{
			mapSQLTypetoCLR("SqlType_Boolean", typeof(bool));
			mapSQLTypetoCLR("SqlType_Int32", typeof(int));
			mapSQLTypetoCLR("SqlType_Int64", typeof(long));
			mapSQLTypetoCLR("SqlType_Double", typeof(double));
			mapSQLTypetoCLR("SqlType_String", typeof(string));
			mapSQLTypetoCLR("", typeof(string));
			mapSQLTypetoCLR("SqlTypeAlias_String1", typeof(string));
			mapSQLTypetoCLR("SqlType_DateTime", typeof(DateTime));
		}

		private static void MapExtendedSqlTypes()
		{
			mapSQLTypetoCLR("SqlType_Int64", typeof(long));
			mapSQLTypetoCLR("SqlTypeAlias_Binary", typeof(byte[]));
			mapSQLTypetoCLR("SqlType_Boolean", typeof(bool));
			mapSQLTypetoCLR("SqlType_Char", typeof(char[]));
			mapSQLTypetoCLR("SqlTypeAlias_DateTime2", typeof(DateTime));
			mapSQLTypetoCLR("SqlType_DateTime", typeof(DateTime));
			mapSQLTypetoCLR("SqlTypeAlias_DateTime3", typeof(DateTime));
			mapSQLTypetoCLR("SqlType_DateTimeOffset", typeof(DateTimeOffset));
			mapSQLTypetoCLR("SqlType_Decimal", typeof(decimal));
			mapSQLTypetoCLR("SqlType_Double", typeof(double));
			mapSQLTypetoCLR("SqlType_Int32", typeof(int));
			mapSQLTypetoCLR("SqlTypeAlias_Char", typeof(char[]));
			mapSQLTypetoCLR("SqlTypeAlias_String3", typeof(string));
			mapSQLTypetoCLR("SqlTypeAlias_String4", typeof(string));
			mapSQLTypetoCLR("SqlType_Single", typeof(float));
			mapSQLTypetoCLR("SqlTypeAlias_DateTime4", typeof(DateTime));
			mapSQLTypetoCLR("SqlType_Int16", typeof(short));
			mapSQLTypetoCLR("SqlType_String", typeof(string));
			mapSQLTypetoCLR("SqlType_Byte", typeof(byte));
			mapSQLTypetoCLR("SqlType_Guid", typeof(Guid));
			mapSQLTypetoCLR("SqlType_Time", typeof(TimeSpan));
			mapSQLTypetoCLR("SqlType_Binary", typeof(byte[]));
			mapSQLTypetoCLR("SqlTypeAlias_String1", typeof(string));
		}

		private static void mapSQLTypetoCLR(string sqlType, Type clrType)
		{
			// Skipping known names makes the repeated entries in these lists harmless, where
			// Dictionary.Add would throw ArgumentException on a duplicate key. Because the
			// comparer ignores case, a name that differs only in case is skipped too.
			if (sqlTypeToClrType.ContainsKey(sqlType) == false)
			{
				sqlTypeToClrType.Add(sqlType, clrType);
			}
		}
	}
}
