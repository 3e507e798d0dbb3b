#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraTabbedMdi;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Xml;
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;
using System.ComponentModel;
using System.Diagnostics;

#endregion

namespace ObtaTia.DocumentLibrary.DocumentForms
{
    #region DocumentForm Class

    /// <summary>
    /// Implements IMessageFilter through PreFilterMessage, which the constructor registers and
    /// OnHandleDestroyed removes; NotifyProgress is the public entry point a worker uses to report
    /// progress.
    /// </summary>
    public class DocumentForm : XtraForm, IProgress, IMessageFilter
    {
        #region Constants

        /// <summary>
        /// Signature of NotifyCompleted. AddSection subscribes each section's NotifyDone to it and
        /// SaveAndUnInitSection unsubscribes it, so the multicast list follows the set of live
        /// sections.
        /// </summary>
        public delegate void DoneNotification(object sender);

        /// <summary>
        /// Signature used to marshal calls onto the UI thread with Invoke. ThreadFunction passes 0
        /// with no data on success, or 1 with the exception as data. NotifyProgress forwards
        /// whatever code and data the worker supplies to ProcessNotification.
        /// </summary>
        public delegate void ProgressNotification(int message, object sender, object data);

        #endregion //Constants

        #region Enums

        /// <summary>
        /// Chosen through FormViewMode, whose setter maps each value to the splitter's panel
        /// visibility. The configuration nav bar sits in Panel2, so ConfigOnly shows Panel2 and
        /// DocOnly shows Panel1.
        /// </summary>
        public enum ViewMode
        {
            ConfigAndDoc,
            ConfigOnly,
            DocOnly
        }

        #endregion //Enums

        #region Public Fields

        /// <summary>
        /// Optional link supplied from outside; when it is set, ReadyNotification gives it the same
        /// enabled state as the launch button.
        /// </summary>
        public NavBarItem _ApplyLink;
        /// <summary>
        /// Optional. When set, ReadyNotification enables it if the sections are ready or nothing
        /// has been modified, and then also toggles _GroupMissingParameters, so that group has to
        /// be set whenever this link is.
        /// </summary>
        public NavBarItem _OKLink;
        /// <summary>
        /// Shown exactly when _OKLink is disabled, that is, when some section is modified but the
        /// document is not ready.
        /// </summary>
        public NavBarGroup _GroupMissingParameters;
        public DoneNotification NotifyCompleted;

        #endregion //Public Fields

        #region Protected Fields

        /// <summary>
        /// Splitter position to restore later. It starts at 200, the constructor replaces it with
        /// the splitter's designed position, and it then follows user moves but not moves made
        /// through the SplitterPosition setter.
        /// </summary>
        protected int _SplitterPositionBackup = 200;

        #endregion //Protected Fields

        #region Static Fields

        /// <summary>
        /// Static, so all forms share it. It is true while a history or breadcrumb click is
        /// changing the tree selection; during that time SetPopupMenuNavigation leaves the history
        /// list alone and only refreshes the buttons and the breadcrumb.
        /// </summary>
        private static bool m_bInMenuItemCall;
        /// <summary>
        /// Image index that marks the active history entry. GetActiveDocIndex searches for this
        /// value, while ExecuteDocument and barButtonItemDocument_ItemClick write the literal 8, so
        /// the two must stay equal.
        /// </summary>
        private int m_activeDocIndex = 8;
        /// <summary>
        /// MergeOrder given to each new breadcrumb button. It grows by one per button built and is
        /// never reset, so every button gets a larger value than the ones built before it.
        /// </summary>
        private int m_displayOrder = 3;
        /// <summary>
        /// Breadcrumb buttons currently on the shared bar manager, keyed by tree node key. Because
        /// the dictionary is static, one set exists for all forms. SetPopupMenuNavigation removes
        /// and rebuilds them, and the configuration form removes them when its handle is destroyed.
        /// </summary>
        private static Dictionary<string, BarButtonItem> m_dictionaryOfBarButtonItems = new Dictionary<string, BarButtonItem>();
        /// <summary>
        /// Static count of grid views best-fitted since the last reset. Each new form's constructor
        /// resets it to 0, and GridViewBestFitColumns compares it with GridViewNumberToInit.
        /// </summary>
        private static int m_documentExecutionIndex;
        /// <summary>
        /// Last section created by AddSection; it is cleared when the handle is destroyed.
        /// </summary>
        private Control m_newConfigurationSection;
        /// <summary>
        /// True only inside the SplitterPosition setter, so the SplitterMoved handler leaves the
        /// backup unchanged.
        /// </summary>
        private bool m_splitterChanged;

        #endregion //Static Fields

        #region Instance Fields

        /// <summary>
        /// Head of the change-notification chain. Each section's InitNotification receives it by
        /// reference to add itself, UninitNotification removes it, and NotifyMeAboutChange invokes
        /// whatever remains.
        /// </summary>
        private ConfigurationControl.ChangeNotification m_changeNotification;
        protected DocumentConfiguration m_DocConfig;
        private ViewMode m_eViewMode;
        protected XtraTabbedMdiManager _MdiManager;
        /// <summary>
        /// Path of the XML file behind ConfigurationNode. An empty value means no file, which
        /// IsConfigFile reports.
        /// </summary>
        protected string _ConfigurationFile = string.Empty;
        /// <summary>
        /// Element path below the Configuration root that ConfigurationNode selects; an empty value
        /// selects the root itself.
        /// </summary>
        protected string _ConfigurationPath = string.Empty;
        /// <summary>
        /// When non-null, ConfigurationNode returns this node instead of anything read from the
        /// file.
        /// </summary>
        private XmlNode m_xmlConfigurationNode;
        /// <summary>
        /// Worker created by Start; IsBusy, Abort and the closing handler all read it.
        /// </summary>
        protected Thread _WorkerThread;
        /// <summary>
        /// Set when the user cancels while closing. From then on, neither ThreadFunction nor
        /// NotifyProgress marshals anything to the UI thread.
        /// </summary>
        private bool m_bCancel;
        /// <summary>
        /// Starts true so IsBusy is false before the first Start. Start clears it, and
        /// ThreadFunction sets it again after Execute returns normally.
        /// </summary>
        private bool m_bCompleted = true;
        /// <summary>
        /// Cleared when closing could not stop the worker within the wait.
        /// </summary>
        protected bool AllowDispose = true;
        private IContainer components;
        protected SplitContainerControl splitContainerControlDoc;
        /// <summary>
        /// Holds one ControlContainer group per configuration section. The code below assumes the
        /// section is the first control in each group's container.
        /// </summary>
        protected NavBarControl navBarControl1;
        /// <summary>
        /// History list shown from barButtonItemHistory. Index 0 is the newest entry, and the
        /// active entry carries image index m_activeDocIndex.
        /// </summary>
        private PopupMenu popupMenuNavigationReport;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem barButtonItemDisplay;
        private BarButtonItem barButtonItemSave;
        private Bar bar2;
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonLaunch;
        private Bar bar3;
        protected BarStaticItem barStaticItemDocumentName;
        protected BarStaticItem barStaticItemMode;
        protected BarStaticItem barStaticItemStats;
        /// <summary>
        /// Its bar name is NavigationReport, the same name BarButtonAddBarManagerPopUp looks up on
        /// the shared bar manager. The bar is created hidden.
        /// </summary>
        private Bar barNavigationReport;
        private BarButtonItem barButtonItemPrevious;
        private BarButtonItem barButtonItemNext;
        private BarButtonItem barButtonItemHistory;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ImageCollection images;
        private BarButtonItem barButtonMenuItemSave;
        private BarSubItem barSubItemAction;
        private PopupMenu popupMenuAction;
        private PopupMenu popupMenuSave;
        private BarSubItem barSubItemTools;
        private BarButtonItem barButtonMenuItemSchedule;
        protected StyleController styleControllerBold;
        protected StyleController styleControllerBig;
        protected StyleController styleControllerTitle;
        protected StyleController styleControllerTitleLight;
        private BarButtonItem barButtonLaunchNewTab;
        private BarButtonItem barButtonItemMenuSchedule;
        private BarButtonItem barButtonItemMenuOptions;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItemSaveGroup;
        private BarButtonItem barButtonPowerShell;
        /// <summary>
        /// True during InitSections, so group expand events raised while sections are added do not
        /// run AdjustCollapsedLocation.
        /// </summary>
        private bool m_bParentInitialized;

        #endregion //Instance Fields

        #region Public Constructors

        /// <summary>
        /// Builds the designer controls, sets the fonts and icon, resets the shared best-fit
        /// counter, starts with history navigation disabled, and subscribes to the shared bar
        /// manager and to application messages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DocumentForm()
        {
            _SplitterPositionBackup = 200;
            InitializeComponent();
            Icon = Icon.FromHandle(Properties.Resources.Spacer.GetHicon());
            StyleControllers();
            // Overwrites the 200 default with the position InitializeComponent gave the splitter,
            // so the backup starts at the designed layout.
            _SplitterPositionBackup = splitContainerControlDoc.SplitterPosition;

            // The counter is static, so opening any new form restarts best-fitting for every form.
            m_documentExecutionIndex = 0;

            // No history entries exist yet, so neither direction can be used.
            barButtonItemPrevious.Enabled = false;
            barButtonItemNext.Enabled = false;

            // A failure to subscribe is swallowed so the form still opens; only the hover image
            // swapping is lost.
            try
            {
                BarManagerHelper.BarManager.HighlightedLinkChanged += BarManager_HighlightedLinkChanged;
            }
            catch { }

            // Lets PreFilterMessage see every message on the application thread; OnHandleDestroyed
            // removes it again.
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Assigns the four style fonts at run time only, skipping designer mode. Breadcrumb
        /// buttons use the light title font, and the bold font marks the current child in
        /// breadcrumb drop-downs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StyleControllers()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                styleControllerBold.Appearance.Font = new Font(AppearanceObject.DefaultFont.FontFamily, 9.75f, FontStyle.Bold);
                styleControllerTitle.Appearance.Font = new Font(AppearanceObject.DefaultFont.FontFamily, 18);
                styleControllerBig.Appearance.Font = new Font(AppearanceObject.DefaultFont.FontFamily, 11.25f);
                styleControllerTitleLight.Appearance.Font = new Font("Segoe UI Light", 18);
            }
        }

        #endregion //Public Constructors

        #region Event Handling

        /// <summary>
        /// While the form is active its nav bar always shows scroll bars; Deactivate restores the
        /// default mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DocumentForm_Activated(object sender, EventArgs e)
        {
            navBarControl1.ScrollMode = NavBarScrollMode.ScrollAlways;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DocumentForm_Deactivate(object sender, EventArgs e)
        {
            navBarControl1.ScrollMode = NavBarScrollMode.Default;
        }

        #endregion //Event Handling

        #region Instance Methods

        /// <summary>
        /// Finds the history entry carrying the active marker image and returns its position, or 0
        /// when no entry has it or the list is empty. Example: entries with image indexes -1, 8, -1
        /// give 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetActiveDocIndex()
        {
            for (int i = 0; i < popupMenuNavigationReport.ItemLinks.Count; i++)
            {
                if (popupMenuNavigationReport.ItemLinks[i].ImageIndex == m_activeDocIndex)
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// Records the focused tree node as the newest history entry, updates Previous and Next,
        /// and rebuilds the breadcrumb for the focused node's path. With init true the history
        /// starts over; while m_bInMenuItemCall is set the history is left as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPopupMenuNavigation(bool init)
        {
            if (!m_bInMenuItemCall)
            {
                if (init)
                    popupMenuNavigationReport.ClearLinks();
                // An empty list gets the focused node as its first entry, already marked active.
                if (popupMenuNavigationReport.ItemLinks.Count == 0)
                    popupMenuNavigationReport.AddItem(BuildFirstPopUpMenuItem());
                else
                {
                    // Entries newer than the active one are dropped, as a browser drops forward
                    // pages after a new visit. Example: with C, B*, A and B active, C is removed,
                    // leaving B*, A.
                    for (int currentItem = GetActiveDocIndex() - 1; currentItem >= 0; currentItem--)
                        popupMenuNavigationReport.ItemLinks.RemoveAt(currentItem);
                    // Once the marker is cleared, the next GetActiveDocIndex falls back to 0,
                    // which is where the former active entry now sits. The new entry is inserted
                    // in front of it; continuing the example gives D*, B, A.
                    popupMenuNavigationReport.ItemLinks[GetActiveDocIndex()].ImageIndex = -1;
                    popupMenuNavigationReport.InsertItem(popupMenuNavigationReport.ItemLinks[GetActiveDocIndex()],
                        BuildFirstPopUpMenuItem());
                }
            }
            // Previous goes to an older entry, so it needs the active entry not to be the last
            // one; Next needs it not to be the first. With a single entry both are disabled.
            barButtonItemPrevious.Enabled = GetActiveDocIndex() != popupMenuNavigationReport.ItemLinks.Count - 1;
            barButtonItemNext.Enabled = GetActiveDocIndex() != 0;

            // The two lists run in parallel, one for captions and one for keys, with a separator
            // pair between path nodes. The dictionary maps each key to the drop-down items for
            // that node's children.
            List<string> lstOfBarItemName = new List<string>();
            List<string> lstOfBarItemNameKey = new List<string>();
            Dictionary<string, List<BarButtonItem>> lstOfBarItem =
                new Dictionary<string, List<BarButtonItem>>();
            TreeListNode node = CurrentFocusedNode();
            // Walks from the focused node up to, but not including, the root, so the focused node
            // must not be null. Keys on the path must differ, because Dictionary.Add throws on a
            // repeated key.
            while (CurrentFocusedNode().RootNode != node)
            {
                lstOfBarItemName.Add(node.GetDisplayText("Name"));
                lstOfBarItemNameKey.Add(node.GetValue("Key").ToString());
                lstOfBarItemName.Add(" > ");
                lstOfBarItemNameKey.Add(@"\");
                lstOfBarItem.Add(node.GetValue("Key").ToString(), CreateSubItems(node));
                node = node.ParentNode;
            }
            // The root is added last, and its caption is its Key value rather than its Name. After
            // the loop, node already refers to the root.
            lstOfBarItemName.Add(CurrentFocusedNode().RootNode.GetValue("Key").ToString());
            lstOfBarItemNameKey.Add(CurrentFocusedNode().RootNode.GetValue("Key").ToString());
            lstOfBarItem.Add(node.GetValue("Key").ToString(), 
                CreateSubItems(CurrentFocusedNode().RootNode));
            // Reversing puts the root first. Example: a focused node F under P under root R
            // collects F, >, P, >, R, which becomes R, >, P, >, F.
            lstOfBarItemName.Reverse();
            lstOfBarItemNameKey.Reverse();

            // Buttons from the previous path are taken off the shared bar manager before new ones
            // are made; otherwise they would pile up on the shared bar.
            foreach (KeyValuePair<string, BarButtonItem> kvp in m_dictionaryOfBarButtonItems)
                BarManagerHelper.BarManager.Items.Remove(kvp.Value);
            m_dictionaryOfBarButtonItems.Clear();
            // The separator entries only spaced the lists. One button is made per path node, in
            // order from root to focused node.
            for (int i = 0; i < lstOfBarItemName.Count; i++)
            {
                if (lstOfBarItemName[i] != " > ")
                {
                    m_dictionaryOfBarButtonItems.Add(lstOfBarItemNameKey[i], 
                        BarButtonAddBarManagerPopUp(lstOfBarItemName[i],
                        lstOfBarItemNameKey[i], lstOfBarItem[lstOfBarItemNameKey[i]]));
                    m_displayOrder++;
                }
            }
        }

        /// <summary>
        /// Builds one drop-down button per child of the node. The child that is the focused node is
        /// shown in bold and gets no key or click handler; every other child carries its key and
        /// selects that node when clicked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<BarButtonItem> CreateSubItems(TreeListNode node)
        {
            List<BarButtonItem> barButtonItems = new List<BarButtonItem>();
            foreach (TreeListNode childNode in node.Nodes)
            {
                BarButtonItem item = new BarButtonItem
                {
                    Caption = childNode.GetDisplayText("Name")
                };
                if (CurrentFocusedNode() != childNode)
                {
                    item.Tag = childNode.GetValue("Key").ToString();
                    item.ItemClick += BDocumentForm_ItemClick;
                }
                else
                    item.Appearance.Font = styleControllerBold.Appearance.Font;
                barButtonItems.Add(item);
            }
            return barButtonItems;
        }

        /// <summary>
        /// Creates a breadcrumb button on the shared bar manager and places it on that manager's
        /// NavigationReport bar, using the light title font and the current m_displayOrder as
        /// MergeOrder. A node with children gets drop-down style and a popup of those children; a
        /// node without children gets a plain button with no click handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private BarButtonItem BarButtonAddBarManagerPopUp(string barItemName, string barItemNameKey, List<BarButtonItem> barButtonItemList)
        {
            BarButtonItem buttonItem = new BarButtonItem(BarManagerHelper.BarManager, barItemName)
            {
                ButtonStyle = (barButtonItemList.Count > 0 ? BarButtonStyle.DropDown : BarButtonStyle.Default),
                Tag = barItemNameKey,
                ImageIndex = -1,
                MergeOrder = m_displayOrder,
                Appearance = { Font = styleControllerTitleLight.Appearance.Font },
                MergeType = BarMenuMerge.MergeItems
            };
            BarManagerHelper.BarManager.Items.AddRange(new BarItem[] { buttonItem });
            BarManagerHelper.BarManager.Bars["NavigationReport"].ItemLinks.Add(buttonItem);
            if (barButtonItemList.Count > 0)
            {
                // Clicking the button itself selects its node, except on the focused node's own
                // button, where it would only reselect the current node.
                if (CurrentFocusedNode().GetDisplayText("Key") != barItemNameKey)
                    buttonItem.ItemClick += BDocumentForm_ItemClick;
                PopupMenu popupMenu = new PopupMenu(BarManagerHelper.BarManager);
                popupMenu.AddItems(barButtonItemList.ToArray());
                buttonItem.DropDownControl = popupMenu;
            }
            return buttonItem;
        }

        /// <summary>
        /// Builds a history entry for the focused node, already marked active, whose click goes
        /// through barButtonItemDocument_ItemClick. When the key contains an underscore, the
        /// caption is the parent's name, a backslash, and the node's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private BarButtonItem BuildFirstPopUpMenuItem()
        {
            BarButtonItem newButtonItem = new BarButtonItem();
            if (CurrentFocusedNode().GetValue("Key").ToString().Contains("_"))
                newButtonItem.Caption = string.Format("{0}\\{1}", CurrentFocusedNode().ParentNode.GetDisplayText("Name"),
                    CurrentFocusedNode().GetDisplayText("Name"));
            else
                newButtonItem.Caption = CurrentFocusedNode().GetDisplayText("Name");
            newButtonItem.Tag = CurrentFocusedNode().GetValue("Key").ToString();
            newButtonItem.ImageIndex = m_activeDocIndex;
            newButtonItem.ItemClick += barButtonItemDocument_ItemClick;
            return newButtonItem;
        }

        /// <summary>
        /// Moves through history by i entries: +1 goes to an older entry, -1 to a newer one. The
        /// target index is activeIndex + i, and the callers rely on the Previous and Next enabled
        /// states to keep it in range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExecuteDocument(int i)
        {
            
            string sKey = string.Empty;
            // The index is read before the marker is cleared, because once the marker is gone
            // GetActiveDocIndex would return 0.
            int activeIndex = GetActiveDocIndex();
            
            popupMenuNavigationReport.ItemLinks[GetActiveDocIndex()].ImageIndex = -1;
            
            // Example: with entries C, B*, A, Previous (i = 1) targets index 2, so A's key is used
            // and A becomes the active entry.
            sKey = ((BarButtonItem)popupMenuNavigationReport.ItemLinks[activeIndex + i].Item).Tag.ToString();
            
            popupMenuNavigationReport.ItemLinks[activeIndex + i].ImageIndex = 8;
            // The guard stops SetPopupMenuNavigation, if the document change triggers it, from
            // adding the target as a new history entry.
            m_bInMenuItemCall = true;
            
            DocumentTreeHelper.ChangeDocument(sKey);
            m_bInMenuItemCall = false;
            barButtonItemPrevious.Enabled = GetActiveDocIndex() != popupMenuNavigationReport.ItemLinks.Count - 1;
            barButtonItemNext.Enabled = GetActiveDocIndex() != 0;
            
        }

        /// <summary>
        /// Moves one step toward older entries; the button's image is first set back from pressed
        /// to enabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemPrevious_ItemClick(object sender, ItemClickEventArgs e)
        {
            ((BarButtonItem)e.Item).Glyph = Properties.Resources.Toolbar_previous_enabled;
            ExecuteDocument(1);
        }

        /// <summary>
        /// Moves one step toward newer entries; the button's image is first set back from pressed
        /// to enabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemNext_ItemClick(object sender, ItemClickEventArgs e)
        {
            ((BarButtonItem)e.Item).Glyph = Properties.Resources.Toolbar_next_enabled;
            ExecuteDocument(-1);
        }

        /// <summary>
        /// Jumps straight to an entry picked from the history popup without removing any entries,
        /// then refreshes Previous and Next.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            popupMenuNavigationReport.ItemLinks[GetActiveDocIndex()].ImageIndex = -1;

            // Takes the clicked link's position within the link collection that holds it, which
            // for these items is the history popup.
            popupMenuNavigationReport.ItemLinks[e.Link.Links.IndexOf(e.Link)].ImageIndex = 8;
            m_bInMenuItemCall = true;

            // Selects the node in the tree, rather than calling ChangeDocument as ExecuteDocument
            // does. The guard is set so the history is not extended.
            DocumentTreeHelper.SelectNode(e.Item.Tag.ToString());
            m_bInMenuItemCall = false;
            barButtonItemPrevious.Enabled = GetActiveDocIndex() != popupMenuNavigationReport.ItemLinks.Count - 1;
            barButtonItemNext.Enabled = GetActiveDocIndex() != 0;
        }

        /// <summary>
        /// Handles clicks on breadcrumb buttons and their drop-down items. It selects the node
        /// under the guard, then, with the guard cleared, records the node as a new history entry
        /// and rebuilds the breadcrumb.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BDocumentForm_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_bInMenuItemCall = true;
            DocumentTreeHelper.SelectNode(e.Item.Tag.ToString());
            m_bInMenuItemCall = false;
            SetPopupMenuNavigation(false);
        }

        /// <summary>
        /// Read fresh on each call, so it reflects any selection made through DocumentTreeHelper in
        /// between.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TreeListNode CurrentFocusedNode()
        {
            return DocumentTreeHelper.ConfigurationTree.FocusedNode;
        }

        /// <summary>
        /// Swaps hover images for four toolbar buttons: the link the pointer left gets its normal
        /// or enabled image back, and the link it entered gets its hover image. Other buttons are
        /// untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BarManager_HighlightedLinkChanged(object sender, HighlightedLinkChangedEventArgs e)
        {
            if (e.PrevLink != null)
            {
                if (e.PrevLink.Item == barButtonItemPrevious)
                    barButtonItemPrevious.Glyph = Properties.Resources.Toolbar_previous_enabled;
                else if (e.PrevLink.Item == barButtonItemNext)
                    barButtonItemNext.Glyph = Properties.Resources.Toolbar_next_enabled;
                else if (e.PrevLink.Item == barButtonPowerShell)
                    barButtonPowerShell.Glyph = Properties.Resources.Toolbar_powershell_normal;
                else if (e.PrevLink.Item == barButtonItemDisplay)
                    barButtonItemDisplay.Glyph = Properties.Resources.Toolbar_refresh_normal;
            }
            if (e.Link != null)
            {
                if (e.Link.Item == barButtonItemPrevious)
                    barButtonItemPrevious.Glyph = Properties.Resources.Toolbar_previous_hover;
                else if (e.Link.Item == barButtonItemNext)
                    barButtonItemNext.Glyph = Properties.Resources.Toolbar_next_hover;
                else if (e.Link.Item == barButtonPowerShell)
                    barButtonPowerShell.Glyph = Properties.Resources.Toolbar_powershell_hover;
                else if (e.Link.Item == barButtonItemDisplay)
                    barButtonItemDisplay.Glyph = Properties.Resources.Toolbar_refresh_hover;
            }
        }

        #endregion //Instance Methods

        #region Delegates

        /// <summary>
        /// Forwards a section's change to every subscriber in the chain; with no sections
        /// registered it does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyMeAboutChange(string InternalName, ConfigurationControl ConfigurationSectionControl, object Tag)
        {
            if (m_changeNotification != null)
                m_changeNotification(InternalName, ConfigurationSectionControl, Tag);
        }

        #endregion //Delegates

        #region Static Methods

        /// <summary>
        /// Creates the page type with the constructor that matches the parameters: none when both
        /// are null, one when only Param2 is null, otherwise both, even if Param1 is then null. The
        /// cast throws if the type is not a ConfigurationSection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ConfigurationSection CreateConfigurationSection(ConfigurationPageDefinition pageDef)
        {
            ConfigurationSection section;
            if ((pageDef.Param1 == null) && (pageDef.Param2 == null))
                section = (ConfigurationSection)Activator.CreateInstance(pageDef.ConfigurationPageType);
            else if (pageDef.Param2 == null)
                section = (ConfigurationSection)Activator.CreateInstance(pageDef.ConfigurationPageType,
                    new object[] { pageDef.Param1 });
            else
                section = (ConfigurationSection)Activator.CreateInstance(pageDef.ConfigurationPageType,
                    new object[] { pageDef.Param1, pageDef.Param2 });
            section.DisplayName = pageDef.DisplayName;
            return section;
        }

        /// <summary>
        /// Builds the section the same way as the overload above, then places it in a new
        /// ControlContainer group of the given nav bar. The section is inset by 5 pixels and
        /// stretched to the container width minus 7. Unlike AddSection, this overload subscribes to
        /// no notifications.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ConfigurationSection CreateConfigurationSection(ConfigurationPageDefinition pageDef, NavBarControl navBarControl, bool bExpanded)
        {
            ConfigurationSection section;
            if ((pageDef.Param1 == null) && (pageDef.Param2 == null))
                section = (ConfigurationSection)Activator.CreateInstance(pageDef.ConfigurationPageType);
            else if (pageDef.Param2 == null)
                section = (ConfigurationSection)Activator.CreateInstance(pageDef.ConfigurationPageType,
                    new object[] { pageDef.Param1 });
            else
                section = (ConfigurationSection)Activator.CreateInstance(pageDef.ConfigurationPageType,
                    new object[] { pageDef.Param1, pageDef.Param2 });
            section.DisplayName = pageDef.DisplayName;

            NavBarGroup group = navBarControl.Groups.Add();
            group.Name = pageDef.InternalName;
            group.Caption = pageDef.DisplayName;
            group.GroupStyle = NavBarGroupStyle.ControlContainer;
            group.ControlContainer.Controls.Add(section);
            // Gives the group five pixels of client height beyond the section, matching the
            // section's top offset.
            group.GroupClientHeight = section.Height + 5;
            group.Expanded = bExpanded;
            section.Left = 5;
            section.Width = group.ControlContainer.ClientSize.Width - 7;
            section.Top = 5;
            section.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            return section;
        }

        /// <summary>
        /// Creates the section for one page definition and adds it as a group of this form's nav
        /// bar, wired into the change, ready and done notifications. A null configuration node adds
        /// nothing. Failures are reported in a message box and not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSection(ConfigurationPageDefinition pageDef, XmlNode ConfigNode, bool bExpand)
        {
            if (ConfigNode == null)
                return;

            try
            {
                ConfigurationSection section;
                if ((pageDef.Param1 == null) && (pageDef.Param2 == null))
                    section = (ConfigurationSection)Activator.CreateInstance(pageDef.ConfigurationPageType);
                else if (pageDef.Param2 == null)
                    section = (ConfigurationSection)Activator.CreateInstance(pageDef.ConfigurationPageType,
                        new object[] { pageDef.Param1 });
                else
                    section = (ConfigurationSection)Activator.CreateInstance(pageDef.ConfigurationPageType,
                        new object[] { pageDef.Param1, pageDef.Param2 });
                section.DisplayName = pageDef.DisplayName;

                navBarControl1.PaintStyleKind = NavBarViewKind.ExplorerBar;
                navBarControl1.ExplorerBarGroupInterval = 10;
                navBarControl1.ExplorerBarGroupOuterIndent = 20;
                // The group is added before later steps that can fail, so an exception from here
                // on can leave a group without a section container.
                NavBarGroup group = navBarControl1.Groups.Add();
                group.Name = pageDef.InternalName;
                group.Caption = pageDef.DisplayName;
                NavBarGroupControlContainer container = new NavBarGroupControlContainer();
                // These three subscriptions are the ones SaveAndUnInitSection undoes.
                section.InitNotification(NotifyMeAboutChange, ref m_changeNotification);
                section.IsReadyNotification += ReadyNotification;
                NotifyCompleted += section.NotifyDone;
                group.GroupStyle = NavBarGroupStyle.ControlContainer;
                container.Size = new System.Drawing.Size(section.Width, section.Height + 5);
                container.Padding = new Padding(13);
                navBarControl1.Controls.Add(container);
                group.ControlContainer = container;
                group.GroupClientHeight = section.Height + 20;
                group.Expanded = bExpand;
                section.Dock = DockStyle.Fill;
                group.ControlContainer.Controls.Add(section);
                m_newConfigurationSection = section;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(string.Format("{0} {1}", Properties.Resources.UnableInitSectionError, ex.Message),
                    Global.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Writes the section's data to the node when one is given, then undoes the subscriptions
        /// AddSection made. A null section is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveAndUnInitSection(NavBarGroup group, ConfigurationSection section, XmlNode ConfigNode)
        {
            if (section == null)
                return;

            if (ConfigNode != null)
                section.SaveConfig(ConfigNode);
            section.UninitNotification(ref m_changeNotification);
            section.IsReadyNotification -= ReadyNotification;
            NotifyCompleted -= section.NotifyDone;
        }

        #endregion //Static Methods

        #region Section Methods

        /// <summary>
        /// This function is used to initialized the sections
        /// </summary>
        /// <param name="ConfigNode"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitSections(XmlNode ConfigNode)
        {
            // The node is read once into a local. When the configuration comes from a file, each
            // read of ConfigurationNode loads a fresh document, so caching keeps every section
            // working on the same node.
            XmlNode curConfigurationNode = ConfigurationNode;
            // Suppresses AdjustCollapsedLocation while groups are being added and expanded.
            m_bParentInitialized = true;
            navBarControl1.SuspendLayout();
            // Hiding the nav bar and suspending its layout avoid a repaint as each group is added.
            navBarControl1.Visible = false;
            foreach (ConfigurationPageDefinition pageDef in m_DocConfig.ConfigurationPagesList)
            {
                try
                {
                    // Silent sections are included only when the configuration runs in silent
                    // mode.
                    if (!pageDef.SilentSection || m_DocConfig.SilentMode)
                    {
                        // In Remember mode, the expanded state is read from the ConfigNode
                        // argument at ConfigPages/Display followed by the internal name,
                        // defaulting to pageDef.Expanded; for an internal name Filter the path is
                        // ConfigPages/DisplayFilter. Sections get the cached node and fall back to
                        // ConfigNode when it is null.
                        AddSection(pageDef, curConfigurationNode != null ? curConfigurationNode : ConfigNode,
                            pageDef.ExpandedMode == ConfigurationPageDefinition.ExpandMode.Remember
                                ? XmlDataHelper.ReadBool(ConfigNode,
                                    string.Format("ConfigPages/Display{0}", pageDef.InternalName), pageDef.Expanded)
                                : pageDef.Expanded);
                    }
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(string.Format("{0} {1}", Properties.Resources.UnableInitSectionError, ex.Message),
                        Global.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            // Loading starts only after every section exists, and runs in group order.
            foreach (NavBarGroup group in navBarControl1.Groups)
            {
                // A group without a container, such as one left by a failed AddSection, is skipped.
                if ((group.ControlContainer != null) &&
                    (group.ControlContainer.Controls[0] is ConfigurationSection))
                    ((ConfigurationSection)(group.ControlContainer.Controls[0])).LoadSection(
                        curConfigurationNode != null ? curConfigurationNode : ConfigNode);
            }
            navBarControl1.ResumeLayout();
            navBarControl1.Visible = true;
            // Processes pending messages so the visible nav bar lays out before
            // AdjustCollapsedLocation runs.
            Application.DoEvents();
            m_bParentInitialized = false;
            AdjustCollapsedLocation();
        }

        /// <summary>
        /// This function is used to uninitialize the sections
        /// </summary>
        /// <param name="ConfigNode"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnitSections(XmlNode ConfigNode)
        {
            try
            {
                // When the configuration is file-based, this is a freshly loaded document; the
                // sections write into it and it is saved at the end.
                XmlNode curConfigurationNode = ConfigurationNode;
                // Expanded states go under ConfigPages of the ConfigNode argument, which is where
                // InitSections reads them.
                XmlNode configPagesNode = XmlDataHelper.GetCreateNode(ConfigNode, "ConfigPages");
                foreach (NavBarGroup group in navBarControl1.Groups)
                {
                    ConfigurationPageDefinition page;
                    // Groups whose name matches no page definition, or whose page is not in
                    // Remember mode, store no expanded state.
                    if (m_DocConfig.ConfigurationPagesKeyList.TryGetValue(group.Name, out page))
                        if (page.ExpandedMode == ConfigurationPageDefinition.ExpandMode.Remember)
                            XmlDataHelper.WriteBool(configPagesNode, string.Format("Display{0}", group.Name),
                                group.Expanded);
                    // Every group is taken to hold a section. A group without a container throws
                    // here, and the catch below still clears the groups.
                    SaveAndUnInitSection(group, (ConfigurationSection)(group.ControlContainer.Controls[0]),
                        curConfigurationNode != null ? curConfigurationNode : ConfigNode);
                }
                // Removing the groups means a following InitSections starts from none.
                navBarControl1.Groups.Clear();
                // When a configuration file is named, the document holding the node the sections
                // wrote to is saved to that file.
                if (IsConfigFile && (curConfigurationNode != null))
                    curConfigurationNode.OwnerDocument.Save(_ConfigurationFile);
            }
            catch (Exception ex)
            {
                // Groups are cleared even on failure so stale sections do not survive.
                navBarControl1.Groups.Clear();
                Global.DisplayException(ex);
            }
        }

        /// <summary>
        /// This function is used to store all data to the configuration XML
        /// </summary>
        /// <param name="ConfigNode"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveSections(XmlNode ConfigNode)
        {
            // Every group must hold a section as the first control of its container, and all
            // sections write into the same node.
            foreach (NavBarGroup group in navBarControl1.Groups)
                ((ConfigurationSection)(group.ControlContainer.Controls[0])).SaveConfig(ConfigNode);
        }

        /// <summary>
        /// This function is used to load all data from the configuration XML
        /// </summary>
        /// <param name="ConfigNode"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadSections(XmlNode ConfigNode)
        {
            // Mirrors the save above: each section reads from the same node, and a group without a
            // section container throws.
            foreach (NavBarGroup group in navBarControl1.Groups)
                ((ConfigurationSection)(group.ControlContainer.Controls[0])).LoadSection(ConfigNode);
        }

        /// <summary>
        /// This function is used to store all data to an XML document containing the document's
        /// configuration
        /// </summary>
        /// <param name="documentConfig"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveSections(out XmlDocument documentConfig)
        {
            // Produces a snapshot without children and without an Id.
            SaveSections(out documentConfig, false);
        }

        /// <summary>
        /// This function is used to store all data to an XML document containing the document's
        /// configuration
        /// </summary>
        /// <param name="documentConfig"></param>
        /// <param name="saveChilds"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveSections(out XmlDocument documentConfig, bool saveChilds)
        {
            SaveSections(out documentConfig, saveChilds, false);
        }

        /// <summary>
        /// This function is used to store all data to an XML document containing the document's
        /// configuration
        /// </summary>
        /// <param name="documentConfig"></param>
        /// <param name="saveChilds"></param>
        /// <param name="generateId"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveSections(out XmlDocument documentConfig, bool saveChilds, bool generateId)
        {
            // Builds a standalone document whose Configuration root records the concrete
            // configuration type, optionally a new GUID as Id, and every section's data. When
            // asked, it also includes the children written by SaveChilds. m_DocConfig must be set.
            documentConfig = new XmlDocument();
            XmlNode tmpXmlConfigurationNode = documentConfig.CreateElement("Configuration");
            documentConfig.AppendChild(tmpXmlConfigurationNode);
            XmlDataHelper.WriteString(tmpXmlConfigurationNode, "SelectedDocument", m_DocConfig.GetType().FullName);
            if (generateId)
                XmlDataHelper.WriteString(tmpXmlConfigurationNode, "Id", Guid.NewGuid().ToString());
            SaveSections(tmpXmlConfigurationNode);
            if (saveChilds)
                SaveChilds(tmpXmlConfigurationNode, generateId);
        }

        /// <summary>
        /// This function is used to store all data to document configuration
        /// </summary>
        /// <param name="documentConfig"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveSections(out DocumentConfiguration documentConfig)
        {
            // Creates a new instance of the same configuration type through its parameterless
            // constructor and loads it from a snapshot that includes children but no Id.
            documentConfig = (DocumentConfiguration)Activator.CreateInstance(m_DocConfig.GetType());
            XmlDocument xmlConfigDoc;
            SaveSections(out xmlConfigDoc, true);
            documentConfig.Load(xmlConfigDoc);
        }

        /// <summary>
        /// Hook for subclasses that store child configurations next to the sections; the base
        /// version writes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SaveChilds(XmlNode xmlConfigNode, bool generateId)
        {
        }

        /// <summary>
        /// Counterpart of SaveChilds; the base version reads nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void LoadChilds(XmlNode xmlConfigNode)
        {
        }

        /// <summary>
        /// This function is used to load all data from an XML document containing
        /// the document's configuration
        /// </summary>
        /// <param name="documentConfig"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadSections(XmlDocument documentConfig)
        {
            LoadSections(documentConfig, false);
        }

        /// <summary>
        /// This function is used to load all data from an XML document containing
        /// the document's configuration
        /// </summary>
        /// <param name="documentConfig"></param>
        /// <param name="loadChilds"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadSections(XmlDocument documentConfig, bool loadChilds)
        {
            // Expects a Configuration root like the one SaveSections writes; without one, every
            // section receives a null node.
            XmlNode xmlConfigNode = documentConfig.SelectSingleNode("Configuration");
            LoadSections(xmlConfigNode);
            if (loadChilds)
                LoadChilds(xmlConfigNode);
        }

        /// <summary>
        /// This is used to access the document configuration
        /// </summary>
        public DocumentConfiguration DocumentConfig
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DocConfig; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DocConfig = value; }
        }

        /// <summary>
        /// Adds up the nav bar height: 25 per group header, plus the client height of each expanded
        /// group. Two groups with only the first expanded at 120 give 170. The method is skipped
        /// while InitSections is adding groups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdjustCollapsedLocation()
        {
            if (m_bParentInitialized)
                return;
            int runningTop = 0;
            foreach (NavBarGroup group in navBarControl1.Groups)
            {
                runningTop += 25;
                if (group.Expanded)
                    runningTop += group.GroupClientHeight;
            }
        }

        /// <summary>
        /// Expanding and collapsing both recompute the same total.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void navBarControl1_CollapsedChanged(object sender, NavBarGroupEventArgs e)
        {
            AdjustCollapsedLocation();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void navBarControl1_ExpandedChanged(object sender, NavBarGroupEventArgs e)
        {
            AdjustCollapsedLocation();
        }

        #endregion //Section Methods

        #region Properties
        
        /// <summary>
        /// This is used to manage the view mode of the form
        /// </summary>
        public ViewMode FormViewMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_eViewMode; }
            // Stores the mode and shows the matching split panels; a value outside the three cases
            // changes only the stored mode.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_eViewMode = value;
                switch (m_eViewMode)
                {
                    case ViewMode.ConfigAndDoc:
                        {
                            splitContainerControlDoc.PanelVisibility = SplitPanelVisibility.Both;
                            break;
                        }
                    case ViewMode.ConfigOnly:
                        {
                            splitContainerControlDoc.PanelVisibility = SplitPanelVisibility.Panel2;
                            break;
                        }
                    case ViewMode.DocOnly:
                        {
                            splitContainerControlDoc.PanelVisibility = SplitPanelVisibility.Panel1;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// This function is used to format the GridView according to the best fit
        /// </summary>
        /// <param name="gridView"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void GridViewBestFitColumns(GridView gridView)
        {
            // Never returns at once. Init fits columns only while the shared counter is below
            // GridViewNumberToInit, so only the first grid views since the last reset are fitted.
            // Always resets the counter on each call, so every call fits when GridViewNumberToInit
            // is positive.
            switch (m_DocConfig.BestFitColumns)
            {
                case DocumentConfiguration.BestFitColumnsMode.Never:
                    return;
                case DocumentConfiguration.BestFitColumnsMode.Init:
                    break;
                case DocumentConfiguration.BestFitColumnsMode.Always:
                    m_documentExecutionIndex = 0;
                    break;
                default:
                    return;
            }
            if (m_documentExecutionIndex < m_DocConfig.GridViewNumberToInit)
            {
                // Each column is best-fitted, string columns are capped at 250, and the result is
                // widened by 15% with integer arithmetic: 200 becomes 230, and a capped 250
                // becomes 287.
                foreach (GridColumn column in gridView.Columns)
                {
                    column.BestFit();
                    if ((column.ColumnType == typeof(string)) && (column.VisibleWidth > 250))
                        column.Width = 250;
                    column.Resize(column.VisibleWidth * 115 / 100);
                }
                // Counts this grid view as fitted.
                m_documentExecutionIndex++;
            }
        }

        #endregion //Properties

        #region Document Methods

        /// <summary>
        /// This function is used to display the specific document using specified configuration
        /// </summary>
        /// <param name="documentConfiguration"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowDocumentCustom(DocumentConfiguration documentConfiguration)
        {
            // Replaces the configuration, then shows the document through the virtual ShowDocument
            // chain.
            DocumentConfig = documentConfiguration;
            ShowDocument();
        }

        /// <summary>
        /// This function is used to display the document
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ShowDocument()
        {
            // Passes null, the value PrepareConfig turns into a snapshot of the current sections.
            ShowDocument(null);
        }

        /// <summary>
        /// This function is used to display the document using specified configuration
        /// </summary>
        /// <param name="documentConfig"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ShowDocument(XmlDocument documentConfig)
        {
        }

        /// <summary>
        /// This function is used to prepare configurations
        /// </summary>
        /// <param name="documentConfig"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void PrepareConfig(XmlDocument documentConfig)
        {
            // Loads the configuration object from the given document, or from a snapshot of the
            // current sections when the document is null. The snapshot uses the XmlDocument
            // overload, so children are not included. Without a configuration object it does
            // nothing.
            if (m_DocConfig == null)
                return;
            if (documentConfig == null)
                SaveSections(out documentConfig);
            m_DocConfig.Load(documentConfig);
        }

        #endregion //Document Methods

        #region Fields

        /// <summary>
        /// This is used for Mdi support
        /// </summary>
        public XtraTabbedMdiManager MdiManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _MdiManager; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _MdiManager = value; }
        }

        /// <summary>
        /// This is used to access the configuration file
        /// </summary>
        public string ConfigurationFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ConfigurationFile; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ConfigurationFile = value; }
        }

        /// <summary>
        /// This is used to access the configuration path
        /// </summary>
        public string ConfigurationPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ConfigurationPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ConfigurationPath = value; }
        }

        /// <summary>
        /// This is used to access the XML configuration node
        /// </summary>
        public XmlNode ConfigurationNode
        {
            // Resolves in this order: an explicitly set node, then null when no file is named,
            // then a node from a newly loaded copy of the file. Each call makes a new XmlDocument,
            // so two calls return nodes of different documents, and changes reach disk only if
            // that node's own document is saved.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // If we are using m_xmlConfigurationNode, send that
                // back instead.
                if (m_xmlConfigurationNode != null)
                    return m_xmlConfigurationNode;

                if (!IsConfigFile)
                    return null;

                // Create a new configuration document
                XmlDocument configDocument = new XmlDocument();

                // Load the configuration file if it exists.
                if (File.Exists(_ConfigurationFile))
                    configDocument.Load(_ConfigurationFile);

                // An empty path yields the Configuration root, created in memory when the file is
                // missing or lacks that root.
                if (string.IsNullOrEmpty(_ConfigurationPath))
                {
                    XmlNode xnTmp = configDocument.SelectSingleNode("Configuration");

                    if (xnTmp == null)
                    {
                        xnTmp = configDocument.CreateElement("Configuration");
                        configDocument.AppendChild(xnTmp);
                    }
                    return xnTmp;
                }
                // Otherwise the path is taken below the root; a path A/B selects
                // Configuration/A/B. Null is returned when that element is absent, and nothing is
                // created in this case.
                return configDocument.SelectSingleNode(string.Format("Configuration/{0}", _ConfigurationPath));
            }
            // Setting null returns to file-based resolution.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_xmlConfigurationNode = value; }
        }

        /// <summary>
        /// This is used to check the configuration file name
        /// </summary>
        public bool IsConfigFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (!String.IsNullOrEmpty(_ConfigurationFile)); }
        }

        /// <summary>
        /// This is used to access the worker thread
        /// </summary>
        public Thread WorkerThread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _WorkerThread; }
        }

        /// <summary>
        /// This is used to check whether the document is busy or not
        /// </summary>
        public virtual bool IsBusy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Not busy before any Start, once the thread has stopped, or once Execute has
                // returned normally. After a failure in Execute the form stays busy until the
                // thread ends, because only success sets m_bCompleted.
                if ((_WorkerThread == null) || (_WorkerThread.ThreadState & System.Threading.ThreadState.Stopped) != 0 || (m_bCompleted))
                    return false;
                return true;
            }
        }

        #endregion //Fields

        #region Functions

        /// <summary>
        /// Function is used to abort the process, is overriden at the inherited classes
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Abort()
        {
            // The base version aborts the worker thread directly. _WorkerThread must exist, which
            // IsBusy guarantees on the closing path.
            _WorkerThread.Abort();
        }

        /// <summary>
        /// This is used to redefines FormClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DocumentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a busy form asks the user anything; otherwise closing proceeds.
            if (IsBusy)
            {
                // Yes requests cancellation and aborts the worker; No keeps the form open.
                if (XtraMessageBox.Show(Properties.Resources.CancelCurrentOperation, Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Request thread cancel
                    m_bCancel = true;
                    // Cancel thread
                    Abort();
                    bool bDead = false;
                    // Waits up to ten rounds of one second each, processing messages between
                    // rounds so the UI stays responsive while the worker winds down.
                    for (int i = 0; i < 10; i++)
                    {
                        Application.DoEvents();
                        if (_WorkerThread.Join(1000))
                        {
                            bDead = true;
                            break;
                        }
                    }
                    // If the worker is still alive, the user is told and AllowDispose is cleared,
                    // but the close itself is not cancelled.
                    if (!bDead)
                    {
                        XtraMessageBox.Show(Properties.Resources.UnableCancelOperation, Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        AllowDispose = false;
                        return;
                    }
                }
                else
                    e.Cancel = true;  
            }
        }

        /// <summary>
        /// Function is used to execute process, is overrided by the inherited classes
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Execute()
        {
        }

        /// <summary>
        /// Function is used as the body of the worker thread
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ThreadFunction()
        {
            // Runs on the worker thread. Execute does the work, and the outcome is sent to the UI
            // thread through Invoke, which blocks the worker until ProgressNotificationProcess has
            // run. ThreadAbortException is caught by the first handler, so the general handler
            // does not report an abort as a failure.
            try
            {
                // Attempt to do thread operation
                Execute();
                // Set before the notification so IsBusy already reports idle inside OnCompleted.
                m_bCompleted = true;
                // Notify the form that the operation is completed
                if (!m_bCancel)
                    Invoke(new ProgressNotification(ProgressNotificationProcess), 0, this, null);

            }
            catch (ThreadAbortException)
            {
                // Rethrow
                throw;
            }
            catch (Exception ex)
            {
                // Other exceptions are traced and, unless the run was cancelled, delivered to
                // OnFailed with code 1.
                Trace.TraceError(ex.Message);
                // Catch exception and send it back to form
                if (!m_bCancel)
                    Invoke(new ProgressNotification(ProgressNotificationProcess), 1, this, ex);
            }
        }
        /// <summary>
        /// This function is used to create and start the worker thread
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Start()
        {
            // Clears m_bCompleted before the thread exists so IsBusy is true at once. The
            // background thread uses the application culture for resources and does not keep the
            // process alive. Calling Start again replaces the reference to any earlier worker.
            m_bCompleted = false;
            _WorkerThread = new Thread(ThreadFunction) {CurrentUICulture = Global.Culture, IsBackground = true};
            _WorkerThread.Start();
        }

        /// <summary>
        /// This function is used to get the progress notification
        /// </summary>
        /// <param name="message"></param>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyProgress(int message, object sender, object data)
        {
            // Called from the worker. After cancellation, reports are dropped; otherwise Invoke
            // runs ProcessNotification on the UI thread and blocks the caller until it returns.
            if (m_bCancel)
                return;
            Invoke(new ProgressNotification(ProcessNotification), message, sender, data);
        }

        /// <summary>
        /// This function is used to manage progress notification function, is overriden by the inherited classes
        /// </summary>
        /// <param name="message"></param>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ProcessNotification(int message, object sender, object data)
        {
        }

        /// <summary>
        /// This function is used to handle the progress notification
        /// </summary>
        /// <param name="urgent"></param>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProgressNotificationProcess(int urgent, object sender, object data)
        {
            // Code 0 means completion. Any other code is treated as a failure, with data cast to
            // an exception; ThreadFunction supplies that exception with code 1.
            if (urgent == 0)
            {
                OnCompleted();
                return;
            }
            else
            {
                // Process exception
                Exception ex = (Exception) data;
                OnFailed(ex);
            }
        }

        /// <summary>
        /// This function is used to manage the OnCompleted function when the task is completed
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCompleted()
        {
        }

        /// <summary>
        /// This function is used to manage the OnFailed function when the task cannot be completed
        /// </summary>
        /// <param name="ex"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnFailed(Exception ex)
        {
        }

        #endregion //Functions

        #region Menu Processing

        /// <summary>
        /// Function is used to provide notification about the configuration page
        /// is ready or not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ReadyNotification()
        {
            // IsReady and IsModified each scan all groups, so they are read only once here.
            bool isReady = IsReady;
            bool isModified = IsModified;

            barButtonLaunch.Enabled = isReady;
            barButtonLaunchNewTab.Enabled = isReady;
            if (_ApplyLink != null)
                _ApplyLink.Enabled = barButtonLaunch.Enabled;
            if (_OKLink != null)
            {
                // OK is allowed when the document is ready, or when nothing was changed, so an
                // untouched configuration can still be confirmed.
                _OKLink.Enabled = isReady || !isModified;
                _GroupMissingParameters.Visible = !_OKLink.Enabled;
            }

            // Scheduling and every save entry follow readiness.
            barButtonMenuItemSchedule.Enabled = isReady;
            barButtonItemSave.Enabled = isReady;
            barButtonMenuItemSave.Enabled = isReady;
            barButtonItemSaveGroup.Enabled = isReady;
        }

        /// <summary>
        /// This function is used to add the document menu to the main menu
        /// </summary>
        /// <param name="menuItems"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddMenuItems(DocumentConfiguration.MenuItem[] menuItems)
        {
            // Starts from the cleared state so repeated calls do not pile up entries; a null array
            // leaves just that cleared state.
            ClearMenuItems();
            if (menuItems == null)
                return;
            // The popup's first entry repeats the plain Save command with the same caption, image
            // and handler, followed by one entry per menu item; two menu items give three entries.
            BarButtonItem biEmpty = new BarButtonItem
            {
                Caption = barButtonMenuItemSave.Caption
            };
            biEmpty.ItemClick += barButtonMenuItemSave_ItemClick;
            biEmpty.ImageIndex = barButtonMenuItemSave.ImageIndex;
            popupMenuSave.AddItem(biEmpty);
            foreach (DocumentConfiguration.MenuItem menuItem in menuItems)
            {
                BarButtonItem biMenuItem = new BarButtonItem { Caption = menuItem.DisplayName };
                biMenuItem.ItemClick += menuItem.MenuItemActionRoutine;
                popupMenuSave.AddItem(biMenuItem);
            }
            // The toolbar Save button now opens the popup, and in the menu the Save group replaces
            // the plain Save item.
            barButtonItemSave.DropDownControl = popupMenuSave;
            barButtonItemSaveGroup.Visibility = BarItemVisibility.Always;
            barButtonMenuItemSave.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// This function is used to clear the main menu
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearMenuItems()
        {
            // Restores the original Save item as the popup's only entry, detaches the drop-down
            // from the toolbar button, and switches the menu back to plain Save.
            popupMenuSave.ItemLinks.Clear();
            popupMenuSave.AddItem(barButtonMenuItemSave);
            barButtonItemSave.DropDownControl = null;
            barButtonItemSaveGroup.Visibility = BarItemVisibility.Never;
            barButtonMenuItemSave.Visibility = BarItemVisibility.Always;
        }

        #endregion //Menu Processing

        #region Properties

        /// <summary>
        /// This property is used to determine whether the document can be executed
        /// </summary>
        protected bool IsReady
        {
            // False when there are no groups or when the configuration says it cannot execute.
            // Otherwise every group must hold a ready section and IsModified must be true, so an
            // unmodified configuration is never ready even when all its sections are.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (navBarControl1.Groups.Count == 0)
                    return false;
                if ((DocumentConfig != null) && !DocumentConfig.IsExecutable)
                    return false;
                foreach (NavBarGroup group in navBarControl1.Groups)
                {
                    // A group without a container counts as not ready.
                    ConfigurationSection sec = (group.ControlContainer == null) ? null :
                        group.ControlContainer.Controls[0] as ConfigurationSection;
                    if ((sec == null) || (!sec.IsReady) || (!IsModified))
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// This property is used to determine whether the document had gone
        /// through several changes or not.
        /// </summary>
        protected bool IsModified
        {
            // True as soon as one section reports a change. Groups without a container are
            // skipped, and no groups at all means false.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (navBarControl1.Groups.Count == 0)
                    return false;
                foreach (NavBarGroup group in navBarControl1.Groups)
                {
                    ConfigurationSection sec = (group.ControlContainer == null) ? null :
                        group.ControlContainer.Controls[0] as ConfigurationSection;
                    if ((sec != null) && sec.IsModified)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// This function is used to notify that the process has started
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void NotifyStarted()
        {
            // Tells each section that a run has started; groups without a section are skipped.
            if (navBarControl1.Groups.Count == 0)
                return;
            foreach (NavBarGroup group in navBarControl1.Groups)
            {
                if ((group.ControlContainer != null) &&
                    (group.ControlContainer.Controls[0] is ConfigurationSection))
                    ((ConfigurationSection)(group.ControlContainer.Controls[0])).NotifyStarted();
            }
        }

        /// <summary>
        /// This function is used to prepare the action items, is overriden by the inherited classes
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void PrepareActionItems()
        {
        }

        /// <summary>
        /// This is used to access the internal name of the document
        /// </summary>
        public string InternalName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns an empty string, not null, when no configuration is set.
                if (DocumentConfig == null)
                    return string.Empty;
                return DocumentConfig.InternalName;
            }
        }

        /// <summary>
        /// This is used to access the saved splitter position
        /// </summary>
        public int SplitterPositionBackup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _SplitterPositionBackup; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _SplitterPositionBackup = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void splitContainerControlDoc_SplitterMoved(object sender, EventArgs e)
        {
            // Programmatic moves through SplitterPosition are ignored so the backup keeps the
            // user's last position.
            if (m_splitterChanged)
                return;
            _SplitterPositionBackup = splitContainerControlDoc.SplitterPosition;
        }

        /// <summary>
        /// This is used to access the splitter position
        /// </summary>
        public int SplitterPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return splitContainerControlDoc.SplitterPosition; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The flag is raised only around the assignment, so the SplitterMoved event it
                // causes does not overwrite the backup.
                m_splitterChanged = true;
                splitContainerControlDoc.SplitterPosition = value;
                m_splitterChanged = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void navBarControl1_Resize(object sender, EventArgs e)
        {
            // Reapplies the outer indent of 20 after each resize, the same value AddSection and
            // the designer set.
            navBarControl1.ExplorerBarGroupOuterIndent = 20;
        }

        #endregion //Properties

        #region Help Support Routines

        /// <summary>
        /// This function is used to display context help
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ShowContextHelp()
        {
            Global.DisplayHelpFile();
        }

        /// <summary>
        /// This function is used to create a BarButton super tip
        /// </summary>
        /// <param name="barButtonItem"></param>
        /// <param name="container"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BarButtonSuperTip(BarButtonItem barButtonItem, string container)
        {
            // Builds a tip with no title.
            BarButtonSuperTip(barButtonItem, string.Empty, container);
        }

        /// <summary>
        /// This function is used to create a BarButton super tip
        /// </summary>
        /// <param name="barButtonItem"></param>
        /// <param name="title"></param>
        /// <param name="container"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BarButtonSuperTip(BarButtonItem barButtonItem, string title,
            string container)
        {
            SuperToolTip superToolTip = new SuperToolTip();
            ToolTipItem baseTootTipitem = new ToolTipItem();
            // With an empty title, only the body text item is added.
            if (!String.IsNullOrEmpty(title))
                superToolTip.Items.AddTitle(title);
            baseTootTipitem.Text = container;
            superToolTip.Items.Add(baseTootTipitem);
            barButtonItem.SuperTip = superToolTip;
        }

        #endregion //Help Support Routines

        #region Other

        /// <summary>
        /// This function is used to display the document
        /// </summary>
        /// <param name="documentConfig"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal void DisplayDocument(DocumentConfiguration documentConfig)
        {
            // Opens the form type the configuration names as a sibling MDI child under this form's
            // MDI parent, in document-only mode, then renders it from the document holding the
            // global user configuration node. The parent is set before Show so the form opens
            // inside the MDI client. Any exception is shown rather than thrown.
            try
            {
                DocumentForm reportPanel = documentConfig.GetDocumentForm();
                reportPanel.DocumentConfig = documentConfig;
                reportPanel.MdiParent = FindForm().MdiParent;
                reportPanel.FormViewMode = ViewMode.DocOnly;
                reportPanel.Show();
                reportPanel.ShowDocument(Global.UserConfigNode.OwnerDocument);
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        #endregion //Other

        #region Virtual Methods

        /// <summary>
        /// Shows the pressed image while the button is held; the click handler puts the enabled
        /// image back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonPrevious_ItemPress(object sender, ItemClickEventArgs e)
        {
            ((BarButtonItem)e.Item).Glyph = Properties.Resources.Toolbar_previous_pressed;
        }

        /// <summary>
        /// Shows the pressed image while the button is held; the click handler puts the enabled
        /// image back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonNext_ItemPress(object sender, ItemClickEventArgs e)
        {
            ((BarButtonItem)e.Item).Glyph = Properties.Resources.Toolbar_next_pressed;
        }

        /// <summary>
        /// This function is used to override barButtonMenuItemSave_ItemClick, event handler
        /// processing is in classes that otherwise do not
        /// override this function. 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void barButtonMenuItemSave_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// I am declaring 2 overloads, because IDE choose wrong  version
        /// when specify "override" keyword.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void barButtonItemDisplay_ItemClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This function is used to be override by any classes for
        /// BarButtonItemDisplay to Itemclick
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void barButtonItemDisplay_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// This function is used to be override by any classes for
        /// barButtonItemDisplayNew_ItemClick
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void barButtonItemDisplayNew_ItemClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This function is used to be override by any classes for
        /// barButtonItemDisplayNew_ItemClick
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void barButtonItemDisplayNew_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// This function is used to be override by any classes for
        /// barButtonMenuItemSchedule_ItemClick
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void barButtonMenuItemSchedule_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// This function is used to start the shell
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonPowerShell_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Any failure starting the shell is shown to the user instead of propagating out of
            // the click.
            try
            {
                Global.StartShell();
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        /// <summary>
        /// Shows the pressed image while held; the highlight handler restores the normal image when
        /// the pointer leaves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonPowerShell_ItemPress(object sender, ItemClickEventArgs e)
        {
            ((BarButtonItem)e.Item).Glyph = Properties.Resources.Toolbar_powershell_pressed;
        }

        /// <summary>
        /// Shows the pressed image while held; the highlight handler restores the normal image when
        /// the pointer leaves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemDisplay_ItemPress(object sender, ItemClickEventArgs e)
        {
            ((BarButtonItem)e.Item).Glyph = Properties.Resources.Toolbar_refresh_pressed;
        }

        #endregion //Virtual Methods

        #region Classes

        #region Handle Crashing

        /// <summary>
        /// Undoes the constructor's registrations and drops configuration references when the
        /// window handle goes away.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnHandleDestroyed(EventArgs e)
        {
            Application.RemoveMessageFilter(this);
            base.OnHandleDestroyed(e);
            m_DocConfig = null;
            m_newConfigurationSection = null;
            // The breadcrumb buttons live on the shared BarManagerHelper.BarManager, not on this
            // form's bar manager, so the configuration form, which builds them, removes them here or
            // they would stay on the shared bar; another document closing leaves them in place for
            // the document active again.
            if (this == Global.ConfigForm)
            {
                foreach (KeyValuePair<string, BarButtonItem> kvp in m_dictionaryOfBarButtonItems)
                    BarManagerHelper.BarManager.Items.Remove(kvp.Value);
                m_dictionaryOfBarButtonItems.Clear();
            }
            // The shared bar manager outlives this form; leaving the handler attached would keep
            // this form reachable and keep calling it after it is gone.
            BarManagerHelper.BarManager.HighlightedLinkChanged -= BarManager_HighlightedLinkChanged;
        }

        /// <summary>
        /// This function is used to filter the message to be sent
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PreFilterMessage(ref Message m)
        {
            // Returning true drops the message before it is dispatched, so message 522 is
            // swallowed whenever focus is inside the nav bar; all other messages pass through.
            return m.Msg == 522 && navBarControl1.ContainsFocus;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container, which owns the popups, the bar
            // manager, the images and the style controllers created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DocumentForm));
            splitContainerControlDoc = new SplitContainerControl();
            navBarControl1 = new NavBarControl();
            popupMenuNavigationReport = new PopupMenu(components);
            barManager1 = new BarManager(components);
            bar1 = new Bar();
            barButtonPowerShell = new BarButtonItem();
            barButtonItemDisplay = new BarButtonItem();
            popupMenuAction = new PopupMenu(components);
            barButtonLaunch = new BarButtonItem();
            barButtonLaunchNewTab = new BarButtonItem();
            barButtonItemSave = new BarButtonItem();
            bar2 = new Bar();
            barSubItem1 = new BarSubItem();
            barButtonMenuItemSave = new BarButtonItem();
            barButtonItemSaveGroup = new BarButtonItem();
            popupMenuSave = new PopupMenu(components);
            barSubItemTools = new BarSubItem();
            barButtonMenuItemSchedule = new BarButtonItem();
            bar3 = new Bar();
            barStaticItemDocumentName = new BarStaticItem();
            barStaticItemMode = new BarStaticItem();
            barStaticItemStats = new BarStaticItem();
            barNavigationReport = new Bar();
            barButtonItemPrevious = new BarButtonItem();
            barButtonItemNext = new BarButtonItem();
            barButtonItemHistory = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            images = new ImageCollection(components);
            barSubItemAction = new BarSubItem();
            barButtonItemMenuSchedule = new BarButtonItem();
            barButtonItemMenuOptions = new BarButtonItem();
            barButtonItem2 = new BarButtonItem();
            styleControllerBold = new StyleController(components);
            styleControllerBig = new StyleController(components);
            styleControllerTitle = new StyleController(components);
            styleControllerTitleLight = new StyleController(components);
            ((ISupportInitialize)(splitContainerControlDoc)).BeginInit();
            splitContainerControlDoc.SuspendLayout();
            ((ISupportInitialize)(navBarControl1)).BeginInit();
            ((ISupportInitialize)(popupMenuNavigationReport)).BeginInit();
            ((ISupportInitialize)(barManager1)).BeginInit();
            ((ISupportInitialize)(popupMenuAction)).BeginInit();
            ((ISupportInitialize)(popupMenuSave)).BeginInit();
            ((ISupportInitialize)(images)).BeginInit();
            ((ISupportInitialize)(styleControllerBold)).BeginInit();
            ((ISupportInitialize)(styleControllerBig)).BeginInit();
            ((ISupportInitialize)(styleControllerTitle)).BeginInit();
            ((ISupportInitialize)(styleControllerTitleLight)).BeginInit();
            SuspendLayout();
            // 
            // splitContainerControlDoc
            // 
            resources.ApplyResources(splitContainerControlDoc, "splitContainerControlDoc");
            splitContainerControlDoc.Horizontal = false;
            splitContainerControlDoc.LookAndFeel.Style = LookAndFeelStyle.Flat;
            splitContainerControlDoc.LookAndFeel.UseDefaultLookAndFeel = false;
            splitContainerControlDoc.Name = "splitContainerControlDoc";
            splitContainerControlDoc.Panel1.Appearance.BackColor = (Color)resources.GetObject("splitContainerControlDoc.Panel1.Appearance.BackColor");
            splitContainerControlDoc.Panel1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(splitContainerControlDoc.Panel1, "splitContainerControlDoc.Panel1");
            splitContainerControlDoc.Panel2.Appearance.BackColor = (Color)resources.GetObject("splitContainerControlDoc.Panel2.Appearance.BackColor");
            splitContainerControlDoc.Panel2.Appearance.Options.UseBackColor = true;
            splitContainerControlDoc.Panel2.Controls.Add(navBarControl1);
            resources.ApplyResources(splitContainerControlDoc.Panel2, "splitContainerControlDoc.Panel2");
            splitContainerControlDoc.SplitterPosition = 153;
            splitContainerControlDoc.SplitterMoved += splitContainerControlDoc_SplitterMoved;
            // 
            // navBarControl1
            // 
            navBarControl1.ActiveGroup = null;
            navBarControl1.ContentButtonHint = null;
            resources.ApplyResources(navBarControl1, "navBarControl1");
            navBarControl1.ExplorerBarGroupInterval = 10;
            navBarControl1.ExplorerBarGroupOuterIndent = 20;
            navBarControl1.Name = "navBarControl1";
            navBarControl1.OptionsNavPane.ExpandedWidth = (int)resources.GetObject("resource.ExpandedWidth");
            navBarControl1.SkinExplorerBarViewScrollStyle = SkinExplorerBarViewScrollStyle.ScrollBar;
            navBarControl1.View = new SkinExplorerBarViewInfoRegistrator();
            navBarControl1.GroupExpanded += navBarControl1_ExpandedChanged;
            navBarControl1.GroupCollapsed += navBarControl1_CollapsedChanged;
            navBarControl1.Resize += navBarControl1_Resize;
            // 
            // popupMenuNavigationReport
            // 
            popupMenuNavigationReport.Manager = barManager1;
            popupMenuNavigationReport.Name = "popupMenuNavigationReport";
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new Bar[] { bar1, bar2, bar3, barNavigationReport });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Images = images;
            barManager1.Items.AddRange(new BarItem[] {
                barButtonItemDisplay,
                barStaticItemDocumentName,
                barButtonItemSave,
                barSubItem1,
                barButtonMenuItemSave,
                barSubItemAction,
                barButtonLaunch,
                barButtonLaunchNewTab,
                barButtonMenuItemSchedule,
                barButtonItemSaveGroup,
                barStaticItemMode,
                barStaticItemStats,
                barButtonItemPrevious,
                barButtonItemNext,
                barButtonItemHistory,
                barSubItemTools,
                barButtonItemMenuSchedule,
                barButtonItemMenuOptions,
                barButtonItem2,
                barButtonPowerShell });
            barManager1.MainMenu = bar2;
            barManager1.MaxItemId = 45;
            barManager1.StatusBar = bar3;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 2;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barButtonPowerShell, true),
                new LinkPersistInfo(barButtonItemDisplay),
                new LinkPersistInfo(barButtonItemSave) });
            bar1.Offset = 166;
            resources.ApplyResources(bar1, "bar1");
            bar1.Visible = false;
            // 
            // barButtonPowerShell
            // 
            resources.ApplyResources(barButtonPowerShell, "barButtonItemPowerShell");
            barButtonPowerShell.Glyph = Properties.Resources.Toolbar_powershell_normal;
            barButtonPowerShell.Id = 43;
            barButtonPowerShell.Name = "barButtonItemPowerShell";
            barButtonPowerShell.ItemClick += barButtonPowerShell_ItemClick;
            barButtonPowerShell.ItemPress += barButtonPowerShell_ItemPress;
            // 
            // barButtonItemDisplay
            // 
            resources.ApplyResources(barButtonItemDisplay, "barButtonItemDisplay");
            barButtonItemDisplay.DropDownControl = popupMenuAction;
            barButtonItemDisplay.Glyph = Properties.Resources.Toolbar_refresh_normal;
            barButtonItemDisplay.Id = 0;
            barButtonItemDisplay.MergeType = BarMenuMerge.MergeItems;
            barButtonItemDisplay.Name = "barButtonItemDisplay";
            barButtonItemDisplay.ItemClick += barButtonItemDisplay_ItemClick;
            barButtonItemDisplay.ItemPress += barButtonItemDisplay_ItemPress;
            // 
            // popupMenuAction
            // 
            popupMenuAction.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barButtonLaunch),
                new LinkPersistInfo(barButtonLaunchNewTab) });
            popupMenuAction.Manager = barManager1;
            popupMenuAction.Name = "popupMenuAction";
            // 
            // barButtonLaunch
            // 
            resources.ApplyResources(barButtonLaunch, "barButtonItemLaunch");
            barButtonLaunch.Id = 6;
            barButtonLaunch.ItemShortcut = new BarShortcut(Keys.F5);
            barButtonLaunch.Name = "barButtonItemLaunch";
            barButtonLaunch.ItemClick += barButtonItemDisplay_ItemClick;
            // 
            // barButtonLaunchNewTab
            // 
            resources.ApplyResources(barButtonLaunchNewTab, "barButtonItemLaunchNewTab");
            barButtonLaunchNewTab.Id = 7;
            barButtonLaunchNewTab.MergeOrder = 1;
            barButtonLaunchNewTab.Name = "barButtonItemLaunchNewTab";
            barButtonLaunchNewTab.ItemClick += barButtonItemDisplayNew_ItemClick;
            // 
            // barButtonItemSave
            // 
            barButtonItemSave.ButtonStyle = BarButtonStyle.DropDown;
            resources.ApplyResources(barButtonItemSave, "barButtonItemSave");
            barButtonItemSave.Id = 2;
            barButtonItemSave.ImageIndex = 0;
            barButtonItemSave.MergeOrder = 5;
            barButtonItemSave.MergeType = BarMenuMerge.MergeItems;
            barButtonItemSave.Name = "barButtonItemSave";
            barButtonItemSave.Visibility = BarItemVisibility.Never;
            // 
            // bar2
            // 
            bar2.BarName = "Main menu";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = BarDockStyle.Top;
            bar2.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barSubItem1),
                new LinkPersistInfo(barSubItemTools) });
            bar2.Offset = 1;
            resources.ApplyResources(bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(barSubItem1, "barSubItem1");
            barSubItem1.Id = 3;
            barSubItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barButtonLaunch),
                new LinkPersistInfo(barButtonLaunchNewTab),
                new LinkPersistInfo(barButtonMenuItemSave, true),
                new LinkPersistInfo(barButtonItemSaveGroup) });
            barSubItem1.MergeType = BarMenuMerge.MergeItems;
            barSubItem1.Name = "barSubItem1";
            // 
            // barButtonMenuItemSave
            // 
            resources.ApplyResources(barButtonMenuItemSave, "barButtonMenuItemSave");
            barButtonMenuItemSave.Id = 4;
            barButtonMenuItemSave.MergeOrder = 5;
            barButtonMenuItemSave.Name = "barButtonMenuItemSave";
            barButtonMenuItemSave.ItemClick += barButtonMenuItemSave_ItemClick;
            // 
            // barButtonItemSaveGroup
            // 
            barButtonItemSaveGroup.ButtonStyle = BarButtonStyle.DropDown;
            resources.ApplyResources(barButtonItemSaveGroup, "barButtonItemSaveGroup");
            barButtonItemSaveGroup.DropDownControl = popupMenuSave;
            barButtonItemSaveGroup.Id = 14;
            barButtonItemSaveGroup.MergeOrder = 6;
            barButtonItemSaveGroup.Name = "barButtonItemSaveGroup";
            // 
            // popupMenuSave
            // 
            popupMenuSave.Manager = barManager1;
            popupMenuSave.Name = "popupMenuSave";
            // 
            // barSubItemTools
            // 
            resources.ApplyResources(barSubItemTools, "barSubItemTools");
            barSubItemTools.Id = 36;
            barSubItemTools.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barButtonMenuItemSchedule) });
            barSubItemTools.MergeType = BarMenuMerge.MergeItems;
            barSubItemTools.Name = "barSubItemTools";
            // 
            // barButtonMenuItemSchedule
            // 
            resources.ApplyResources(barButtonMenuItemSchedule, "barButtonMenuItemSchedule");
            barButtonMenuItemSchedule.Id = 13;
            barButtonMenuItemSchedule.MergeOrder = 2;
            barButtonMenuItemSchedule.Name = "barButtonMenuItemSchedule";
            barButtonMenuItemSchedule.ItemClick += barButtonMenuItemSchedule_ItemClick;
            // 
            // bar3
            // 
            bar3.BarName = "Status bar";
            bar3.CanDockStyle = BarCanDockStyle.Bottom;
            bar3.DockCol = 0;
            bar3.DockRow = 0;
            bar3.DockStyle = BarDockStyle.Bottom;
            bar3.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barStaticItemDocumentName),
                new LinkPersistInfo(barStaticItemMode, true),
                new LinkPersistInfo(barStaticItemStats) });
            bar3.OptionsBar.AllowQuickCustomization = false;
            bar3.OptionsBar.DrawDragBorder = false;
            bar3.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(bar3, "bar3");
            bar3.Visible = false;
            // 
            // barStaticItemDocumentName
            // 
            barStaticItemDocumentName.Alignment = BarItemLinkAlignment.Left;
            resources.ApplyResources(barStaticItemDocumentName, "barStaticItemDocumentName");
            barStaticItemDocumentName.Id = 1;
            barStaticItemDocumentName.Name = "barStaticItemDocumentName";
            barStaticItemDocumentName.TextAlignment = StringAlignment.Near;
            // 
            // barStaticItemMode
            // 
            barStaticItemMode.Alignment = BarItemLinkAlignment.Left;
            barStaticItemMode.Id = 15;
            barStaticItemMode.MergeOrder = 1;
            barStaticItemMode.Name = "barStaticItemMode";
            barStaticItemMode.TextAlignment = StringAlignment.Near;
            // 
            // barStaticItemStats
            // 
            barStaticItemStats.Alignment = BarItemLinkAlignment.Left;
            barStaticItemStats.Id = 16;
            barStaticItemStats.MergeOrder = 2;
            barStaticItemStats.Name = "barStaticItemStats";
            barStaticItemStats.TextAlignment = StringAlignment.Near;
            // 
            // barNavigationReport
            // 
            barNavigationReport.BarName = "NavigationReport";
            barNavigationReport.DockCol = 1;
            barNavigationReport.DockRow = 0;
            barNavigationReport.DockStyle = BarDockStyle.Top;
            barNavigationReport.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barButtonItemPrevious),
                new LinkPersistInfo(barButtonItemNext),
                new LinkPersistInfo(barButtonItemHistory) });
            barNavigationReport.Offset = 91;
            resources.ApplyResources(barNavigationReport, "barNavigationReport");
            barNavigationReport.Visible = false;
            // 
            // barButtonItemPrevious
            // 
            resources.ApplyResources(barButtonItemPrevious, "barButtonItemPrevious");
            barButtonItemPrevious.Glyph = (Image)resources.GetObject("barButtonItemPrevious.Glyph");
            barButtonItemPrevious.GlyphDisabled = (Image)resources.GetObject("barButtonItemPrevious.GlyphDisabled");
            barButtonItemPrevious.Id = 17;
            barButtonItemPrevious.Name = "barButtonItemPrevious";
            barButtonItemPrevious.ItemClick += barButtonItemPrevious_ItemClick;
            barButtonItemPrevious.ItemPress += barButtonPrevious_ItemPress;
            // 
            // barButtonItemNext
            // 
            resources.ApplyResources(barButtonItemNext, "barButtonItemNext");
            barButtonItemNext.Glyph = (Image)resources.GetObject("barButtonItemNext.Glyph");
            barButtonItemNext.GlyphDisabled = (Image)resources.GetObject("barButtonItemNext.GlyphDisabled");
            barButtonItemNext.Id = 18;
            barButtonItemNext.MergeOrder = 1;
            barButtonItemNext.Name = "barButtonItemNext";
            barButtonItemNext.ItemClick += barButtonItemNext_ItemClick;
            barButtonItemNext.ItemPress += barButtonNext_ItemPress;
            // 
            // barButtonItemHistory
            // 
            barButtonItemHistory.ButtonStyle = BarButtonStyle.DropDown;
            barButtonItemHistory.DropDownControl = popupMenuNavigationReport;
            barButtonItemHistory.Id = 19;
            barButtonItemHistory.MergeOrder = 2;
            barButtonItemHistory.Name = "barButtonItemHistory";
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            // 
            // images
            // 
            images.ImageStream = (ImageCollectionStreamer)resources.GetObject("images.ImageStream");
            // 
            // barSubItemAction
            // 
            resources.ApplyResources(barSubItemAction, "barSubItemAction");
            barSubItemAction.Id = 5;
            barSubItemAction.MergeOrder = 1;
            barSubItemAction.Name = "barSubItemAction";
            // 
            // barButtonItemMenuSchedule
            // 
            resources.ApplyResources(barButtonItemMenuSchedule, "barButtonItemMenuSchedule");
            barButtonItemMenuSchedule.Id = 37;
            barButtonItemMenuSchedule.Name = "barButtonItemMenuSchedule";
            // 
            // barButtonItemMenuOptions
            // 
            resources.ApplyResources(barButtonItemMenuOptions, "barButtonItemMenuOptions");
            barButtonItemMenuOptions.Id = 39;
            barButtonItemMenuOptions.Name = "barButtonItemMenuOptions";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(barButtonItem2, "barButtonItem2");
            barButtonItem2.Id = 40;
            barButtonItem2.Name = "barButtonItem2";
            // 
            // DocumentForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainerControlDoc);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "DocumentForm";
            Activated += DocumentForm_Activated;
            Deactivate += DocumentForm_Deactivate;
            FormClosing += DocumentForm_FormClosing;
            ((ISupportInitialize)(splitContainerControlDoc)).EndInit();
            splitContainerControlDoc.ResumeLayout(false);
            ((ISupportInitialize)(navBarControl1)).EndInit();
            ((ISupportInitialize)(popupMenuNavigationReport)).EndInit();
            ((ISupportInitialize)(barManager1)).EndInit();
            ((ISupportInitialize)(popupMenuAction)).EndInit();
            ((ISupportInitialize)(popupMenuSave)).EndInit();
            ((ISupportInitialize)(images)).EndInit();
            ((ISupportInitialize)(styleControllerBold)).EndInit();
            ((ISupportInitialize)(styleControllerBig)).EndInit();
            ((ISupportInitialize)(styleControllerTitle)).EndInit();
            ((ISupportInitialize)(styleControllerTitleLight)).EndInit();
            ResumeLayout(false);
        }

        #endregion
        #endregion //Classes
    }
    #endregion //DocumentForm Class
}
