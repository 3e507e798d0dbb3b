using System.Data;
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
        public void UpdateTable_DeletesTheDeletedRows()
        {
            StandInServer.Ensure();
            DatabaseConnectionSettings settings;
            using (var server = new UserLockServer("."))
                settings = new DatabaseConnectionSettings(server.ConnectionStringWithoutPassword, "System.Data.Odbc") { Password = server.GetDatabasePassword() };
            var table = new ProbeRows();
            using (DbConnectionEx connection = settings.GetConnectionEx())
            {
                table.Delete(connection);
                table.Create(connection, connection.DbImplementation);
                table.InsertRow(connection, new object[] { 1, "first" });
            }
            try
            {
                DataTable rows = table.LoadTable(settings);
                rows.Rows[0].Delete();
                table.UpdateTable(settings, rows);
                Assert.Equal(0, table.LoadTable(settings).Rows.Count);
            }
            finally
            {
                using (DbConnectionEx connection = settings.GetConnectionEx())
                    table.Delete(connection);
            }
        }
    }
}
