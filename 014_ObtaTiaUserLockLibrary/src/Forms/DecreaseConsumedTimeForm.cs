using ObtaTia.DocumentLibrary.Forms;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.Forms
{
    /// <summary>
    /// Short form for decreasing consumed time. 
    /// </summary>
    public partial class DecreaseConsumedTimeForm : DialogFormBase
    {
        private int _SelectedDecrease;

        /// <summary>
        /// Order must match the SelectedDecrease indices 0 to 3, because callers get only the index
        /// and not the text.
        /// </summary>
        private string[] DecreaseChoiceText = new string[] { Resources.ThisTime, Resources.Row, Resources.Column, Resources.AllTimes };
      
        private string _TimeDecrease = "0:00";


        public DecreaseConsumedTimeForm()
        {
            InitializeComponent();
            Text = Resources.DecreasedConsumedTime;

            // This captures the editor's initial value, so TimeDecrease has a value even if the
            // user never edits the time.
            _TimeDecrease = timeEditTime.EditValue.ToString();
        }

        public DecreaseConsumedTimeForm(string sessionTypeText, string periodText)
            : this()
        {
            // This runs after this(), so the controls already exist, and before Load, which copies
            // this array into the combo. Only the row and column texts get the extra detail.
            DecreaseChoiceText[1] += Resources.DoubleDot + " " + sessionTypeText;
            DecreaseChoiceText[2] += Resources.DoubleDot + " " + periodText;
        }

        /// <summary>
        /// Time to decrease  HH:mm
        /// </summary>
        public string TimeDecrease
        {
            get { return _TimeDecrease; }
        }

        /// <summary>
        /// index of selected type of reduction of time.
        /// 0-this time, 1-row 2-column, 3-all. 
        /// </summary>
        public int SelectedDecrease
        {
            get { return _SelectedDecrease; }
        }

        private void DecreaseConsumedTimeForm_Load(object sender, System.EventArgs e)
        {
            // The designer's items are replaced so the combo shows the texts with the session type
            // and period appended.
            checkComboConfigChoice.ComboBoxItems.Clear();
            checkComboConfigChoice.ComboBoxItems.AddRange(DecreaseChoiceText);
            // Index 0 matches the default of _SelectedDecrease.
            checkComboConfigChoice.SelectedIndex = 0;
        }

        /// <summary>
        /// TimeEdit TextChanged Event for duration time moves
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timeEditTime_TextChanged(object sender, System.EventArgs e)
        {
            _TimeDecrease = timeEditTime.EditValue.ToString();
        }

        /// <summary>
        /// ComboBox Changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkComboConfigChoice_OnChanged(object sender, System.EventArgs e)
        {
            // This index is only meaningful while the combo items stay in DecreaseChoiceText
            // order.
            _SelectedDecrease = checkComboConfigChoice.SelectedIndex;
        }
    }
}
