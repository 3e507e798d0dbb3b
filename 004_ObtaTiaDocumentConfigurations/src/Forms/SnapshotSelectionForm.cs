/*
 * Shows a dialog that lists the snapshots passed to the constructor and lets the user pick one or
 * more of them. The OK button stays disabled until something is selected, and double-clicking also
 * accepts. On validation, the selected items are copied into the array that SelectedSnapshots
 * returns afterwards.
 */
namespace ObtaTia.DocumentConfigurations.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using static ConfigurationSections.SnapshotEvolutionSection;
    using DevExpress.XtraEditors;
    using DocumentLibrary.Forms;

    public class SnapshotSelectionForm : DialogFormBase {

        public SnapshotSelectionForm () {
            InitializeComponent();
        }

        public SnapshotSelectionForm ( SnapshotInfo[] AvailableSnapshots ) : this() {
            AvailableSnapshotList.Items.AddRange( AvailableSnapshots );
        }

        public SnapshotInfo[] SelectedSnapshots {
            get { return _selectedSnapshots; }
        }

        private SnapshotInfo[] _selectedSnapshots;

        /// <summary>
        /// Sizes the array to the selection count, copies in each selected SnapshotInfo and always
        /// returns true; an empty selection is already kept out by UpdateOKEnable and the
        /// double-click guard.
        /// </summary>
        protected override bool ValidateData() {
            _selectedSnapshots
                = new SnapshotInfo[AvailableSnapshotList.SelectedItems.Count];

            int i = 0;
            foreach ( Object item in AvailableSnapshotList.SelectedItems ) {
                var snapshot  = item as SnapshotInfo;

                if ( snapshot != null ) {
                    _selectedSnapshots[ i++ ] = snapshot;
                } // if
            } // foreach

            return true;
        }

        /// <summary>
        /// Allows OK only while at least one item is selected; it is rechecked on load and after
        /// each selection change or mouse release.
        /// </summary>
        private void UpdateOKEnable() {
            simpleButtonOk.Enabled
                = ( AvailableSnapshotList.SelectedItems.Count > 0 );
        } // UpdateOKEnable

        private void AvailableSnapshotList_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateOKEnable();
        } // AvailableSnapshotList_SelectedIndexChanged

        private void SnapshotSelectionForm_Load(object sender, EventArgs e)
        {
            UpdateOKEnable();
        } // SnapshotSelectionForm_Load

        private void AvailableSnapshotList_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateOKEnable();
        } // AvailableSnapshotList_MouseUp

        /// <summary>
        /// Accepts through Ok() only when something is selected, matching the rule for the OK
        /// button.
        /// </summary>
        private void AvailableSnapshotList_DoubleClick(object sender, EventArgs e)
        {
            if ( AvailableSnapshotList.SelectedItems.Count > 0 ) {
                Ok();
            } // if
        } // AvailableSnapshotList_DoubleClick

        private System.ComponentModel.IContainer components = null;

        private ListBoxControl AvailableSnapshotList;

        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            } // if
            base.Dispose( disposing );
        } // Dispose

        /// <summary>
        /// The OK and Cancel buttons come from DialogFormBase; texts and layout load from the
        /// form's resources, and MultiExtended lets Shift and Ctrl extend the selection.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager( typeof( SnapshotSelectionForm ) );
            this.AvailableSnapshotList = new ListBoxControl();
            ( (System.ComponentModel.ISupportInitialize)( this.AvailableSnapshotList ) ).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.AccessibleDescription = null;
            this.simpleButtonCancel.AccessibleName = null;
            resources.ApplyResources( this.simpleButtonCancel, "simpleButtonCancel" );
            this.simpleButtonCancel.BackgroundImage = null;
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.AccessibleDescription = null;
            this.simpleButtonOk.AccessibleName = null;
            resources.ApplyResources( this.simpleButtonOk, "simpleButtonOk" );
            this.simpleButtonOk.BackgroundImage = null;
            // 
            // AvailableSnapshotList
            // 
            this.AvailableSnapshotList.AccessibleDescription = null;
            this.AvailableSnapshotList.AccessibleName = null;
            resources.ApplyResources( this.AvailableSnapshotList, "AvailableSnapshotList" );
            this.AvailableSnapshotList.BackgroundImage = null;
            this.AvailableSnapshotList.MultiColumn = true;
            this.AvailableSnapshotList.Name = "AvailableSnapshotList";
            this.AvailableSnapshotList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.AvailableSnapshotList.DoubleClick += new EventHandler( this.AvailableSnapshotList_DoubleClick );
            this.AvailableSnapshotList.MouseUp += new MouseEventHandler( this.AvailableSnapshotList_MouseUp );
            this.AvailableSnapshotList.SelectedIndexChanged += new EventHandler( this.AvailableSnapshotList_SelectedIndexChanged );
            // 
            // SnapshotSelectionForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.AvailableSnapshotList );
            this.Icon = null;
            this.Name = "SnapshotSelectionForm";
            this.Load += new EventHandler( this.SnapshotSelectionForm_Load );
            this.Controls.SetChildIndex( this.simpleButtonCancel, 0 );
            this.Controls.SetChildIndex( this.simpleButtonOk, 0 );
            this.Controls.SetChildIndex( this.AvailableSnapshotList, 0 );
            ( (System.ComponentModel.ISupportInitialize)( this.AvailableSnapshotList ) ).EndInit();
            this.ResumeLayout( false );
        } // InitializeComponent

    }
}
