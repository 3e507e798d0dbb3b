/*
 * Builds the print options of a document. The PrintControls setter fills a checked list with one
 * checked entry per control, and the report properties later read back the checked entries
 * filtered by type. Orientation comes from a check box, and one margin value comes from a spin box
 * bounded 0 to 500 that starts at 50. The list starts empty, so PrintControls must be set before
 * the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;

namespace ObtaTia.DocumentLibrary.Forms
{
    /// <summary>
    /// Chooses which grids and charts of a document go into its printed report, the orientation
    /// and the margins (in hundredths of an inch). Every control starts checked.
    /// </summary>
    public class PrintConfigForm : DialogFormBase
    {
        private LabelControl labelControls;
        private CheckedListBoxControl checkedListBoxControls;
        private CheckEdit checkEditLandscape;
        private LabelControl labelMargins;
        private SpinEdit spinEditMargins;
        /// <summary>
        /// Holds the list last given to PrintControls; check states live only in the list box
        /// items.
        /// </summary>
        private List<Control> _PrintControls = new List<Control>();

        public PrintConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grids and charts that may be printed; all of them are checked.
        /// </summary>
        public List<Control> PrintControls
        {
            get { return _PrintControls; }
            set
            {
                // Null becomes an empty list, and the old entries are cleared so that repeated
                // sets do not pile up.
                _PrintControls = value ?? new List<Control>();
                checkedListBoxControls.Items.Clear();
                foreach (Control control in _PrintControls)
                    checkedListBoxControls.Items.Add(new CheckedListBoxItem(control, GetControlText(control), CheckState.Checked));
            }
        }

        public List<Control> GridControlsForReport
        {
            get { return GetCheckedControls(typeof(GridControl)); }
        }

        public List<Control> ChartControlsForReport
        {
            get { return GetCheckedControls(typeof(ChartControl)); }
        }

        public bool Landscape
        {
            get { return checkEditLandscape.Checked; }
            set { checkEditLandscape.Checked = value; }
        }

        /// <summary>
        /// The same margin on the four sides.
        /// </summary>
        public Margins Margins
        {
            get
            {
                // The spin value is cast to int, so a fractional entry is truncated, then used for
                // all four sides.
                int margin = (int)spinEditMargins.Value;
                return new Margins(margin, margin, margin, margin);
            }
            set
            {
                // Only Left is read back; null keeps the current value.
                if (value != null)
                    spinEditMargins.Value = value.Left;
            }
        }

        private List<Control> GetCheckedControls(Type controlType)
        {
            List<Control> controls = new List<Control>();
            foreach (CheckedListBoxItem item in checkedListBoxControls.Items)
            {
                Control control = item.Value as Control;
                // IsInstanceOfType also matches subclasses. Items the user unchecked and items
                // whose value is not a Control are skipped.
                if (item.CheckState == CheckState.Checked && control != null && controlType.IsInstanceOfType(control))
                    controls.Add(control);
            }
            return controls;
        }

        private static string GetControlText(Control control)
        {
            string kind = control is ChartControl ? "Chart" : "Grid";
            // Example: a grid named gridOrders shows as "gridOrders (Grid)", and an unnamed chart
            // shows as "Chart". Anything that is not a ChartControl is labelled Grid.
            return string.IsNullOrEmpty(control.Name) ? kind : string.Format("{0} ({1})", control.Name, kind);
        }

        private void InitializeComponent()
        {
            this.labelControls = new LabelControl();
            this.checkedListBoxControls = new CheckedListBoxControl();
            this.checkEditLandscape = new CheckEdit();
            this.labelMargins = new LabelControl();
            this.spinEditMargins = new SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLandscape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMargins.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControls
            // 
            this.labelControls.Location = new Point(12, 12);
            this.labelControls.Name = "labelControls";
            this.labelControls.Size = new Size(370, 13);
            this.labelControls.TabIndex = 0;
            this.labelControls.Text = "Print";
            // 
            // checkedListBoxControls
            // 
            this.checkedListBoxControls.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.checkedListBoxControls.Location = new Point(12, 31);
            this.checkedListBoxControls.Name = "checkedListBoxControls";
            this.checkedListBoxControls.Size = new Size(370, 150);
            this.checkedListBoxControls.TabIndex = 1;
            // 
            // checkEditLandscape
            // 
            this.checkEditLandscape.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkEditLandscape.Location = new Point(10, 190);
            this.checkEditLandscape.Name = "checkEditLandscape";
            this.checkEditLandscape.Properties.Caption = "Landscape";
            this.checkEditLandscape.Size = new Size(150, 19);
            this.checkEditLandscape.TabIndex = 2;
            // 
            // labelMargins
            // 
            this.labelMargins.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelMargins.Location = new Point(180, 193);
            this.labelMargins.Name = "labelMargins";
            this.labelMargins.Size = new Size(100, 13);
            this.labelMargins.TabIndex = 3;
            this.labelMargins.Text = "Margins";
            // 
            // spinEditMargins
            // 
            this.spinEditMargins.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.spinEditMargins.Location = new Point(282, 190);
            this.spinEditMargins.Name = "spinEditMargins";
            this.spinEditMargins.Properties.MaxValue = 500;
            this.spinEditMargins.Properties.MinValue = 0;
            this.spinEditMargins.Size = new Size(100, 20);
            this.spinEditMargins.TabIndex = 4;
            this.spinEditMargins.Value = 50;
            // 
            // PrintConfigForm
            // 
            this.ClientSize = new Size(394, 260);
            this.Controls.Add(this.labelControls);
            this.Controls.Add(this.checkedListBoxControls);
            this.Controls.Add(this.checkEditLandscape);
            this.Controls.Add(this.labelMargins);
            this.Controls.Add(this.spinEditMargins);
            this.Name = "PrintConfigForm";
            this.Text = Properties.Resources.Print;
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLandscape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMargins.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
