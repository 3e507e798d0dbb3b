/*
 * Configures and builds the server session report, which lists current sessions from a UserLock
 * server either per user or per machine. Settings come either from a saved XML configuration
 * through Load, which also creates the server object, or from a caller that passes ready session
 * data, a view type and a server name to the constructor. DataSource turns the chosen session list
 * into a one-table DataSet named QueryResult. Each session is first flattened into a list of named
 * values, then copied into a row whose extra columns depend on the view. GetDocument picks the
 * matching report class, and Description renders the chosen settings as RTF.
 */
namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    using ObtaTia.DocumentConfigurations;
    using ObtaTia.DocumentConfigurations.ConfigurationSections;
    using ObtaTia.DocumentLibrary;
    using ObtaTia.UserLockLibrary.ConfigurationSections;
    using ObtaTia.UserLockLibrary.Reports;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Xml;

    [SrDisplayAttribute("UserSessions", "UserLockReportsServer", 0)]
    public class ServerUserSessionConfig : UserLockConfigBase
    {
        /// <summary>
        /// Selects which session list and which extra columns are used. The numeric values also
        /// index ViewTypeId, so User must stay 0 and Machine 1.
        /// </summary>
        public enum ViewSessionType
        {
            User,
            Machine
        }

        private ViewSessionType ViewType;
        /// <summary>
        /// Index of the chosen session filter, from 0 to 4, matching the cases in GetDataSet and
        /// the entries of FilterId. It stays -1 when the constructor with a data source is used;
        /// GetDataSet then reads the passed data, and Description leaves out the filter line.
        /// </summary>
        private int Filter = -1;
        /// <summary>
        /// Optional conditions used only in the machine view. When a condition is enabled, only
        /// machines whose value equals it exactly are kept.
        /// </summary>
        private TypeBool<string> Building = new TypeBool<string>();
        private TypeBool<string> Room = new TypeBool<string>();
        private TypeBool<string> OrganizationalUnit = new TypeBool<string>();
        private string ServerNameSelected = string.Empty;
        /// <summary>
        /// Display texts indexed by the integer value of ViewType and of Filter, so their order has
        /// to follow the enum and the filter cases.
        /// </summary>
        private string[] ViewTypeId = new string[] { Properties.Resources.ViewByUsers, Properties.Resources.ViewByMachines };
        private string[] FilterId = new string[] { Properties.Resources.AllUsersComputers, Properties.Resources.OnlyUsersComputersWithSessions, Properties.Resources.OnlyActiveSessions, Properties.Resources.OnlySessionsUnavailableComputers, Properties.Resources.UsersComputersWithMoreOneSession };

        /// <summary>
        /// Created in Load from the saved server name. It supplies every session list in GetDataSet
        /// when Filter is 0 to 4.
        /// </summary>
        private UserLockServer _UserLockServer;
        /// <summary>
        /// Session data handed to the second constructor. When it is set, Load reads nothing from
        /// the configuration.
        /// </summary>
        private object _DataSource;
        private readonly string _SectionName = Properties.Resources.Configuration;

        public ServerUserSessionConfig()
            : base()
        {
        }

        /// <summary>
        /// Used when the sessions are already at hand. The data source must be ReportedUserSessions
        /// for the user view or ReportedMachineSessions for the machine view, because GetDataSet
        /// casts it to that type. No server object is created here.
        /// </summary>
        public ServerUserSessionConfig(object dataSource, ViewSessionType viewSessionType, string serverName)
            : base()
        {
            this._DataSource = dataSource;
            this.ViewType = viewSessionType;
            ServerNameSelected = serverName;
        }

        public override void Load(XmlDocument configuration)
        {
            // Reading is skipped when data was passed in, so the constructor's values are not
            // overwritten and Filter stays -1.
            if (this._DataSource == null)
            {
                base.Load(configuration);
                XmlSection section = base.GetSection("Configuration/ServerUserSessionSection");

                this.ServerNameSelected = section.ReadString("ServerNameSelected", string.Empty);
                // The server object is created here, before any query, because GetDataSet relies
                // on it for every filter from 0 to 4.
                this._UserLockServer = new UserLockServer(this.ServerNameSelected);
                this.ViewType = (ViewSessionType)section.ReadInt("ViewType", (int)ViewSessionType.User);
                // A saved configuration without a filter falls back to 0, the list of all
                // sessions.
                this.Filter = section.ReadInt("Filter", 0);
                this.Building = section.ReadStringBool("Building", string.Empty);
                this.Room = section.ReadStringBool("Room", string.Empty);
                this.OrganizationalUnit = section.ReadStringBool("OrganizationalUnit", string.Empty);
            }
        }

        protected override void AddPages()
        {
            // The configuration page and the description section share _SectionName as their
            // title.
            base.AddPage("ReportConfig", this._SectionName, typeof(ServerUserSessionSection));
            base.AddPage("Reportlayout", Properties.Resources.ReportLayout, typeof(ReportLayoutSection), false);
            base.AddPage("DocumentGeneration", Properties.Resources.DocumentGeneration, typeof(DocumentGenerationSection), true, this.Title);
        }

        public override string Query
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override object GetDocument()
        {
            EventReportBase report = new EventReportBase();
            // The report class follows the view: one class for user sessions, another for machine
            // sessions.
            if (this.ViewType == ViewSessionType.User)
                report = new ServerUserSessionReport();
            else
                report = new ServerMachineSessionReport();

            // Both time fields name columns of the QueryResult table. Only the user view fills
            // them, so machine rows leave them empty.
            report.MinTimeField = "LastLogonDate";
            report.MaxTimeField = "LastLogoffDate";

            this.PrepareEventReport(report);
            return report;
        }

        public override Object DataSource
        {
            get
            {
                // Every read rebuilds the table and, for filters 0 to 4, queries the server again.
                return this.GetDataSet();
            }
        }

        public override string Description
        {
            get
            {
                string serverSectionContent = string.Empty;

                serverSectionContent += RtfHelper.GetBoolSectionDescription(string.Format("{0}:", Properties.Resources.ServerName), this.ServerNameSelected);
                serverSectionContent += RtfHelper.GetBoolSectionDescription(string.Format("{0}:", Properties.Resources.ViewType), this.ViewTypeId[(int)this.ViewType]);
                
                // A filter of -1 means session data was passed in, so no filter line is written.
                if (this.Filter != -1)
                    serverSectionContent += RtfHelper.GetBoolSectionDescription(string.Format("{0}:", Properties.Resources.Filter), this.FilterId[(int)this.Filter]);

                // The building, room and OU conditions only apply to machines, so they are
                // described only in that view.
                if (this.ViewType == ViewSessionType.Machine)
                {
                    serverSectionContent += this.Building.AddConditionDescription(string.Format("{0}:", Properties.Resources.Building));
                    serverSectionContent += this.Room.AddConditionDescription(string.Format("{0}:", Properties.Resources.Room));
                    serverSectionContent += this.OrganizationalUnit.AddConditionDescription(string.Format("{0}:", Properties.Resources.OrganizationalUnit));
                }

                if (serverSectionContent != string.Empty)
                    serverSectionContent = RtfHelper.GetSectionDescription(_SectionName, serverSectionContent);

                return this.AddEventGlobalDescriptions(serverSectionContent);
            }
        }

        private DataSet GetDataSet()
        {
            DataSet result = new DataSet();
            DataTable QueryResult = new DataTable("QueryResult");

            // Columns shared by both views come first. LastLogonDate and LastLogoffDate are
            // strings because missing dates are written as empty text.
            QueryResult.Columns.Add("IsLockedOrDisconnected", typeof(System.Boolean));
            QueryResult.Columns.Add("IsLockedOrDisconnectedText", typeof(string));
            QueryResult.Columns.Add("SessionCount", typeof(Int32));
            QueryResult.Columns.Add("SessionDisplayName", typeof(string));
            QueryResult.Columns.Add("SessionKeyName", typeof(string));
            QueryResult.Columns.Add("SessionType", typeof(SessionType));
            QueryResult.Columns.Add("SessionTypeText", typeof(string));
            QueryResult.Columns.Add("LastLogoffDate", typeof(string));
            QueryResult.Columns.Add("LastLogonDate", typeof(string));

            switch (this.ViewType)
            {
                case ViewSessionType.User:
                    QueryResult.Columns.Add("UserName", typeof(string));
                    QueryResult.Columns.Add("DisplayName", typeof(string));
                    QueryResult.Columns.Add("LastLoggedOffWorkstation", typeof(string));
                    QueryResult.Columns.Add("LastLoggedOnWorkstation", typeof(string));

                    ReportedUserSessions userSession;

                    // Filter values 0 to 4 each pick one of the server's prepared lists. Any other
                    // value, which is -1 when data was passed in, uses the session data given to
                    // the constructor.
                    switch (this.Filter)
                    {
                        case 0:
                            userSession = this._UserLockServer.AllUserSessions;
                            break;

                        case 1:
                            userSession = this._UserLockServer.UserSessionsWithSessionOnly;
                            break;

                        case 2:
                            userSession = this._UserLockServer.UserSessionsActiveSessionsOnly;
                            break;

                        case 3:
                            userSession = this._UserLockServer.UserSessionsComputerUnavailableOnly;
                            break;

                        case 4:
                            userSession = this._UserLockServer.UserSessionsWithMoreOneSessionOnly;
                            break;

                        default:
                            userSession = (ReportedUserSessions)this._DataSource;
                            break;
                    }

                    // Each session is flattened into a named value list and copied into a new row.
                    // In this view every listed session becomes a row, with no further filtering.
                    foreach (ReportedUserSession ReportedUserSession in userSession)
                        QueryResult.Rows.Add(this.GetNewRow(this.GetUserSessionList(ReportedUserSession), QueryResult.NewRow()));

                    break;

                case ViewSessionType.Machine:
                    QueryResult.Columns.Add("MachineName", typeof(string));
                    QueryResult.Columns.Add("Building", typeof(string));
                    QueryResult.Columns.Add("Room", typeof(string));
                    QueryResult.Columns.Add("Ou", typeof(string));

                    ReportedMachineSessions machineSession;

                    switch (this.Filter)
                    {
                        case 0:
                            machineSession = this._UserLockServer.MachineSessions;
                            break;

                        case 1:
                            machineSession = this._UserLockServer.MachineSessionsWithSessionOnly;
                            break;

                        case 2:
                            machineSession = this._UserLockServer.MachineSessionsActiveSessionsOnly;
                            break;

                        case 3:
                            machineSession = this._UserLockServer.MachineSessionsComputerUnavailableOnly;
                            break;

                        case 4:
                            machineSession = this._UserLockServer.MachineSessionsWithMoreOneSessionOnly;
                            break;

                        default:
                            machineSession = (ReportedMachineSessions)this._DataSource;
                            break;
                    }

                    foreach (ReportedMachineSession ReportedMachineSession in machineSession)
                    {
                        // A disabled condition lets every machine through, while an enabled one
                        // needs an exact, case-sensitive string match. Example: with Building
                        // enabled and set to B1, a machine in B1 is kept, while one in b1 or with
                        // no building is dropped.
                        bool blnBuilding = !this.Building.Enabled || this.Building.Value.Equals(ReportedMachineSession.Building);
                        bool blnRoom = !this.Room.Enabled || this.Room.Value.Equals(ReportedMachineSession.Room);
                        bool blnOU = !this.OrganizationalUnit.Enabled || this.OrganizationalUnit.Value.Equals(ReportedMachineSession.Ou);

                        if (blnBuilding && blnRoom && blnOU)
                            QueryResult.Rows.Add(this.GetNewRow(this.GetMachineSessionList(ReportedMachineSession), QueryResult.NewRow()));
                    }

                    break;
            }

            result.Tables.Add(QueryResult);

            return result;
        }

        /// <summary>
        /// Collects the machine fields under the column names that GetNewRow reads. It holds no
        /// logon or logoff dates, and GetNewRow reads those only in the user view.
        /// </summary>
        private SortedList<string, object> GetMachineSessionList(ReportedMachineSession session)
        {
            return new SortedList<string, object>() 
            {
                { "MachineName", session.MachineName },
                { "IsLockedOrDisconnected", session.IsLockedOrDisconnected },
                { "SessionCount", session.SessionCount },
                { "SessionDisplayName", session.SessionDisplayName },
                { "SessionKeyName", session.SessionKeyName },
                { "SessionType", session.SessionType },
                { "Building", session.Building },
                { "Room", session.Room },
                { "Ou", session.Ou }
            };
        }

        /// <summary>
        /// Collects the user fields under the column names that GetNewRow reads. A date equal to
        /// DateTime.MinValue becomes an empty string; any other date is turned into text using the
        /// current culture.
        /// </summary>
        private SortedList<string, object> GetUserSessionList(ReportedUserSession session)
        {
            return new SortedList<string, object>() 
            {
                { "UserName", session.UserName },
                { "IsLockedOrDisconnected", session.IsLockedOrDisconnected },
                { "SessionCount", session.SessionCount },
                { "SessionDisplayName", session.SessionDisplayName },
                { "SessionKeyName", session.SessionKeyName },
                { "SessionType", session.SessionType },
                { "DisplayName", session.DisplayName },
                { "LastLoggedOffWorkstation", session.LastLoggedOffWorkstation },
                { "LastLoggedOnWorkstation", session.LastLoggedOnWorkstation },
                { "LastLogoffDate", session.LastLogoffDate == DateTime.MinValue ? string.Empty : session.LastLogoffDate.ToString() },
                { "LastLogonDate", session.LastLogonDate == DateTime.MinValue ? string.Empty : session.LastLogonDate.ToString() }
            };
        }

        /// <summary>
        /// Copies one session's values into the given row. Reading a key that is absent from the
        /// list throws KeyNotFoundException, so the keys read for each view must match the list
        /// built for that view.
        /// </summary>
        private DataRow GetNewRow(SortedList<string, object> session, DataRow dataRow)
        {
            dataRow["IsLockedOrDisconnected"] = (bool)session[@"IsLockedOrDisconnected"];

            // Builds a status code for the row. It is 3 when the session type is
            // SAM_ACCOUNT_NOT_EXISTS; otherwise it is 1 when locked or disconnected, 2 when at
            // least one session exists, and 0 in all other cases. Example: a session that is not
            // locked with SessionCount 2 gives 2, and one with 0 sessions gives 0.
            if ((SessionType)session["SessionType"] == SessionType.SAM_ACCOUNT_NOT_EXISTS)
                dataRow["IsLockedOrDisconnectedText"] = "3";
            else
                dataRow["IsLockedOrDisconnectedText"] = (bool)session["IsLockedOrDisconnected"] ? "1" : (int)session["SessionCount"] != 0 ? "2" : "0";

            dataRow["SessionCount"] = (int)session["SessionCount"];
            dataRow["SessionDisplayName"] = session["SessionDisplayName"];
            dataRow["SessionKeyName"] = session["SessionKeyName"];
            dataRow["SessionType"] = session["SessionType"];
            // The row keeps both the raw enum value and its translated text.
            dataRow["SessionTypeText"] = EnumTranlater.Translate((SessionType)session["SessionType"]);

            switch (this.ViewType)
            {
                case ViewSessionType.User:
                    dataRow["UserName"] = session["UserName"];
                    dataRow["DisplayName"] = session["DisplayName"];
                    dataRow["LastLoggedOffWorkstation"] = session["LastLoggedOffWorkstation"];
                    dataRow["LastLoggedOnWorkstation"] = session["LastLoggedOnWorkstation"];
                    dataRow["LastLogoffDate"] = session["LastLogoffDate"];
                    dataRow["LastLogonDate"] = session["LastLogonDate"];
                    break;

                case ViewSessionType.Machine:
                    dataRow["MachineName"] = session["MachineName"];
                    dataRow["Building"] = session["Building"];
                    dataRow["Room"] = session["Room"];
                    dataRow["Ou"] = session["Ou"];
                    break;
            }

            return dataRow;
        }
    }
}
