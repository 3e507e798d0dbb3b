using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System;

namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    partial class AccountsSection
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shown as a flat list (ShowRoot off) with multi-select, so Delete can remove several
        /// rows. Cells are read-only, so values change only through the account dialog.
        /// </summary>
        private TreeList AccountsList;
        private SimpleButton ButtonClear;
        private SimpleButton ButtonDelete;
        private SimpleButton ButtonEdit;
        private SimpleButton ButtonAdd;
        /// <summary>
        /// FieldName values "Domain", "Account" and "Password" are the keys the section uses to
        /// read and write cells. Renaming them breaks load, edit and save.
        /// </summary>
        private TreeListColumn DomainColumn;
        private TreeListColumn AccountColumn;
        private TreeListColumn PasswordColumn;
        private System.Windows.Forms.ImageList imageList1;
        private SimpleButton simpleButtonUp;
        private SimpleButton simpleButtonDown;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObtaTia.DocumentConfigurations.ConfigurationSections.AccountsSection));
            this.AccountsList = new DevExpress.XtraTreeList.TreeList();
            this.DomainColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.AccountColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.PasswordColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.ButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.ButtonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.ButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonUp = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDown = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.AccountsList)).BeginInit();
            this.SuspendLayout();
            // 
            // AccountsList
            // 
            this.AccountsList.AccessibleDescription = null;
            this.AccountsList.AccessibleName = null;
            resources.ApplyResources(this.AccountsList, "AccountsList");
            this.AccountsList.BackgroundImage = null;
            this.AccountsList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.DomainColumn,
            this.AccountColumn,
            this.PasswordColumn});
            this.AccountsList.Font = null;
            this.AccountsList.Name = "AccountsList";
            this.AccountsList.OptionsBehavior.Editable = false;
            this.AccountsList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.AccountsList.OptionsSelection.MultiSelect = true;
            this.AccountsList.OptionsView.ShowIndicator = false;
            this.AccountsList.OptionsView.ShowRoot = false;
            this.AccountsList.SelectImageList = this.imageList1;
            this.AccountsList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AccountsList_MouseUp);
            this.AccountsList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.AccountsList_MouseDoubleClick);
            this.AccountsList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.AccountsList_FocusedNodeChanged);
            this.AccountsList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.AccountsList_MouseClick);
            // 
            // DomainColumn
            // 
            resources.ApplyResources(this.DomainColumn, "DomainColumn");
            this.DomainColumn.FieldName = "Domain";
            this.DomainColumn.Name = "DomainColumn";
            // 
            // AccountColumn
            // 
            resources.ApplyResources(this.AccountColumn, "AccountColumn");
            this.AccountColumn.FieldName = "Account";
            this.AccountColumn.Name = "AccountColumn";
            // 
            // PasswordColumn
            // 
            resources.ApplyResources(this.PasswordColumn, "PasswordColumn");
            this.PasswordColumn.FieldName = "Password";
            this.PasswordColumn.Name = "PasswordColumn";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "user.ico");
            // 
            // ButtonClear
            // 
            this.ButtonClear.AccessibleDescription = null;
            this.ButtonClear.AccessibleName = null;
            resources.ApplyResources(this.ButtonClear, "ButtonClear");
            this.ButtonClear.BackgroundImage = null;
            this.ButtonClear.Name = "ButtonClear";
            this.ButtonClear.Click += new System.EventHandler(this.ButtonClear_Click);
            // 
            // ButtonDelete
            // 
            this.ButtonDelete.AccessibleDescription = null;
            this.ButtonDelete.AccessibleName = null;
            resources.ApplyResources(this.ButtonDelete, "ButtonDelete");
            this.ButtonDelete.BackgroundImage = null;
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            // 
            // ButtonEdit
            // 
            this.ButtonEdit.AccessibleDescription = null;
            this.ButtonEdit.AccessibleName = null;
            resources.ApplyResources(this.ButtonEdit, "ButtonEdit");
            this.ButtonEdit.BackgroundImage = null;
            this.ButtonEdit.Name = "ButtonEdit";
            this.ButtonEdit.Click += new System.EventHandler(this.ButtonEdit_Click);
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.AccessibleDescription = null;
            this.ButtonAdd.AccessibleName = null;
            resources.ApplyResources(this.ButtonAdd, "ButtonAdd");
            this.ButtonAdd.BackgroundImage = null;
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // simpleButtonUp
            // 
            this.simpleButtonUp.AccessibleDescription = null;
            this.simpleButtonUp.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonUp, "simpleButtonUp");
            this.simpleButtonUp.BackgroundImage = null;
            this.simpleButtonUp.Name = "simpleButtonUp";
            this.simpleButtonUp.Click += new System.EventHandler(this.simpleButtonUp_Click);
            // 
            // simpleButtonDown
            // 
            this.simpleButtonDown.AccessibleDescription = null;
            this.simpleButtonDown.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonDown, "simpleButtonDown");
            this.simpleButtonDown.BackgroundImage = null;
            this.simpleButtonDown.Name = "simpleButtonDown";
            this.simpleButtonDown.Click += new System.EventHandler(this.simpleButtonDown_Click);
            // 
            // AccountsSection
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.simpleButtonDown);
            this.Controls.Add(this.simpleButtonUp);
            this.Controls.Add(this.ButtonClear);
            this.Controls.Add(this.ButtonDelete);
            this.Controls.Add(this.ButtonEdit);
            this.Controls.Add(this.ButtonAdd);
            this.Controls.Add(this.AccountsList);
            this.Name = "AccountsSection";
            ((System.ComponentModel.ISupportInitialize)(this.AccountsList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
