/*
 * Provides a dialog for entering or editing a command, with its name, executable, working folder
 * and arguments. Each field's edit event calls UpdateDialog, which enables OK only when the name
 * and executable are non-empty and no other command in the supplied list uses the name. To edit an
 * existing command, call UpdateFromComputerCommand first, which records its current name so the
 * command does not clash with itself. After the dialog closes, UpdateToComputerCommand copies the
 * fields back into a command. The browse buttons fill the executable and working folder from file
 * and folder dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ObtaTia.UserLockLibrary.ConfigurationSections;

namespace ObtaTia.UserLockLibrary.Forms
{
    public partial class CommandForm : ObtaTia.DocumentLibrary.Forms.DialogFormBase
    {
        /// <summary>
        /// The list is only read, to find name clashes; if it is null, the name check always
        /// passes.
        /// </summary>
        List<ComputerCommand> _Commands;
        public CommandForm(List<ComputerCommand> commands)
        {
            InitializeComponent();

            _Commands = commands;
            // Runs once here so OK starts disabled while the name and executable are empty.
            UpdateDialog();
        }

        /// <summary>
        /// Original name of the command being edited. It stays empty for a new command, so any
        /// matching name counts as a clash.
        /// </summary>
        private string _CommandNameEdit = "";

        private void UpdateDialog()
        {
            simpleButtonOk.Enabled = 
                !string.IsNullOrEmpty(CommandName) &&
                !string.IsNullOrEmpty(Executable) &&
                !IsCommandNameExist;
        }

        private bool IsCommandNameExist
        {
            get
            {
                if (_Commands != null)
                {
                    // Example: while editing "Backup", the name "Backup" is still allowed, but
                    // "Restore" is refused if another entry is named "Restore". The == comparison
                    // is case-sensitive.
                    var exists = _Commands.Any(c => c.CommandName == this.CommandName && _CommandNameEdit != c.CommandName);
                    return exists;
                }

                return false;
            }
        }

        public string CommandName
        {
            get { return textEditName.Text; }
            set { textEditName.Text = value; }
        }

        public string Executable
        {
            get { return buttonEditExecutable.Text; }
            set { buttonEditExecutable.Text = value; }
        }

        public string WorkingFolder
        {
            get { return buttonEditWorkingFolder.Text; }
            set { buttonEditWorkingFolder.Text = value; }
        }

    
        public string Arguments
        {
            get { return textEditArguments.Text; }
            set { textEditArguments.Text = value; }
        }

        public void UpdateToComputerCommand(ComputerCommand computerCommand)
        {
            // A null target is ignored.
            if (computerCommand != null)
            {
                computerCommand.CommandName = CommandName;
                computerCommand.Executable = Executable;
                computerCommand.WorkingFolder = WorkingFolder;
                computerCommand.Arguments = Arguments;
            }
        }

        public void UpdateFromComputerCommand(ComputerCommand computerCommand)
        {
            if (computerCommand != null)
            {
                CommandName = computerCommand.CommandName;
                // Stores the loaded name so that IsCommandNameExist skips this entry.
                _CommandNameEdit = CommandName;
                Executable = computerCommand.Executable;
                WorkingFolder = computerCommand.WorkingFolder;
                Arguments = computerCommand.Arguments;
            }
        }

        private void textEditName_EditValueChanged(object sender, EventArgs e)
        {
            UpdateDialog();
        }

        private void buttonEditExecutable_EditValueChanged(object sender, EventArgs e)
        {
            UpdateDialog();
        }

        private void buttonEditWorkingFolder_EditValueChanged(object sender, EventArgs e)
        {
            UpdateDialog();
        }

        private void textEditArguments_EditValueChanged(object sender, EventArgs e)
        {
            UpdateDialog();
        }


        private void buttonEditExecutable_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The field changes only on OK; cancelling keeps the current text.
            if (openFileDialogCommand.ShowDialog() == DialogResult.OK)
            {
                Executable = openFileDialogCommand.FileName;
            }
        }

        private void buttonEdit1_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (workingFolderBrowserDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                WorkingFolder = workingFolderBrowserDialog.SelectedPath;
            }
        }
    }
}
