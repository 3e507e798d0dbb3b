/*
 * Offers raw-data and simplified-design options. Simplified design is grayed while raw data is
 * checked, set once after initialization and again on each change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary.ConfigurationControls;

namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    [System.ComponentModel.ToolboxItem(false)]
    public partial class ReportLayoutSection : ConfigurationSection
    {
        public ReportLayoutSection()
            : base()
        {
            InitializeComponent();

            SimplifiedDesign.Grayed = RawData.Checked;
        }


        /// <summary>
        /// Wired to RawData.OnChanged in InitializeComponent.
        /// </summary>
        private void OnChange(object sender, EventArgs e)
        {
            SimplifiedDesign.Grayed = RawData.Checked;
        }
    }
}
