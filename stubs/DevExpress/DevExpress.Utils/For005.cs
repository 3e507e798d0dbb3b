// Stand-in addition for part 005 (ObtaTia.DocumentLibrary): DevExpress's own ComboBoxEdit.SelectedIndex.
// The real editor is no WinForms ComboBox, and an index outside its items selects nothing instead of
// throwing; 005's ScheduleActionForm sets index 0 on a list that is empty when no task exists yet.
namespace DevExpress.XtraEditors
{
    public partial class ComboBoxEdit
    {
        /// <summary>The index of the selected item; an index outside the items clears the value.</summary>
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                if (value < 0 || value >= Items.Count)
                    EditValue = null;
                else
                    base.SelectedIndex = value;
            }
        }
    }
}
