/*
 * Shows a server's license key in a dialog, lets the user edit it when the connection has the
 * rights to, and re-checks the key on every edit, filling the user count, expiration and
 * maintenance labels. The constructor copies values from the ServerProperties, displays the key,
 * hooks the edit event, and then loads per-server settings from the user configuration.
 * DisplayLicense sets _IsChanged, and ValidateData reads it to decide whether to push the key back
 * to the server. SaveConfig stores the last seen license status and, when the dialog ends with OK,
 * the "don't show again" choice under a node named after the server's display name.
 */
using System;
using DevExpress.XtraEditors;
using System.Xml;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockAPI;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Properties;
using DevExpress.Utils;

namespace ObtaTia.UserLockLibrary.Forms
{
    public class LicenseForm : BaseForm
    {
        private ServerProperties _CurrentServerProperties;
        /// <summary>
        /// Set only by DisplayLicense: true when the typed key tests valid and differs from
        /// _CurrentLicense.
        /// </summary>
        private bool _IsChanged;

        private LicenseStatus _LastLicenseStatus;
        private bool _DontShowAgain = false;

        /// <summary>
        /// The key as it was when the dialog opened, used as the baseline for _IsChanged.
        /// </summary>
        private string _CurrentLicense = string.Empty;
        private string _DisplayServerName = "";

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControlLicenseStatus;
        private DevExpress.XtraEditors.CheckEdit checkEditDontShowAgain;
        private System.Windows.Forms.GroupBox groupBoxInfo;
        private DevExpress.XtraEditors.LabelControl labelControlMaint;
        private DevExpress.XtraEditors.LabelControl labelControlExp;
        private DevExpress.XtraEditors.LabelControl labelControlUserSessions;
        private DevExpress.XtraEditors.TextEdit textEditLicenceKey;
        private DevExpress.XtraEditors.LabelControl labelControlLicenceKey;
        private DevExpress.XtraEditors.LabelControl labelControlExpiration;
        private DevExpress.XtraEditors.LabelControl labelControlMaintenance;
        private DevExpress.XtraEditors.LabelControl labelControlUsers;
        private DevExpress.XtraEditors.PictureEdit pictureEditLicense;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;


        #region Constructors
        public LicenseForm()
        {
            InitializeComponent();
            // The status picture stays hidden until an edit happens or DisplayLicense finds the
            // key invalid; a valid key at load leaves it hidden.
            pictureEditLicense.Visible = false;
        }

        public LicenseForm(ServerProperties serverProperties) : this()
        {
            _CurrentServerProperties = serverProperties;
            _CurrentLicense = serverProperties.LicenseKey;
            _DisplayServerName = serverProperties.UserLockServer.DisplayName;

            // Read-only rights disable the key box and full rights enable it, so when both are
            // granted the second check wins; with neither, the designer default stays.
            if (_CurrentServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.ServerPropertiesRO))
            {
                textEditLicenceKey.Enabled = false;
            }
            if (_CurrentServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.ServerProperties))
            {
                textEditLicenceKey.Enabled = true;
            }

            labelControlLicenseStatus.Text = EnumTranlater.Translate(_CurrentServerProperties.LicenseStatus);
            this.Title = _DisplayServerName;
            textEditLicenceKey.Text = _CurrentLicense;
            DisplayLicense(_CurrentLicense);
            textEditLicenceKey.EditValueChanging += textEditLicenceKey_EditValueChanging;
            // Must run after _DisplayServerName is set, because the per-server config node name is
            // built from it.
            LoadConfig(Global.UserConfigNode);

            //Double check the button to not show
            if (_LastLicenseStatus != _CurrentServerProperties.LicenseStatus)
            {
                // When the stored status differs from the server's current one, the saved "don't
                // show again" choice is dropped so the user sees the change.
                _DontShowAgain = false;
                checkEditDontShowAgain.Checked = _DontShowAgain;
            }


        }
        #endregion 

        #region Public Properties

        /// <summary>
        /// Holds the status loaded from configuration, not the server's current status.
        /// </summary>
        public LicenseStatus LastLicenseStatus
        {
            get { return _LastLicenseStatus; }
        }

        /// <summary>
        /// Reflects the loaded value or the constructor's reset; later checkbox changes are not
        /// copied here and are only persisted by SaveConfig.
        /// </summary>
        public bool DontShowAgain
        {
            get { return _DontShowAgain; }
        }

        #endregion

        protected override bool ValidateData()
        {
            if (_IsChanged)
            {
                // Runs only for a key that tested valid and differs from the original, so invalid
                // or unchanged keys are never sent to the server.
                _CurrentServerProperties.LicenseKey = textEditLicenceKey.Text;
                _CurrentServerProperties.SetInfo(ServerPropertyList.License);
            }
            return true;
        }

        public override void LoadConfig(XmlNode nodeConfiguration)
        {
            base.LoadConfig(nodeConfiguration);
            XmlNode nodeMyNode = base.GetMyNode(nodeConfiguration);
            XmlNode nodeConfig = null;
            if (nodeMyNode != null)
            {
                nodeConfig = nodeMyNode.SelectSingleNode(ServersConfig.GetNodeName(_DisplayServerName));
            }

            LicenseStatus status;
            // If the stored text does not parse, TryParse leaves status at the enum's default
            // value, which need not be Unknown.
            Enum.TryParse(XmlDataHelper.ReadString(nodeConfig, "LastLicenseStatus", LicenseStatus.Unknown.ToString()), out status);
            _LastLicenseStatus = status;
            bool dontshow = XmlDataHelper.ReadBool(nodeConfig, "DontShowAgain", false);
            _DontShowAgain = dontshow;
            checkEditDontShowAgain.Checked = _DontShowAgain;

        }

        public override void SaveConfig(XmlNode nodeConfiguration)
        {
            base.SaveConfig(nodeConfiguration);
            XmlNode nodeMyNode = base.GetCreateMyNode(nodeConfiguration);

            // Reuses the server's child node if present, otherwise creates it under the form's own
            // node.
            XmlNode nodeConfig = nodeMyNode.SelectSingleNode(ServersConfig.GetNodeName(_DisplayServerName));
            if (nodeConfig == null)
            {
                nodeConfig = XmlDataHelper.GetCreateNode(nodeMyNode, ServersConfig.GetNodeName(_DisplayServerName));
            }
            int numUsers = 0;
            DateTime expires = DateTime.MinValue;
            DateTime maint = DateTime.MinValue;
            string message = string.Empty;

            _CurrentServerProperties.UserLockServer.TestLicenseKey(textEditLicenceKey.Text, out  numUsers, out  expires, out  maint, out  message);
            // The survey is launched only for a key that is neither BETA nor EVAL and whose
            // expiration date is later than 1899-12-30.
            if ((textEditLicenceKey.Text != "BETA") && (textEditLicenceKey.Text != "EVAL") && (expires > new DateTime(1899, 12, 30)))
            {
                
                  Global.LaunchPluginSurvey("UL_UPDATE_DEF_KEY");
            }

            // Written on every save, whatever the dialog result, so the next load compares against
            // this status.
            XmlDataHelper.WriteString(nodeConfig, "LastLicenseStatus", _CurrentServerProperties.LicenseStatus.ToString());
      
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Only an OK result stores the checkbox, so cancelling keeps the previously saved
                // choice.
                XmlDataHelper.WriteBool(nodeConfig, "DontShowAgain", checkEditDontShowAgain.Checked);
           }
        }

        private void DisplayLicense(string key)
        {
            int numUsers = 0;
            DateTime expires = DateTime.MinValue;
            DateTime maint = DateTime.MinValue;
            string message = string.Empty;
            bool licenseValid = false;

            // An empty or whitespace key skips the server test and falls into the invalid branch
            // with an empty message.
            if (!string.IsNullOrWhiteSpace(key))
            {
                licenseValid = _CurrentServerProperties.UserLockServer.TestLicenseKey(key, out numUsers, out maint, out expires, out message);
            }

            if (!licenseValid)
            {
                //License Invalid
                labelControlUsers.Text = Resources.DoubleDash;
                labelControlExpiration.Text = Resources.DoubleDash;
                labelControlExpiration.Appearance.Image = null;
                labelControlExpiration.ToolTip = string.Empty;
                labelControlMaintenance.Text = Resources.DoubleDash;
                labelControlMaintenance.Appearance.Image = null;
                labelControlMaintenance.ToolTip = string.Empty;
                pictureEditLicense.Visible = true;
                pictureEditLicense.Image = Resources.Error_Image;
                // With no message from the test, the tooltip falls back to the generic
                // invalid-license text.
                pictureEditLicense.ToolTip = string.IsNullOrWhiteSpace(message) ? Resources.InvalidLicense : message;
                // An invalid key never counts as a change, so ValidateData will not save it.
                _IsChanged = false;
            }
            else
            {
                //Valid License
                pictureEditLicense.Image = Resources.OK_Image;
                pictureEditLicense.ToolTip = "";
                // Retyping the original key after edits yields false again, so nothing is written.
                _IsChanged = key != _CurrentLicense;

                if (key == "EVAL")
                {
                    labelControlUsers.Text = Resources.Unlimited;
                    // EVAL always shows unlimited users and a fixed 30-day expiration, whatever
                    // the test returned.
                    labelControlExpiration.Text = string.Format("30 {0}", Resources.Days);
                    labelControlMaintenance.Text = string.Empty;
                }
                else if (key == "BETA")
                {
                    labelControlMaintenance.Text = string.Empty;
                    // A BETA key shows unlimited users until its expiration date; after that it
                    // shows 0 users, Expired, and an alert icon on the key.
                    if (DateTime.Now < expires)
                    {
                        labelControlUsers.Text = Resources.Unlimited;
                        labelControlExpiration.Text = expires.Equals(new DateTime(1899, 12, 30)) ? Resources.Unlimited : expires.ToString("d");
                        labelControlExpiration.Appearance.Image = null;
                        labelControlExpiration.ToolTip = "";
                    }
                    else
                    {
                        labelControlUsers.Text = "0";
                        labelControlExpiration.Text = Resources.Expired;
                        pictureEditLicense.Image = Resources.Alert_Image;
                        pictureEditLicense.ToolTip = string.Format("BETA {0}", Resources.Expired.ToLower());
                    }
                }
                else
                {
                    labelControlUsers.Text = numUsers.ToString();

                    // An expiration of exactly 1899-12-30 is displayed as Unlimited; otherwise a
                    // past date shows Expired with an error icon, and a future date shows the
                    // short date.
                    if (expires == new DateTime(1899, 12, 30))
                    {
                        labelControlExpiration.Text = Resources.Unlimited;
                        labelControlExpiration.Appearance.Image = null;
                        labelControlExpiration.ToolTip = "";
                    }
                    else
                    { if (expires < DateTime.Now)
                    {
                        labelControlExpiration.Text = Resources.Expired;
                        labelControlExpiration.Appearance.Image = Resources.Error_Image;
                        labelControlExpiration.ToolTip = Resources.License_Expired;
                    }
                    else
                    {
                        labelControlExpiration.Text = expires.ToString("d");
                        labelControlExpiration.Appearance.Image = null;
                        labelControlExpiration.ToolTip = "";


                    }
                    }

                    // A maintenance date at or before 1899-12-30 leaves the field blank. For
                    // example, a maintenance date last month shows that date with the alert icon
                    // and the maintenance-expired tooltip.
                    if (maint <= new DateTime(1899, 12, 30))
                    {
                        labelControlMaintenance.Text = string.Empty;
                        labelControlMaintenance.Appearance.Image = null;
                        labelControlMaintenance.ToolTip = "";
                    }
                    else
                    {
                        labelControlMaintenance.Text = maint.ToString("d");
                        labelControlMaintenance.Appearance.Image = (DateTime.Now < maint) ? null : Resources.Alert_Image;
                        labelControlMaintenance.ToolTip = (DateTime.Now < maint) ? "" : Resources.License_MaintenanceExpired;
                    }
                }
            }

        }

        private void textEditLicenceKey_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Uses the proposed value rather than the control's Text, so the display follows each
            // keystroke before it is committed.
            DisplayLicense(e.NewValue.ToString());
            // Needed because the valid branch of DisplayLicense does not make the picture visible
            // itself.
            pictureEditLicense.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls from the form's resources and attaches them to the inherited split
        /// container. The grid places captions in column 0 and values in column 1 for the key,
        /// users, expiration and maintenance rows, with the status picture beside the key.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseForm));
            this.labelControlLicenseStatus = new DevExpress.XtraEditors.LabelControl();
            this.checkEditDontShowAgain = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxInfo = new System.Windows.Forms.GroupBox();
            this.labelControlUsers = new DevExpress.XtraEditors.LabelControl();
            this.pictureEditLicense = new DevExpress.XtraEditors.PictureEdit();
            this.labelControlExpiration = new DevExpress.XtraEditors.LabelControl();
            this.labelControlMaintenance = new DevExpress.XtraEditors.LabelControl();
            this.labelControlMaint = new DevExpress.XtraEditors.LabelControl();
            this.labelControlExp = new DevExpress.XtraEditors.LabelControl();
            this.labelControlUserSessions = new DevExpress.XtraEditors.LabelControl();
            this.textEditLicenceKey = new DevExpress.XtraEditors.TextEdit();
            this.labelControlLicenceKey = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDontShowAgain.Properties)).BeginInit();
            this.groupBoxInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicenceKey.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel2.Controls.Add(this.labelControlLicenseStatus);
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxInfo);
            this.splitContainer1.Panel2.Controls.Add(this.checkEditDontShowAgain);
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
            this.panelControl1.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BorderColor")));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Appearance.Options.UseBorderColor = true;
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            // 
            // simpleButtonReset
            // 
            resources.ApplyResources(this.simpleButtonReset, "simpleButtonReset");
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            // 
            // labelControlLicenseStatus
            // 
            this.labelControlLicenseStatus.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlLicenseStatus.Appearance.Font")));
            resources.ApplyResources(this.labelControlLicenseStatus, "labelControlLicenseStatus");
            this.labelControlLicenseStatus.Name = "labelControlLicenseStatus";
            // 
            // checkEditDontShowAgain
            // 
            resources.ApplyResources(this.checkEditDontShowAgain, "checkEditDontShowAgain");
            this.checkEditDontShowAgain.Name = "checkEditDontShowAgain";
            this.checkEditDontShowAgain.Properties.Caption = resources.GetString("checkEditDontShowAgain.Properties.Caption");
            // 
            // groupBoxInfo
            // 
            this.groupBoxInfo.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBoxInfo, "groupBoxInfo");
            this.groupBoxInfo.Name = "groupBoxInfo";
            this.groupBoxInfo.TabStop = false;
            // 
            // labelControlUsers
            // 
            this.labelControlUsers.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlUsers.Appearance.Font")));
            resources.ApplyResources(this.labelControlUsers, "labelControlUsers");
            this.labelControlUsers.Name = "labelControlUsers";
            // 
            // pictureEditLicense
            // 
            resources.ApplyResources(this.pictureEditLicense, "pictureEditLicense");
            this.pictureEditLicense.Name = "pictureEditLicense";
            this.pictureEditLicense.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEditLicense.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            // 
            // labelControlExpiration
            // 
            this.labelControlExpiration.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlExpiration.Appearance.Font")));
            this.labelControlExpiration.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            resources.ApplyResources(this.labelControlExpiration, "labelControlExpiration");
            this.labelControlExpiration.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.labelControlExpiration.Name = "labelControlExpiration";
            // 
            // labelControlMaintenance
            // 
            this.labelControlMaintenance.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlMaintenance.Appearance.Font")));
            this.labelControlMaintenance.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            resources.ApplyResources(this.labelControlMaintenance, "labelControlMaintenance");
            this.labelControlMaintenance.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.labelControlMaintenance.Name = "labelControlMaintenance";
            // 
            // labelControlMaint
            // 
            resources.ApplyResources(this.labelControlMaint, "labelControlMaint");
            this.labelControlMaint.Name = "labelControlMaint";
            // 
            // labelControlExp
            // 
            resources.ApplyResources(this.labelControlExp, "labelControlExp");
            this.labelControlExp.Name = "labelControlExp";
            // 
            // labelControlUserSessions
            // 
            resources.ApplyResources(this.labelControlUserSessions, "labelControlUserSessions");
            this.labelControlUserSessions.Name = "labelControlUserSessions";
            // 
            // textEditLicenceKey
            // 
            resources.ApplyResources(this.textEditLicenceKey, "textEditLicenceKey");
            this.textEditLicenceKey.Name = "textEditLicenceKey";
            // 
            // labelControlLicenceKey
            // 
            resources.ApplyResources(this.labelControlLicenceKey, "labelControlLicenceKey");
            this.labelControlLicenceKey.Name = "labelControlLicenceKey";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pictureEditLicense, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControlMaintenance, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControlExpiration, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControlUsers, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.textEditLicenceKey, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControlMaint, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControlLicenceKey, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControlExp, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControlUserSessions, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // LicenseForm
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("LicenseForm.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LicenseForm";
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDontShowAgain.Properties)).EndInit();
            this.groupBoxInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLicense.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicenceKey.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
