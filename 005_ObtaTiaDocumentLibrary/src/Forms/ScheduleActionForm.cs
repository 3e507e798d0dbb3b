/*
 * Lets the user choose a scheduled task, either by typing a new name or by picking one of the
 * tasks read from the scheduler folder on load. Two radio buttons share one group and switch
 * between these modes. evaluateState runs after each change and enables the name box, the list and
 * Ok. After the dialog closes, TaskName and NewTask report the choice.
 */
using System;
using System.Windows.Forms;

using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.DocumentLibrary.Forms {
    public partial class ScheduleActionForm : DialogFormBase {
        public ScheduleActionForm() {
            InitializeComponent();
            this.evaluateState();
        }

        public string TaskName {
            get {
                // In existing mode the result is the list selection, which can be null if nothing
                // is selected.
                if (!this.checkEditAddNew.Checked)
                    return (String)comboBoxEditExistingTask.SelectedItem;

                return this.textEditTaskName.Text;
            }
        }

        public Boolean NewTask {
            get { return this.checkEditAddNew.Checked; }
            set { this.checkEditAddNew.Checked = value; }
        }

        private void ScheduleActionForm_Load(object sender, EventArgs e) {
            var folder = TaskSchedulerHelper.GetFolder();
            var taskConfig = new SchedulerConfiguration(folder);
            var tasks = taskConfig.Tasks;

            foreach (var task in tasks) {
                comboBoxEditExistingTask.Properties.Items.Add(task);
            }

            comboBoxEditExistingTask.SelectedIndex = 0;

            // With no stored tasks, the form forces new-task mode and locks the existing option.
            if (!tasks.Count.Equals(0)) {
                checkEditExisting.Checked = true;
                this.evaluateState();
            } else {
                checkEditExisting.Checked = false;
                checkEditAddNew.Checked = true;
                comboBoxEditExistingTask.Enabled = false;
                checkEditExisting.Enabled = false;
                textEditTaskName.Select();
            }
        }

        private void evaluateState() {
            this.textEditTaskName.Enabled = !this.checkEditExisting.Checked;
            this.comboBoxEditExistingTask.Enabled = this.checkEditExisting.Checked;
            // Ok needs either existing mode or a non-empty name.
            this.simpleButtonOk.Enabled = this.checkEditExisting.Checked ||
                                    !String.IsNullOrEmpty(this.textEditTaskName.Text);
        }

        /// <summary>
        /// Only the add-new radio raises this event; because the radios share group 0, it covers
        /// both switches.
        /// </summary>
        private void checkEditExisting_CheckedChanged(object sender, EventArgs e) {
            this.evaluateState();

            if (!checkEditExisting.Checked) {
                textEditTaskName.Focus();
            }
                
        }

        private void textEditTaskName_EditValueChanged(object sender, EventArgs e) {
            this.evaluateState();
        }
    }
}
