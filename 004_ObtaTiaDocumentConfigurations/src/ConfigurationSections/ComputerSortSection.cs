/*
 * Builds the sort-and-group options panel: the two sort-field combos and the group-by combo are
 * filled from the display names of the given fields, and the designer layout supplies the
 * ascending/descending order combo.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ObtaTia.DocumentConfigurations.ConfigurationSections;
using static ObtaTia.DocumentConfigurations.DocumentConfigurations.DatabaseReportConfiguration;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using DevExpress.XtraTreeList;

namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    [ToolboxItem(false)]
    public partial class ComputerSortSection : ConfigurationSection
    {
        public ComputerSortSection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both sort combos get the same list of names, so the second key is picked from the same
        /// fields as the first. A null array keeps the items set in the designer.
        /// </summary>
        public ComputerSortSection(SortGroupField[] sortFields, SortGroupField[] groupFields) : this()
        {
            if(sortFields != null)
            {
                FirstSortField.ComboBoxItems.Clear();
                SecondSortField.ComboBoxItems.Clear();
                foreach (var sortField in sortFields)
                {
                    FirstSortField.ComboBoxItems.Add(sortField.DisplayName);
                    SecondSortField.ComboBoxItems.Add(sortField.DisplayName);
                }
                FirstSortField.SelectedIndex = 0;
                SecondSortField.SelectedIndex = 0;
            }

            // An empty array or null grays all three sort controls. Group-by is handled separately
            // below.
            if (sortFields == null || sortFields.Length == 0)
            {
                FirstSortField.Grayed = true;
                SecondSortField.Grayed = true;
                SortOrder.Grayed = true;
            }


            // A null groupFields leaves GroupBy with no selection, because the designer sets its
            // SelectedIndex to -1.
            if (groupFields != null)
            {
                GroupBy.ComboBoxItems.Clear();
                foreach (var sortField in groupFields)
                {
                    GroupBy.ComboBoxItems.Add(sortField.DisplayName);
                }
                GroupBy.SelectedIndex = 0;
            }
        }
    }
}
