/*
 * Configures how an event report is sorted and grouped, using three combo controls for group-by
 * field, sort field and sort order. Callers pass arrays of sortable and groupable fields, whose
 * display names fill the matching combos. A change notification from the "KindOfStatistics" item
 * then turns the sort controls on or off.
 */
using System.Windows.Forms;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using static ObtaTia.DocumentConfigurations.DocumentConfigurations.DatabaseReportConfiguration;

namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    [System.ComponentModel.ToolboxItem(false)]
	public partial class EventReportSortSection : ConfigurationSection
	{
        /// <summary>
        /// Starts with the sort field and group-by disabled and group-by unchecked, until a caller
        /// supplies field arrays.
        /// </summary>
        public EventReportSortSection()
            : base()
        {
            InitializeComponent();

            EventSortField.Enabled = false;
            GroupBy.Checked = false;
            GroupBy.Enabled = false;
        }

        /// <summary>
        /// Runs the default constructor first, so a null array leaves its combo disabled. Items
        /// loaded at design time are cleared, the display names are added in array order, and the
        /// first one is selected.
        /// </summary>
        public EventReportSortSection(SortGroupField[] sortFields, SortGroupField[] groupFields)
            : this()
        {

            EventSortField.ComboBoxItems.Clear();
            if (sortFields != null)
            {
                foreach (SortGroupField field in sortFields)
                {
                    EventSortField.ComboBoxItems.Add(field.DisplayName);
                }
                EventSortField.SelectedIndex = 0;
                EventSortField.Enabled = true;                
            }
            else
            {
                EventSortField.Enabled = false;
            }

            GroupBy.ComboBoxItems.Clear();
            if (groupFields != null)
            {
                foreach (SortGroupField field in groupFields)
                {
                    GroupBy.ComboBoxItems.Add(field.DisplayName);
                }
                GroupBy.SelectedIndex = 0;
                GroupBy.Enabled = true;
            }
            else
            {
                GroupBy.Checked = false;
                GroupBy.Enabled = false;
            }
        }

        /// <summary>
        /// For "KindOfStatistics" the sender is cast to CheckComboConfig. Index 0 enables sort
        /// order and sort field, and any other index disables both. Other sources go to the base
        /// class.
        /// </summary>
        public override void ReceiveChangeNotification(string SourceItem, ConfigurationControl configControl, object param)
        {
            switch (SourceItem)
            {
                case "KindOfStatistics":                    
                    CheckComboConfig kos = (CheckComboConfig)configControl;

                    SortOrder.Enabled = kos.SelectedIndex == 0;
                    EventSortField.Enabled = kos.SelectedIndex == 0;
                    break;

                default:
                    base.ReceiveChangeNotification(SourceItem, configControl, param);
                    break;
            }
        }
    }
}
