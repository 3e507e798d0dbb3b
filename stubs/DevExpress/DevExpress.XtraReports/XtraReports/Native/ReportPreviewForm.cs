// Stand-in for the print preview window of DevExpress XtraReports (not served by any registry here): shows the
// rendered pages of a report one under the other, with zoom and a Print button. It draws the pages itself, so
// it works on machines without a printer (WinForms' PrintPreviewDialog needs one to lay out pages).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraReports.Native
{
    /// <summary>
    /// The toolbar in this stub holds only Print, a fixed list of zoom steps and a page count,
    /// unlike the DevExpress print preview, which also offers page navigation, search and export.
    /// </summary>
    public class ReportPreviewForm : Form
    {
        private readonly ReportDocument document;
        private readonly FlowLayoutPanel pagesPanel;
        private readonly ToolStripComboBox zoomBox;
        private readonly ToolStripLabel pageCountLabel;
        private float zoom = 1F;

        public ReportPreviewForm(ReportDocument document)
        {
            this.document = document;
            Text = string.IsNullOrEmpty(document.Name) ? "Print Preview" : document.Name;
            Width = 900;
            Height = 700;
            StartPosition = FormStartPosition.CenterScreen;

            ToolStrip toolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
            ToolStripButton print = new ToolStripButton("Print...");
            print.Click += (s, e) => PrintDocument();
            zoomBox = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = 70 };
            zoomBox.Items.AddRange(new object[] { "50%", "75%", "100%", "150%", "200%" });
            zoomBox.SelectedIndex = 2;
            zoomBox.SelectedIndexChanged += (s, e) =>
            {
                zoom = float.Parse(((string)zoomBox.SelectedItem).TrimEnd('%'), System.Globalization.CultureInfo.InvariantCulture) / 100F;
                ShowPages();
            };
            pageCountLabel = new ToolStripLabel();
            toolStrip.Items.AddRange(new ToolStripItem[] { print, new ToolStripSeparator(), new ToolStripLabel("Zoom:"), zoomBox, new ToolStripSeparator(), pageCountLabel });

            pagesPanel = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                AutoScroll = true,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                BackColor = Color.FromArgb(128, 128, 128),
                Padding = new Padding(10)
            };
            Controls.Add(pagesPanel);
            Controls.Add(toolStrip);
            ShowPages();
        }

        private void ShowPages()
        {
            pagesPanel.SuspendLayout();
            DisposePages();
            for (int i = 0; i < document.PageCount; i++)
            {
                Bitmap page = document.CreatePageImage(i, 96F * zoom);
                page.SetResolution(96F, 96F);
                PictureBox box = new PictureBox
                {
                    Image = page,
                    SizeMode = PictureBoxSizeMode.AutoSize,
                    BorderStyle = BorderStyle.FixedSingle,
                    Margin = new Padding(0, 0, 0, 10)
                };
                pagesPanel.Controls.Add(box);
            }
            pagesPanel.ResumeLayout();
            pageCountLabel.Text = string.Format("{0} page(s)", document.PageCount);
        }

        private void PrintDocument()
        {
            using (System.Drawing.Printing.PrintDocument print = document.CreatePrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = print, UseEXDialog = true })
            {
                try
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        print.Print();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DisposePages();
            base.Dispose(disposing);
        }

        /// <summary>Takes the page boxes out and disposes them, then their images (a live box may still paint its image).</summary>
        private void DisposePages()
        {
            Control[] boxes = new Control[pagesPanel.Controls.Count];
            pagesPanel.Controls.CopyTo(boxes, 0);
            pagesPanel.Controls.Clear();
            foreach (PictureBox box in boxes)
            {
                Image image = box.Image;
                box.Dispose();
                if (image != null)
                    image.Dispose();
            }
        }
    }
}
