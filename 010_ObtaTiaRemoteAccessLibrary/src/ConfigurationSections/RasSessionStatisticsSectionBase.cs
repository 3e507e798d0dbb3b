/*
 * Builds the RAS session statistics filter section, replacing the designer's combo items with
 * translator lists and keeping the average-time value editor enabled only while the AverageTime
 * checkbox is checked.
 */
namespace ObtaTia.RemoteAccessLibrary.ConfigurationSections
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DocumentLibrary;
    using DocumentLibrary.ConfigurationControls;
    using DevExpress.XtraEditors;
    using ConfigurationItems;
    using DatabaseHelper;

    public partial class RasSessionStatisticsSectionBase : RemoteAccessSectionBase
    {
        public RasSessionStatisticsSectionBase()
        {
            this.InitializeComponent();
            // Graph combobox
            this.GraphType.ComboBoxItems.Clear();
            // Clearing first drops the resource strings loaded by InitializeComponent, so only the
            // translator's entries remain.
            this.GraphType.ComboBoxItems.AddRange(RemoteAccessFieldTranslator.GraphTypeId);
            this.GraphType.SelectedIndex = 0;

            // AverageTime combobox
            this.AverageTime.ComboBoxItems.Clear();
            this.AverageTime.ComboBoxItems.AddRange(RemoteAccessFieldTranslator.AverageTimeId);
            this.AverageTime.SelectedIndex = 0;
        }

        private void AverageTime_OnChanged(object sender, EventArgs e)
        {
            this.AverageTimeData.Enabled = this.AverageTime.Checked;
        }

        private void RasSessionStatisticsSectionBase_Load(object sender, EventArgs e)
        {
            // Runs the handler once at load, because AverageTime starts unchecked and
            // AverageTimeData would otherwise stay enabled until the first change.
            this.AverageTime_OnChanged(sender, e);
        }
	}
}
