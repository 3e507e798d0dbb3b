using System;
using System.Data.Odbc;
using ObtaTia.DocumentConfigurations.DatabaseManager;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using Xunit;

namespace Security.Tests.DocumentConfigurationTests
{
    /// <summary>
    /// The event cleaner on a small table of the local MariaDB (database userlock, through the
    /// MariaDB ODBC driver): what it deletes and the count it reports afterwards. The table goes
    /// after each test.
    /// </summary>
    public class EventCleanerTests : IDisposable
    {
        const string ConnectionString = "Driver={MariaDB Unicode};Server=localhost;Database=userlock;User=userlock;Password=userlock;Option=3;";
        const string Table = "ET_CleanerTest";

        static void Execute(string sql)
        {
            using (var cnx = new OdbcConnection(ConnectionString))
            {
                cnx.Open();
                using (var cmd = new OdbcCommand(sql, cnx))
                    cmd.ExecuteNonQuery();
            }
        }

        /// <summary>A table with events 40, 20 and 1 day old.</summary>
        static void CreateTable()
        {
            Execute("DROP TABLE IF EXISTS " + Table);
            Execute("CREATE TABLE " + Table + " (EventTime DATETIME NOT NULL)");
            foreach (int days in new[] { 40, 20, 1 })
            {
                using (var cnx = new OdbcConnection(ConnectionString))
                {
                    cnx.Open();
                    using (var cmd = new OdbcCommand("INSERT INTO " + Table + " (EventTime) VALUES (?)", cnx))
                    {
                        cmd.Parameters.Add("@t", OdbcType.DateTime).Value = DateTime.Now.AddDays(-days);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        static string CleanAndCount(EventCleanOperation operation, int daysToKeep)
        {
            CreateTable();
            var config = new EventCleanerConfigBase
            {
                ConnectionString = ConnectionString,
                DatabaseProvider = "System.Data.Odbc",
                TableName = Table,
                Operation = operation,
                DaysToKeep = daysToKeep,
            };
            config.Clean();

            using (DbConnectionEx cnx = new DatabaseConnectionSettings(ConnectionString, "System.Data.Odbc").GetConnectionEx())
            {
                string count;
                DateTime begin, end;
                string interval;
                EventCleanerConfigBase.GetDatabaseInformation(cnx, Table, out count, out begin, out end, out interval);
                return count;
            }
        }

        public void Dispose()
        {
            Execute("DROP TABLE IF EXISTS " + Table);
        }

        [Fact]
        public void RemoveOlderThan_DeletesOnlyEventsPastTheDaysKept()
        {
            Assert.Equal("2", CleanAndCount(EventCleanOperation.RemoveOlderThan, 30));
        }

        [Fact]
        public void ClearAll_DeletesEveryEvent()
        {
            Assert.Equal("0", CleanAndCount(EventCleanOperation.ClearAll, 30));
        }

        [Fact]
        public void DoNothing_KeepsEveryEvent()
        {
            Assert.Equal("3", CleanAndCount(EventCleanOperation.DoNothing, 0));
        }
    }
}
