/*
 * Edits e-mail notification settings: To, Cc, Bcc and Subject text fields, plus checkboxes named
 * SendEmail and ClearList. SendEmail starts unchecked, and its change handler grays or enables the
 * four text fields together. The constructor replaces the designer's literal subject with a
 * resource string formatted with the application name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentConfigurations.Properties;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using System.Runtime.CompilerServices;

namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    using System.Runtime.CompilerServices;
    using ObtaTia.DocumentLibrary;
    using ObtaTia.Support;

    [ToolboxItem(false)]
    // ReSharper disable once RedundantNameQualifier
    public class EmailNotificationSection : ObtaTia.DocumentLibrary.ConfigurationControls.ConfigurationSection
    {
        private IContainer components;
        private CheckBoxConfig bccCheckBoxConfig;
        private CheckBoxConfig ccCheckBoxConfig1;
        private CheckValueConfig toCheckValueConfig;
        private CheckValueConfig bccCheckValueConfig;
        private CheckValueConfig ccCheckValueConfig;
        private CheckValueConfig subjectCheckValueConfig;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmailNotificationSection()
        {
            Support.DetectLicense.CheckLicense();

            // The subject default must be set after InitializeComponent, because the designer code
            // assigns its own literal subject and would otherwise overwrite this one.
            this.InitializeComponent();

            // set default
            this.subjectCheckValueConfig.TextValue = string.Format(Resources.ApplicationDocuments, Global.ApplicationName);
            base.IsReady = false;
        }
        #region Private method
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ccCheckBoxConfig1_OnChanged(object sender, EventArgs e)
        {
            // Grayed is the inverse of the SendEmail checkbox: checking it sets Grayed to false on
            // all four fields, and unchecking it grays them again, matching their designer default
            // of true.
            this.toCheckValueConfig.Grayed = !this.ccCheckBoxConfig1.Checked;
            this.bccCheckValueConfig.Grayed = !this.ccCheckBoxConfig1.Checked;
            this.ccCheckValueConfig.Grayed = !this.ccCheckBoxConfig1.Checked;
            this.subjectCheckValueConfig.Grayed = !this.ccCheckBoxConfig1.Checked;
        }
        #endregion
        #region Protected method
       [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing )
          {
          // The container is disposed only during an explicit Dispose and only if it exists;
          // base.Dispose always runs.
          if ((disposing) && (this.components != null)) {
            this.components.Dispose();

          }

          base.Dispose(disposing);
        }
        #endregion

        #region Component designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailNotificationSection));
            this.bccCheckValueConfig = new CheckValueConfig();
            this.ccCheckValueConfig = new CheckValueConfig();
            this.toCheckValueConfig = new CheckValueConfig();
            this.bccCheckBoxConfig = new CheckBoxConfig();
            this.ccCheckBoxConfig1 = new CheckBoxConfig();
            this.subjectCheckValueConfig = new CheckValueConfig();
            this.SuspendLayout();
            // 
            // Bcc
            // 
            resources.ApplyResources(this.bccCheckValueConfig, "Bcc");
            this.bccCheckValueConfig.BrowseButton = false;
            this.bccCheckValueConfig.CheckBox = false;
            this.bccCheckValueConfig.Checked = true;
            this.bccCheckValueConfig.ComboBox = true;
            this.bccCheckValueConfig.Grayed = true;
            this.bccCheckValueConfig.MaximumSize = new System.Drawing.Size(900, 200);
            this.bccCheckValueConfig.MultiLine = false;
            this.bccCheckValueConfig.Name = "Bcc";
            this.bccCheckValueConfig.ParentDisplayName = null;
            this.bccCheckValueConfig.ReceiveNotifications = false;
            this.bccCheckValueConfig.SendNotifications = false;
            this.bccCheckValueConfig.TextValue = "";
            this.bccCheckValueConfig.UseInternalValue = false;
            this.bccCheckValueConfig.ValueType = System.TypeCode.String;
            // 
            // Cc
            // 
            resources.ApplyResources(this.ccCheckValueConfig, "Cc");
            this.ccCheckValueConfig.BrowseButton = false;
            this.ccCheckValueConfig.CheckBox = false;
            this.ccCheckValueConfig.Checked = true;
            this.ccCheckValueConfig.ComboBox = true;
            this.ccCheckValueConfig.Grayed = true;
            this.ccCheckValueConfig.MaximumSize = new System.Drawing.Size(900, 200);
            this.ccCheckValueConfig.MultiLine = false;
            this.ccCheckValueConfig.Name = "Cc";
            this.ccCheckValueConfig.ParentDisplayName = null;
            this.ccCheckValueConfig.ReceiveNotifications = false;
            this.ccCheckValueConfig.SendNotifications = false;
            this.ccCheckValueConfig.TextValue = "";
            this.ccCheckValueConfig.UseInternalValue = false;
            this.ccCheckValueConfig.ValueType = System.TypeCode.String;
            // 
            // To
            // 
            resources.ApplyResources(this.toCheckValueConfig, "To");
            this.toCheckValueConfig.BrowseButton = false;
            this.toCheckValueConfig.CheckBox = false;
            this.toCheckValueConfig.Checked = true;
            this.toCheckValueConfig.ComboBox = true;
            this.toCheckValueConfig.Grayed = true;
            this.toCheckValueConfig.MaximumSize = new System.Drawing.Size(900, 200);
            this.toCheckValueConfig.MultiLine = false;
            this.toCheckValueConfig.Name = "To";
            this.toCheckValueConfig.ParentDisplayName = null;
            this.toCheckValueConfig.ReceiveNotifications = false;
            this.toCheckValueConfig.SendNotifications = false;
            this.toCheckValueConfig.TextValue = "";
            this.toCheckValueConfig.UseInternalValue = false;
            this.toCheckValueConfig.ValueType = System.TypeCode.String;
            // 
            // ClearList
            // 
            this.bccCheckBoxConfig.CheckBox = true;
            resources.ApplyResources(this.bccCheckBoxConfig, "ClearList");
            this.bccCheckBoxConfig.Checked = true;
            this.bccCheckBoxConfig.MaximumSize = new System.Drawing.Size(500, 200);
            this.bccCheckBoxConfig.Name = "ClearList";
            this.bccCheckBoxConfig.ParentDisplayName = null;
            this.bccCheckBoxConfig.ReceiveNotifications = false;
            this.bccCheckBoxConfig.SendNotifications = false;
            // 
            // SendEmail
            // 
            this.ccCheckBoxConfig1.CheckBox = true;
            resources.ApplyResources(this.ccCheckBoxConfig1, "SendEmail");
            this.ccCheckBoxConfig1.Checked = false;
            this.ccCheckBoxConfig1.MaximumSize = new System.Drawing.Size(500, 200);
            this.ccCheckBoxConfig1.Name = "SendEmail";
            this.ccCheckBoxConfig1.ParentDisplayName = null;
            this.ccCheckBoxConfig1.ReceiveNotifications = false;
            this.ccCheckBoxConfig1.SendNotifications = false;
            this.ccCheckBoxConfig1.OnChanged += new System.EventHandler(this.ccCheckBoxConfig1_OnChanged);
            // 
            // Subject
            // 
            resources.ApplyResources(this.subjectCheckValueConfig, "Subject");
            this.subjectCheckValueConfig.BrowseButton = false;
            this.subjectCheckValueConfig.CheckBox = false;
            this.subjectCheckValueConfig.Checked = true;
            this.subjectCheckValueConfig.ComboBox = true;
            this.subjectCheckValueConfig.Grayed = true;
            this.subjectCheckValueConfig.MaximumSize = new System.Drawing.Size(900, 200);
            this.subjectCheckValueConfig.MultiLine = false;
            this.subjectCheckValueConfig.Name = "Subject";
            this.subjectCheckValueConfig.ParentDisplayName = null;
            this.subjectCheckValueConfig.ReceiveNotifications = false;
            this.subjectCheckValueConfig.SendNotifications = false;
            this.subjectCheckValueConfig.TextValue = "Documents WinReporter";
            this.subjectCheckValueConfig.UseInternalValue = false;
            this.subjectCheckValueConfig.ValueType = System.TypeCode.String;
            // 
            // EmailNotificationSection
            // 
            resources.ApplyResources(this, "$this");
            this.ContextMenuStrip = null;
            this.Controls.Add(this.subjectCheckValueConfig);
            this.Controls.Add(this.bccCheckValueConfig);
            this.Controls.Add(this.ccCheckValueConfig);
            this.Controls.Add(this.toCheckValueConfig);
            this.Controls.Add(this.bccCheckBoxConfig);
            this.Controls.Add(this.ccCheckBoxConfig1);
            this.Name = "EmailNotificationSection";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
