/*
 * Each theory feeds the same inputs to a SqlGenerator method once per DbImplementation and
 * compares the exact fragment text, so changes to spacing, quoting or case in SqlGenerator break
 * these tests. The Db alias shortens the enum in the InlineData rows. Other is the fallback kind,
 * for which some methods return the plain input or null.
 */
using System;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using Xunit;
using Db = ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator.DbImplementation;

namespace Security.Tests.DocumentLibraryTests
{
    /// <summary>
    /// SqlGenerator writes each SQL fragment in the syntax of the database kind it is given.
    /// </summary>
    public class SqlGeneratorTests
    {
        /// <summary>
        /// Every date and time part below ten shows that the literals are written without leading
        /// zeros.
        /// </summary>
        static readonly DateTime Moment = new DateTime(2021, 3, 6, 9, 5, 7);

        /// <summary>
        /// Access and SQL Server use month/day/year order, Oracle gives its own format mask, and
        /// MySQL and Other use year/month/day.
        /// </summary>
        [Theory]
        [InlineData(Db.MsAccess, "#3/6/2021 9:5:7#")]
        [InlineData(Db.SQLServer, "CONVERT(datetime, '3/6/2021 9:5:7', 101)")]
        [InlineData(Db.Oracle, "TO_DATE('3/6/2021 9:5:7', 'MM/DD/YYYY HH24:MI:SS')")]
        [InlineData(Db.MySQL, "'2021/3/6 9:5:7'")]
        [InlineData(Db.Other, "'2021/3/6 9:5:7'")]
        public void TimeLiteral_PerDatabase(Db db, string expected)
        {
            Assert.Equal(expected, SqlGenerator.GetSqlTime(Moment, db));
        }

        [Fact]
        public void TimeLiteral_DateOrTimeOnly()
        {
            // Date or Time limits the literal to that part while keeping the database's own
            // wrapper.
            Assert.Equal("#3/6/2021#", SqlGenerator.GetSqlTime(Moment, Db.MsAccess, SqlGenerator.DateTimeImplementation.Date));
            Assert.Equal("CONVERT(datetime, '9:5:7', 101)", SqlGenerator.GetSqlTime(Moment, Db.SQLServer, SqlGenerator.DateTimeImplementation.Time));
        }

        [Theory]
        [InlineData(Db.MsAccess, "(int(Flags/8) mod 2)*8", "((int(Flags/1) mod 2)*1 <> 0 OR (int(Flags/4) mod 2)*4 <> 0)")]
        [InlineData(Db.SQLServer, "Flags & 8 ", "Flags & (1|4) <> 0")]
        [InlineData(Db.MySQL, "Flags & 8 ", "Flags & (1|4) <> 0")]
        [InlineData(Db.Oracle, "MOD(TRUNC(Flags/8), 2)*8", "(MOD(TRUNC(Flags/1), 2)*1 <> 0 OR MOD(TRUNC(Flags/4), 2)*4 <> 0)")]
        [InlineData(Db.Other, null, null)]
        public void BitTests_PerDatabase(Db db, string oneBit, string anyOfMasks)
        {
            // The int overload takes a bit number, so 3 becomes the mask 8, and the trailing space
            // in the & rows is part of the expected text. Without an & operator, the bit is
            // isolated arithmetically: with Flags 13, int(13/8) is 1, 1 mod 2 is 1, and times 8
            // gives 8.
            Assert.Equal(oneBit, SqlGenerator.SqlBitOr("Flags", 3, db));
            // The array holds masks, not bit numbers, and tests whether any of them is set. Other
            // has no form for either test and gives null.
            Assert.Equal(anyOfMasks, SqlGenerator.SqlBitOr("Flags", new[] { 1, 4 }, db));
        }

        [Theory]
        [InlineData(Db.MsAccess, "TOP 10", "", "")]
        [InlineData(Db.SQLServer, "TOP 10", "", "")]
        [InlineData(Db.Oracle, "", "AND ROWNUM <= 10", "")]
        [InlineData(Db.MySQL, "", "", "LIMIT 10")]
        public void Top_GoesWhereTheDatabaseWantsIt(Db db, string select, string where, string end)
        {
            // GetSqlTop returns three parts: one for after SELECT, one for the WHERE clause joined
            // with the given word, and one for the end of the query. Each database fills only one
            // of them.
            Assert.Equal(new[] { select, where, end }, SqlGenerator.GetSqlTop(10, "AND", db));
        }

        [Theory]
        [InlineData(Db.MsAccess, "Str(Id)", "Int(Id)")]
        [InlineData(Db.SQLServer, "CAST(Id as varchar)", "CAST(Id as int)")]
        [InlineData(Db.Oracle, "TO_CHAR(Id)", "TO_NUMBER(Id)")]
        [InlineData(Db.MySQL, "CAST(Id as CHAR)", "CAST(Id as SIGNED INTEGER)")]
        [InlineData(Db.Other, "Id", "Id")]
        public void Cast_PerDatabase(Db db, string toText, string toNumber)
        {
            // varchar and int are mapped to each database's own text and number cast, and Other
            // leaves the expression unchanged.
            Assert.Equal(toText, SqlGenerator.GetSqlCast("Id", "varchar", db));
            Assert.Equal(toNumber, SqlGenerator.GetSqlCast("Id", "int", db));
        }

        [Fact]
        public void Strings_AreQuoted_AndBackslashesDoubledOnlyForMySql()
        {
            // Single quotes are doubled for every database, but backslashes only for MySQL, which
            // treats them as escapes. A null input becomes an empty literal.
            Assert.Equal(@"'O''Brien\x'", SqlGenerator.EncodeString(@"O'Brien\x", Db.SQLServer));
            Assert.Equal(@"'O''Brien\\x'", SqlGenerator.EncodeString(@"O'Brien\x", Db.MySQL));
            Assert.Equal("''", SqlGenerator.EncodeString(null, Db.Oracle));
            // With a format, the escaped text goes into the placeholder and the format supplies
            // the quotes.
            Assert.Equal("LIKE '%a''b%'", SqlGenerator.EncodeString("a'b", "LIKE '%{0}%'", Db.Other));
        }

        [Theory]
        [InlineData(Db.MsAccess, "[Events].[Time]", "[Time]")]
        [InlineData(Db.SQLServer, "[Events].[Time]", "[Time]")]
        [InlineData(Db.MySQL, "`Events`.`Time`", "`Time`")]
        [InlineData(Db.Oracle, "\"Events\".\"Time\"", "\"Time\"")]
        public void Fields_AreQuotedPerDatabase(Db db, string withTable, string alone)
        {
            // A dotted name is split and each part quoted: brackets for Access and SQL Server,
            // backticks for MySQL and double quotes for Oracle.
            Assert.Equal(withTable, SqlGenerator.EncodeField("Events.Time", db));
            Assert.Equal(alone, SqlGenerator.EncodeField("Time", db));
        }

        [Theory]
        [InlineData(Db.Other, "varchar(50)", "text", "datetimestamp", "bigint")]
        [InlineData(Db.MySQL, "varchar(50)", "text", "datetime", "bigint")]
        [InlineData(Db.MsAccess, "varchar(50)", "longchar", "datetime", "integer")]
        [InlineData(Db.SQLServer, "nvarchar(50)", "ntext", "datetime", "bigint")]
        [InlineData(Db.Oracle, "varchar(50)", "clob", "date", "number")]
        public void ColumnTypes_PerDatabase(Db db, string varChar, string text, string dateTime, string longInteger)
        {
            // The size argument shows only in the VarChar type, and SQL Server uses the Unicode
            // n-types.
            Assert.Equal(varChar, SqlGenerator.GetDbImplementationType(TableDefinition.FieldType.VarChar, db, 50));
            Assert.Equal(text, SqlGenerator.GetDbImplementationType(TableDefinition.FieldType.Text, db, 50));
            Assert.Equal(dateTime, SqlGenerator.GetDbImplementationType(TableDefinition.FieldType.DateTime, db, 50));
            Assert.Equal(longInteger, SqlGenerator.GetDbImplementationType(TableDefinition.FieldType.LongInteger, db, 50));
        }

        // OLE DB (read with OleDbConnectionStringBuilder, which mono does not implement) and ODBC
        // (which opens a connection) are left out.
        [Theory]
        [InlineData("System.Data.SqlClient", "Data Source=db;Initial Catalog=ul", Db.SQLServer)]
        [InlineData("MySql.Data.MySqlClient", "Server=db;Database=ul", Db.MySQL)]
        [InlineData("", "Data Source=db", Db.Other)]
        public void Kind_IsFoundFromTheProvider(string provider, string connectionString, Db expected)
        {
            // The kind is taken from the provider name, and an empty provider gives Other.
            Assert.Equal(expected, SqlGenerator.GetDatabaseImplementation(provider, connectionString));
        }

        [Fact]
        public void Conditions_StartWithWhere_ThenJoinWithAnd()
        {
            string where = null;
            // A null condition is ignored, the first real one opens with WHERE and later ones are
            // joined with AND. The assert collapses extra spaces, so the exact spacing is not
            // fixed.
            SqlGenerator.MergeCondition(ref where, null);
            SqlGenerator.MergeCondition(ref where, "a = 1");
            SqlGenerator.MergeCondition(ref where, "b = 2");
            Assert.Equal("WHERE a = 1 AND b = 2", where.Trim().Replace("   ", " "));
        }

        [Fact]
        public void Password_IsPutInTheConnectionStringKeepingItsCase()
        {
            // PasswordReplacement marks where the password goes, and it is replaced with the
            // password's case kept.
            Assert.Equal("Driver={MariaDB Unicode};Database=UserLock;Pwd=Secret;",
                DbConnectionEx.GetConnectionStringWithPassword("Driver={MariaDB Unicode};Database=UserLock;Pwd=" + DbConnectionEx.PasswordReplacement + ";", "Secret"));
        }
    }
}
