/*
 * Edits three lists that belong to one protected account: computers, IP ranges and
 * organizational-unit restrictions. Each list has its own DevExpress grid, and a combo box sets
 * the account's ExceptWorkstations flag. OnInit takes the account from the hosting page. Page_Load
 * then swaps in any lists that an earlier postback saved in ViewState and saves them again. The
 * three ObjectDataSource controls get helper objects built on that same account from their
 * ObjectCreating handlers, so the helpers' Insert, Update and Delete change the account's lists
 * directly. For each grid, RowValidating gathers error messages from the edit form's template
 * controls into an HTML list, and RowInserting and RowUpdating copy the same controls' values into
 * e.NewValues. IP addresses are edited as four octet boxes: the DataBinding handlers split a
 * dotted address into them, and the insert and update handlers join them back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using UserlockWebAdmin.Controls;
using ObtaTia.UserLockLibrary;
using UserlockWebAdmin.ProtectedAccount;
using ObtaTia.UserLockLibrary.Forms;
using ObtaTia.UserLockLibrary.Properties;
using DevExpress.Web.ASPxGridView;
using ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount;
using UserLockLibrary = ObtaTia.UserLockLibrary;

namespace UserlockWebAdmin.ProtectedAccount.UserControls
{
    public partial class WorkstationsSection : SectionControlBase
    {
        #region Helpers

        /// <summary>
        /// Base for the three grid helpers. ProtectedAccount is a reference type (it is used with
        /// an as-cast below), so subclasses change the very account object passed in, not a copy of
        /// it.
        /// </summary>
        public class ProtectedAccountHelper : UserLockDataSourceHelper
        {
            protected UserLockLibrary.ProtectedAccount _ProtectedAccount;

            public ProtectedAccountHelper(UserLockLibrary.ProtectedAccount protectedAccount)
            {
                _ProtectedAccount = protectedAccount;
            }
        }

        /// <summary>
        /// Data object for the workstation grid. GetData returns the account's Computers list
        /// itself, and the edit methods find existing entries by their Name.
        /// </summary>
        public class WorkstationHelper : ProtectedAccountHelper
        {
            public WorkstationHelper(UserLockLibrary.ProtectedAccount protectedAccount)
                : base(protectedAccount)
            {
            }

            public Workstations GetData()
            {
                return _ProtectedAccount.Computers;
            }

            /// <summary>
            /// Linear scan that returns the first workstation whose Name equals computerName by
            /// ordinal, case-sensitive string equality, or null when none matches. With duplicate
            /// names, only the first entry can ever be found.
            /// </summary>
            private Workstation FindWorkstation(string computerName)
            {
                foreach (Workstation workstation in _ProtectedAccount.Computers)
                {
                    if (workstation.Name == computerName)
                    {
                        return workstation;
                    }
                }
                return null;
            }

            /// <summary>
            /// Does nothing when no entry has that name, so deleting a row that is already gone
            /// raises no error.
            /// </summary>
            public void Delete(string name)
            {
                Workstation workstation = FindWorkstation(name);
                if (workstation != null)
                {
                    _ProtectedAccount.Computers.Remove(workstation);
                }
            }

            /// <summary>
            /// name only selects the entry, and computerName is the new value written to
            /// ComputerName, so the lookup key and the edited field arrive as separate arguments.
            /// An unknown name is ignored.
            /// </summary>
            public void Update(string name, string computerName, SessionType sessionTypes)
            {
                Workstation workstation = FindWorkstation(name);
                if (workstation != null)
                {
                    workstation.ComputerName = computerName;
                    workstation.SessionTypes = sessionTypes;
                }
            }

            /// <summary>
            /// Adds the new entry without looking for an existing one with the same name.
            /// </summary>
            public void Insert(string computername, SessionType sessionTypes)
            {
                Workstation workstation = new Workstation(computername);
                workstation.SessionTypes = sessionTypes;
                _ProtectedAccount.Computers.Add(workstation);
            }
        }

        /// <summary>
        /// IP range counterpart of WorkstationHelper, working on the account's IpRanges list.
        /// Addresses arrive as dotted strings assembled by the grid handlers further down.
        /// </summary>
        public class IpRangeHelper : ProtectedAccountHelper
        {
            public IpRangeHelper(UserLockLibrary.ProtectedAccount protectedAccount)
                : base(protectedAccount)
            {
            }

            public IpRanges GetData()
            {
                return _ProtectedAccount.IpRanges;
            }

            /// <summary>
            /// Same first-match rule as FindWorkstation; returns null when no range has that Name.
            /// </summary>
            private IpRange FindIpRange(string name)
            {
                foreach (IpRange ipRange in _ProtectedAccount.IpRanges)
                {
                    if (ipRange.Name == name)
                    {
                        return ipRange;
                    }
                }
                return null;
            }

            public void Delete(string name)
            {
                IpRange ipRange = FindIpRange(name);
                if (ipRange != null)
                {
                    _ProtectedAccount.IpRanges.Remove(ipRange);
                }
            }

            /// <summary>
            /// Overwrites both bounds and the session types of the first range named name. An
            /// unknown name leaves every range unchanged.
            /// </summary>
            public void Update(string name, string ipFrom, string ipTo, SessionType sessionTypes)
            {
                IpRange ipRange = FindIpRange(name);
                if (ipRange != null)
                {
                    ipRange.IpFrom = ipFrom;
                    ipRange.IpTo = ipTo;
                    ipRange.SessionTypes = sessionTypes;
                }
            }

            /// <summary>
            /// The range is built from all three values in one constructor call. This method does
            /// not compare the two bounds.
            /// </summary>
            public void Insert(string ipFrom, string ipTo, SessionType sessionTypes)
            {
                IpRange ipRange = new IpRange(ipFrom, ipTo, sessionTypes);
                _ProtectedAccount.IpRanges.Add(ipRange);
            }
        }

        /// <summary>
        /// OU counterpart of the other helpers, working on the account's OuRestrictions list with
        /// the same lookup by Name.
        /// </summary>
        public class OuRestrictionsHelper : ProtectedAccountHelper
        {
            public OuRestrictionsHelper(UserLockLibrary.ProtectedAccount protectedAccount)
                : base(protectedAccount)
            {
            }

            public OuRestrictions GetData()
            {
                return _ProtectedAccount.OuRestrictions;
            }

            private OuRestriction FindOuRestriction(string name)
            {
                foreach (OuRestriction ouString in _ProtectedAccount.OuRestrictions)
                {
                    if (ouString.Name == name)
                    {
                        return ouString;
                    }
                }
                return null;
            }

            public void Delete(string name)
            {
                OuRestriction ouString = FindOuRestriction(name);
                if (ouString != null)
                {
                    _ProtectedAccount.OuRestrictions.Remove(ouString);
                }
            }

            /// <summary>
            /// Only the first restriction with a matching Name is changed. If none matches, nothing
            /// happens.
            /// </summary>
            public void Update(string name, string distinguishedName, SessionType sessionTypes)
            {
                OuRestriction ouString = FindOuRestriction(name);
                if (ouString != null)
                {
                    ouString.DistinguishedName = distinguishedName;
                    ouString.SessionTypes = sessionTypes;
                }
            }

            public void Insert(string distinguishedName, SessionType sessionTypes)
            {
                OuRestriction ouString = new OuRestriction(distinguishedName, sessionTypes);
                _ProtectedAccount.OuRestrictions.Add(ouString);
            }
        }
        #endregion

        /// <summary>
        /// The account being edited. OnInit sets it, and Page_Load and all three helpers work on
        /// this one object.
        /// </summary>
        private UserLockLibrary.ProtectedAccount ProtectedAccount;

        /// <summary>
        /// Runs after OnInit, which sets ProtectedAccount. The method dereferences that field
        /// without a null check.
        /// </summary>
        protected new void Page_Load(object sender, EventArgs e)
        {

            // SetStyles returns a grid, and the result is stored back in the designer field, so
            // the rest of this method and every event handler use the returned instance.
            GridIpRange = SetStyles(GridIpRange);
            GridWorkstation = SetStyles(GridWorkstation);
            GridViewOuRestrictions = SetStyles(GridViewOuRestrictions);

            // On a first request ViewState has no entry, the as-cast yields null and the account
            // keeps its own list. On a postback, the list saved last time replaces the account's
            // list. The as-cast also yields null if the stored object has another type.
            Workstations workstations = ViewState["Workstations"] as Workstations;
            if (workstations != null) ProtectedAccount.Computers = workstations;

            IpRanges ipRanges = ViewState["IpRanges"] as IpRanges;
            if (ipRanges != null) ProtectedAccount.IpRanges = ipRanges;

            OuRestrictions ouRestrictions = ViewState["OuRestrictions"] as OuRestrictions;
            if (ouRestrictions != null) ProtectedAccount.OuRestrictions = ouRestrictions;

            // Writes the account's current lists back, so that the restore block above finds them
            // on the next postback.
            ViewState["Workstations"] = ProtectedAccount.Computers;
            ViewState["IpRanges"] = ProtectedAccount.IpRanges;
            ViewState["OuRestrictions"] = ProtectedAccount.OuRestrictions;

            // Remove edit buttons when in DC Mode
            if (UserLockServer.ServerType == ServerMode.Backup)
            {
                // Disabling the combo prevents changes to the ExceptWorkstations choice, while the
                // calls below take away New, Edit and Delete on every grid.
                this.comboBoxEditLoggedOn.Enabled = false;
                CommandColumnInvisible(GridWorkstation);
                CommandColumnInvisible(GridIpRange);
                CommandColumnInvisible(GridViewOuRestrictions);
            }

            labelControlAllowAccount.Text = GetString("labelControlAllowAccount.Text");
            // The item order matters: LoadProperties selects item 0 for ExceptWorkstations false
            // and item 1 for true.
            comboBoxEditLoggedOn.Items[0].Text = GetString("comboBoxEditLoggedOn.Properties.Items");
            comboBoxEditLoggedOn.Items[1].Text = GetString("comboBoxEditLoggedOn.Properties.Items1");

            // Captions are set again on every load, postbacks included, from shared resources or
            // from this control's own strings.
            GridWorkstation.Columns["ComputerName"].Caption = Resources.Computer;
            GridWorkstation.Columns["SessionTypes"].Caption = GetString("gridColumnSessionTypes.Caption");

            GridIpRange.Columns["IpFrom"].Caption = Resources.IpFrom;
            GridIpRange.Columns["IpTo"].Caption = Resources.IpTo;
            GridIpRange.Columns["SessionTypes"].Caption = GetString("gridColumnSessionTypes.Caption");

            GridViewOuRestrictions.Columns["DistinguishedName"].Caption = Resources.OrganizationalUnit;
            GridViewOuRestrictions.Columns["SessionTypes"].Caption = GetString("gridColumnSessionTypes.Caption");

            // Each grid's popup caption comes from the resource text of the form type passed here.
            TraductionPopup(GridWorkstation, typeof(NameForm));
            TraductionPopup(GridIpRange, typeof(IPRangeForm));
            TraductionPopup(GridViewOuRestrictions, typeof(OuRestrictionForm));

        }

        /// <summary>
        /// Requires column 0 of the grid to be a GridViewCommandColumn. If it is not, the as-cast
        /// yields null and the button property access throws.
        /// </summary>
        private void TraductionPopup(ASPxGridView gridView, Type type)
        {
            (gridView.Columns[0] as GridViewCommandColumn).DeleteButton.Text = Resources.Delete;
            (gridView.Columns[0] as GridViewCommandColumn).NewButton.Text = Resources.New;
            (gridView.Columns[0] as GridViewCommandColumn).EditButton.Text = Resources.Edit;
            // Looks up the "$this.Text" resource for the given form type and uses it as the popup
            // edit form caption.
            gridView.SettingsText.PopupEditFormCaption = UserLockGlobal.GetString("$this.Text", type);
            gridView.SettingsText.CommandUpdate = Resources.Update;
            gridView.SettingsText.CommandCancel = Resources.Cancel;
            gridView.SettingsText.EmptyDataRow = Resources.NoDataToDisplay;
        }


        /// <summary>
        /// Unlike TraductionPopup, this method checks the cast and does nothing when column 0 is
        /// not a command column. Otherwise it hides the three buttons and also the column itself.
        /// </summary>
        void CommandColumnInvisible(ASPxGridView gridView)
        {
            GridViewCommandColumn GridViewCommandColumn = gridView.Columns[0] as GridViewCommandColumn;
            if (GridViewCommandColumn != null)
            {
                GridViewCommandColumn.DeleteButton.Visible = false;
                GridViewCommandColumn.NewButton.Visible = false;
                GridViewCommandColumn.EditButton.Visible = false;
                gridView.Columns[0].Visible = false;
            }

        }

        #region SectionControlBase Members

        /// <summary>
        /// Fully qualified because, inside this class, the plain name WorkstationsSection would
        /// resolve to this control rather than to the library's section type.
        /// </summary>
        protected override Type WinFormControlType
        {
            get { return typeof(ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount.WorkstationsSection); }
        }

        #endregion

        /// <summary>
        /// Only defers to the base class. The lists reach ViewState through the entries that
        /// Page_Load writes.
        /// </summary>
        protected override object SaveViewState()
        {
            return base.SaveViewState();
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The page must be a UserlockWebAdmin.ProtectedAccount.Properties: for any other page
            // the as-cast yields null and reading _ProtectedAccount throws. Doing this in OnInit
            // makes the field ready before Load and before data binding creates the helpers.
            ProtectedAccount = (Page as UserlockWebAdmin.ProtectedAccount.Properties)._ProtectedAccount;
        }

        public override void LoadProperties(object propertyObject)
        {
            UserLockLibrary.ProtectedAccount protectedAccount = propertyObject as UserLockLibrary.ProtectedAccount;
            // propertyObject must be a ProtectedAccount, or the as-cast yields null and this line
            // throws. A true flag selects item 1 and a false flag selects item 0.
            this.comboBoxEditLoggedOn.SelectedIndex = protectedAccount.ExceptWorkstations ? 1 : 0;
        }

        public override void ApplyProperties(object propertyObject)
        {
            UserLockLibrary.ProtectedAccount protectedAccount = propertyObject as UserLockLibrary.ProtectedAccount;
            // Reverse of LoadProperties: index 0 gives false, and any other index, including -1
            // when nothing is selected, gives true.
            protectedAccount.ExceptWorkstations = this.comboBoxEditLoggedOn.SelectedIndex == 0 ? false : true;
        }


        /// <summary>
        /// The helpers have no parameterless constructor, so ObjectDataSource could not create them
        /// on its own. Handing it an instance here also ties the grid's edits to the account set in
        /// OnInit.
        /// </summary>
        protected void ObjectDataSource1_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
        {
            e.ObjectInstance = new WorkstationHelper(ProtectedAccount);
        }

        /// <summary>
        /// The values come from the edit form template controls and are stored in NewValues under
        /// the keys ComputerName and SessionTypes. ObjectDataSource matches those keys to the
        /// helper's parameters by name.
        /// </summary>
        protected void GridWorkstation_RowUpdating(object sender, DevExpress.Web.Data.ASPxDataUpdatingEventArgs e)
        {

            // If the template has no control with this ID, or it has a different type, the as-cast
            // yields null and reading Text throws.
            DevExpress.Web.ASPxEditors.ASPxTextBox ComputerNameTextBox = GridWorkstation.FindEditFormTemplateControl("ComputerNameTextBox") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            e.NewValues["ComputerName"] = ComputerNameTextBox.Text;

            SessionTypesEditControl sessionTypes = GridWorkstation.FindEditFormTemplateControl("SessionTypesEditControlComputer") as SessionTypesEditControl;
            e.NewValues["SessionTypes"] = sessionTypes.SessionTypes;
        }

        /// <summary>
        /// Does the same copying as RowUpdating, here feeding the helper's Insert(computername,
        /// sessionTypes).
        /// </summary>
        protected void GridWorkstation_RowInserting(object sender, DevExpress.Web.Data.ASPxDataInsertingEventArgs e)
        {

            DevExpress.Web.ASPxEditors.ASPxTextBox ComputerNameTextBox = GridWorkstation.FindEditFormTemplateControl("ComputerNameTextBox") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            e.NewValues["ComputerName"] = ComputerNameTextBox.Text;

            SessionTypesEditControl sessionTypes = GridWorkstation.FindEditFormTemplateControl("SessionTypesEditControlComputer") as SessionTypesEditControl;
            e.NewValues["SessionTypes"] = sessionTypes.SessionTypes;


        }

        /// <summary>
        /// Gathers every failed check into one HTML list instead of stopping at the first. Setting
        /// e.RowError rejects the row, and leaving it unset accepts it. Example: an empty name
        /// together with session types "None" gives a list of two items.
        /// </summary>
        protected void GridWorkstation_RowValidating(object sender, DevExpress.Web.Data.ASPxDataValidationEventArgs e)
        {
            DevExpress.Web.ASPxEditors.ASPxTextBox ComputerNameTextBox = GridWorkstation.FindEditFormTemplateControl("ComputerNameTextBox") as DevExpress.Web.ASPxEditors.ASPxTextBox;

            SessionTypesEditControl sessionTypes = GridWorkstation.FindEditFormTemplateControl("SessionTypesEditControlComputer") as SessionTypesEditControl;

            string error = string.Empty;

            // Only the exact empty string is rejected; a name made only of spaces passes.
            if (ComputerNameTextBox.Text == "")
            {
                error += string.Format("<li>{0}</li>", Resources.WorkstationInvalid);
            }

            // The edit control exposes its session types as text, and the value "None" is the one
            // rejected.
            if (sessionTypes.SessionTypes == "None")
            {
                error += string.Format("<li>{0}</li>", Resources.TimeFrameInvalidSessionType);
            }

            if (error != string.Empty)
            {
                e.RowError = "<ul class=\"errorList\">" + error + "</ul>";
            }

        }

        /// <summary>
        /// Runs each time the edit form is created, so the label text is filled in whenever the
        /// popup opens.
        /// </summary>
        protected void GridWorkstation_HtmlEditFormCreated(object sender, ASPxGridViewEditFormEventArgs e)
        {
            DevExpress.Web.ASPxEditors.ASPxLabel ComputerNameLabel = GridWorkstation.FindEditFormTemplateControl("ComputerNameLabel") as DevExpress.Web.ASPxEditors.ASPxLabel;
            ComputerNameLabel.Text = Resources.Computer;

        }

        protected void ObjectDataSource2_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
        {
            e.ObjectInstance = new IpRangeHelper(ProtectedAccount);
        }


        /// <summary>
        /// Reads the session types and the eight octet boxes, then rebuilds both bounds as dotted
        /// strings for the helper's Update.
        /// </summary>
        protected void GridIpRange_RowUpdating(object sender, DevExpress.Web.Data.ASPxDataUpdatingEventArgs e)
        {

            SessionTypesEditControl sessionTypes = GridIpRange.FindEditFormTemplateControl("SessionTypesEditControlIP") as SessionTypesEditControl;
            e.NewValues["SessionTypes"] = sessionTypes.SessionTypes;

            DevExpress.Web.ASPxEditors.ASPxTextBox IpFrom1 = GridIpRange.FindEditFormTemplateControl("IpFrom1") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpFrom2 = GridIpRange.FindEditFormTemplateControl("IpFrom2") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpFrom3 = GridIpRange.FindEditFormTemplateControl("IpFrom3") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpFrom4 = GridIpRange.FindEditFormTemplateControl("IpFrom4") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            e.NewValues["IpFrom"] = GetInt(IpFrom1) + "." + GetInt(IpFrom2) + "." + GetInt(IpFrom3) + "." + GetInt(IpFrom4);


            DevExpress.Web.ASPxEditors.ASPxTextBox IpTo1 = GridIpRange.FindEditFormTemplateControl("IpTo1") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpTo2 = GridIpRange.FindEditFormTemplateControl("IpTo2") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpTo3 = GridIpRange.FindEditFormTemplateControl("IpTo3") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpTo4 = GridIpRange.FindEditFormTemplateControl("IpTo4") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            e.NewValues["IpTo"] = GetInt(IpTo1) + "." + GetInt(IpTo2) + "." + GetInt(IpTo3) + "." + GetInt(IpTo4);


        }

        /// <summary>
        /// Uses the same octet joining as RowUpdating, feeding Insert(ipFrom, ipTo, sessionTypes).
        /// </summary>
        protected void GridIpRange_RowInserting(object sender, DevExpress.Web.Data.ASPxDataInsertingEventArgs e)
        {

            SessionTypesEditControl sessionTypes = GridIpRange.FindEditFormTemplateControl("SessionTypesEditControlIP") as SessionTypesEditControl;
            e.NewValues["SessionTypes"] = sessionTypes.SessionTypes;

            DevExpress.Web.ASPxEditors.ASPxTextBox IpFrom1 = GridIpRange.FindEditFormTemplateControl("IpFrom1") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpFrom2 = GridIpRange.FindEditFormTemplateControl("IpFrom2") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpFrom3 = GridIpRange.FindEditFormTemplateControl("IpFrom3") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpFrom4 = GridIpRange.FindEditFormTemplateControl("IpFrom4") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            e.NewValues["IpFrom"] = GetInt(IpFrom1) + "." + GetInt(IpFrom2) + "." + GetInt(IpFrom3) + "." + GetInt(IpFrom4);


            DevExpress.Web.ASPxEditors.ASPxTextBox IpTo1 = GridIpRange.FindEditFormTemplateControl("IpTo1") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpTo2 = GridIpRange.FindEditFormTemplateControl("IpTo2") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpTo3 = GridIpRange.FindEditFormTemplateControl("IpTo3") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpTo4 = GridIpRange.FindEditFormTemplateControl("IpTo4") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            e.NewValues["IpTo"] = GetInt(IpTo1) + "." + GetInt(IpTo2) + "." + GetInt(IpTo3) + "." + GetInt(IpTo4);


        }

        /// <summary>
        /// Checks each bound octet by octet. However many octets of one bound fail, that bound adds
        /// a single message.
        /// </summary>
        protected void GridIpRange_RowValidating(object sender, DevExpress.Web.Data.ASPxDataValidationEventArgs e)
        {

            DevExpress.Web.ASPxEditors.ASPxTextBox IpFrom1 = GridIpRange.FindEditFormTemplateControl("IpFrom1") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpFrom2 = GridIpRange.FindEditFormTemplateControl("IpFrom2") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpFrom3 = GridIpRange.FindEditFormTemplateControl("IpFrom3") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpFrom4 = GridIpRange.FindEditFormTemplateControl("IpFrom4") as DevExpress.Web.ASPxEditors.ASPxTextBox;

            DevExpress.Web.ASPxEditors.ASPxTextBox IpTo1 = GridIpRange.FindEditFormTemplateControl("IpTo1") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpTo2 = GridIpRange.FindEditFormTemplateControl("IpTo2") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpTo3 = GridIpRange.FindEditFormTemplateControl("IpTo3") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpTo4 = GridIpRange.FindEditFormTemplateControl("IpTo4") as DevExpress.Web.ASPxEditors.ASPxTextBox;

            SessionTypesEditControl sessionTypes = GridIpRange.FindEditFormTemplateControl("SessionTypesEditControlIP") as SessionTypesEditControl;

            string error = string.Empty;

            // The || short-circuits, so the checks on a bound stop at its first failing octet.
            if ((!IsGoodIp(IpFrom1)) || (!IsGoodIp(IpFrom2)) || (!IsGoodIp(IpFrom3)) || (!IsGoodIp(IpFrom4)))
            {
                error += string.Format("<li>{0}</li>", Resources.IPFromRangeInvalid);
            }

            if ((!IsGoodIp(IpTo1)) || (!IsGoodIp(IpTo2)) || (!IsGoodIp(IpTo3)) || (!IsGoodIp(IpTo4)))
            {
                error += string.Format("<li>{0}</li>", Resources.IPToRangeInvalid);
            }

            if (sessionTypes.SessionTypes == "None")
            {
                error += string.Format("<li>{0}</li>", Resources.TimeFrameInvalidSessionType);
            }

            if (error != string.Empty)
            {
                e.RowError = "<ul class=\"errorList\">" + error + "</ul>";
            }

        }


        /// <summary>
        /// An octet is accepted only when it is non-empty and within 0 to 255 inclusive. Text that
        /// is not a number is rejected as well.
        /// </summary>
        protected bool IsGoodIp(DevExpress.Web.ASPxEditors.ASPxTextBox ipTextBox)
        {
            int value;
            // int.TryParse with default styles also accepts surrounding spaces, a leading sign and
            // leading zeros, so "+010" passes as 10 while "256", "-1" and "abc" fail.
            if ((ipTextBox.Text == "") || !int.TryParse(ipTextBox.Text, out value) || (value < 0) || (value > 255))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Convert.ToInt32 throws FormatException on empty or non-numeric text, so callers rely on
        /// the boxes holding numbers, which IsGoodIp tests. Example: "+010" becomes 10.
        /// </summary>
        protected int GetInt(DevExpress.Web.ASPxEditors.ASPxTextBox ipTextBox)
        {
            return Convert.ToInt32(ipTextBox.Text);
        }


        /// <summary>
        /// Spreads the full address held in the IpFrom template box across the four octet boxes,
        /// filling any missing part with "0". Examples: "10.0.5" gives 10, 0, 5, 0; an empty text
        /// gives 0, 0, 0, 0; parts after the fourth are dropped, so "1.2.3.4.5" gives 1, 2, 3, 4.
        /// </summary>
        protected void Ipfrom_DataBinding(object sender, EventArgs e)
        {
            DevExpress.Web.ASPxEditors.ASPxTextBox IpFromEd = GridIpRange.FindEditFormTemplateControl("IpFrom") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpFromText1 = GridIpRange.FindEditFormTemplateControl("IpFrom1") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpFromText2 = GridIpRange.FindEditFormTemplateControl("IpFrom2") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpFromText3 = GridIpRange.FindEditFormTemplateControl("IpFrom3") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpFromText4 = GridIpRange.FindEditFormTemplateControl("IpFrom4") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            // Split always returns at least one element, so the first box tests that element for
            // emptiness, while the later boxes test Length.
            IpFromText1.Text = IpFromEd.Text.Split(new char[] { '.' })[0] != "" ? IpFromEd.Text.Split(new char[] { '.' })[0] : "0";
            IpFromText2.Text = IpFromEd.Text.Split(new char[] { '.' }).Length > 1 ? IpFromEd.Text.Split(new char[] { '.' })[1] : "0";
            IpFromText3.Text = IpFromEd.Text.Split(new char[] { '.' }).Length > 2 ? IpFromEd.Text.Split(new char[] { '.' })[2] : "0";
            IpFromText4.Text = IpFromEd.Text.Split(new char[] { '.' }).Length > 3 ? IpFromEd.Text.Split(new char[] { '.' })[3] : "0";
        }

        /// <summary>
        /// Same splitting as Ipfrom_DataBinding, for the upper bound held in the IpTo template box.
        /// </summary>
        protected void IpTo_DataBinding(object sender, EventArgs e)
        {
            DevExpress.Web.ASPxEditors.ASPxTextBox IpToEd = GridIpRange.FindEditFormTemplateControl("IpTo") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpToText1 = GridIpRange.FindEditFormTemplateControl("IpTo1") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpToText2 = GridIpRange.FindEditFormTemplateControl("IpTo2") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpToText3 = GridIpRange.FindEditFormTemplateControl("IpTo3") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            DevExpress.Web.ASPxEditors.ASPxTextBox IpToText4 = GridIpRange.FindEditFormTemplateControl("IpTo4") as DevExpress.Web.ASPxEditors.ASPxTextBox;
            IpToText1.Text = IpToEd.Text.Split(new char[] { '.' })[0] != "" ? IpToEd.Text.Split(new char[] { '.' })[0] : "0";
            IpToText2.Text = IpToEd.Text.Split(new char[] { '.' }).Length > 1 ? IpToEd.Text.Split(new char[] { '.' })[1] : "0";
            IpToText3.Text = IpToEd.Text.Split(new char[] { '.' }).Length > 2 ? IpToEd.Text.Split(new char[] { '.' })[2] : "0";
            IpToText4.Text = IpToEd.Text.Split(new char[] { '.' }).Length > 3 ? IpToEd.Text.Split(new char[] { '.' })[3] : "0";
        }

        /// <summary>
        /// Sets the two label texts each time the IP edit form is created.
        /// </summary>
        protected void GridIpRange_HtmlEditFormCreated(object sender, ASPxGridViewEditFormEventArgs e)
        {
            DevExpress.Web.ASPxEditors.ASPxLabel IpFromlabel = GridIpRange.FindEditFormTemplateControl("IpFromlabel") as DevExpress.Web.ASPxEditors.ASPxLabel;
            IpFromlabel.Text = Resources.IpFrom;

            DevExpress.Web.ASPxEditors.ASPxLabel IpToLabel = GridIpRange.FindEditFormTemplateControl("IpToLabel") as DevExpress.Web.ASPxEditors.ASPxLabel;
            IpToLabel.Text = Resources.IpTo;

        }

        /// <summary>
        /// Gives the OU grid's data source a helper bound to the same account, for the same reason
        /// as the other two handlers.
        /// </summary>
        protected void ObjectDataSourceOuRestrictions_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
        {
            e.ObjectInstance = new OuRestrictionsHelper(ProtectedAccount);
        }

        /// <summary>
        /// The direct cast throws InvalidCastException if the found control is not an ASPxTextBox.
        /// A missing control gives null, and reading Text then throws.
        /// </summary>
        protected void GridViewOuRestrictions_RowUpdating(object sender, DevExpress.Web.Data.ASPxDataUpdatingEventArgs e)
        {
            e.NewValues["DistinguishedName"] = ((DevExpress.Web.ASPxEditors.ASPxTextBox)GridViewOuRestrictions.FindEditFormTemplateControl("TextBoxDistinguishedName")).Text;

            SessionTypesEditControl sessionTypes = GridViewOuRestrictions.FindEditFormTemplateControl("SessionTypesEditControlOuRestrictions") as SessionTypesEditControl;
            e.NewValues["SessionTypes"] = sessionTypes.SessionTypes;
        }

        protected void GridViewOuRestrictions_RowInserting(object sender, DevExpress.Web.Data.ASPxDataInsertingEventArgs e)
        {
            e.NewValues["DistinguishedName"] = ((DevExpress.Web.ASPxEditors.ASPxTextBox)GridViewOuRestrictions.FindEditFormTemplateControl("TextBoxDistinguishedName")).Text;

            SessionTypesEditControl sessionTypes = GridViewOuRestrictions.FindEditFormTemplateControl("SessionTypesEditControlOuRestrictions") as SessionTypesEditControl;
            e.NewValues["SessionTypes"] = sessionTypes.SessionTypes;
        }

        /// <summary>
        /// IsNullOrEmpty rejects both null and empty text. Any other text, whitespace included, is
        /// accepted as a distinguished name without further checks.
        /// </summary>
        protected void GridViewOuRestrictions_RowValidating(object sender, DevExpress.Web.Data.ASPxDataValidationEventArgs e)
        {
            var textBox = (DevExpress.Web.ASPxEditors.ASPxTextBox)GridViewOuRestrictions.FindEditFormTemplateControl("TextBoxDistinguishedName");

            SessionTypesEditControl sessionTypes = GridViewOuRestrictions.FindEditFormTemplateControl("SessionTypesEditControlOuRestrictions") as SessionTypesEditControl;

            string error = string.Empty;

            if (String.IsNullOrEmpty(textBox.Text))
            {
                error += string.Format("<li>{0}</li>", Resources.OrganizationalUnitInvalid);
            }

            if (sessionTypes.SessionTypes == "None")
            {
                error += string.Format("<li>{0}</li>", Resources.TimeFrameInvalidSessionType);
            }

            if (error != string.Empty)
            {
                e.RowError = "<ul class=\"errorList\">" + error + "</ul>";
            }
        }

        /// <summary>
        /// Sets the label text each time the OU edit form is created.
        /// </summary>
        protected void GridViewOuRestrictions_HtmlEditFormCreated(object sender, ASPxGridViewEditFormEventArgs e)
        {
            var lable = ((DevExpress.Web.ASPxEditors.ASPxLabel)GridViewOuRestrictions.FindEditFormTemplateControl("LabelOrganizationalUnit"));
            lable.Text = Resources.OrganizationalUnit;

        }
    }
}
