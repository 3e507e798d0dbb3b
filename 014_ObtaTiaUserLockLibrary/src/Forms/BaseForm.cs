/*
 * Builds the common dialog frame in code. The constructor creates the title band, the content area
 * and the bottom button band, then moves the inherited OK and Cancel buttons into that band, where
 * a Resize handler positions them. When the dialog is shown, OnShown walks the content area and
 * stores the state of each check box, text box and combo box in _InitialValues, and the Reset
 * button writes those stored states back. Subclasses must place their controls in
 * splitContainer1.Panel2 before the form is shown, because only controls present then are
 * recorded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary.Forms;

namespace ObtaTia.UserLockLibrary.Forms
{
    /// <summary>
    /// Dialog layout shared by the UserLock dialogs: a title band on top (splitContainer1.Panel1,
    /// text set through Title), the dialog's own controls below it (splitContainer1.Panel2) and a
    /// button band at the bottom (panelControl1) holding Reset, OK and Cancel. Reset puts back the
    /// values the editors had when the dialog was shown.
    /// </summary>
    public class BaseForm : DialogFormBase
    {
        protected SplitContainer splitContainer1;
        protected PanelControl panelControl1;
        protected SimpleButton simpleButtonReset;
        private LabelControl labelControlTitle;

        /// <summary>
        /// Maps each recorded editor either to its CheckState (check boxes) or to its text (all
        /// others); the casts in the Reset handler depend on this pairing.
        /// </summary>
        private readonly Dictionary<Control, object> _InitialValues = new Dictionary<Control, object>();

        public BaseForm()
        {
            splitContainer1 = new SplitContainer();
            panelControl1 = new PanelControl();
            simpleButtonReset = new SimpleButton();
            labelControlTitle = new LabelControl();

            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.SuspendLayout();
            SuspendLayout();

            labelControlTitle.Dock = DockStyle.Fill;
            labelControlTitle.Padding = new Padding(10, 0, 10, 0);
            labelControlTitle.TextAlign = ContentAlignment.MiddleLeft;
            labelControlTitle.Font = new Font(Font.FontFamily, 12f);
            labelControlTitle.Name = "labelControlTitle";

            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Orientation = Orientation.Horizontal;
            // Panel1 keeps its height when the dialog is resized, and the fixed splitter stops the
            // user from dragging the title band to a new size.
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.SplitterWidth = 1;
            splitContainer1.Panel1.BackColor = Color.White;
            splitContainer1.Panel1.Controls.Add(labelControlTitle);
            splitContainer1.Name = "splitContainer1";

            panelControl1.Dock = DockStyle.Bottom;
            panelControl1.Height = 44;
            panelControl1.Name = "panelControl1";

            simpleButtonReset.Text = Properties.Resources.Reset;
            simpleButtonReset.Name = "simpleButtonReset";
            simpleButtonReset.Click += simpleButtonReset_Click;

            // The OK and Cancel buttons of the dialog move into the button band, right-aligned,
            // Reset on the left.
            panelControl1.Controls.Add(simpleButtonReset);
            MoveToButtonBand(simpleButtonOk);
            MoveToButtonBand(simpleButtonCancel);
            panelControl1.Resize += panelControl1_Resize;

            // The Fill container is added before the Bottom band. Docking places later-added
            // controls first, so the band takes its 44 pixels at the bottom and the split
            // container fills what remains.
            Controls.Add(splitContainer1);
            Controls.Add(panelControl1);

            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Text of the title band.
        /// </summary>
        public string Title
        {
            get { return labelControlTitle.Text; }
            set { labelControlTitle.Text = value; }
        }

        /// <summary>
        /// Detaches the button from its current parent before adding it here, because a control can
        /// belong to only one Controls collection. A null button is skipped.
        /// </summary>
        private void MoveToButtonBand(Control button)
        {
            if (button == null)
                return;
            if (button.Parent != null)
                button.Parent.Controls.Remove(button);
            button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panelControl1.Controls.Add(button);
        }

        private void panelControl1_Resize(object sender, EventArgs e)
        {
            const int margin = 10;
            // All buttons are centred using the Reset button's height. For example, a 500 by 44
            // band with 75 by 24 buttons gives top 10: Cancel goes to x 415, the next right edge
            // becomes 409, OK goes to x 334, and Reset sits at x 10.
            int top = (panelControl1.Height - simpleButtonReset.Height) / 2;
            int right = panelControl1.Width - margin;
            foreach (Control button in new Control[] { simpleButtonCancel, simpleButtonOk })
            {
                if (button == null)
                    continue;
                button.Location = new Point(right - button.Width, top);
                right = button.Left - 6;
            }
            simpleButtonReset.Location = new Point(margin, top);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Recording happens after base.OnShown, so any values set while the form was loading
            // are the ones Reset returns to. Only Panel2 is walked, so the title and the button
            // band are never touched by Reset.
            _InitialValues.Clear();
            RecordValues(splitContainer1.Panel2);
        }

        private void RecordValues(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                // Editors are treated as leaves: a check box, text box or combo box is recorded
                // and not entered. Any other control is treated as a container and searched
                // recursively, so editors nested in panels are found at any depth.
                if (control is CheckBox)
                    _InitialValues[control] = ((CheckBox)control).CheckState;
                else if (control is TextBoxBase || control is ComboBox)
                    _InitialValues[control] = control.Text;
                else
                    RecordValues(control);
            }
        }

        private void simpleButtonReset_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<Control, object> pair in _InitialValues)
            {
                // Any control that is not a CheckBox was recorded by its Text, so the string cast
                // holds for every other entry.
                if (pair.Key is CheckBox)
                    ((CheckBox)pair.Key).CheckState = (CheckState)pair.Value;
                else
                    pair.Key.Text = (string)pair.Value;
            }
        }
    }
}
