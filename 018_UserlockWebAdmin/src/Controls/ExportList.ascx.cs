/*
 * Adds an export drop-down that writes a grid's contents to the response as CSV, PDF, RTF or XLS.
 * The GridView and Landscape properties pass their values straight to the exporter, so they must
 * be set before an export runs. Page_Load labels the four sub-items at indexes 0 to 3. The click
 * handler maps those same indexes to the formats, so the two orders have to stay in step.
 */
using System;
using DevExpress.Web.ASPxMenu;
using ObtaTia.UserLockLibrary;
using Properties = ObtaTia.UserLockLibrary.Properties;

namespace UserlockWebAdmin.Controls
{
    public partial class ExportList : System.Web.UI.UserControl
    {
        string _GridView;
        /// <summary>
        /// Holds the ID of the grid to export. The setter also passes it to the exporter, which
        /// looks the grid up by this ID.
        /// </summary>
        public string GridView
        {
            get { return _GridView; }
            set
            {
                _GridView = value;
                GridViewExporter.GridViewID = _GridView;
            }
        }

        bool _Landscape;
        /// <summary>
        /// The setter also sets page orientation on the exporter, which matters for the PDF and RTF
        /// exports.
        /// </summary>
        public bool Landscape
        {
            get { return _Landscape; }
            set
            {
                _Landscape = value;
                GridViewExporter.Landscape = _Landscape;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.ASPxMenuExport.Items[0].Text = Properties.Resources.ExportList;
            this.ASPxMenuExport.Items[0].Items[0].Text = Properties.Resources.ToCSV;
            this.ASPxMenuExport.Items[0].Items[1].Text = Properties.Resources.ToPDF;
            this.ASPxMenuExport.Items[0].Items[2].Text = Properties.Resources.ToRTF;
            this.ASPxMenuExport.Items[0].Items[3].Text = Properties.Resources.ToXLS;
        }

        protected void ASPxMenu1_ItemClick(object source, MenuItemEventArgs e)
        {
            // Indexes 0 to 3 match the CSV, PDF, RTF and XLS labels set in Page_Load. Any other
            // index does nothing.
            switch (e.Item.Index)
            {
                case 0:
                    GridViewExporter.WriteCsvToResponse();
                    break;
                case 1:
                    GridViewExporter.WritePdfToResponse();
                    break;
                case 2:
                    GridViewExporter.WriteRtfToResponse();
                    break;
                case 3:
                    GridViewExporter.WriteXlsToResponse();
                    break;
            }
        }
    }
}
