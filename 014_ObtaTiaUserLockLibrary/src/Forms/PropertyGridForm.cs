/*
 * Hosts a PropertyGrid above a row of Apply, Cancel and OK buttons. A subclass sets
 * propertyGrid.SelectedObject and overrides OnApply to save it. Apply and OK both call OnApply
 * inside a try block, so a failing save is reported and the dialog stays open.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObtaTia.UserLockLibrary.Forms
{
    /// <summary>
    /// Dialog showing an object in a property grid. OK and Apply hand the edited object to
    /// OnApply; OK then closes the dialog, Cancel closes it without applying.
    /// </summary>
    public class PropertyGridForm : XtraForm
    {
        protected PropertyGrid propertyGrid;
        private PanelControl panelButtons;
        private SimpleButton simpleButtonOk;
        private SimpleButton simpleButtonCancel;
        private SimpleButton simpleButtonApply;

        public PropertyGridForm()
        {
            propertyGrid = new PropertyGrid();
            panelButtons = new PanelControl();
            simpleButtonOk = new SimpleButton();
            simpleButtonCancel = new SimpleButton();
            simpleButtonApply = new SimpleButton();

            propertyGrid.Dock = DockStyle.Fill;

            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 40;

            simpleButtonOk.Text = Properties.Resources.OK;
            simpleButtonCancel.Text = Properties.Resources.Cancel;
            simpleButtonApply.Text = Properties.Resources.Apply;
            // Every button docks right, and docking places later-added controls first. OK, added
            // last, therefore sits at the right edge, giving Apply, Cancel, OK from left to right;
            // each keeps its 80 pixel width.
            foreach (SimpleButton button in new[] { simpleButtonApply, simpleButtonCancel, simpleButtonOk })
            {
                button.Size = new System.Drawing.Size(80, 24);
                button.Dock = DockStyle.Right;
                panelButtons.Controls.Add(button);
            }
            panelButtons.Padding = new Padding(8);

            simpleButtonOk.Click += simpleButtonOk_Click;
            simpleButtonApply.Click += simpleButtonApply_Click;
            // Cancel closes the modal dialog through its DialogResult alone and never calls
            // OnApply; CancelButton maps Esc to it.
            simpleButtonCancel.DialogResult = DialogResult.Cancel;

            AcceptButton = simpleButtonOk;
            CancelButton = simpleButtonCancel;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;

            Controls.Add(propertyGrid);
            Controls.Add(panelButtons);
        }

        /// <summary>
        /// Called with the grid's edited object when the user applies; the grid already wrote the
        /// values into SelectedObject.
        /// </summary>
        protected virtual void OnApply()
        {
        }

        private void simpleButtonApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Apply keeps the dialog open, so the user can apply several times. An exception
                // is shown to the user and the grid keeps its edits.
                OnApply();
            }
            catch (Exception ex)
            {
                DocumentLibrary.Global.DisplayException(ex);
            }
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // OnApply runs first. If it throws, the DialogResult and Close lines are skipped,
                // the error is displayed, and the edits stay in the grid for another try.
                OnApply();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                DocumentLibrary.Global.DisplayException(ex);
            }
        }
    }
}
