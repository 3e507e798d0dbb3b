/*
 * Wraps grids and chart images collected from another document into a ReportCustomBase, taking
 * title and footer text from that source configuration when one is given. GetDocument builds a new
 * report on every call and hands it the form held in DocumentForm, which ReportForm assigns before
 * it starts building.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using DevExpress.XtraGrid.Views.Grid;
using ObtaTia.DocumentLibrary.Reports;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// A report made of the grids and charts shown by another document (see PrintCustomHelper):
    /// each grid's rows and each chart's image, under the title of that document.
    /// </summary>
    public class CustomConfiguration : ReportConfiguration
    {
        private readonly Dictionary<object, GridView> _DataGrids;
        private readonly Dictionary<object, MemoryStream> _Charts;
        private readonly DocumentConfiguration _SourceConfiguration;
        private readonly bool _Landscape;
        private readonly Margins _Margins;

        public CustomConfiguration(Dictionary<object, GridView> dataGrids, Dictionary<object, MemoryStream> charts, DocumentConfiguration sourceConfiguration, bool landscape, Margins margins)
        {
            // Null collections become empty ones, so the report always gets dictionaries to walk.
            _DataGrids = dataGrids ?? new Dictionary<object, GridView>();
            _Charts = charts ?? new Dictionary<object, MemoryStream>();
            _SourceConfiguration = sourceConfiguration;
            _Landscape = landscape;
            _Margins = margins;
            if (sourceConfiguration != null)
                DisplayName = sourceConfiguration.Title;
        }

        public override string DescriptionReportFooter
        {
            // Without a source configuration the footer is an empty string, never null.
            get { return _SourceConfiguration != null ? _SourceConfiguration.DescriptionReportFooter : string.Empty; }
        }

        public override object GetDocument()
        {
            ReportCustomBase report = new ReportCustomBase(_DataGrids, _Charts, _Landscape, _Margins);
            report.Title = Title;
            report.Description = Description;
            report.DescriptionReportFooter = DescriptionReportFooter;
            report.PageFooterDescription = Title;
            report.ReportForm = DocumentForm;
            return report;
        }
    }
}
