/*
 * Builds SQL text in the dialect of several database engines. It first detects which engine a
 * provider and connection string point to, then turns values, dates, column names, bit tests, row
 * limits, casts and column types into fragments in that engine's syntax. Every builder takes a
 * DbImplementation value and switches on it, so detection or the caller must supply the dialect
 * first; Other and NotDetected mostly fall back to a default form or to null. The merge helpers
 * put a separator only between non-empty parts, and the bit-test builder and MergeCondition both
 * use them. Apart from opening an ODBC connection during detection, nothing here talks to a
 * database.
 */
using System;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public static partial class SqlGenerator
    {
        /// <summary>
        /// Dialect selector passed to every builder; GetDatabaseImplementation in this class yields
        /// only Other, MsAccess, SQLServer or MySQL.
        /// </summary>
        public enum DbImplementation
        {
            Other,
            MsAccess,
            SQLServer,
            Oracle,
            MySQL,
            NotDetected
        };

        /// <summary>
        /// Chooses which parts of a DateTime GetSqlTime writes: the date and time, the date only,
        /// or the time only.
        /// </summary>
        public enum DateTimeImplementation
        {            
            All,            
            Date,
            Time
        };

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DbImplementation GetDatabaseImplementation(DatabaseConnectionSettings dbConnectionSettings)
        {
            // Uses the settings' connection string with the password filled in, since ODBC
            // detection has to open a real connection.
            return GetDatabaseImplementation(dbConnectionSettings.DatabaseProvider, dbConnectionSettings.GetConnectionStringWithPassword());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DbImplementation GetDatabaseImplementation(string databaseProvider, string connectionString)
        {            
            // A missing provider or connection string gives Other without any attempt to connect.
            if (string.IsNullOrEmpty(databaseProvider) || string.IsNullOrEmpty(connectionString))
                return DbImplementation.Other;
            // Provider names are compared lower-cased, so System.Data.SqlClient and
            // system.data.sqlclient both match.
            switch (databaseProvider.ToLower())
            {
                case "system.data.odbc":
                    using (System.Data.Odbc.OdbcConnection odbcConnection = new System.Data.Odbc.OdbcConnection(connectionString))
                    {                        
                        // Detection needs an open ODBC connection to learn the driver file. A
                        // failure to open throws to the caller, and the using block closes the
                        // connection once the driver has been read.
                        odbcConnection.Open();
                        // Driver holds the driver's file name, matched upper-cased; a driver
                        // missing from these lists falls through to the break, and the result is
                        // Other.
                        switch (odbcConnection.Driver.ToUpper())
                        {
                            case "ODBCJT32.DLL":
                                return DbImplementation.MsAccess;
                            case "ACEODBC.DLL":
                                return DbImplementation.MsAccess;
                            case "SQLSRV32.DLL":
                            case "MSODBCSQL11.DLL":
                            case "SQLNCLI10.DLL":
                            case "SQLNCLI11.DLL":
                            case "SQLNCLI.DLL":
                                return DbImplementation.SQLServer;
                            case "MAODBC.DLL":
                            case "MAODBCU.DLL":
                            case "MYODBC5A.DLL":
                            case "MYODBC5W.DLL":
                            case "MYODBC5.DLL":
                            case "LIBMAODBC.SO":
                                return DbImplementation.MySQL;
                        }
                    }
                    break;
                case "system.data.oledb":
                    System.Data.OleDb.OleDbConnectionStringBuilder oleDbConnectionStringBuilder = new System.Data.OleDb.OleDbConnectionStringBuilder(connectionString);
                    // The OLE DB Provider keyword is compared exactly as written, including case;
                    // any other provider gives Other.
                    switch (oleDbConnectionStringBuilder.Provider)
                    {
                        case "Microsoft.Jet.OLEDB.4.0":
                            return DbImplementation.MsAccess;
                        case "Microsoft.ACE.OLEDB.12.0":
                            return DbImplementation.MsAccess;
                        case "SQLOLEDB.1":
                            return DbImplementation.SQLServer;
                    }
                    break;
                // Managed client names map straight to a dialect, with no connection opened.
                case "system.data.sqlclient":
                case "system.data.sqlserverce.3.5":
                    return DbImplementation.SQLServer;
                case "mysql.data.mysqlclient":
                    return DbImplementation.MySQL;
            }            
            return DbImplementation.Other;
        }

        /// <summary>
        /// Fills a format whose placeholders are positional: {0} year, {1} month, {2} day, {3}
        /// hour, {4} minute, {5} second. Parts are not zero-padded, so hour 9, minute 5 and second
        /// 0 give 9:5:0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string SqlTimeFormat(string literalFormat, DateTime dateTime)
        {
            return string.Format(literalFormat,
                dateTime.Year,
                dateTime.Month,
                dateTime.Day,
                dateTime.Hour,
                dateTime.Minute,
                dateTime.Second);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetSqlTime(DateTime dateTime, DbImplementation databaseImplementation)
        {
            return GetSqlTime(dateTime, databaseImplementation, DateTimeImplementation.All);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetSqlTime(DateTime dateTime, DbImplementation databaseImplementation, DateTimeImplementation dateTimeImplementation)
        {
            // The default pattern is month/day/year followed by the time, the order that the SQL
            // Server and Oracle wrappers below read.
            string literalFormat = "{1}/{2}/{0} {3}:{4}:{5}";
            switch (dateTimeImplementation)
            {
                case (DateTimeImplementation.Date):
                    literalFormat = "{1}/{2}/{0}";
                    break;
                case (DateTimeImplementation.Time):
                    literalFormat = "{3}:{4}:{5}";
                    break;
            }
            switch (databaseImplementation)
            {
                case DbImplementation.MsAccess:
                    // The pattern is wrapped first and filled afterwards: for Access, "#{0}#"
                    // becomes "#{1}/{2}/{0} {3}:{4}:{5}#" before SqlTimeFormat inserts the
                    // DateTime parts.
                    return SqlTimeFormat(string.Format("#{0}#", literalFormat), dateTime);
                case DbImplementation.SQLServer:
                    // Style 101 tells CONVERT to read the text as month/day/year.
                    return SqlTimeFormat(string.Format("CONVERT(datetime, '{0}', 101)",literalFormat), dateTime);
                case DbImplementation.Oracle:
                    return SqlTimeFormat(string.Format("TO_DATE('{0}', 'MM/DD/YYYY HH24:MI:SS')", literalFormat), dateTime);
                case DbImplementation.MySQL:
                default:
                    // MySQL and every unlisted dialect get a fixed year/month/day literal with the
                    // time, whichever DateTimeImplementation was asked for; literalFormat is not
                    // used here.
                    return SqlTimeFormat("'{0}/{1}/{2} {3}:{4}:{5}'", dateTime);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetSqlTime(string fieldName, DbImplementation databaseImplementation)
        {
            // Wraps a column rather than a value, using the same month/day/year layouts as the
            // literal overload. Access returns the column as is, and MySQL formats the column as
            // text with DATE_FORMAT.
            switch (databaseImplementation)
            {
                case DbImplementation.MsAccess:
                    return string.Format("{0}", fieldName);
                case DbImplementation.SQLServer:
                    return string.Format("CONVERT(datetime, {0}, 101)", fieldName);
                case DbImplementation.Oracle:
                    return string.Format("TO_DATE({0}, 'MM/DD/YYYY HH24:MI:SS')", fieldName);
                case DbImplementation.MySQL:
                    return string.Format("DATE_FORMAT({0}, '%c/%e/%Y %H:%i:%S')", fieldName);
                default:
                    return fieldName;
            }
        }               

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string SqlBitOr(string fieldName, int bitOrder, DbImplementation databaseImplementation)
        {
            switch (databaseImplementation)
            {
                case DbImplementation.MsAccess:
                    // The bit position becomes a power of two: bitOrder 3 gives 8, so "(int(f/8)
                    // mod 2)*8" is 8 when bit 3 of f is set and 0 otherwise. The SQL Server, MySQL
                    // and Oracle forms also give 8 or 0.
                    return string.Format("(int({0}/{1}) mod 2)*{1}", fieldName, 1 << bitOrder);                    

                case DbImplementation.SQLServer:                    
                case DbImplementation.MySQL:
                    return string.Format("{0} & {1} ", fieldName, 1 << bitOrder);                    
                
                case DbImplementation.Oracle:
                    return string.Format("MOD(TRUNC({0}/{1}), 2)*{1}", fieldName, 1 << bitOrder);   
                
                default:
                    // Other and NotDetected give null, so callers get no fragment for those
                    // dialects.
                    return null;            
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string SqlBitOr(string fieldName, int[] bitArray, DbImplementation databaseImplementation)
        {
            // Unlike the single-bit overload, each array entry is used as the mask itself rather
            // than shifted, so {1, 4} tests bits 0 and 2.
            string conditions = "";
            string conditionPattern = "";
            switch (databaseImplementation)
            {
                case DbImplementation.MsAccess:
                    conditionPattern = "(int({0}/{1}) mod 2)*{1} <> 0";
                    break;

                case DbImplementation.SQLServer:
                case DbImplementation.MySQL:
                    foreach (int bitOrder in bitArray)
                    {
                        // For {1, 4} this builds "1|4", giving "f & (1|4) <> 0", which is true
                        // when either bit is set.
                        MergeWithSeparator(ref conditions, bitOrder.ToString(), "|");
                    }
                    return string.Format("{0} & ({1}) <> 0", fieldName, conditions);

                case DbImplementation.Oracle:                    
                    conditionPattern = "MOD(TRUNC({0}/{1}), 2)*{1} <> 0";
                    break;

                default:
                    return null;
            }

            foreach (int bitOrder in bitArray)
            {
                // For Access and Oracle each entry becomes its own test, joined by OR and wrapped
                // in parentheses so the group can sit inside a larger condition: {1, 4} gives two
                // divide-and-mod tests with divisors 1 and 4.
                MergeWithSeparator(ref conditions, string.Format(conditionPattern, fieldName, bitOrder), " OR ");
            }
            return "(" + conditions + ")";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string SqlBitExtraction(string fieldName, int bitOrder, DbImplementation databaseImplementation)
        {
            switch (databaseImplementation)
            {
                case DbImplementation.MsAccess:
                    // Yields the bit as 0 or 1 rather than its weight. bitOrder 3 divides by 8, so
                    // f = 13 (binary 1101) gives int(13/8) mod 2 = 1, and (13 & 8)/8 is likewise
                    // 1.
                    return string.Format("int({0}/{1}) mod 2", fieldName, 1 << bitOrder);                    

                case DbImplementation.SQLServer:                    
                case DbImplementation.MySQL:
                    return string.Format("({0} & {1})/{1} ", fieldName, 1 << bitOrder);
                
                case DbImplementation.Oracle:
                    return string.Format("MOD(TRUNC({0}/{1}), 2)", fieldName, 1 << bitOrder);                
                
                default:
                    return null;            
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string[] GetSqlTop(int number, string conditionOracle, DbImplementation databaseImplementation)
        {            
            // Returns three fragments for the caller to place: [0] goes right after SELECT, [1] is
            // a row condition and [2] goes at the end of the statement. Unused slots hold empty
            // strings, not null.
            switch (databaseImplementation)
            {
                case DbImplementation.MySQL:                    
                    return new string[]{"", "", string.Format("LIMIT {0}", number)};

                case DbImplementation.Oracle:
                    // conditionOracle is written before the ROWNUM test, so the caller decides
                    // whether it starts or extends a condition: 10 with "AND" gives "AND ROWNUM <=
                    // 10".
                    return new string[] { "", string.Format("{0} ROWNUM <= {1}", conditionOracle, number), "" };

                case DbImplementation.MsAccess:
                default:
                    // SQL Server, Access and every other dialect use TOP n after SELECT.
                    return new string[] {string.Format("TOP {0}", number), "", ""};
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetSqlCast(string field, string data_type, DbImplementation databaseImplementation)
        {
            switch (databaseImplementation)
            {
                case DbImplementation.MsAccess:
                    // Type names are matched after trimming and upper-casing; a type that is not
                    // listed leaves the field uncast.
                    switch (data_type.Trim().ToUpper())
                    {
                        case "VARCHAR":
                        case "NVARCHAR":
                            return string.Format("Str({0})", field);
                        case "INT":
                        case "BIGINT":
                            return string.Format("Int({0})", field);
                    }
                    return field;

                case DbImplementation.Oracle:
                    switch (data_type.Trim().ToUpper())
                    {
                        case "VARCHAR":
                        case "NVARCHAR":
                            return string.Format("TO_CHAR({0})", field);
                        case "INT":
                        case "LONG":
                        case "BIGINT":
                            return string.Format("TO_NUMBER({0})", field);
                    }
                    return field;

                case DbImplementation.SQLServer:
                    // This is the only branch that passes data_type through verbatim, so any SQL
                    // Server type name is accepted here.
                    return string.Format("CAST({0} as {1})", field, data_type);

                case DbImplementation.MySQL:
                    switch (data_type.Trim().ToUpper())
                    {
                        case "VARCHAR":
                        case "NVARCHAR":
                            // MySQL's CAST takes CHAR and SIGNED INTEGER as target types, so the
                            // string and integer names are mapped onto those.
                            return string.Format("CAST({0} as CHAR)", field);
                        case "INT":
                        case "LONG":
                        case "BIGINT":
                            return string.Format("CAST({0} as SIGNED INTEGER)", field);
                    }
                    return field;
   
                default:
                    return field;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string SqlConvertInt(string value, DbImplementation databaseImplementation)
        {
            // Converts the value to an integer and keeps its remainder by 2, so the result is its
            // parity: 7 gives 1 and 6 gives 0. Other and NotDetected give null.
            switch (databaseImplementation)
            {
                case DbImplementation.MsAccess:
                    return string.Format("(int({0})) mod 2", value);

                case DbImplementation.SQLServer:
                    return string.Format("CONVERT(int, {0}) % 2", value);

                case DbImplementation.Oracle:
                    return string.Format("MOD(TRUNC({0}), 2)", value);

                case DbImplementation.MySQL:
                    return string.Format("CAST({0} as SIGNED INTEGER) % 2", value);

                default:
                    return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MergeCondition(ref string mergedString, string itemToMerge)
        {
            MergeCondition(ref mergedString, itemToMerge, " WHERE ");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MergeCondition(ref string mergedString, string itemToMerge, string firstPredicate)
        {
            MergeCondition(ref mergedString, itemToMerge, firstPredicate, " AND ");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MergeCondition(ref string mergedString, string itemToMerge, string firstPredicate, string secondPredicate)
        {
            // An empty or null item leaves mergedString untouched, so optional filters can be
            // passed in without checks.
            if (string.IsNullOrEmpty(itemToMerge)) return;
            if (string.IsNullOrEmpty(mergedString))
            {
                // The first item gets the opening keyword padded with a space on each side, plus
                // one more space. With the default " WHERE " and item a=1 the result is "  WHERE
                // a=1", and a later b=2 is joined on as " AND b=2".
                mergedString = string.Format("{0} {1}", string.Format(" {0} ", firstPredicate), itemToMerge);
            }
            else
            {
                MergeWithSeparator(ref mergedString, itemToMerge, secondPredicate);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string EncodeString(string value, DbImplementation databaseImplementation)
        {
            return EncodeString(value, string.Empty, databaseImplementation);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string EncodeString(string value, string conditionComplexe, DbImplementation databaseImplementation)
        {
            // An empty or null value becomes the empty SQL literal '' at once, before any template
            // or escaping is applied.
            if (string.IsNullOrEmpty(value))
                return "''";
            if (databaseImplementation == DbImplementation.MySQL)
            {
                // MySQL treats the backslash as an escape character in string literals, so
                // backslashes are doubled before the quotes are.
                value = value.Replace(@"\", @"\\");
            }
            if (!string.IsNullOrEmpty(conditionComplexe))
            {
                // A template may carry a quoted part holding {0}, such as "name LIKE '%{0}%'". The
                // value goes into that part without its quotes (%abc%), the part is swapped for
                // '{0}', and the filled text is escaped and inserted, giving "name LIKE '%abc%'".
                int startIndexToPlacehoder = conditionComplexe.IndexOf("'");
                string newValue = string.Empty;
                if (startIndexToPlacehoder >= 0)
                {
                    int closeQuote = conditionComplexe.IndexOf("'", startIndexToPlacehoder + 1) + 1;
                    string sentenceToPlacehoder = conditionComplexe.Substring(startIndexToPlacehoder, closeQuote - startIndexToPlacehoder);
                    if (sentenceToPlacehoder.Contains("{0}"))
                    {
                        newValue = string.Format(sentenceToPlacehoder.Replace("'", ""), value);
                        conditionComplexe = conditionComplexe.Replace(sentenceToPlacehoder, "'{0}'");
                    }

                    return string.Format(conditionComplexe, newValue.Replace("'", "''"));
                }
                else
                    return string.Format(conditionComplexe.Replace("{0}", "'{0}'"), value.Replace("'", "''"));
            }
            // The plain case doubles each single quote and wraps the whole value in quotes: ab'c
            // gives 'ab''c'.
            return string.Format("'{0}'", value.Replace("'", "''"));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string EncodeField(string fieldName, DbImplementation databaseImplementation)
        {

            // Only the first dot separates table from column, so a.b.c becomes table a and column
            // b.c.
            bool hasTableName = fieldName.Contains(".");
            string tableName = string.Empty;
            string field = fieldName;
            string wordSintaxFormat = "{0}{2}{1}";

            if (hasTableName)
            {
                int splitWordPosition = fieldName.IndexOf(".");

                tableName = fieldName.Substring(0, splitWordPosition);
                field = fieldName.Substring(splitWordPosition + 1);
                // Format slots are {0} opening quote, {1} closing quote, {2} column and {3} table;
                // for SQL Server, docs.title becomes [docs].[title].
                wordSintaxFormat = "{0}{3}{1}.{0}{2}{1}";
            }

            // MySQL and Other share backticks and Oracle uses double quotes; SQL Server, Access
            // and NotDetected fall to square brackets.
            switch (databaseImplementation)
            {
                case DbImplementation.MySQL:
                    return string.Format(wordSintaxFormat, "`", "`", field, tableName);

                case DbImplementation.Other:
                    return string.Format(wordSintaxFormat, "`", "`", field, tableName);

                case DbImplementation.Oracle:
                    return string.Format(wordSintaxFormat, "\"", "\"", field, tableName);

                default:
                    return string.Format(wordSintaxFormat, "[", "]", field, tableName);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MergeWithAnd(ref string mergedString, string itemToMerge)
        {
            MergeWithSeparator(ref mergedString, itemToMerge, " AND ");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MergeWithOr(ref string mergedString, string itemToMerge)
        {
            MergeWithSeparator(ref mergedString, itemToMerge, " OR ");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MergeWithComa(ref string mergedString, string itemToMerge)
        {
            MergeWithSeparator(ref mergedString, itemToMerge, ",");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MergeWithSeparator(ref string mergedString, string itemToMerge, string separator)
        {
            // The separator goes in only when both sides are non-empty, so an empty item adds
            // nothing and the first item lands bare. Concatenating null with null yields "", so a
            // null start with a null item ends as an empty string.
            mergedString = mergedString + ((!string.IsNullOrEmpty(mergedString) && !string.IsNullOrEmpty(itemToMerge)) ? separator : string.Empty) + itemToMerge;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDbImplementationType(TableDefinition.FieldType fieldType, DbImplementation dbImplementation, int fieldLength)
        {
            // Maps a TableDefinition field type to the column type name for the given dialect;
            // fieldLength is used only for VarChar.
            switch (dbImplementation)
            {
                case DbImplementation.Other:
                    switch (fieldType)
                    {
                        case TableDefinition.FieldType.VarChar:
                            return string.Format("varchar({0})", fieldLength);
                        case TableDefinition.FieldType.Text:
                            return "text";
                        case TableDefinition.FieldType.Double:
                            return "double";
                        case TableDefinition.FieldType.Integer:
                            return "int";
                        case TableDefinition.FieldType.DateTime:
                            // Other uses datetimestamp here, unlike the datetime used for MySQL
                            // and Access.
                            return "datetimestamp";
                        case TableDefinition.FieldType.LongInteger:
                            return "bigint";                        
                    }
                    break;
                case DbImplementation.MySQL:
                    switch (fieldType)
                    {
                        case TableDefinition.FieldType.VarChar:
                            return string.Format("varchar({0})", fieldLength);
                        case TableDefinition.FieldType.Text:
                            return "text";
                        case TableDefinition.FieldType.Double:
                            return "double";
                        case TableDefinition.FieldType.Integer:
                            return "int";
                        case TableDefinition.FieldType.DateTime:
                            return "datetime";
                        case TableDefinition.FieldType.LongInteger:
                            return "bigint";
                    }
                    break;
                case DbImplementation.MsAccess:
                    switch (fieldType)
                    {
                        case TableDefinition.FieldType.VarChar:
                            return string.Format("varchar({0})", fieldLength);
                        case TableDefinition.FieldType.Text:
                            return "longchar";
                        case TableDefinition.FieldType.Double:
                            return "double";
                        case TableDefinition.FieldType.Integer:
                            return "integer";
                        case TableDefinition.FieldType.DateTime:
                            return "datetime";
                        case TableDefinition.FieldType.LongInteger:
                            // LongInteger maps to the same integer type as Integer for Access.
                            return "integer";
                    }
                    break;
                case DbImplementation.SQLServer:
                    switch (fieldType)
                    {
                        case TableDefinition.FieldType.VarChar:
                            return string.Format("nvarchar({0})", fieldLength);
                        case TableDefinition.FieldType.Text:
                            return "ntext";
                        case TableDefinition.FieldType.Double:
                            return "float";
                        case TableDefinition.FieldType.Integer:
                            return "integer";
                        case TableDefinition.FieldType.DateTime:
                            return "datetime";
                        case TableDefinition.FieldType.LongInteger:
                            return "bigint";                        
                    }
                    break;
                case DbImplementation.Oracle:
                    switch (fieldType)
                    {
                        case TableDefinition.FieldType.VarChar:
                            return string.Format("varchar({0})", fieldLength);
                        case TableDefinition.FieldType.Text:
                            return "clob";
                        case TableDefinition.FieldType.Double:
                            return "double precision";
                        case TableDefinition.FieldType.Integer:
                            return "integer";
                        case TableDefinition.FieldType.DateTime:
                            return "date";
                        case TableDefinition.FieldType.LongInteger:
                            return "number";                        
                    }
                    break;
            }

            // Dialects or field types without a mapping, NotDetected among them, return an empty
            // string rather than null.
            return string.Empty;
        }
    }
}
