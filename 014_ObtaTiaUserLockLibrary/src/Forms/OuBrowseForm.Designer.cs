namespace ObtaTia.UserLockLibrary.Forms
{
    partial class OuBrowseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OuBrowseForm));
            this.treeListOus = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.checkStateColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnFullName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollectionTreeView = new DevExpress.Utils.ImageCollection(this.components);
            this.imageListComputers = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeListOus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeView)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            // 
            // treeListOus
            // 
            resources.ApplyResources(this.treeListOus, "treeListOus");
            this.treeListOus.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2,
            this.checkStateColumn,
            this.treeListColumnFullName});
            this.treeListOus.Name = "treeListOus";
            this.treeListOus.OptionsBehavior.Editable = false;
            this.treeListOus.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListOus.OptionsView.ShowColumns = false;
            this.treeListOus.OptionsView.ShowHorzLines = false;
            this.treeListOus.OptionsView.ShowIndicator = false;
            this.treeListOus.OptionsView.ShowVertLines = false;
            this.treeListOus.SelectImageList = this.imageCollectionTreeView;
            this.treeListOus.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListOus_FocusedNodeChanged);
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "Name";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // checkStateColumn
            // 
            resources.ApplyResources(this.checkStateColumn, "checkStateColumn");
            this.checkStateColumn.FieldName = "Check";
            this.checkStateColumn.Name = "checkStateColumn";
            // 
            // treeListColumnFullName
            // 
            resources.ApplyResources(this.treeListColumnFullName, "treeListColumnFullName");
            this.treeListColumnFullName.FieldName = "FullName";
            this.treeListColumnFullName.Name = "treeListColumnFullName";
            // 
            // imageCollectionTreeView
            // 
            this.imageCollectionTreeView.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionTreeView.ImageStream")));
            // 
            // imageListComputers
            // 
            this.imageListComputers.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListComputers.ImageStream")));
            this.imageListComputers.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListComputers.Images.SetKeyName(0, "workstation.ico");
            this.imageListComputers.Images.SetKeyName(1, "domaines.ico");
            this.imageListComputers.Images.SetKeyName(2, "unite_organisationnel.ico");
            this.imageListComputers.Images.SetKeyName(3, "Folder.ico");
            // 
            // OuBrowseForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeListOus);
            this.Name = "OuBrowseForm";
            this.Load += new System.EventHandler(this.OuBrowseForm_Load);
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.treeListOus, 0);
            ((System.ComponentModel.ISupportInitialize)(this.treeListOus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList treeListOus;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn checkStateColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnFullName;
        private System.Windows.Forms.ImageList imageListComputers;
        protected DevExpress.Utils.ImageCollection imageCollectionTreeView;
    }
}
