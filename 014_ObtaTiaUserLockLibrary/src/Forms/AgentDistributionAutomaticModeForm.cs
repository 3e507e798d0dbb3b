/*
 * Shows one of three confirmation screens for an automatic agent-distribution mode and records
 * whether server deployment should be excluded. The constructors lay out the form and then call
 * InitializeStep, which first hides and clears the optional controls and then fills in the image,
 * texts and buttons for the chosen step. ExcludeServersDeployment is copied into the checkbox and
 * kept in step with it by the CheckedChanged handler, so a caller can read the user's choice after
 * the dialog closes.
 */
using DevExpress.XtraEditors;
using ObtaTia.UserLockLibrary.Properties;
using System;
using System.Drawing;

namespace ObtaTia.UserLockLibrary.Forms
{
    public partial class AgentDistributionAutomaticModeForm : BaseForm
    {
        /// <summary>
        /// Selects which screen InitializeStep builds.
        /// </summary>
        public enum automaticModeStep
        {
            startingConfirmation,
            modeOnConfirmation,
            modeOffConfirmation
        }

        /// <summary>
        /// Read by the caller after the dialog closes; it changes whenever the checkbox is toggled.
        /// </summary>
        public bool ExcludeServersDeployment { get; set; }

        public AgentDistributionAutomaticModeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The property is set before InitializeStep because InitializeStep copies it into the
        /// checkbox.
        /// </summary>
        public AgentDistributionAutomaticModeForm(AgentDistributionAutomaticModeForm.automaticModeStep step, bool bExcludeServers)
        {
            InitializeComponent();
            ExcludeServersDeployment = bExcludeServers;
            InitializeStep(step);
        }

        /// <summary>
        /// ExcludeServersDeployment keeps its default of false here, so the checkbox starts
        /// unchecked.
        /// </summary>
        public AgentDistributionAutomaticModeForm(AgentDistributionAutomaticModeForm.automaticModeStep step)
        {
            InitializeComponent();
            InitializeStep(step);
        }

        private void InitializeStep(AgentDistributionAutomaticModeForm.automaticModeStep step)
        {
            // Every step starts from this hidden, cleared state, so each case only has to show
            // what it needs.
            simpleButtonReset.Visible = false;
            Title = string.Empty;
            labelControlQuestion.Visible = false;
            labelControlQuestion.Text = string.Empty;
            checkEditExcludeServersDeployment.Visible = false;
            // If this changes the checkbox, CheckedChanged fires and writes the same value back to
            // the property.
            checkEditExcludeServersDeployment.Checked = ExcludeServersDeployment;
            ExcludeServersDeployment = checkEditExcludeServersDeployment.Checked;
            switch (step)
            {
                case AgentDistributionAutomaticModeForm.automaticModeStep.startingConfirmation:
                    // Only this step shows the question, the checkbox and a Yes/No button pair,
                    // and it places the message higher (48 rather than 58).
                    labelControlMessage.Top = 48;
                    pictureBoxStep.Image = (Image)Resources.icon_confirmation;
                    labelControlTitle.Text = Resources.AgentDistributionAutoModeStartingConfTitle;
                    labelControlMessage.Text = Resources.AgentDistributionAutoModeStartingConfText;
                    labelControlQuestion.Text = Resources.AgentDistributionAutoModeStartingConfQuestion;
                    labelControlQuestion.Visible = true;
                    checkEditExcludeServersDeployment.Visible = true;
                    simpleButtonOk.Text = Resources.Yes;
                    simpleButtonOk.Visible = true;
                    simpleButtonCancel.Text = Resources.No;
                    break;
                case AgentDistributionAutomaticModeForm.automaticModeStep.modeOnConfirmation:
                    labelControlMessage.Top = 58;
                    pictureBoxStep.Image = (Image)Resources.icon_on;
                    labelControlTitle.Text = Resources.AgentDistributionAutoModeOnConfTitle;
                    labelControlMessage.Text = Resources.AgentDistributionAutoModeOnConfText;
                    // The on and off steps are plain notices: the OK button is hidden and the
                    // cancel button, relabelled OK, is the only way to close.
                    simpleButtonCancel.Text = Resources.OK;
                    simpleButtonOk.Visible = false;
                    break;
                case AgentDistributionAutomaticModeForm.automaticModeStep.modeOffConfirmation:
                    labelControlMessage.Top = 58;
                    pictureBoxStep.Image = (Image)Resources.icon_stop;
                    pictureBoxStep.Invalidate();
                    labelControlTitle.Text = Resources.AgentDistributionAutoModeOffConfTitle;
                    labelControlMessage.Text = Resources.AgentDistributionAutoModeOffConfText;
                    simpleButtonCancel.Text = Resources.OK;
                    simpleButtonOk.Visible = false;
                    break;
            }
        }

        private void checkEditExcludeServersDeployment_CheckedChanged(object sender, EventArgs e)
        {
            ExcludeServersDeployment = checkEditExcludeServersDeployment.Checked;
        }
    }
}
