/*
 * Edits one OU restriction: a distinguished name, typed or picked in a browse dialog, plus a set
 * of session types. OuRestrictionFull moves values between the held restriction and the two
 * controls. OK is enabled only while both a name and a session type are given, checked on load and
 * on each text change.
 */
#region using

using System;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary.Forms;

#endregion

namespace ObtaTia.UserLockLibrary.Forms
{
    public partial class OuRestrictionForm : DialogFormBase
    {
        private OuRestriction _OuRestriction;
        public OuRestrictionForm()
        {
            InitializeComponent();
        }

        public OuRestrictionForm(OuRestriction ouRestriction)
            : this()
        {
            OuRestrictionFull = ouRestriction;
        }

        /// <summary>
        /// Reading creates an empty restriction if none is held, then copies the current control
        /// values into it.
        /// </summary>
        public OuRestriction OuRestrictionFull
        {
            get
            {
                if (_OuRestriction == null)
                {
                    _OuRestriction = new OuRestriction();
                }

                _OuRestriction.DistinguishedName = buttonEditOu.Text;
                _OuRestriction.SessionTypes = sessionTypeControlOu.SessionTypeSelectedItems;

                return _OuRestriction;
            }
            set
            {
                _OuRestriction = value;

                // Assigning null clears the held object but leaves the controls as they were.
                if (_OuRestriction != null)
                {
                    buttonEditOu.Text = _OuRestriction.DistinguishedName;
                    sessionTypeControlOu.SessionTypeSelectedItems = _OuRestriction.SessionTypes;
                }
            }
        }

        private void OuRestrictionForm_Load(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void buttonEditOu_Properties_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OuBrowseForm f = new OuBrowseForm();

            // With an empty box, the browse dialog keeps its own default selection.
            if (!string.IsNullOrEmpty(buttonEditOu.Text))
            {
                f.SelectedOu = buttonEditOu.Text;
            }

            if (f.ShowDialog() == DialogResult.OK)
            {
                buttonEditOu.Text = f.SelectedOu;
            }
        }

        private void buttonEditOu_TextChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // All three must hold, so a checked count above zero with a None selection still
            // disables OK.
            simpleButtonOk.Enabled =
                !string.IsNullOrEmpty(buttonEditOu.Text) && sessionTypeControlOu.CheckedItemsCount > 0
                && sessionTypeControlOu.SessionTypeSelectedItems != SessionType.None;
        }
    }
}
