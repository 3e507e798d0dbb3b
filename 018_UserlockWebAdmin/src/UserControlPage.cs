/*
 * Builds a base user control that stacks collapsible sections, passes a property object to each
 * section, adds a Cancel/Apply/OK footer and exports the visible editor values as XML. AddSection
 * writes a clickable header and a body div, loads a SectionControlBase into the body and records
 * it in _Sections under its internal name. LoadProperties, ApplyProperties and XmlConfig all walk
 * _Sections in key order. XmlConfig uses the server from the hosting UserLockWebPage and hands
 * each section's controls to AnalyseHtmlTable, which walks nested tables down to GetControlNode.
 * GetControlNode writes values through GetCreateMyNode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxEditors;
using UserlockWebAdmin.UserSessions;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Forms;
using UserlockWebAdmin.Controls;
using DevExpress.Web.ASPxCallback;

namespace UserlockWebAdmin
{
    public class UserControlPage : System.Web.UI.UserControl
    {

        public ObtaTia.UserLockLibrary.UserLockServer UserLockServer
        {
            get
            {
                // The server comes from the hosting page, so this is null when the control sits on
                // any other page type. XmlConfig reads it without a check.
                UserLockWebPage page = this.Page as UserLockWebPage;

                if (page != null)
                {
                    return page.UserLockServer;
                }

                return null;
            }
        }

        /// <summary>
        /// Mutates the grid it is given and returns that same instance, so callers can assign the
        /// result back or chain on it.
        /// </summary>
        public ASPxGridView SetStyles(ASPxGridView grid)
        {
            grid.CssClass = "gridView";
            grid.Styles.AlternatingRow.CssClass = "alternatingRow";
            grid.Styles.Header.CssClass = "gridViewHeader";
            grid.Styles.SelectedRow.CssClass = "selectedRow";
            grid.Font.Size = new FontUnit("11px");

            return grid;
        }
        public ASPxTreeList SetStyles(ASPxTreeList tree)
        {
            tree.CssClass = "treeList";
            tree.Styles.SelectedNode.CssClass = "selectedNode";
            tree.Styles.FocusedNode.CssClass = "selectedNode";

            return tree;
        }

        /// <summary>
        /// length must be a string for the cast to succeed. "All" turns paging off; any other text
        /// is converted to an int, so "25" gives 25 rows per page with the pager shown.
        /// </summary>
        public void SetPageLength(DevExpress.Web.ASPxGridView.ASPxGridView grid, object length)
        {
            if ((string)length == "All")
            {
                grid.SettingsPager.Mode = GridViewPagerMode.ShowAllRecords;
            }
            else
            {
                grid.SettingsPager.PageSize = Convert.ToInt32(length);
                grid.SettingsPager.Mode = GridViewPagerMode.ShowPager;
            }
        }

        /// <summary>
        /// Keyed by internal name and kept sorted, so sections are visited in key order rather than
        /// in the order they were added.
        /// </summary>
        protected SortedList<string, SectionControlBase> _Sections = new SortedList<string, SectionControlBase>();

        protected void AddSection(string displayName, string internalName, string userControlName)
        {
            HtmlGenericControl header = new HtmlGenericControl("div");

            // The script toggles the body div found by id internalName and swaps the arrow through
            // document.<internalName>Image. internalName is therefore pasted into both a string
            // literal and a property path, and must work in both places.
            header.Attributes.Add("Onclick", "javascript:if(document.getElementById('" + internalName + "').style.display=='block') { document.getElementById('" + internalName 
                + "').style.display='none'; document." + internalName + "Image.src='" + UserLockWebPage.GetUrl("/images/layout/popup_section_title_up.png") + "'; } else { document.getElementById('" + internalName 
                + "').style.display='block'; document." + internalName + "Image.src='" + UserLockWebPage.GetUrl("/images/layout/popup_section_title_down.png") + "'; }");
            header.Style.Add("padding", "3px 5px 3px 2px");
            header.Style.Add("background", "#7bab13");
            header.Style.Add("border", "#68910e 1px solid");
            header.Style.Add("margin", "0 0 1px 0");
            header.Style.Add("cursor", "pointer");


            // The image name is what the onclick script addresses as internalName + "Image". It
            // starts with the down arrow, matching the body's initial display:block.
            header.InnerHtml = "<img src=\"" + UserLockWebPage.GetUrl("/images/layout/popup_section_title_down.png") + "\" align=\"left\" vspace=\"5\" hspace=\"6\" name=\"" + internalName + "Image\" /><h2 class=\"sectionTitle\">" + displayName + "</h2>";
            this.Controls.Add(header);


            HtmlGenericControl divMain = new HtmlGenericControl("div");
            // This id is the one getElementById looks up in the header's onclick.
            divMain.Attributes.Add("id", internalName);
            divMain.Style.Add("display", "block");
            divMain.Style.Add("background", "url('" + UserLockWebPage.GetUrl("/images/layout/popup_section_background.png") + "')");
            divMain.Style.Add("border", "#a7adb2 1px solid");
            divMain.Style.Add("margin", "0 0 1px 0");
            divMain.Style.Add("padding", "20px");

            // The cast throws InvalidCastException if the loaded control does not derive from
            // SectionControlBase.
            SectionControlBase userConfig = (SectionControlBase)this.Page.LoadControl(userControlName);
            divMain.Controls.Add(userConfig);


            this.Controls.Add(divMain);

            // Assigning through the indexer replaces an earlier entry with the same key. The
            // earlier header and body stay in Controls.
            this._Sections[internalName] = userConfig;
        }

        /// <summary>
        /// Hands the same object to every section in key order. The base implementations do
        /// nothing, so only overriding sections react.
        /// </summary>
        public void LoadProperties(object propertyObject)
        {
            foreach (SectionControlBase section in _Sections.Values)
            {
                section.LoadProperties(propertyObject);
            }
        }

        public void ApplyProperties(object propertyObject)
        {
            foreach (SectionControlBase section in _Sections.Values)
            {
                section.ApplyProperties(propertyObject);
            }
        }

        /// <summary>
        /// When addCallback is true, this adds a callback control whose client name OkCallback is
        /// the one the OK button's script calls.
        /// </summary>
        protected void AddButtons(bool addCallback)
        {
            if (addCallback)
            {
                ASPxCallback okCallback = new ASPxCallback();

                okCallback.ClientInstanceName = "OkCallback";
                // After the server callback returns, the script unselects the opener's grid rows.
                // It clicks the opener's refresh button unless window.noRefresh is defined. Any
                // result other than "ok" is shown in the error popup, and "ok" closes this window.
                okCallback.ClientSideEvents.CallbackComplete = "function(s, e) {if(typeof(window.opener.grid) != 'undefined') window.opener.grid.UnselectAllRowsOnPage();if(typeof(window.opener.RefreshButton) != 'undefined' && typeof(window.noRefresh) == 'undefined') window.opener.RefreshButton.DoClick();if(e.result!='ok') {ErrorPopupContent.SetText(e.result);PopupController.ShowWindow(PopupController.GetWindow(1));} else { window.open(\"\",\"_self\"); window.close(); } }";
                okCallback.Callback += new CallbackEventHandler(OkCallback_Callback);
                this.Controls.Add(okCallback);
            }

            // All three buttons float right, so the first added sits rightmost: left to right they
            // read OK, Apply, Cancel.
            HtmlGenericControl footer = new HtmlGenericControl("div");

            footer.Style.Add("padding", "15px 0 0 0");
            footer.Style.Add("height", "44px");

            this.Controls.Add(footer);

            ASPxButton cancelButton = new ASPxButton();
            cancelButton.Text = ObtaTia.UserLockLibrary.Properties.Resources.Cancel;
            cancelButton.Style.Add("float", "right");
            cancelButton.ClientSideEvents.Click = "function(s, e) { window.open(\"\",\"_self\");window.close(); }";
            cancelButton.UseSubmitBehavior = false;

            footer.Controls.Add(cancelButton);

            // Apply posts back and runs ApplyButton_Click on the server.
            ASPxButton applyButton = new ASPxButton();
            applyButton.Text = ObtaTia.UserLockLibrary.Properties.Resources.Apply;
            applyButton.Style.Add("float", "right");
            applyButton.Style.Add("margin", "0 15px");
            applyButton.Click += new System.EventHandler(ApplyButton_Click);
            cancelButton.UseSubmitBehavior = true;

            footer.Controls.Add(applyButton);

            ASPxButton okButton = new ASPxButton();
            okButton.Text = ObtaTia.UserLockLibrary.Properties.Resources.OK;
            okButton.Style.Add("float", "right");
            // OK sends no postback. It triggers OkCallback, which runs OkCallback_Callback on the
            // server.
            okButton.ClientSideEvents.Click = "function(s, e) { OkCallback.SendCallback(''); }";
            okButton.AutoPostBack = false;
            cancelButton.UseSubmitBehavior = false;

            footer.Controls.Add(okButton);

        }

        /// <summary>
        /// Empty hook; derived pages override it to save on Apply.
        /// </summary>
        public virtual void ApplyButton_Click(object sender, System.EventArgs e)
        {
        }
        
        /// <summary>
        /// Empty hook for the OK callback. Whatever string the override puts in e.Result reaches
        /// the client script, where only "ok" closes the window.
        /// </summary>
        public virtual void OkCallback_Callback(object source, CallbackEventArgs e)
        {
        }

        /// <summary>
        /// Produces a root element named by this control's ID, containing ConnectionString,
        /// CnxServerName and one child per section key. Each section element holds one child per
        /// visible editor, named by its ID. For example, section "General" with checked box chkA
        /// gives
        /// &lt;ID&gt;…&lt;General&gt;&lt;chkA&gt;True&lt;/chkA&gt;&lt;/General&gt;&lt;/ID&gt;. The
        /// ID and every key must be valid XML element names, or CreateElement throws.
        /// </summary>
        public virtual string XmlConfig
        {
            get
            {
                XmlDocument xmlDocument = new XmlDocument();

                XmlNode controlNode = xmlDocument.CreateElement(this.ID);

                XmlNode masterNode = xmlDocument.AppendChild(controlNode);
                int nItem = 0;

                XmlNode cnxString = GetCreateMyNode(masterNode, "ConnectionString");
                cnxString.InnerText = this.UserLockServer.ConnectionString;

                XmlNode serverName = GetCreateMyNode(masterNode, "CnxServerName");
                serverName.InnerText = this.UserLockServer.ServerName;

                XmlNode sectionNode;

                foreach (SectionControlBase section in _Sections.Values)
                {
                    // nItem indexes Keys in step with the foreach over Values; both follow the
                    // same sorted order, so each section gets its own key.
                    sectionNode = GetCreateMyNode(masterNode, _Sections.Keys[nItem]);

                    foreach (object control in section.Controls)
                    {
                        AnalyseHtmlTable(control, sectionNode);
                    }

                    nItem++;
                }

                return xmlDocument.InnerXml;

            }
        }

        /// <summary>
        /// Descends only exact HtmlTable, HtmlTableRow and HtmlTableCell types, recursing into
        /// nested tables. Non-row and non-cell children are skipped. A control that is not a table
        /// goes straight to GetControlNode.
        /// </summary>
        private void AnalyseHtmlTable(object control, XmlNode sectionNode)
        {
            if (control.GetType() == typeof(HtmlTable))
            {
                foreach (object controlHtmlTableRow in ((HtmlTable)control).Controls)
                {
                    if (controlHtmlTableRow.GetType() == typeof(HtmlTableRow))
                    {
                        foreach (object controlHtmlTableCell in ((HtmlTableRow)controlHtmlTableRow).Controls)
                        {
                            if (controlHtmlTableCell.GetType() == typeof(HtmlTableCell))
                            {
                                foreach (object controlInTableCell in ((HtmlTableCell)controlHtmlTableCell).Controls)
                                {
                                    if (controlInTableCell.GetType() == typeof(HtmlTable))
                                    {
                                        AnalyseHtmlTable(controlInTableCell, sectionNode);
                                    }
                                    else
                                    {
                                        GetControlNode(controlInTableCell, sectionNode);
                                    }
                                }

                            }
                        }

                    }

                }
            }
            else
            {
                GetControlNode(control, sectionNode);
            }

        }

        /// <summary>
        /// Hidden controls write nothing. Only the editor types below are recognised, and anything
        /// else, including containers, is ignored without looking inside. Two editors with the same
        /// ID in one section share a node, so the later value overwrites the earlier one.
        /// </summary>
        public void GetControlNode(object control, XmlNode sectionNode)
        {
            XmlNode myNode = null;

            if (!((Control)control).Visible)
            {
                return;
            }

            if (control.GetType() == typeof(ASPxCheckBox))
            {
                ASPxCheckBox checkBox = (ASPxCheckBox)control;
                myNode = GetCreateMyNode(sectionNode, checkBox.ID);
                myNode.InnerText = checkBox.Checked.ToString();

            }

            if (control.GetType() == typeof(ASPxTextBox))
            {
                ASPxTextBox checkBox = (ASPxTextBox)control;
                myNode = GetCreateMyNode(sectionNode, checkBox.ID);
                myNode.InnerText = checkBox.Text;

            }

            if (control is Controls.SessionTypesEditControl)
            {
                Controls.SessionTypesEditControl sessionTypes = (Controls.SessionTypesEditControl)control;
                myNode = GetCreateMyNode(sectionNode, sessionTypes.ID);
                myNode.InnerText = sessionTypes.SessionTypes;
            }

            if (control.GetType() == typeof(ASPxComboBox))
            {
                ASPxComboBox comboBox = (ASPxComboBox)control;
                myNode = GetCreateMyNode(sectionNode, comboBox.ID);
                // Writes the selected item's Value, not its display text.
                myNode.InnerText = comboBox.SelectedItem.Value.ToString();
            }

            if (control.GetType() == typeof(ASPxDateEdit))
            {
                ASPxDateEdit date = (ASPxDateEdit)control;
                myNode = GetCreateMyNode(sectionNode, date.ID);
                myNode.InnerText = date.Text;

            }
            
        }

        /// <summary>
        /// The name is used as an XPath expression, so an existing child with that name is reused
        /// rather than duplicated. Otherwise a new element is appended and returned.
        /// </summary>
        public static XmlNode GetCreateMyNode(XmlNode parentNode, string childNodeName)
        {
            XmlNode childNode = parentNode.SelectSingleNode(childNodeName);

            if (childNode == null)
            {
                childNode = parentNode.OwnerDocument.CreateElement(childNodeName);
                parentNode.AppendChild(childNode);
            }

            return childNode;
        }

        /// <summary>
        /// Looks up a localized string using WinFormControlType as context. The base type is null,
        /// and sections override it to point at their form.
        /// </summary>
        protected string GetString(string fieldname)
        {
            return UserLockGlobal.GetString(fieldname, WinFormControlType);
        }

        protected virtual Type WinFormControlType
        {
            get { return null; }
        }

    }

    /// <summary>
    /// Sections derive from the page base, so they inherit SetStyles, GetString and UserLockServer
    /// as well as the load/apply hooks.
    /// </summary>
    public class SectionControlBase : UserControlPage
    {
        public string GroupTitle = string.Empty;
        public string GroupId = string.Empty;
        public string UserControlName = string.Empty;

        /// <summary>
        /// No-op defaults; each section overrides them to copy between its controls and the shared
        /// property object.
        /// </summary>
        public virtual void LoadProperties(object propertyObject)
        {

        }

        public virtual void ApplyProperties(object propertyObject)
        {

        }

    }
}
