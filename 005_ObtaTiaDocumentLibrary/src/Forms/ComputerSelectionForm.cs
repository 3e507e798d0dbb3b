/*
 * Dialog that lists the computer names it is given and returns the single chosen one. The array
 * constructor fills the list with one item per name, each with image 0; a null or empty array
 * leaves it empty. OK is enabled only while something is selected, and double-click calls Ok.
 * ValidateData copies the selection into SelectedComputer.
 */
namespace ObtaTia.DocumentLibrary.Forms {
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class ComputerSelectionForm : DialogFormBase {
        private String selectedComputer;
        private IContainer components;
        private ImageListBoxControl AvailableComputerList;
        private System.Windows.Forms.ImageList imageList1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComputerSelectionForm() {
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComputerSelectionForm(string[] availableComputerList) : this() {
            // Items are added in one AddRange after InitializeComponent has created the list; the
            // designer sets ascending sort, so display order may differ from the array.
            if ((availableComputerList != null) && (availableComputerList.Length != 0)) {
                ImageListBoxItem[] items = new ImageListBoxItem[availableComputerList.Length];
                for (int i = 0; i < availableComputerList.Length; i++) {
                    items[i] = new ImageListBoxItem(availableComputerList[i], 0);
                }
                this.AvailableComputerList.Items.AddRange(items);
            }
        }

        public string SelectedComputer {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.selectedComputer; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ValidateData() {
            if (this.AvailableComputerList.SelectedItems.Count == 0) {
                return false;
            }
            this.selectedComputer = (string)this.AvailableComputerList.SelectedValue;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AvailableComputerList_SelectedValueChanged(object sender, EventArgs e) {
            this.simpleButtonOk.Enabled = this.AvailableComputerList.SelectedItems.Count >= 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AvailableComputerList_DoubleClick(object sender, EventArgs e) {
            // Double-click takes the same path as pressing OK.
            this.Ok();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComputerSelectionForm));
            this.AvailableComputerList = new DevExpress.XtraEditors.ImageListBoxControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.AvailableComputerList)).BeginInit();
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
            // AvailableComputerList
            // 
            resources.ApplyResources(this.AvailableComputerList, "AvailableComputerList");
            this.AvailableComputerList.ImageList = this.imageList1;
            this.AvailableComputerList.MultiColumn = true;
            this.AvailableComputerList.Name = "AvailableComputerList";
            this.AvailableComputerList.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.AvailableComputerList.DoubleClick += new System.EventHandler(this.AvailableComputerList_DoubleClick);
            this.AvailableComputerList.SelectedValueChanged += new System.EventHandler(this.AvailableComputerList_SelectedValueChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "MACHINE.png");
            // 
            // ComputerSelectionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AvailableComputerList);
            this.Name = "ComputerSelectionForm";
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.AvailableComputerList, 0);
            ((System.ComponentModel.ISupportInitialize)(this.AvailableComputerList)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
