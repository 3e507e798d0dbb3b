/*
 * A configuration panel hosts ConfigurationItem controls, walks its control tree to load, save,
 * gray or check them all, and relays change notifications between its items and a parent. Load
 * reads either the section's XML node or, when a profile node exists, that child node. Save writes
 * to the section node and then again to the profile node. InitNotification with a parent must run
 * before UninitNotification, which undoes the same wiring. IsReady and IsModified raise
 * parameterless notifications, and graying makes both read true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.DocumentLibrary.ConfigurationControls
{
    [ToolboxItem(false)]
    public partial class ConfigurationSection : ConfigurationControl
    {
        /// <summary>
        /// When not empty, names a child node of the section's XML node: loading prefers that node,
        /// and saving writes to it as well as to the section node.
        /// </summary>
        protected string _Profile;

        /// <summary>
        /// Pairs an arbitrary object with a condition string; the one-argument constructor leaves
        /// ListItem null.
        /// </summary>
        public class ConditionListItem
        {
            public object ListItem;
            public string Condition;

            public ConditionListItem(string condition)
                : this(null, condition)
            {
            }

            public ConditionListItem(object listItem, string condition)
            {
                Condition = string.Empty;

                ListItem = listItem;
                Condition = condition;
            }
        }

        /// <summary>
        /// Holds the parent receive handler passed to InitNotification so UninitNotification can
        /// remove it; null means the section is not wired, which makes UninitNotification a no-op.
        /// </summary>
        private ConfigurationControl.ChangeNotification tmpRecChangeNotification;
        /// <summary>
        /// Multicast of child receive handlers; ReceiveChangeNotification forwards each incoming
        /// notice to all of them.
        /// </summary>
        private ConfigurationControl.ChangeNotification localRecChangeNotification;

        public string DisplayName;

        public ConfigurationSection()
        {
            // The section starts ready; _IsModified starts false, so the IsModified assignment
            // below goes through its setter while the notification fields are still null, and no
            // handler is called.
            _Profile = string.Empty;
            _IsReady = true;

            InitializeComponent();

            if (System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                // Font sizes are 14.25, 12, 11 bold and 9.75 points in the DevExpress default
                // family; they are applied only at run time, not in the designer.
                styleControllerSection.Appearance.Font = new Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 14.25f);
                styleControllerMedium.Appearance.Font = new Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 12f);
                styleControllerTitle.Appearance.Font = new Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 11f, FontStyle.Bold);
                styleControllerNormal.Appearance.Font = new Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 9.75f);
            }
            
            IsModified = true;
        }

        public ConfigurationSection(string profile)
            : this()
        {
            _Profile = profile;
        }

        /// <summary>
        /// Looks only at direct children that are ConfigurationControl, unlike the parent-taking
        /// overload, which searches nested controls for ConfigurationItem.
        /// </summary>
        public void InitNotification()
        {
            foreach (Control c in Controls)
            {
                ConfigurationControl cc = c as ConfigurationControl;
                if (cc != null)
                {
                    if (cc.ReceiveNotifications)
                    {
                        localRecChangeNotification += cc.ReceiveChangeNotification;
                    }

                    if (cc.SendNotifications)
                    {
                        // Adds the section's send delegate as it stands now; because delegates are
                        // immutable, handlers added to the section later do not reach this child.
                        cc.SendChangeNotification += SendChangeNotification;
                    }
                }
            }
        }

        protected void ApplyOperationToConfigControls(ConfigurationControlOperation operation)
        {
            ApplyOperationToConfigControls(this, operation);
        }

        protected void ApplyOperationToConfigControls(Control parent, ConfigurationControlOperation operation)
        {
            ApplyOperationToConfigControls(parent, operation, null);
        }

        /// <summary>
        /// A ConfigurationItem receives the operation and its own children are not searched; any
        /// other control is descended into, so an item inside a panel inside a group box is still
        /// reached.
        /// </summary>
        protected void ApplyOperationToConfigControls(Control parent, ConfigurationControlOperation operation, object param)
        {
            foreach (Control c in parent.Controls)
            {
                ConfigurationItem cc = c as ConfigurationItem;
                if (cc != null)
                {
                    operation(cc, param);
                    continue;
                }

                ApplyOperationToConfigControls(c, operation, param);
            }
        }

        /// <summary>
        /// The ref parameter is needed because += on a delegate builds a new instance, and without
        /// ref only a local copy of the parent's delegate would change.
        /// </summary>
        public void InitNotification(ConfigurationControl.ChangeNotification parentReceiveChangeNotification, ref ConfigurationControl.ChangeNotification parentSendChangeNotification)
        {
            tmpRecChangeNotification = parentReceiveChangeNotification;

            if (SendNotifications)
            {
                SendChangeNotification += parentReceiveChangeNotification;
            }

            // When either flag is off, the section's own sends loop back into its receive handler,
            // so sibling items still hear each other; when both are on, it receives only through
            // parentSendChangeNotification.
            if (!SendNotifications || !ReceiveNotifications)
            {
                SendChangeNotification += ReceiveChangeNotification;
            }

            if (ReceiveNotifications)
            {
                parentSendChangeNotification += this.ReceiveChangeNotification;
            }

            // Children are wired after the section's own delegate is set up, so each child's send
            // event gets the section's full send list built by the steps above.
            this.ApplyOperationToConfigControls(this, delegate(ConfigurationItem e, object f)
            {
                if (e.ReceiveNotifications)
                {
                    localRecChangeNotification += e.ReceiveChangeNotification;
                }

                if (e.SendNotifications)
                {
                    e.SendChangeNotification += SendChangeNotification;
                }

                e.ParentDisplayName = this.DisplayName;
            });
        }

        /// <summary>
        /// Undoes InitNotification; the check below also makes a second call, or a call without a
        /// prior Init, return at once.
        /// </summary>
        public void UninitNotification(ref ConfigurationControl.ChangeNotification parentSendChangeNotification)
        {
            if (tmpRecChangeNotification == null)
            {
                return;
            }

            // Children are unwired first, while the section's send delegate still has the same
            // invocation list it had when they were wired, so the removals match what was added.
            this.ApplyOperationToConfigControls(this, delegate(ConfigurationItem e, object f)
            {
                if (e.ReceiveNotifications)
                {
                    localRecChangeNotification -= e.ReceiveChangeNotification;
                }

                if (e.SendNotifications)
                {
                    e.SendChangeNotification -= SendChangeNotification;
                }
            });

            if (SendNotifications)
            {
                SendChangeNotification -= tmpRecChangeNotification;
            }

            if (!SendNotifications || !ReceiveNotifications)
            {
                SendChangeNotification -= ReceiveChangeNotification;
            }

            if (ReceiveNotifications)
            {
                parentSendChangeNotification -= this.ReceiveChangeNotification;
            }

            tmpRecChangeNotification = null;
        }

        /// <summary>
        /// Both out nodes are discarded; derived sections can call the protected overloads to get
        /// them.
        /// </summary>
        public override void LoadConfig(XmlNode xmlConfiguration)
        {
            XmlNode configSectionNode;
            LoadConfig(xmlConfiguration, out configSectionNode);
        }

        protected void LoadConfig(XmlNode xmlConfiguration, out XmlNode configSectionNode)
        {
            XmlNode configProfileNode;
            LoadConfig(xmlConfiguration, out configSectionNode, out configProfileNode);
        }

        protected void LoadConfig(XmlNode xmlConfiguration, out XmlNode configSectionNode, out XmlNode configProfileNode)
        {
            configProfileNode = null;

            // When the section has no node, nothing is loaded and both out values stay null.
            configSectionNode = GetMyNode(xmlConfiguration);

            if (configSectionNode != null)
            {
                if (_Profile != string.Empty)
                {
                    configProfileNode = configSectionNode.SelectSingleNode(_Profile);
                }

                // Example: with _Profile "Draft" and a Draft child present, items load from it;
                // without that child they load from the section node. Parameters of any other type
                // are ignored.
                ApplyOperationToConfigControls(this, delegate(ConfigurationItem e, object f)
                {
                    if (f is XmlNode)
                    {
                        e.LoadItem((XmlNode)f);
                    }
                    else if (f is DocumentConfiguration)
                    {
                        e.LoadItem((DocumentConfiguration)f);
                    }
                }, configProfileNode != null ? (object)configProfileNode : (object)configSectionNode);
            }
        }

        /// <summary>
        /// _Loading is true only while the items load, so code that checks it can tell load-time
        /// changes from user edits; OnLoaded runs after it is cleared.
        /// </summary>
        public void LoadSection(XmlNode xmlConfiguration)
        {
            _Loading = true;
            this.LoadConfig(xmlConfiguration);
            _Loading = false;
            OnLoaded();
        }

        /// <summary>
        /// Uses the DocumentConfiguration overload, which passes the configuration straight to
        /// every item with no node or profile lookup.
        /// </summary>
        public void LoadSection(DocumentConfiguration config)
        {
            _Loading = true;
            this.LoadConfig(config);
            _Loading = false;
            OnLoaded();
        }

        /// <summary>
        /// Empty hook for derived sections, called after each LoadSection.
        /// </summary>
        protected virtual void OnLoaded()
        {
        }

        public override void SaveConfig(XmlNode xmlConfiguration)
        {
            XmlNode configSectionNode;
            SaveConfig(xmlConfiguration, out configSectionNode);
        }

        protected void SaveConfig(XmlNode xmlConfiguration, out XmlNode configSectionNode)
        {
            XmlNode configProfileNode;
            SaveConfig(xmlConfiguration, out configSectionNode, out configProfileNode);
        }

        protected void SaveConfig(XmlNode xmlConfiguration, out XmlNode configSectionNode, out XmlNode configProfileNode)
        {
            // Unlike loading, the section node is created if missing, and every item saves into it
            // first.
            configSectionNode = GetCreateMyNode(xmlConfiguration);

            ApplyOperationToConfigControls(this, delegate(ConfigurationItem e, object f)
            {
                if (f is XmlNode)
                {
                    e.SaveItem((XmlNode)f);
                }
                else if (f is DocumentConfiguration)
                {
                    e.SaveItem((DocumentConfiguration)f);
                }
            }, configSectionNode);

            configProfileNode = null;

            // With a non-empty profile, the profile node is got or created and every item saves
            // the same values a second time into it.
            if (configSectionNode != null)
            {
                if (_Profile != string.Empty)
                {
                    configProfileNode = XmlDataHelper.GetCreateNode(configSectionNode, _Profile);
                }
            }

            if (configProfileNode != null)
            {
                ApplyOperationToConfigControls(this, delegate(ConfigurationItem e, object f)
                {
                    if (f is XmlNode)
                    {
                        e.SaveItem((XmlNode)f);
                    }
                    else if (f is DocumentConfiguration)
                    {
                        e.SaveItem((DocumentConfiguration)f);
                    }
                }, configProfileNode);
            }
        }

        /// <summary>
        /// Empty hook for derived sections.
        /// </summary>
        public virtual void SaveChilds(XmlNode xmlConfiguration)
        {
        }

        public override void LoadConfig(DocumentConfiguration configuration)
        {
            ApplyOperationToConfigControls(this, delegate(ConfigurationItem e, object f)
            {
                if (f is XmlNode)
                {
                    e.LoadItem((XmlNode)f);
                }
                else if (f is DocumentConfiguration)
                {
                    e.LoadItem((DocumentConfiguration)f);
                }
            }, configuration);
        }

        public override void SaveConfig(DocumentConfiguration configuration)
        {
            ApplyOperationToConfigControls(this, delegate(ConfigurationItem e, object f)
            {
                if (f is XmlNode)
                {
                    e.SaveItem((XmlNode)f);
                }
                else if (f is DocumentConfiguration)
                {
                    e.SaveItem((DocumentConfiguration)f);
                }
            }, configuration);
        }

        /// <summary>
        /// Does nothing when no child receive handler has been registered.
        /// </summary>
        public override void ReceiveChangeNotification(string SourceItem, ConfigurationControl configControl, object param)
        {
            if (localRecChangeNotification != null)
            {
                localRecChangeNotification(SourceItem, configControl, param);
            }
        }

        #region SelectCheckBox
        /// <summary>
        /// Static, so all sections share these counts; each counting walk resets them first.
        /// </summary>
        private static int Counter, UnCounter;

        /// <summary>
        /// Counts only items whose CheckBox property is true; an item that is a CheckBoxValueBase
        /// with CheckBox false still gets the CheckBoxConfigBase test.
        /// </summary>
        private void checkForSelected(ConfigurationItem e, object f)
        {
            CheckBoxValueBase cb1 = e as CheckBoxValueBase;
            if (cb1 != null && cb1.CheckBox)
            {
                if (cb1.Checked) Counter++;
                else UnCounter++;

                return;
            }

            CheckBoxConfigBase cb2 = e as CheckBoxConfigBase;
            if (cb2 != null && cb2.CheckBox)
            {
                if (cb2.Checked) Counter++;
                else UnCounter++;
            }
        }

        /// <summary>
        /// Returns early once the Load handler has removed the menu. Example: 3 checked and 0
        /// unchecked boxes disable Select all and enable Unselect all.
        /// </summary>
        private void applyCheckChangeContexMenu()
        {
            if (this.ContextMenuStrip == null)
            {
                return;
            }

            Counter = 0;
            UnCounter = 0;
            ApplyOperationToConfigControls(this, checkForSelected);

            selectAllToolStripMenuItem.Enabled = UnCounter != 0;
            unselectAllToolStripMenuItem.Enabled = Counter != 0;
        }

        /// <summary>
        /// The parameter must be a boolean; unlike the count, the CheckBox property is not tested
        /// before setting Checked.
        /// </summary>
        private void setChecked(ConfigurationItem e, object f)
        {
            bool bSet = (bool)f;
            CheckBoxValueBase cb1 = e as CheckBoxValueBase;
            if (cb1 != null)
            {
                cb1.Checked = bSet;
                return;
            }

            CheckBoxConfigBase cb2 = e as CheckBoxConfigBase;
            if (cb2 != null)
                cb2.Checked = bSet;
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyOperationToConfigControls(this, setChecked, true);
        }

        private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyOperationToConfigControls(this, setChecked, false);
        }

        private void contextMenuStripSelectCheckBox_Opening(object sender, CancelEventArgs e)
        {
            applyCheckChangeContexMenu();
        }
        #endregion

        /// <summary>
        /// Reads true while grayed whatever _IsReady holds; the setter notifies only on a real
        /// change and not while grayed.
        /// </summary>
        public bool IsReady
        {
            get
            {
                return _IsReady || m_Grayed;
            }
            set
            {
                if (value != _IsReady)
                {
                    _IsReady = value;

                    if (!m_Grayed)
                    {
                        SendReadyNotification();
                    }
                }
            }
        }

        protected bool _IsReady;
        public ReadyNotification IsReadyNotification;
        protected void SendReadyNotification()
        {
            if (IsReadyNotification != null)
            {
                IsReadyNotification();
            }
        }

        /// <summary>
        /// A section with no counted check boxes drops its context menu, so the select-all entries
        /// never appear for it.
        /// </summary>
        private void ConfigurationSection_Load(object sender, EventArgs e)
        {
            Counter = 0; UnCounter = 0;
            ApplyOperationToConfigControls(this, checkForSelected);

            if (UnCounter == 0 && Counter == 0)
            {
                this.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// The param given to ApplyOperationToConfigControls is handed unchanged to each item.
        /// </summary>
        protected delegate void ConfigurationControlOperation(ConfigurationItem configControl, object param);

        public bool IsModified
        {
            get
            {
                // Like IsReady, reads true while grayed.
                return _IsModified || m_Grayed;
            }
            set
            {
                if (value != _IsModified)
                {
                    _IsModified = value;

                    if (!m_Grayed)
                    {
                        // This sends the modified notice, and the ready notice too, since the
                        // document's readiness also depends on IsModified.
                        SendModifiedNotification();
                        SendReadyNotification();
                    }
                }
            }
        }

        protected bool _IsModified;
        public ModifiedNotification IsModifiedNotification;
        protected void SendModifiedNotification()
        {
            if (IsModifiedNotification != null)
            {
                IsModifiedNotification();
            }
        }

        protected bool _Loading;

        public virtual void NotifyStarted()
        {
        }

        public virtual void NotifyDone(object sender)
        {
        }

        public override bool Grayed
        {
            get
            {
                return m_Grayed;
            }
            set
            {
                // Setting the same value returns before any item is touched or any notice is sent.
                if (m_Grayed == value)
                {
                    return;
                }

                m_Grayed = value;

                // Every ConfigurationItem found in the tree is grayed or ungrayed along with the
                // section.
                ApplyOperationToConfigControls(this, delegate(ConfigurationItem e, object f)
                {
                    e.Grayed = (bool)f;
                }, value);

                // IsReady depends on m_Grayed, so an unready section's reported readiness flips
                // here. Example: _IsReady false and graying on turns IsReady from false to true,
                // and listeners are told.
                if (!_IsReady)
                {
                    SendReadyNotification();
                }
            }
        }

        /// <summary>
        /// Carries no arguments; listeners must read IsReady or IsModified themselves.
        /// </summary>
        public delegate void ReadyNotification();

        public delegate void ModifiedNotification();
    }
}
