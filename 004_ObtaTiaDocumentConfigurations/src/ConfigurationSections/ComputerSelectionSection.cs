/*
 * A settings section that lets the user build a list of network targets (single computers,
 * domains, OUs and IP ranges) in an icon list box. Items arrive from a text file, the name dialog,
 * the IP range dialog or the browse form, and each path that changes the list or selection calls
 * EnableButtons. EnableButtons keeps Remove and Clear All in step and raises the ready
 * notification when the list moves between empty and non-empty. SaveConfig joins every item's
 * TextInfo with ';' into one ComputerList value. LoadConfig splits that value and rebuilds the
 * items through NetworkItem.Build, replacing whatever the list held.
 */
namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml;

	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;

	using ObtaTia.DocumentLibrary;
	using ObtaTia.DocumentLibrary.Forms;
	using DatabaseHelper = ObtaTia.DocumentLibrary.DatabaseHelper;

	using NativeLibrary;

	[ToolboxItem(false)]
	public class ComputerSelectionSection : DocumentLibrary.ConfigurationControls.ConfigurationSection
	{
		/// <summary>
		/// Owns the image list, so Dispose releases it through this container.
		/// </summary>
		private IContainer components;
		private ImageListBoxControl ListBoxComputers;
		private SimpleButton ButtonAdd;
		private SimpleButton ButtonComputers;
		private SimpleButton ButtonDomain;
		private SimpleButton ButtonIpRange;
		private SimpleButton ButtonRemove;
		private SimpleButton ButtonClearAll;
		/// <summary>
		/// Icon index order is set in InitializeComponent: 0 computer, 1 domain, 2 OU, 3 IP; every
		/// Add call below passes one of these indices.
		/// </summary>
		private System.Windows.Forms.ImageList imageListComputers;
		private SimpleButton ButtonLoadList;
		private OpenFileDialog openFileDialogComputerList;

		public ComputerSelectionSection()
		{
			this.InitializeComponent();
			// The section starts with nothing selected.
			this.ListBoxComputers.UnSelectAll();
		}

		#region Button Event Handlers

		///<summary>Loads a list of computers from a selected file</summary>
		private void ButtonLoadList_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.openFileDialogComputerList.ShowDialog() == DialogResult.OK)
				{
					// Every line becomes a computer item with icon 0, an empty line included,
					// unlike LoadConfig, which skips empty entries; lines are appended to the
					// existing list.
					using (System.IO.StreamReader sr = System.IO.File.OpenText(this.openFileDialogComputerList.FileName))
					{
						string computername;
						while ((computername = sr.ReadLine()) != null)
						{
							this.ListBoxComputers.Items.Add(new NetComputerItem(computername), 0);
						}
					}
					this.EnableButtons();
				}
			}
			catch (Exception ex)
			{
				// Items read before a failure stay in the list, and EnableButtons is not reached
				// on this path.
				Global.DisplayError(ex.Message);
			}
		}

		#endregion

		#region Save / Load

		///<summary>Writes the computer list to the configuration</summary>
		public override void SaveConfig(XmlNode xmlConfiguration)
		{
			XmlNode sectionNode;
			// The base call supplies the node this section writes under.
			base.SaveConfig(xmlConfiguration, out sectionNode);

			DatabaseHelper.MergeableString computerList = new DatabaseHelper.MergeableString();
			foreach (ImageListBoxItem item in this.ListBoxComputers.Items)
			{
				// Every list value must be a NetworkItem for this cast; the joined string is what
				// LoadConfig later splits on ';'.
				computerList.MergeWithSeparator(((NetworkItem)item.Value).TextInfo, ";");
			}
			XmlDataHelper.WriteString(sectionNode, "ComputerList", (string)computerList);
		}

		///<summary>Reads the computer list from the configuration</summary>
		public override void LoadConfig(XmlNode xmlConfiguration)
		{
			XmlNode sectionNode;
			base.LoadConfig(xmlConfiguration, out sectionNode);
			// Nothing stored for this section, so the current list is kept unchanged.
			if (sectionNode == null)
			{
				return;
			}

			// Cleared first so loading replaces the list rather than appending to it.
			this.ListBoxComputers.Items.Clear();
			string computerList = XmlDataHelper.ReadString(sectionNode, "ComputerList", string.Empty);
			if (!string.IsNullOrEmpty(computerList))
			{
				List<ImageListBoxItem> items = new List<ImageListBoxItem>();
				foreach (string entry in computerList.Split(new char[] { ';' }))
				{
					// Adjacent or trailing separators yield empty entries; for "PC1;;PC2" the
					// split gives "PC1", "", "PC2", and the middle one is skipped.
					if (string.IsNullOrEmpty(entry))
					{
						continue;
					}

					// Build chooses the item kind from the text; entries it returns null for are
					// dropped.
					NetworkItem network = NetworkItem.Build(entry);
					if (network != null)
					{
						items.Add(new ImageListBoxItem(network, network.ItemType));
					}
				}
				// All rebuilt items are added in one batch, each with the icon given by its
				// ItemType.
				this.ListBoxComputers.Items.AddRange(items.ToArray());
			}

			// Leaves no selection, so Remove starts disabled and readiness reflects the loaded
			// count.
			this.ListBoxComputers.UnSelectAll();
			this.EnableButtons();
		}

		#endregion

		#region Button Event Handlers

		///<summary>Removes the selected items from the list</summary>
		private void ButtonRemove_Click(object sender, EventArgs e)
		{
			ImageListBoxHelper.DeleteSelectedItems(this.ListBoxComputers);
			this.EnableButtons();
		}

		///<summary>Clears the list</summary>
		private void ButtonClearAll_Click(object sender, EventArgs e)
		{
			this.ListBoxComputers.Items.Clear();
			this.EnableButtons();
		}

		#endregion

		#region Open Specific Dialog Routines

		///<summary>Openes the Name dialog</summary>
		private void OpenNameDialog()
		{
			NameForm form = new NameForm();
			if (form.ShowDialog() == DialogResult.OK)
			{
				// The dialog's NameType doubles as the icon index.
				this.ListBoxComputers.Items.Add(form.SelectedItem, form.NameType);
				this.EnableButtons();
			}
		}

		///<summary>Openes the Name dialog for a specified item in the list</summary>
		private void OpenNameDialog(int itemind)
		{
			NameForm form = new NameForm();
			// Pre-fills the dialog with the existing item; on OK both value and icon are replaced
			// at the same index.
			form.SelectedItem = (NetworkItem)this.ListBoxComputers.Items[itemind].Value;
			if (form.ShowDialog() == DialogResult.OK)
			{
				this.ListBoxComputers.Items[itemind].Value = form.SelectedItem;
				this.ListBoxComputers.Items[itemind].ImageIndex = form.NameType;
			}
		}

		#endregion

		#region Double Click Funct 

		///<summary>Opens the Add Dialog</summary>
		private void ButtonAdd_Click(object sender, EventArgs e)
		{
			this.OpenNameDialog();
		}

		///<summary>Opens the Add Dialog and adds an ip range</summary>
		private void ButtonIpRange_Click(object sender, EventArgs e)
		{
			var form = new IpRangeForm();
			if (form.ShowDialog() == DialogResult.OK)
			{
				// The range's ItemType picks its icon.
				this.ListBoxComputers.Items.Add(form.IpRange, form.IpRange.ItemType);
				this.EnableButtons();
			}
		}

		///<summary>Opens the IP Range Dialog for a specified item in the list</summary>
		private void OpenIpRangeDialog(int itemind, NetIpRangeItem ipRange)
		{
			var form = new IpRangeForm();
			form.IpRange = ipRange;
			if (form.ShowDialog() == DialogResult.OK)
			{
				// Only the value is replaced here; the icon index is left as it was.
				this.ListBoxComputers.Items[itemind].Value = form.IpRange;
				this.EnableButtons();
			}
		}

		/// <summary>
		/// Editing on double-click is handled in ListBoxComputers_MouseDoubleClick; this handler is
		/// empty.
		/// </summary>
		private void ListBoxComputers_DoubleClick(object sender, EventArgs e)
		{
			
		}

		#endregion
		
		///<summary>Opens the computer browse dialog</summary>
		private void ButtonComputers_Click(object sender, EventArgs e)
		{
			var form = new ComputerBrowseForm();
			if (form.ShowDialog() == DialogResult.OK)
			{
				var computerList = form.SelectedComputers;
				ImageListBoxItem[] itemArr = new ImageListBoxItem[computerList.Count];
				for (int i = 0; i < computerList.Count; i++)
				{
					// Each browsed computer gets the computer icon, index 0.
					itemArr[i] = new ImageListBoxItem(computerList[i], 0);
				}
				this.ListBoxComputers.Items.AddRange(itemArr);
				this.EnableButtons();
			}
		}

		///<summary>Opens the Ou browse dialog</summary>
		private void ButtonDomain_Click(object sender, EventArgs e)
		{
			var form = new ComputerBrowseForm(true);
			if (form.ShowDialog() == DialogResult.OK)
			{
				// Type 0 adds a domain item with icon 1; any other value adds an OU item carrying
				// its DN, with icon 2.
				if (form.SelectedDomainType == 0)
				{
					this.ListBoxComputers.Items.Add(new NetDomainItem(form.SelectedDomain), 1);
				}
				else
				{
					this.ListBoxComputers.Items.Add(new NetOuItem(form.SelectedDomain, form.SelectedDomainDN), 2);
				}
				this.EnableButtons();
			}
		}

		#region Enable Buttons

		///<summary>Checks if any buttons can be enabled</summary>
		private void EnableButtons()
		{
			// Remove needs a selection; Clear All needs at least one item.
			this.ButtonRemove.Enabled = this.ListBoxComputers.SelectedItems.Count > 0;
			this.ButtonClearAll.Enabled = this.ListBoxComputers.Items.Count > 0;

			// The notification fires only on a change: the first item added flips readiness from
			// false to true and notifies once, and a second item sends nothing.
			if (this.ButtonClearAll.Enabled != this._IsReady)
			{
				this._IsReady = ButtonClearAll.Enabled;
				this.SendReadyNotification();
			}
		}

		#region Mouse Click Handlers


		///<summary>Check if anything is to be enabled after the mouse is clicked</summary>
		private void ListBoxComputers_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Keeps Remove in step with selection changes made by mouse.
			this.EnableButtons();
		}

		private void ListBoxComputers_SelectedValueChanged(object sender, EventArgs e)
		{
			this.EnableButtons();
		}

		///<summary>Opens up a dialog to edit the selected item that is in the list</summary>
		private void ListBoxComputers_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// With two or more items selected, a double-click does nothing.
			if (this.ListBoxComputers.SelectedItems.Count == 0)
			{
				// If there are no items selected then eh user wants to add a new item
				this.OpenNameDialog();
			}
			else if (this.ListBoxComputers.SelectedItems.Count == 1)
			{
				// Get the precice index of the item clicked in the list
				if (this.ListBoxComputers.GetItemRectangle(this.ListBoxComputers.SelectedIndex).Contains(e.Location))
				{			
					var network = (NetworkItem)((ImageListBoxItem)this.ListBoxComputers.SelectedItem).Value;
					// IP ranges open the range editor, computers and domains open the name editor,
					// and any other item type gets no editor.
					if (network is NetIpRangeItem)
					{
						this.OpenIpRangeDialog(this.ListBoxComputers.SelectedIndex, (NetIpRangeItem)network); 
					}
					else if (network is NetComputerItem || network is NetDomainItem)
					{
						this.OpenNameDialog(this.ListBoxComputers.SelectedIndex);
					}
				}
				else
				{
					// If nothing is clicked or the click falls between the items then go ahead and add a new item
					this.OpenNameDialog();
				}
			}
		}

		///<summary>Unselects all items in the list box when the user clicks on an item that isn't in the list</summary>
		private void ListBoxComputers_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool isFound = false;
			// Tests the click point against every item's rectangle.
			for (int i = 0; i < this.ListBoxComputers.Items.Count; i++)
			{
				if (this.ListBoxComputers.GetItemRectangle(i).Contains(e.Location))
				{
					isFound = true;
				}
			}

			if (!isFound)
			{
				// WinForms raises MouseClick before MouseUp, so the MouseUp handler then refreshes
				// the buttons for the cleared selection.
				this.ListBoxComputers.UnSelectAll();
			}
		}

		#endregion


		///<summary>Checks to see if the user pressed the delete key, and deletes the item in the list that was selected</summary>
		private void ListBoxComputers_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Delete acts the same as the Remove button.
			if (e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				ImageListBoxHelper.DeleteSelectedItems(this.ListBoxComputers);
				this.EnableButtons();
			}
		}

		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout. MultiExtended selection is why removal works on SelectedItems and
		/// why double-click checks the selected count. The default extension for the open file
		/// dialog is set to rec.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ComputerSelectionSection));
			this.ListBoxComputers = new ImageListBoxControl();
			this.imageListComputers = new System.Windows.Forms.ImageList(this.components);
			this.ButtonAdd = new SimpleButton();
			this.ButtonComputers = new SimpleButton();
			this.ButtonDomain = new SimpleButton();
			this.ButtonIpRange = new SimpleButton();
			this.ButtonRemove = new SimpleButton();
			this.ButtonClearAll = new SimpleButton();
			this.ButtonLoadList = new SimpleButton();
			this.openFileDialogComputerList = new OpenFileDialog();
			((ISupportInitialize)this.ListBoxComputers).BeginInit();
			this.SuspendLayout();
			// 
			// ListBoxComputers
			// 
			this.ListBoxComputers.AccessibleDescription = null;
			this.ListBoxComputers.AccessibleName = null;
			resources.ApplyResources(this.ListBoxComputers, "ListBoxComputers");
			this.ListBoxComputers.BackgroundImage = null;
			this.ListBoxComputers.ImageList = this.imageListComputers;
			this.ListBoxComputers.MultiColumn = true;
			this.ListBoxComputers.Name = "ListBoxComputers";
			this.ListBoxComputers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.ListBoxComputers.DoubleClick += new EventHandler(this.ListBoxComputers_DoubleClick);
			this.ListBoxComputers.SelectedValueChanged += new EventHandler(this.ListBoxComputers_SelectedValueChanged);
			this.ListBoxComputers.MouseDoubleClick += new MouseEventHandler(this.ListBoxComputers_MouseDoubleClick);
			this.ListBoxComputers.MouseClick += new MouseEventHandler(this.ListBoxComputers_MouseClick);
			this.ListBoxComputers.MouseUp += new MouseEventHandler(this.ListBoxComputers_MouseUp);
			this.ListBoxComputers.KeyDown += new KeyEventHandler(this.ListBoxComputers_KeyDown);
			// 
			// imageListComputers
			// 
			this.imageListComputers.ImageStream = (ImageListStreamer)resources.GetObject("imageListComputers.ImageStream");
			this.imageListComputers.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListComputers.Images.SetKeyName(0, "workstation.ico");
			this.imageListComputers.Images.SetKeyName(1, "domaines.ico");
			this.imageListComputers.Images.SetKeyName(2, "unite_organisationnel.ico");
			this.imageListComputers.Images.SetKeyName(3, "IP.ico");
			// 
			// ButtonAdd
			// 
			this.ButtonAdd.AccessibleDescription = null;
			this.ButtonAdd.AccessibleName = null;
			resources.ApplyResources(this.ButtonAdd, "ButtonAdd");
			this.ButtonAdd.BackgroundImage = null;
			this.ButtonAdd.Name = "ButtonAdd";
			this.ButtonAdd.Click += new EventHandler(this.ButtonAdd_Click);
			// 
			// ButtonComputers
			// 
			this.ButtonComputers.AccessibleDescription = null;
			this.ButtonComputers.AccessibleName = null;
			resources.ApplyResources(this.ButtonComputers, "ButtonComputers");
			this.ButtonComputers.BackgroundImage = null;
			this.ButtonComputers.Name = "ButtonComputers";
			this.ButtonComputers.Click += new EventHandler(this.ButtonComputers_Click);
			// 
			// ButtonDomain
			// 
			this.ButtonDomain.AccessibleDescription = null;
			this.ButtonDomain.AccessibleName = null;
			resources.ApplyResources(this.ButtonDomain, "ButtonDomain");
			this.ButtonDomain.BackgroundImage = null;
			this.ButtonDomain.Name = "ButtonDomain";
			this.ButtonDomain.Click += new EventHandler(this.ButtonDomain_Click);
			// 
			// ButtonIpRange
			// 
			this.ButtonIpRange.AccessibleDescription = null;
			this.ButtonIpRange.AccessibleName = null;
			resources.ApplyResources(this.ButtonIpRange, "ButtonIpRange");
			this.ButtonIpRange.BackgroundImage = null;
			this.ButtonIpRange.Name = "ButtonIpRange";
			this.ButtonIpRange.Click += new EventHandler(this.ButtonIpRange_Click);
			// 
			// ButtonRemove
			// 
			this.ButtonRemove.AccessibleDescription = null;
			this.ButtonRemove.AccessibleName = null;
			resources.ApplyResources(this.ButtonRemove, "ButtonRemove");
			this.ButtonRemove.BackgroundImage = null;
			this.ButtonRemove.Name = "ButtonRemove";
			this.ButtonRemove.Click += new EventHandler(this.ButtonRemove_Click);
			// 
			// ButtonClearAll
			// 
			this.ButtonClearAll.AccessibleDescription = null;
			this.ButtonClearAll.AccessibleName = null;
			resources.ApplyResources(this.ButtonClearAll, "ButtonClearAll");
			this.ButtonClearAll.BackgroundImage = null;
			this.ButtonClearAll.Name = "ButtonClearAll";
			this.ButtonClearAll.Click += new EventHandler(this.ButtonClearAll_Click);
			// 
			// ButtonLoadList
			// 
			this.ButtonLoadList.AccessibleDescription = null;
			this.ButtonLoadList.AccessibleName = null;
			resources.ApplyResources(this.ButtonLoadList, "ButtonLoadList");
			this.ButtonLoadList.BackgroundImage = null;
			this.ButtonLoadList.Name = "ButtonLoadList";
			this.ButtonLoadList.Click += new EventHandler(this.ButtonLoadList_Click);
			// 
			// openFileDialogComputerList
			// 
			this.openFileDialogComputerList.DefaultExt = "rec";
			resources.ApplyResources(this.openFileDialogComputerList, "openFileDialogComputerList");
			// 
			// ComputerSelectionSection
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.ContextMenuStrip = null;
			this.Controls.Add(this.ButtonIpRange);
			this.Controls.Add(this.ButtonLoadList);
			this.Controls.Add(this.ButtonClearAll);
			this.Controls.Add(this.ButtonRemove);
			this.Controls.Add(this.ListBoxComputers);
			this.Controls.Add(this.ButtonDomain);
			this.Controls.Add(this.ButtonComputers);
			this.Controls.Add(this.ButtonAdd);
			this.Name = "ComputerSelectionSection";
			((ISupportInitialize)this.ListBoxComputers).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
