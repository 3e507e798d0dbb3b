/*
 * Shows and edits the temporary protection period of the first account in a selected list of
 * protected accounts. LoadProperties reads the account's additional info to pick a status image,
 * title, colour and description, and fills the start and end date editors only for a temporary
 * account. Edits to either date go through dateTimeConfig_OnChanged to GetIsReady, which checks
 * the range and raises the change notification. ApplyProperties replaces the server's temporary
 * entry with the new dates, then reloads the section and the open accounts list. When more than
 * one account is selected, the date editors are disabled and a notice is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using DevExpress.XtraEditors;
using ProtectedAccountPropertiesConfig = ObtaTia.UserLockLibrary.DocumentConfigurations.ProtectedAccountPropertiesConfig;
using PropertySection = ObtaTia.DocumentLibrary.ConfigurationControls.PropertySection;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount

{
    using ProtectedAccount = ObtaTia.UserLockLibrary.ProtectedAccount;

    public partial class TemporarySection : PropertySection
    {
        /// <summary>
        /// True when LoadProperties received more than one account; UpdateButtons reads it to
        /// disable the date editors.
        /// </summary>
        private bool _MultiSelection;

        #region constructors
        public TemporarySection()
        {
            InitializeComponent();
            labelAccountName.Text = Properties.Resources.AccountName;
            labelStartDate.Text = Properties.Resources.StartDate;
            labelEndDate.Text = Properties.Resources.EndDate;
            // Placeholders until LoadProperties sets the status text for the loaded account.
            labelTitle.Text = "--";
            labelDescription.Text = "";
            labelTempoRules.Text = Properties.Resources.ActiveTimePeriod;
            labelWarning.Text = Properties.Resources.WarningTemporaryRules;
        }

        #endregion

        #region Load / Apply

        /// <summary>
        /// Expects a List&lt;ProtectedAccount&gt; with at least one item; only element 0 is
        /// displayed, and the list size only decides multi-selection.
        /// </summary>
        public override void LoadProperties(object propertyObject)
        {
            var pAList = GetProtectedAccountIList(propertyObject);
            var server = ((List<ProtectedAccount>)propertyObject)[0].UserLockServer;
            _MultiSelection = ((List<ProtectedAccount>)propertyObject).Count > 1;

            var pA = ((List<ProtectedAccount>)propertyObject)[0];
            var pData = new Controls.PaAdditionalInfo(server, pA);
            var additionalInfoVisible = false;

            #region FILL DATA
            if (pA != null)
            {
                switch (pData.Type)
                {
                    // A permanent account takes its image and text from its linked account: a
                    // linked future temporary period shows the inactive image and the start date,
                    // and any other link is treated as expired.
                    case (PaAdditionalInfo.AccountType.Permanent):
                        var pLink = new PaAdditionalInfo(server, pData.PaLink);
                        pictureAccountType.Image = pLink.Type == PaAdditionalInfo.AccountType.FutureTempo ? imageCollection1.Images["temporary_account_inactive"] : imageCollection1.Images["temporary_account_disabled"];
                        labelTitle.Text = pLink.Type == PaAdditionalInfo.AccountType.FutureTempo ? Properties.Resources.PermanentWithFuture : Properties.Resources.ExpiredTempo;
                        labelTitle.ForeColor = pLink.Type == PaAdditionalInfo.AccountType.FutureTempo ? Color.FromArgb(128, 205, 219) : Color.FromArgb(205, 205, 205);
                        labelDescription.Text = pLink.Type == PaAdditionalInfo.AccountType.FutureTempo ? (String.Format(Properties.Resources.PermanentWithFuture_Message, pData.StartDate)) : Properties.Resources.PermanentWithExpire_Message;
                        break;

                    case (PaAdditionalInfo.AccountType.InactivePermanent):
                        pictureAccountType.Image = imageCollection1.Images["temporary_account_disabled"];
                        labelTitle.Text = Properties.Resources.InactivePermanent;
                        labelTitle.ForeColor = Color.FromArgb(205, 205, 205);
                        labelDescription.Text = String.Format(Properties.Resources.InactivePermanent_Message, pData.EndDate);
                        break;

                    case (PaAdditionalInfo.AccountType.LockPermanent):
                        pictureAccountType.Image = null;
                        labelTitle.Text = "Lock";
                        labelDescription.Text = String.Format("Lock");
                        break;

                    case (PaAdditionalInfo.AccountType.ActiveTempo):
                        pictureAccountType.Image = imageCollection1.Images["temporary_account_active"];
                        labelTitle.Text = Properties.Resources.ActiveTempo;
                        labelTitle.ForeColor = Color.FromArgb(158, 203, 60);
                        if (pData.PaLink != null)
                            labelDescription.Text = String.Format(Properties.Resources.ActiveTempo_Message1, pData.PaLink.AccountName.ToUpper(), pData.EndDate);
                        else
                            labelDescription.Text = String.Format(Properties.Resources.ActiveTempo_Message2, pData.EndDate);
                        break;

                    case (PaAdditionalInfo.AccountType.FutureTempo):
                        pictureAccountType.Image = imageCollection1.Images["temporary_account_inactive"];
                        labelTitle.Text = Properties.Resources.FutureTempo;
                        labelTitle.ForeColor = Color.FromArgb(128, 205, 219);
                        if (pData.PaLink != null)
                            labelDescription.Text = String.Format(Properties.Resources.FutureTempo_Message1, pData.PaLink.AccountName.ToUpper(), pData.StartDate);
                        else
                            labelDescription.Text = String.Format(Properties.Resources.FutureTempo_Message2, pData.StartDate);
                        break;

                    case (PaAdditionalInfo.AccountType.ExpiredTempo):
                        pictureAccountType.Image = imageCollection1.Images["temporary_account_disabled"];
                        labelTitle.Text = Properties.Resources.ExpiredTempo;
                        labelTitle.ForeColor = Color.FromArgb(205, 205, 205);
                        if (pData.PaLink != null)
                            labelDescription.Text = String.Format(Properties.Resources.ExpiredTempo_Message1, pData.PaLink.AccountName.ToUpper());
                        else
                            labelDescription.Text = Properties.Resources.ExpiredTempo_Message2;
                        break;
                }

                // The view button only makes sense when a linked account exists, since its Tag
                // carries that link.
                additionalInfoVisible = pData.PaLink != null;

                // When the shown account is temporary, the linked one is the permanent account,
                // and vice versa.
                buttonViewAccount.Text = pData.PaRef.IsTemporary ? Properties.Resources.ViewPermanentAccount : Properties.Resources.ViewTemporaryAccount;
                buttonViewAccount.Tag = pData.PaLink;
            }
            #endregion

            buttonViewAccount.Visible = additionalInfoVisible;
            // The bold tags render because labelIdentifier has AllowHtmlString enabled.
            labelIdentifier.Text = String.Format("<b>{0}</b> {1}", pData.PaRef.DisplayAccountName.ToUpper(), Properties.Resources.temporary);

            #region SIZE / PLACEMENT

            // Only an exact ProtectedAccountTemporary gets dates; a derived type or a permanent
            // account falls to the else branch, which collapses the date panel and fixes the
            // heights at 180 and 170.
            if (pData.PaRef != null && pData.PaRef.GetType() == typeof(ProtectedAccountTemporary))
            {
                dateTimeConfigStart.DateTime = pData.StartDate;
                dateTimeConfigEnd.DateTime = pData.EndDate;

                #region SIZE / PLACEMENT

                // The default -10 makes the parent and the section grow by 10 pixels when the view
                // button is shown.
                var dif = -10;
                if (!additionalInfoVisible)
                {
                    // Shrinks the top panel by 28 only once: at 145 it becomes 117, and a later
                    // load sees 117, so dif is 0 and the sizes stay put.
                    dif = splitContainerMain.SplitterDistance >= 145 ? 28 : 0;
                    splitContainerMain.SplitterDistance -= dif;
                }
                else
                    splitContainerMain.SplitterDistance = 145;

                // Parent and section shrink or grow by the same dif, so the gap between them stays
                // constant.
                Parent.Size = new Size(Parent.Width, Parent.Height - dif);
                Location = new Point(5, 5);
                Size = new Size(Width, Height - dif);

                #endregion

            }
            else
            {
                splitContainerMain.Panel2Collapsed = true;
                Parent.Size = new Size(Parent.Width, 180);
                Location = new Point(5, 5);
                Size = new Size(Width, 170);
            }
            UpdateButtons();

            #endregion

            #region Disable controls
            // Read-only mode applies on a backup server, or when the connection has the read-only
            // accounts right but not the full one.
            if (server.ServerType == ServerMode.Backup || (server.Connection.IsAllowed(UserLockRights.ProtectedAccountsRO) && !server.Connection.IsAllowed(UserLockRights.ProtectedAccounts)))
            {
                DisabledControls();
            }
            #endregion
        }

        /// <summary>
        /// Changes dates by deleting the stored temporary entry under its old dates and adding a
        /// new one with the edited dates.
        /// </summary>
        public override void ApplyProperties(object propertyObject)
        {
            var item = ((List<ProtectedAccount>)propertyObject)[0] as ProtectedAccountTemporary;
            var server = item.UserLockServer;
            server.DeleteTemporaryProtectedAccount(item.AccountName, item.StartDate, item.EndDate);

            var result = server.AddTemporaryProtectedAccount(item.AccountName, dateTimeConfigStart.DateTime, dateTimeConfigEnd.DateTime, item.Type);

            #region Update Data

            // On success the entry is fetched again by its new dates so the section works on the
            // stored object.
            if (result)
            {
                var newItem = server.GetTemporaryProtectedAccount(item.AccountName, dateTimeConfigStart.DateTime, dateTimeConfigEnd.DateTime);

                // Copies each writable public property of the old item onto the fetched item by
                // name before SetInfo is called.
                foreach (PropertyInfo propertyInfo in item.GetType().GetProperties())
                {
                    if (propertyInfo.CanWrite)
                    {
                        PropertyInfo prop = newItem.GetType().GetProperty(propertyInfo.Name);
                        prop.SetValue(newItem, propertyInfo.GetValue(item, null), null);
                    }
                }
                newItem.SetInfo();
                // Hands the new item to the property form's config, then reloads this section from
                // the config's PropertyObject.
                var config = (((PropertyForm)Parent.GetContainerControl()).DocumentConfig) as ProtectedAccountPropertiesConfig;
                config.NewPropertyObject = new List<ProtectedAccount> { newItem };

                LoadProperties(config.PropertyObject);

                // Refreshes the accounts list only when it is the view on screen.
                if (ConfigForm.CurrentControl.GetType() == typeof(ProtectedAccountsControl))
                {
                    var view = ConfigForm.CurrentControl as ProtectedAccountsControl;
                    view.UpdatePaAdditionalInfoList();
                }
            }
            else
            {
                // The error text is taken before the old dates are re-added, since that second
                // call goes through the same connection.
                var message = server.Connection.LastMessage;
                // Restores the entry that was deleted above, using the item's original dates.
                result = server.AddTemporaryProtectedAccount(item.AccountName, item.StartDate, item.EndDate, item.Type);
                XtraMessageBox.Show(message, Global.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            #endregion
        }

        /// <summary>
        /// Copies the typed list into an ArrayList in the same order; it throws if propertyObject
        /// is not a List&lt;ProtectedAccount&gt;.
        /// </summary>
        private IList GetProtectedAccountIList(object propertyObject)
        {
            var pAList = (List<ProtectedAccount>) propertyObject;

            IList pAIList = new ArrayList();
            foreach (var pAccount in pAList)
            {
                pAIList.Add(pAccount);
            }
            return pAIList;
        }

        #endregion

        #region Private

        /// <summary>
        /// Matching the section width with vertical autosize lets the notice wrap onto more lines
        /// rather than run past the edge.
        /// </summary>
        private void UpdateButtons()
        {
            labelControlInformation.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelControlInformation.Width = Width;

            labelControlInformation.Text = Properties.Resources.MultiSelectionControls;
            // Only ever sets the notice visible; it starts hidden from the designer, so a single
            // selection leaves it hidden.
            if (_MultiSelection)
            {
                labelControlInformation.Visible = true;
            }

            dateTimeConfigStart.Enabled = !_MultiSelection;
            dateTimeConfigEnd.Enabled = !_MultiSelection;
        }

        /// <summary>
        /// Both date editors are wired to this handler, so any edit marks the section modified
        /// before the range is checked.
        /// </summary>
        private void dateTimeConfig_OnChanged(object sender, EventArgs e)
        {
            IsModified = true;
            GetIsReady();
        }

        /// <summary>
        /// Start must be strictly before end: start and end both 10:00 give red borders and IsReady
        /// false.
        /// </summary>
        private void GetIsReady()
        {
            if (dateTimeConfigStart.DateTime >= dateTimeConfigEnd.DateTime)
            {
                dateTimeConfigStart.UseBorderColor = true;
                dateTimeConfigStart.BorderColor = Color.Red;
                dateTimeConfigEnd.UseBorderColor = true;
                dateTimeConfigEnd.BorderColor = Color.Red;
                IsReady = false;
            }
            else
            {
                dateTimeConfigStart.UseBorderColor = false;
                dateTimeConfigEnd.UseBorderColor = false;
                // A valid range only counts as ready once something has been edited.
                IsReady = IsModified;
            }
            // Raised on valid and invalid ranges alike, so listeners see every change in
            // readiness.
            TriggerChangeNotification();
        }

        /// <summary>
        /// The Tag was set in LoadProperties to the linked account; GetInfo loads its details
        /// before a separate property sheet is opened for it alone.
        /// </summary>
        private void buttonViewAccount_Click(object sender, EventArgs e)
        {
            var pA = (ProtectedAccount)buttonViewAccount.Tag;
            pA.GetInfo();

            var pAList = new List<ProtectedAccount>();
            pAList.Add(pA);

            var an = new ProtectedAccountPropertiesConfig(pA.UserLockServer, pAList);
            an.DisplayPropertySheet();
        } 

        #endregion


    }
}
