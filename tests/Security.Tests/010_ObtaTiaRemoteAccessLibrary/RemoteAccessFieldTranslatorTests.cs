/*
 * Checks the text columns that TranslateRemoteAccessFields adds to a query result table, reading
 * them back from rows that hold the source columns it uses. The session tests share one two-row
 * table, and the average test builds its own three-column table.
 */
using System;
using System.Data;
using ObtaTia.RemoteAccessLibrary.DatabaseHelper;
using Xunit;

namespace Security.Tests.RemoteAccessTests
{
    /// <summary>
    /// The translator adds the readable columns of the remote access reports to the query result.
    /// </summary>
    public class RemoteAccessFieldTranslatorTests
    {
        static DataTable Sessions()
        {
            var table = new DataTable("QueryResult");
            table.Columns.Add("SessionLengthSeconde", typeof(long));
            table.Columns.Add("heures", typeof(int));
            table.Columns.Add("minutes", typeof(int));
            table.Columns.Add("secondes", typeof(int));
            table.Columns.Add("PortName", typeof(string));
            table.Columns.Add("ClientAddress", typeof(string));
            table.Columns.Add("ClientInternalIP", typeof(string));
            // A closed session of 1:05:07 and a denied logon without length, port or address.
            table.Rows.Add(3907L, 1, 5, 7, "VPN1", "192.0.2.10", "10.0.0.5");
            table.Rows.Add(DBNull.Value, 0, 0, 0, DBNull.Value, "?.?.?.?", DBNull.Value);
            // The translator changes the table in place, so the same table is returned.
            RemoteAccessFieldTranslator.TranslateRemoteAccessFields(table);
            return table;
        }

        [Fact]
        public void SessionLength_IsWrittenHoursMinutesSeconds_OrDashesWithoutLength()
        {
            DataTable table = Sessions();
            Assert.Equal("01:05:07", table.Rows[0]["SessionLenghtText"]);
            // A DBNull length gives dashes, even though hours, minutes and seconds are 0.
            Assert.Equal("--:--:--", table.Rows[1]["SessionLenghtText"]);
        }

        [Fact]
        public void Addresses_AreJoinedInternalSlashExternal_OrNotAvailable()
        {
            DataTable table = Sessions();
            // The internal address comes first, then the external ClientAddress.
            Assert.Equal("10.0.0.5/192.0.2.10", table.Rows[0]["IPsAddressText"]);
            Assert.Equal("N/A", table.Rows[1]["IPsAddressText"]);
            // A DBNull port is replaced by " -- " in the PortName column itself.
            Assert.Equal(" -- ", table.Rows[1]["PortName"]);
        }

        [Fact]
        public void AveragePerWorkingDay_DividesTheTotalByTheWorkingDays()
        {
            var table = new DataTable("QueryResult");
            table.Columns.Add("TempsMoyenJour", typeof(double));
            table.Columns.Add("TotalTempsSession", typeof(double));
            table.Columns.Add("Intervalle", typeof(double));
            // 7 days of sessions over 14 days, that is over 10 working days.
            table.Rows.Add(0.0, 7.0, 14.0);
            RemoteAccessFieldTranslator.TranslateRemoteAccessFields(table);
            // 7 days over 10 working days is 0.7 of a day, that is 16.8 hours, or 16:48:00.
            Assert.Equal("16:48:00", table.Rows[0]["TempsMoyenJourText"]);
        }
    }
}
