using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using DevExpress.XtraReports.UI;
using ObtaTia.DocumentLibrary.DocumentForms;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// A document that is a report: shown in a ReportForm, and written in batch runs to the (up
    /// to three) files of its document generation settings, in the format of each file's
    /// extension.
    /// </summary>
    public abstract class ReportConfiguration : DocumentConfiguration
    {
        private bool _RawData;

        public virtual TypeBool<string> FileToGenerate1 { get; set; }

        public virtual TypeBool<string> FileToGenerate2 { get; set; }

        public virtual TypeBool<string> FileToGenerate3 { get; set; }

        /// <summary>
        /// The data is shown as a plain grid instead of the designed report.
        /// </summary>
        public virtual bool RawData
        {
            get { return _RawData; }
            set { _RawData = value; }
        }

        /// <summary>
        /// The report is printed with the simplified layout.
        /// </summary>
        public bool SimplifiedDesign { get; set; }

        /// <summary>
        /// The rows the report is built from; null when the report fetches its own data.
        /// </summary>
        public virtual object DataSource
        {
            get { return null; }
        }

        /// <summary>
        /// Text shown to diagnose the report, such as its query.
        /// </summary>
        public virtual string DebugInformation
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The worker that builds the report, so the report can report progress to it.
        /// </summary>
        public BackgroundWorker WorkerThread { get; set; }

        /// <summary>
        /// The form that shows the report, so the report can report progress to it.
        /// </summary>
        public DocumentForm DocumentForm { get; set; }

        public override Type GetDocumentFormType()
        {
            return typeof(ReportForm);
        }

        /// <summary>
        /// Builds the report once and exports it to every enabled file; each written file is added
        /// to files.
        /// </summary>
        public override void GenerateDocuments(ref List<string> files)
        {
            List<string> targets = new List<string>();
            foreach (TypeBool<string> fileToGenerate in new[] { FileToGenerate1, FileToGenerate2, FileToGenerate3 })
            {
                if (fileToGenerate != null && fileToGenerate.Enabled && !string.IsNullOrEmpty(fileToGenerate.Value))
                    targets.Add(fileToGenerate.Value);
            }
            if (targets.Count == 0)
                return;

            XtraReport report = GetDocument() as XtraReport;
            if (report == null)
                return;

            using (report)
            {
                report.CreateDocument();
                foreach (string target in targets)
                {
                    string folder = Path.GetDirectoryName(Path.GetFullPath(target));
                    if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                        Directory.CreateDirectory(folder);

                    Export(report, target);
                    files.Add(target);
                }
            }
        }

        /// <summary>
        /// The format follows the extension; an unknown extension gives a PDF file.
        /// </summary>
        private static void Export(XtraReport report, string path)
        {
            switch (GetExportFormat(path))
            {
                case ExportFormat.Xls:
                    if (string.Equals(Path.GetExtension(path), ".xlsx", StringComparison.OrdinalIgnoreCase))
                        report.ExportToXlsx(path);
                    else
                        report.ExportToXls(path);
                    break;
                case ExportFormat.Csv:
                    report.ExportToCsv(path);
                    break;
                case ExportFormat.Htm:
                    report.ExportToHtml(path);
                    break;
                case ExportFormat.Mht:
                    report.ExportToMht(path);
                    break;
                case ExportFormat.Rtf:
                    report.ExportToRtf(path);
                    break;
                case ExportFormat.Txt:
                    report.ExportToText(path);
                    break;
                default:
                    report.ExportToPdf(path);
                    break;
            }
        }

        public static ExportFormat GetExportFormat(string path)
        {
            switch ((Path.GetExtension(path) ?? string.Empty).ToLowerInvariant())
            {
                case ".xls":
                case ".xlsx":
                    return ExportFormat.Xls;
                case ".csv":
                    return ExportFormat.Csv;
                case ".htm":
                case ".html":
                    return ExportFormat.Htm;
                case ".mht":
                    return ExportFormat.Mht;
                case ".rtf":
                    return ExportFormat.Rtf;
                case ".txt":
                    return ExportFormat.Txt;
                default:
                    return ExportFormat.Pdf;
            }
        }
    }
}
