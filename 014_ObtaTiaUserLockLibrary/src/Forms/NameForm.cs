/*
 * A dialog for entering a computer name and choosing session types, in one of three modes picked
 * by the constructor: editing one Workstation, a read-only group built from computer names, or a
 * read-only group of protected items with their shared session types preselected. The text box and
 * the SessionTypeControl hold the live state, and the public getters copy the chosen session types
 * back into whatever object or collection that mode filled. UpdateButtons runs on each edit of
 * either control and enables OK only when a name is present (or the box is read-only) and a
 * non-zero session selection is checked. Callers should read the getter that matches the
 * constructor they used.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.Forms
{
    public class NameForm : ObtaTia.DocumentLibrary.Forms.DialogFormBase
    {
        public NameForm()
        {
            InitializeComponent();
            // OK starts disabled; only UpdateButtons can enable it.
            simpleButtonOk.Enabled = false;
        }

        /// <summary>
        /// Each constructor fills at most one of these. WorkstationFull creates its own Workstation
        /// when none was given, while WorksationsFull and ProtectedItemList enumerate theirs and so
        /// need their own constructor to have run.
        /// </summary>
        private Workstation _Workstation;
        private Workstations _Worksations;
        private List<ProtectedItem> _ProtectedItemList;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelName;
        private TextEdit textEditName;
        private SessionTypeControl sessionTypeControlWorkstation;

        public NameForm(Workstation workstation)
            : this()
        {
            WorkstationFull = workstation;
        }

        public NameForm(List<string> computerList)
            : this()
        {
            _Worksations = new Workstations(computerList);
            // In this mode the box only displays the joined names, so it is locked, and
            // UpdateButtons treats read-only as having a name.
            textEditName.Properties.ReadOnly = true;
            string computerNames = string.Empty;
            foreach (Workstation workstation in _Worksations)
            {
                ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator.MergeWithSeparator(ref computerNames, workstation.ComputerName, ";");
            }
            textEditName.Text = computerNames;           
        }

        public NameForm(List<ProtectedItem> protectedItemList)
            : this()
        {
            // The list is copied but the items are not, so the ProtectedItemList getter later
            // updates the caller's item objects.
            _ProtectedItemList = new List<ProtectedItem>(protectedItemList);

            // Holds the running intersection of session types and is null before the first item.
            // An empty list leaves it null, and the unboxing cast below then throws
            // NullReferenceException, so at least one item is required.
            object workItem = null;
            foreach (ProtectedItem item in _ProtectedItemList)
            {
                // Each name gets a trailing semicolon, so items PC1 and PC2 produce "PC1;PC2;".
                SelectedName += item.Name + ';';
                workItem = GetCommonSessionType(item, workItem);
            }
            
            textEditName.Properties.ReadOnly = true;
            sessionTypeControlWorkstation.SessionTypeSelectedItems = (SessionType)workItem;
        }

        /// <summary>
        /// With no running value, the item's own flags are returned; otherwise a SessionType member
        /// is kept only when both values pass its test. For example, Workstation|Terminal against
        /// Terminal yields Terminal.
        /// </summary>
        private SessionType GetCommonSessionType(ProtectedItem protectedItem, object commonSessionType)
        {
            SessionType returnSessionType = 0;
            if (commonSessionType == null)
            {
                commonSessionType = protectedItem.SessionTypes;
                return (SessionType)commonSessionType;
            }

            // For members other than None, (x & s) / s equals 1 only when x contains every bit of
            // s, because x & s can never exceed s.
            foreach (object session in System.Enum.GetValues(typeof(SessionType)))
            {
                bool hasSessionType = false;
                // None is tested separately, without the division, and is kept when neither value
                // has any of its bits.
                if ((SessionType)session == SessionType.None)
                {
                    if (((int)protectedItem.SessionTypes & (int)session) == (int)SessionType.None && ((int)commonSessionType & (int)session) == (int)SessionType.None)
                    {
                        hasSessionType = true;
                    }
                }
                else if (((int)protectedItem.SessionTypes & (int)session) / (int)session == 1 && ((int)commonSessionType & (int)session) / (int)session == 1)
                {
                    hasSessionType = true;
                }

                if (hasSessionType == true)
                {
                    returnSessionType = returnSessionType | (SessionType)session;
                }
            }

            commonSessionType = returnSessionType;
            return (SessionType)commonSessionType;
        }

        #region publics

        public List<ProtectedItem> ProtectedItemList
        {
            get
            {                
                // Every read stamps the current session selection onto each item before returning
                // the list.
                foreach (ProtectedItem item in _ProtectedItemList)
	            {
		            item.SessionTypes = sessionTypeControlWorkstation.SessionTypeSelectedItems;
	            }
                return _ProtectedItemList;
            }
        }

        public Workstations WorksationsFull
        {
            get
            {
                // Like ProtectedItemList, every read overwrites each workstation's session types
                // with the current selection.
                foreach (Workstation item in _Worksations)
	            {
		            item.SessionTypes = sessionTypeControlWorkstation.SessionTypeSelectedItems;
	            }
                return _Worksations;
            }
        }

        public Workstation WorkstationFull
        {
            get
            {
                // When no Workstation came from the constructor or setter, one is created with the
                // fixed argument "workstation" and then filled from the controls.
                if (_Workstation == null)
                {
                    _Workstation = new Workstation("workstation");
                }
                _Workstation.ComputerName = SelectedName;
                _Workstation.SessionTypes = sessionTypeControlWorkstation.SessionTypeSelectedItems;
                return _Workstation;                
            }

            set
            {
                _Workstation = value;
                // Setting null clears the field but leaves the name and session controls
                // unchanged.
                if (_Workstation != null)
                {
                    SelectedName = _Workstation.ComputerName;
                    sessionTypeControlWorkstation.SessionTypeSelectedItems = _Workstation.SessionTypes;
                }
            }
        }

        public string SelectedName
        {
            get
            {
                return textEditName.Text;
            }

            set
            {
                textEditName.Text = value;
            }
        }

        public NativeLibrary.NetworkItem SelectedItem
        {
            get
            {
                // Each read wraps the current text in a new NetComputerItem, and the setter stores
                // value.ToString().
                return new NativeLibrary.NetComputerItem(SelectedName);
            }

            set
            {
                SelectedName = value.ToString();
            }
        }
        #endregion

        private void textEditName_EditValueChanged(object sender, System.EventArgs e)
        {
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // An empty, editable name keeps OK disabled. In the read-only group modes, OK enables
            // once at least one session type is checked and the combined selection is non-zero.
            this.simpleButtonOk.Enabled = (!string.IsNullOrEmpty(this.textEditName.Text) || this.textEditName.Properties.ReadOnly == true) && this.sessionTypeControlWorkstation.CheckedItemsCount > 0 && this.sessionTypeControlWorkstation.SessionTypeSelectedItems != 0;
        }

        private void sessionTypeControlWorkstation_EditValueChanged(object sender, System.EventArgs e)
        {
            UpdateButtons();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The name box forces upper-case input, and the session control starts with
        /// Workstation|Terminal until a constructor overrides that selection.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NameForm));
            this.labelName = new System.Windows.Forms.Label();
            this.textEditName = new TextEdit();
            this.sessionTypeControlWorkstation = new SessionTypeControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // textEditName
            // 
            resources.ApplyResources(this.textEditName, "textEditName");
            this.textEditName.Name = "textEditName";
            this.textEditName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEditName.EditValueChanged += new System.EventHandler(this.textEditName_EditValueChanged);
            // 
            // sessionTypeControlWorkstation
            // 
            this.sessionTypeControlWorkstation.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sessionTypeControlWorkstation.Appearance.BackColor")));
            this.sessionTypeControlWorkstation.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.sessionTypeControlWorkstation, "sessionTypeControlWorkstation");
            this.sessionTypeControlWorkstation.Name = "sessionTypeControlWorkstation";
            this.sessionTypeControlWorkstation.SessionTypeSelectedItems = SessionType.Workstation | SessionType.Terminal;
            this.sessionTypeControlWorkstation.EditValueChanged += new System.EventHandler(this.sessionTypeControlWorkstation_EditValueChanged);
            // 
            // NameForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.sessionTypeControlWorkstation);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textEditName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "NameForm";
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.textEditName, 0);
            this.Controls.SetChildIndex(this.labelName, 0);
            this.Controls.SetChildIndex(this.sessionTypeControlWorkstation, 0);
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
