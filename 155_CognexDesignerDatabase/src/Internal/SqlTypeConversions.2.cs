/*
 * Maps between SQL type names, CLR types and ADO.NET DbType values through three static
 * dictionaries that the static constructor fills once, before any public method can run.
 * Name-to-type lookups go through a case-insensitive table where the first registration of a name
 * wins, while the two type-keyed tables are filled with plain Add calls. The public methods only
 * read these tables, so they stay fixed after type initialization, and lookups of unregistered
 * keys throw rather than returning a default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;

namespace Cognex.Designer.Database.Internal
{
    public class SqlTypeConversions
    {
        #region Constructor

        static SqlTypeConversions()
        {
            // Keys compare without regard to case under the invariant culture, so "int", "Int" and
            // "INT" all hit the same entry.
            mStringToDataTypes = new Dictionary<string, Type>(StringComparer.InvariantCultureIgnoreCase);
            mSqlServerTypes = new Dictionary<Type, string>();
            mClrToSqlType = new Dictionary<Type, DbType>();

            // Order matters: the dictionaries must exist before these calls, and because
            // AddUniqueSqlType keeps the first type registered for a name, any name registered in
            // more than one of these methods keeps the entry from the earliest call.
            AddSqlToClrTypes();
            AddCommonTypes();
            AddDbTypes();
        }

        #endregion Constructor

        /// <summary>
        /// Indexes directly, so a type with no entry throws KeyNotFoundException; for example
        /// ushort, uint, ulong, char[] and SqlXml have a DbType in GetDbType but no name here.
        /// </summary>
        public static string GetSQLDbTypeName(Type clrType)
        {
            return mSqlServerTypes[clrType];
        }

        #region CLR Type Converting Methods

        /// <summary>
        ///     Check to see whether sqlType has corresponding CLR Type.
        /// </summary>
        public static bool HasCLRType(string sqlType)
        {
            // Gives the same answer GetCLRType relies on, letting callers test a name without
            // catching NotSupportedException.
            return mStringToDataTypes.ContainsKey(sqlType);
        }

        /// <summary>
        ///     Get CLR Types of SQL Type.
        /// </summary>
        public static Type GetCLRType(string sqlType)
        {
            // A null name throws ArgumentNullException from the dictionary before this message is
            // built.
            if (mStringToDataTypes.ContainsKey(sqlType))
            {
                return mStringToDataTypes[sqlType];
            }

            throw new NotSupportedException(
                "The type " + sqlType + " does not have a corresponding .NET CLR data type.");
        }

        #endregion CLR Type Converting Methods

        public static DbType GetDbType(Type clrType)
        {
            // Lookup is by exact Type, so typeof(int?) or an enum type finds no entry and falls
            // through to the exception, while typeof(ushort) returns DbType.UInt16.
            if (mClrToSqlType.ContainsKey(clrType))
            {
                return mClrToSqlType[clrType];
            }

            throw new Exception(string.Format("Clr type {0} could not be converted into Sql type.", clrType));
        }

        #region Private Methods

        #region AddCommonTypes

        private static void AddCommonTypes()
        {
            // Plain Add throws on a repeated key; a duplicate in this method would fail the static
            // constructor and make every later use of the class throw TypeInitializationException.
            mSqlServerTypes.Add(typeof(bool), WellknownSQLTypeNames.BIT);

            mSqlServerTypes.Add(typeof(byte), WellknownSQLTypeNames.TINYINT);

            mSqlServerTypes.Add(typeof(byte[]), WellknownSQLTypeNames.BINARY);

            // char maps to NCHAR here, whereas the name table registers NCHAR as char[], so
            // converting a type to a name and back need not yield the same type.
            mSqlServerTypes.Add(typeof(char), WellknownSQLTypeNames.NCHAR);

            mSqlServerTypes.Add(typeof(DateTime), WellknownSQLTypeNames.DATETIME);

            mSqlServerTypes.Add(typeof(DateTimeOffset), WellknownSQLTypeNames.DATETIMEOFFSET);

            mSqlServerTypes.Add(typeof(decimal), WellknownSQLTypeNames.NUMERIC);

            mSqlServerTypes.Add(typeof(double), WellknownSQLTypeNames.FLOAT);

            mSqlServerTypes.Add(typeof(Guid), WellknownSQLTypeNames.UNIQUEIDENTIFIER);

            mSqlServerTypes.Add(typeof(short), WellknownSQLTypeNames.SMALLINT);

            mSqlServerTypes.Add(typeof(int), WellknownSQLTypeNames.INT);

            mSqlServerTypes.Add(typeof(long), WellknownSQLTypeNames.BIGINT);

            mSqlServerTypes.Add(typeof(float), WellknownSQLTypeNames.REAL);

            mSqlServerTypes.Add(typeof(string), WellknownSQLTypeNames.VARCHAR);

            mSqlServerTypes.Add(typeof(TimeSpan), WellknownSQLTypeNames.TIME);
        }

        #endregion AddCommonTypes

        #region AddDbTypes

        private static void AddDbTypes()
        {
            mClrToSqlType.Add(typeof(byte[]), DbType.Binary);

            mClrToSqlType.Add(typeof(bool), DbType.Boolean);

            mClrToSqlType.Add(typeof(byte), DbType.Byte);

            mClrToSqlType.Add(typeof(char), DbType.AnsiStringFixedLength);

            mClrToSqlType.Add(typeof(DateTime), DbType.DateTime);

            mClrToSqlType.Add(typeof(DateTimeOffset), DbType.DateTimeOffset);

            mClrToSqlType.Add(typeof(decimal), DbType.Decimal);

            mClrToSqlType.Add(typeof(double), DbType.Double);

            mClrToSqlType.Add(typeof(Guid), DbType.Guid);

            mClrToSqlType.Add(typeof(short), DbType.Int16);

            mClrToSqlType.Add(typeof(int), DbType.Int32);

            mClrToSqlType.Add(typeof(long), DbType.Int64);

            mClrToSqlType.Add(typeof(float), DbType.Single);

            mClrToSqlType.Add(typeof(string), DbType.String);

            mClrToSqlType.Add(typeof(char[]), DbType.StringFixedLength);

            mClrToSqlType.Add(typeof(TimeSpan), DbType.Time);

            mClrToSqlType.Add(typeof(ushort), DbType.UInt16);

            mClrToSqlType.Add(typeof(uint), DbType.UInt32);

            mClrToSqlType.Add(typeof(ulong), DbType.UInt64);

            mClrToSqlType.Add(typeof(SqlXml), DbType.Xml);
        }

        #endregion AddDbTypes

        #region AddSqlToClrTypes

        private static void AddSqlToClrTypes()
        {
            AddSqlDbTypes();
            AddSqlClrTypes();

            // These extra names are registered last, so each is added only if no earlier call
            // already registered that name.
            AddUniqueSqlType(WellknownSQLTypeNames.BOOLEAN, typeof(bool));

            AddUniqueSqlType(WellknownSQLTypeNames.STRING, typeof(string));

            AddUniqueSqlType(WellknownSQLTypeNames.INTEGER, typeof(int));

            AddUniqueSqlType(WellknownSQLTypeNames.DOUBLE, typeof(double));

            AddUniqueSqlType(WellknownSQLTypeNames.TIMESTAMP, typeof(DateTime));
        }

        #endregion AddSqlToClrTypes

        #region AddSqlDbTypes

        private static void AddSqlDbTypes()
        {
            AddUniqueSqlType(WellknownSQLTypeNames.BIT, typeof(bool));

            AddUniqueSqlType(WellknownSQLTypeNames.INT, typeof(int));

            AddUniqueSqlType(WellknownSQLTypeNames.BIGINT, typeof(long));

            AddUniqueSqlType(WellknownSQLTypeNames.FLOAT, typeof(double));

            AddUniqueSqlType(WellknownSQLTypeNames.VARCHAR, typeof(string));

            AddUniqueSqlType("", typeof(string));

            AddUniqueSqlType(WellknownSQLTypeNames.NVARCHAR, typeof(string));

            AddUniqueSqlType(WellknownSQLTypeNames.DATETIME, typeof(DateTime));
        }
        #endregion AddSqlDbTyps

        /// <summary>
        /// Skips names already present instead of throwing, so overlapping registrations across the
        /// Add methods are harmless and the earliest mapping for a name is kept; for example BIT is
        /// registered in AddSqlDbTypes and again in AddSqlClrTypes, and only the first entry stays.
        /// </summary>
        private static void AddUniqueSqlType(string sqlType, Type clrType)
        {
            if (!mStringToDataTypes.ContainsKey(sqlType))
            {
                mStringToDataTypes.Add(sqlType, clrType);
            }
        }

        #region AddSqlClrTypes

        /// <summary>
        /// Repeats several names from AddSqlDbTypes, such as BIGINT, INT and VARCHAR; those calls
        /// change nothing because the names are already present.
        /// </summary>
        private static void AddSqlClrTypes()
        {
            AddUniqueSqlType(WellknownSQLTypeNames.BIGINT, typeof(long));

            AddUniqueSqlType(WellknownSQLTypeNames.VARBINARY, typeof(byte[]));

            AddUniqueSqlType(WellknownSQLTypeNames.BIT, typeof(bool));

            AddUniqueSqlType(WellknownSQLTypeNames.NCHAR, typeof(char[]));

            AddUniqueSqlType(WellknownSQLTypeNames.DATETIME2, typeof(DateTime));

            AddUniqueSqlType(WellknownSQLTypeNames.DATETIME, typeof(DateTime));

            AddUniqueSqlType(WellknownSQLTypeNames.DATE, typeof(DateTime));

            AddUniqueSqlType(WellknownSQLTypeNames.DATETIMEOFFSET, typeof(DateTimeOffset));

            AddUniqueSqlType(WellknownSQLTypeNames.NUMERIC, typeof(decimal));

            AddUniqueSqlType(WellknownSQLTypeNames.FLOAT, typeof(double));

            AddUniqueSqlType(WellknownSQLTypeNames.INT, typeof(int));

            AddUniqueSqlType(WellknownSQLTypeNames.CHAR, typeof(char[]));

            AddUniqueSqlType(WellknownSQLTypeNames.TEXT, typeof(string));

            AddUniqueSqlType(WellknownSQLTypeNames.NTEXT, typeof(string));

            AddUniqueSqlType(WellknownSQLTypeNames.REAL, typeof(float));

            AddUniqueSqlType(WellknownSQLTypeNames.SMALLDATETIME, typeof(DateTime));

            AddUniqueSqlType(WellknownSQLTypeNames.SMALLINT, typeof(short));

            AddUniqueSqlType(WellknownSQLTypeNames.VARCHAR, typeof(string));

            AddUniqueSqlType(WellknownSQLTypeNames.TINYINT, typeof(byte));

            AddUniqueSqlType(WellknownSQLTypeNames.UNIQUEIDENTIFIER, typeof(Guid));

            AddUniqueSqlType(WellknownSQLTypeNames.TIME, typeof(TimeSpan));

            AddUniqueSqlType(WellknownSQLTypeNames.BINARY, typeof(byte[]));

            AddUniqueSqlType(WellknownSQLTypeNames.NVARCHAR, typeof(string));
        }
        #endregion AddSqlClrTypes

        #endregion Private Methods

        /// <summary>
        /// Filled only through AddUniqueSqlType and read by HasCLRType and GetCLRType.
        /// </summary>
        private readonly static Dictionary<string, Type> mStringToDataTypes;

        /// <summary>
        /// CLR type to SQL type name, read only by GetSQLDbTypeName.
        /// </summary>
        private readonly static Dictionary<Type, string> mSqlServerTypes;

        /// <summary>
        /// CLR type to DbType, read only by GetDbType; it holds more types than mSqlServerTypes,
        /// including the unsigned integers, char[] and SqlXml.
        /// </summary>
        private readonly static Dictionary<Type, DbType> mClrToSqlType;
    }
}
