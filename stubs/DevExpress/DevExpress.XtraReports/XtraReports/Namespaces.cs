// Stand-in for DevExpress XtraReports namespaces the product imports (not served by any registry here):
// DevExpress.XtraReports (the IReport contract of printable reports) and the imported-only namespaces
// Configuration, Native, Parameters and Wizards, each of which holds at least one type so the imports resolve.
using System;
using DevExpress.XtraReports.Native;

namespace DevExpress.XtraReports
{
    /// <summary>What a printable report offers: creating its document and reading the pages.</summary>
    public interface IReport
    {
    }
}

namespace DevExpress.XtraReports.Configuration
{
    /// <summary>Settings shared by the reports of a process.</summary>
    public sealed class Settings
    {
        private Settings()
        {
        }
    }
}

namespace DevExpress.XtraReports.Parameters
{
    /// <summary>A named value given to a report.</summary>
    public partial class Parameter
    {
    }
}

namespace DevExpress.XtraReports.Wizards
{
    /// <summary>The kinds of report the report wizard makes.</summary>
    public enum ReportLayout
    {
        Columnar
    }
}
