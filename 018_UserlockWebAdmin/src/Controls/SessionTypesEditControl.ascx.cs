/*
 * Edits a SessionType value through four checkboxes. RawSessionType combines the checked boxes
 * into flags, and SessionTypes exposes that value as its string form. Setting SessionTypes checks
 * boxes by searching the string for each type name. Page_Load sets the captions from the enum
 * translations.
 */
using System;
using System.Web.UI;
using DevExpress.Web.ASPxEditors;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Controls;

namespace UserlockWebAdmin.Controls
{
    /// <summary>
    /// Summary description for SessionTypesEditControl.
    /// </summary>
    public class SessionTypesEditControl : UserControl
    {
        protected ASPxLabel SessionTypeLabel;
        protected ASPxCheckBox WorkstationCheckBox;
        protected ASPxCheckBox TerminalCheckBox;
        protected ASPxCheckBox RasCheckBox;
        protected ASPxCheckBox IisCheckBox;

        private string _sessionTypes;
        public SessionType RawSessionType
        {
            get
            {
                // Starts from None and ORs in one flag per checked box, so with no box checked the
                // result is None.
                SessionType type = SessionType.None;
                if (WorkstationCheckBox.Checked) type |= SessionType.Workstation;
                if (TerminalCheckBox.Checked) type |= SessionType.Terminal;
                if (RasCheckBox.Checked) type |= SessionType.RAS;
                if (IisCheckBox.Checked) type |= SessionType.IIS;
                return type;
            }
        }

        public string SessionTypes
        {
            get
            {
                SessionType type = RawSessionType;
                // The getter rebuilds the string from the checkboxes on every read, so a value
                // stored by the setter is overwritten the next time it is read.
                _sessionTypes = type.ToString();
                return _sessionTypes;
            }
            set
            {
                _sessionTypes = value;

                // All four boxes are cleared first, so a box ends up checked only when its name
                // appears in the new value.
                WorkstationCheckBox.Checked = false;
                TerminalCheckBox.Checked = false;
                RasCheckBox.Checked = false;
                IisCheckBox.Checked = false;

                // Matching is by substring, so "Workstation, RAS" checks two boxes; a null value
                // throws on this first Contains call.
                if (_sessionTypes.Contains("Workstation"))
                    WorkstationCheckBox.Checked = true;

                if (_sessionTypes.Contains("Terminal"))
                    TerminalCheckBox.Checked = true;

                if (_sessionTypes.Contains("RAS"))
                    RasCheckBox.Checked = true;

                if (_sessionTypes.Contains("IIS"))
                    IisCheckBox.Checked = true;

                // "Interactive" checks both the workstation and terminal boxes, in addition to any
                // names already matched.
                if (_sessionTypes.Contains("Interactive"))
                {
                    WorkstationCheckBox.Checked = true;
                    TerminalCheckBox.Checked = true;
                }
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            SessionTypeLabel.Text = UserLockGlobal.GetString("labelControlSessionTypes.Text", typeof(SessionTypeControl));
            WorkstationCheckBox.Text = EnumTranlater.Translate(SessionType.Workstation);
            TerminalCheckBox.Text = EnumTranlater.Translate(SessionType.Terminal);
            RasCheckBox.Text = EnumTranlater.Translate(SessionType.RAS);
            IisCheckBox.Text = EnumTranlater.Translate(SessionType.IIS);

        }
    }
}
