/*
 * Checks that TableDefinition.UpdateTable writes both a deleted row and an edited row of a loaded
 * DataTable back to the event database. The test seeds the table over one connection, then goes
 * through the settings-based LoadTable and UpdateTable, and drops the table in finally whatever
 * the outcome.
 */
using System.Data;
using System.Linq;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.UserLockLibrary;
using Xunit;

namespace Security.Tests.DocumentLibraryTests
{
    /// <summary>
    /// A table definition writes a DataTable's changes back to its table in the event database (over ODBC).
    /// </summary>
    public class TableDefinitionTests
    {
        class ProbeRows : TableDefinition
        {
            public ProbeRows()
                : base("Probe rows", new[] {
                    new FieldDefinition("Id", FieldType.Integer, FieldConstraint.PrimaryKey),
                    new FieldDefinition("Name", FieldType.VarChar, FieldConstraint.NotNullable) })
            {
            }
        }

        [Fact]
        public void UpdateTable_WritesTheEditedRowsAndDeletesTheDeletedOnes()
        {
            StandInServer.Ensure();
            DatabaseConnectionSettings settings;
            // The server object only supplies the connection string and the password, and it is
            // disposed before any database work starts.
            using (var server = new UserLockServer("."))
                settings = new DatabaseConnectionSettings(server.ConnectionStringWithoutPassword, "System.Data.Odbc") { Password = server.GetDatabasePassword() };
            var table = new ProbeRows();
            using (DbConnectionEx connection = settings.GetConnectionEx())
            {
                // Delete runs before Create so each run starts from a table holding just the two
                // seeded rows.
                table.Delete(connection);
                table.Create(connection, connection.DbImplementation);
                table.InsertRow(connection, new object[] { 1, "first" });
                table.InsertRow(connection, new object[] { 2, "second" });
            }
            try
            {
                DataTable rows = table.LoadTable(settings);
                // Of the seeded rows (1, first) and (2, second), row 1 is marked deleted and row 2
                // is modified, so one update carries both kinds of change. The reload must then
                // hold a single row, named renamed.
                rows.Select("Id = 1")[0].Delete();
                rows.Select("Id = 2")[0]["Name"] = "renamed";
                table.UpdateTable(settings, rows);
                DataTable left = table.LoadTable(settings);
                Assert.Equal("renamed", Assert.Single(left.Rows.Cast<DataRow>())["Name"]);
            }
            finally
            {
                using (DbConnectionEx connection = settings.GetConnectionEx())
                    table.Delete(connection);
            }
        }
    }
}
