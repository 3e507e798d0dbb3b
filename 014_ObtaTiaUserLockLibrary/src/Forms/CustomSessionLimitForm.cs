/*
 * A dialog edits one custom session limit, which holds a maximum session count and a set of
 * session types. The constructor sets AllowUnlimited first and then CustomLimit, which fills the
 * controls. Reading CustomLimit rebuilds the limit from the current controls each time. A combo
 * box picks "limited to" or, when allowed, unlimited, which is stored as a maximum of -1. The edit
 * events keep the OK button enabled only when the input is complete.
 */
#region Namespace Declarations
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary.Forms;
using ObtaTia.UserLockLibrary.Properties;
#endregion

namespace ObtaTia.UserLockLibrary.Forms
{
    public class CustomSessionLimitForm : DialogFormBase
    {
        private CustomSessionLimit _CustomLimit;
        private bool _AllowUnlimited;
        private IContainer components;
        private Controls.SessionTypeControl sessionTypeControlLimits;
        private Label labelMaximum;
        private DevExpress.XtraEditors.TextEdit textEditMaximum;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLimit;

        #region Constructors
        public CustomSessionLimitForm()
            : this(false)
        {
            
        }

        public CustomSessionLimitForm(bool allowUnlimited)
            : this(null, allowUnlimited)
        {

        }

        public CustomSessionLimitForm(CustomSessionLimit customSessionLimit)
            : this(customSessionLimit, false)
        {

        }

        public CustomSessionLimitForm(CustomSessionLimit customSessionLimit, bool allowUnlimited)
        {
            InitializeComponent();

            // This order matters because the AllowUnlimited setter clears the combo items and
            // resets the selection to -1, so it would erase any selection the CustomLimit setter
            // makes.
            AllowUnlimited = allowUnlimited;
            CustomLimit = customSessionLimit;

            UpdateButtons();
        }
        #endregion

        #region Properties
        public CustomSessionLimit CustomLimit
        {
            get
            {
                if (_CustomLimit == null)
                {
                    _CustomLimit = new CustomSessionLimit("customSessionLimit");
                }

                // Index 1 exists only when AllowUnlimited added the Unlimited item, so otherwise
                // the maximum always comes from the text box.
                if (AllowUnlimited && comboBoxEditLimit.SelectedIndex == 1)
                {
                    _CustomLimit.Maximum = -1;
                }
                else
                {
                    // Convert.ToInt32 throws on empty text, so this getter is meant to be read
                    // once OK is enabled, and UpdateButtons keeps OK disabled in that case.
                    _CustomLimit.Maximum = Convert.ToInt32(textEditMaximum.Text);
                }

                _CustomLimit.SessionTypes = sessionTypeControlLimits.SessionTypeSelectedItems;
                return _CustomLimit;
            }

            set
            {
                _CustomLimit = value;
                if (_CustomLimit != null)
                {
                    // In a form without the unlimited option, a stored -1 takes the else branch
                    // and appears as the text "-1".
                    if (AllowUnlimited && _CustomLimit.Maximum == -1)
                    {
                        comboBoxEditLimit.SelectedIndex = 1;
                    }
                    else
                    {
                        textEditMaximum.Text = _CustomLimit.Maximum.ToString();
                        comboBoxEditLimit.SelectedIndex = 0;
                    }
                    sessionTypeControlLimits.SessionTypeSelectedItems = _CustomLimit.SessionTypes;
                }
                else
                {
                    // A null limit leaves the text and session types at their designer values and
                    // picks "limited to".
                    comboBoxEditLimit.SelectedIndex = 0;
                }
            }
        }

        public bool AllowUnlimited
        {
            get
            {
                return _AllowUnlimited;
            }
            set
            {
                _AllowUnlimited = value;
                comboBoxEditLimit.Properties.Items.Clear();
                comboBoxEditLimit.Properties.Items.Add(Resources.LimitedTo);

                if (value)
                {
                    comboBoxEditLimit.Properties.Items.Add(Resources.Unlimited);
                }

                comboBoxEditLimit.SelectedIndex = -1;
            }
        }
        #endregion

        #region Methods

        private void UpdateButtons()
        {
            // OK needs at least one checked session type with nonzero flags, plus either Unlimited
            // or a nonempty maximum. For example, index 0 with empty text leaves OK disabled.
            simpleButtonOk.Enabled = sessionTypeControlLimits.CheckedItemsCount > 0 && sessionTypeControlLimits.SessionTypeSelectedItems != 0 && (comboBoxEditLimit.SelectedIndex == 1 || !String.IsNullOrEmpty(textEditMaximum.Text));
        }

        private void sessionTypeControlLimits_EditValueChanged(object sender, System.EventArgs e)
        {
            UpdateButtons();
        }

        private void textEditMaximum_EditValueChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void comboBoxEditLimit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The maximum can be typed only while "limited to" (index 0) is selected, so it stays
            // disabled for Unlimited or no selection.
            textEditMaximum.Enabled = comboBoxEditLimit.SelectedIndex == 0;
            UpdateButtons();
        }
        #endregion

        #region Dispose & Initialize Component
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two combo items added here are replaced when the constructor sets AllowUnlimited.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObtaTia.UserLockLibrary.Forms.CustomSessionLimitForm));
            this.labelMaximum = new System.Windows.Forms.Label();
            this.textEditMaximum = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditLimit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.sessionTypeControlLimits = new ObtaTia.UserLockLibrary.Controls.SessionTypeControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMaximum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLimit.Properties)).BeginInit();
            this.SuspendLayout();
            // simpleButtonCancel
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            // simpleButtonOk
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            // labelMaximum
            resources.ApplyResources(this.labelMaximum, "labelMaximum");
            this.labelMaximum.Name = "labelMaximum";
            // textEditMaximum
            resources.ApplyResources(this.textEditMaximum, "textEditMaximum");
            this.textEditMaximum.Name = "textEditMaximum";
            this.textEditMaximum.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEditMaximum.Properties.Mask.EditMask = resources.GetString("textEditMaximum.Properties.Mask.EditMask");
            this.textEditMaximum.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditMaximum.Properties.Mask.MaskType")));
            this.textEditMaximum.EditValueChanged += new System.EventHandler(this.textEditMaximum_EditValueChanged);
            // comboBoxEditLimit
            resources.ApplyResources(this.comboBoxEditLimit, "comboBoxEditLimit");
            this.comboBoxEditLimit.Name = "comboBoxEditLimit";
            this.comboBoxEditLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditLimit.Properties.Buttons"))))});
            this.comboBoxEditLimit.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditLimit.Properties.Items"),
            resources.GetString("comboBoxEditLimit.Properties.Items1")});
            this.comboBoxEditLimit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditLimit.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditLimit_SelectedIndexChanged);
            // sessionTypeControlLimits
            this.sessionTypeControlLimits.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sessionTypeControlLimits.Appearance.BackColor")));
            this.sessionTypeControlLimits.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.sessionTypeControlLimits, "sessionTypeControlLimits");
            this.sessionTypeControlLimits.Name = "sessionTypeControlLimits";
            this.sessionTypeControlLimits.SessionTypeSelectedItems = SessionType.Workstation | SessionType.Terminal;
            this.sessionTypeControlLimits.EditValueChanged += new System.EventHandler(this.sessionTypeControlLimits_EditValueChanged);
            // CustomSessionLimitForm
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.comboBoxEditLimit);
            this.Controls.Add(this.sessionTypeControlLimits);
            this.Controls.Add(this.labelMaximum);
            this.Controls.Add(this.textEditMaximum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CustomSessionLimitForm";
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.textEditMaximum, 0);
            this.Controls.SetChildIndex(this.labelMaximum, 0);
            this.Controls.SetChildIndex(this.sessionTypeControlLimits, 0);
            this.Controls.SetChildIndex(this.comboBoxEditLimit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.textEditMaximum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLimit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        
    }
}
