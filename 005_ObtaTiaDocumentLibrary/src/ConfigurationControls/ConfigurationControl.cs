using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.DocumentLibrary.ConfigurationControls
{
    /// <summary>
    /// Base panel for option screens; subclasses override the load and save methods and raise
    /// change notifications to sibling panels.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Disposed by container")]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Is a typed control area")]
    [ToolboxItem(false)]
    public class ConfigurationControl : XtraUserControl
    {
        #region Members

        // Configuration change notifications
        private bool m_ReceiveNotifications;
        /// <summary>
        /// Both flags start false and are only stored here; they do not gate
        /// TriggerChangeNotification.
        /// </summary>
        private bool m_SendNotifications;

        /// <summary>
        /// Delegate method to send change notifications
        /// </summary>
        /// <param name="SourceItem">Property name on the config screen</param>
        /// <param name="configControl">Reference to the config control</param>
        /// <param name="param">Extra parameters to pass</param>
        public delegate void ChangeNotification(string SourceItem, ConfigurationControl configControl, object param);

        /// <summary>
        /// Member to hold notification method
        /// </summary>
        public ChangeNotification SendChangeNotification;

        // Grayed out
        protected bool m_Grayed;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        #endregion
        
        #region Constructors

        /// <summary>
        /// Base class validation runs before the designer layout is built.
        /// </summary>
        public ConfigurationControl()
        {
            ClassValidator.Validate();

            InitializeComponent();
            
            // Ignore notifications
            m_ReceiveNotifications = false;
            m_SendNotifications = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Receive notifications when things change elsewhere
        /// </summary>
        [Category("Configuration notifications"), Description("Receive notifications")]
        public bool ReceiveNotifications
        {
            get { return m_ReceiveNotifications; }
            set { m_ReceiveNotifications = value; }
        }

        /// <summary>
        /// Send notifications when things change here
        /// </summary>
        [Category("Configuration notifications"), Description("Send notifications")]
        public bool SendNotifications
        {
            get { return m_SendNotifications; }
            set { m_SendNotifications = value; }
        }

        #endregion
        
        #region Methods
        
        /// <summary>
        /// Restore last configuration setting
        /// </summary>
        public virtual void LoadConfig(XmlNode xmlConfiguration)
        {
        }
        
        /// <summary>
        /// Store config settings
        /// </summary>
        public virtual void SaveConfig(XmlNode xmlConfiguration)
        {
        }

        /// <summary>
        /// Restore last configuration setting
        /// </summary>
        public virtual void LoadConfig(DocumentConfiguration configuration)
        {
        }

        /// <summary>
        /// Store config settings
        /// </summary>
        public virtual void SaveConfig(DocumentConfiguration configuration)
        {
        }

        /// <summary>
        /// Get this config control's node and if it doesn't exist then create it
        /// </summary>
        public XmlNode GetCreateMyNode(XmlNode parentNode)
        {
            // The node is keyed by the control's Name, so renaming a control moves its saved
            // settings to a different element.
            return XmlDataHelper.GetCreateNode(parentNode, Name);
        }

        /// <summary>
        /// Get this config control's node
        /// </summary>
        public XmlNode GetMyNode(XmlNode parentNode)
        {
            // Unlike GetCreateMyNode, this returns null when the node is absent, and callers must
            // handle that.
            return parentNode.SelectSingleNode(Name);
        }

        /// <summary>
        /// Receive change notification of configuration change that will affect this control
        /// </summary>
        public virtual void ReceiveChangeNotification(string SourceItem, ConfigurationControl configControl, object param)
        {
            // Ignore
        }

        /// <summary>
        /// Call this from config controls to trigger change events to notify other config controls
        /// </summary>
        protected void TriggerChangeNotification()
        {
            // Forwards a null param, so receivers must accept null as the extra value.
            TriggerChangeNotification(null);
        }

        /// <summary>
        /// Call this from config controls to trigger change events to notify other config controls
        /// </summary>
        /// <param name="param">Extra parameters to pass</param>
        protected void TriggerChangeNotification(object param)
        {
            // Exceptions thrown by any subscriber are caught and displayed rather than passed on
            // to the control that raised the change.
            try
            {
                // With no handler attached the notification is silently dropped.
                if (SendChangeNotification != null)
                {
                    // The sender is identified by its Name, which receivers use as the source
                    // item.
                    SendChangeNotification(Name, this, param);
                }
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        #endregion

        #region Grayed out (for themed migration)

        /// <summary>
        /// Are settings on this config page grayed out?
        /// </summary>
        [DefaultValue(false)]
        public virtual bool Grayed
        {
            // The base class only stores the flag; subclasses that override it decide how their
            // editors respond.
            get { return m_Grayed; }
            set { m_Grayed = value; }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is only created if the designer adds components to it, so it may still
            // be null here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ConfigurationControl
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "ConfigurationControl";
            this.Size = new Size(127, 102);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
