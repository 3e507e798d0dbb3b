using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using DevExpress.XtraReports.UI;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using Xunit;
using Xunit.Abstractions;

namespace Security.Tests.ReportsTests
{
    public class Scratch
    {
        readonly ITestOutputHelper _o;
        public Scratch(ITestOutputHelper o) { _o = o; }

        [Fact]
        public void Try()
        {
            using (var rows = new EventRows())
            {
                var types = new[] { typeof(SessionHistoryConfig), typeof(UserStatusHistoryConfig), typeof(SessionStatisticsConfig), typeof(SessionEvolutionConfig),
                    typeof(RasSessionHistoryConfig), typeof(RasSessionStatisticsConfig), typeof(RasSessionStatisticsEvolutionConfig),
                    typeof(ServerUserSessionConfig), typeof(ServerAgentDistributionConfig), typeof(ServerServerPieStatisticConfig) };
                foreach (var t in types)
                {
                    try
                    {
                        var c = (DatabaseReportConfiguration)Activator.CreateInstance(t);
                        c.ConnectionString = rows.ConnectionString; c.DatabaseProvider = "System.Data.Odbc";
                        XmlDocument doc; c.Save(out doc);
                        var sec = doc.DocumentElement.AppendChild(doc.CreateElement("RasSessionHistorySection"));
                        foreach (var n in new[] { "FullSessions", "LogonWithoutLogoff", "LogonDeniedByUserLock", "LogonDeniedByWindows" }) sec.AppendChild(doc.CreateElement(n)).InnerText = "True";
                        c = (DatabaseReportConfiguration)Activator.CreateInstance(t);
                        c.Load(doc);
                        var r = (XtraReport)c.GetDocument();
                        r.CreateDocument();
                        string f = "/tmp/rpt/" + t.Name + ".csv";
                        r.ExportToCsv(f);
                        r.ExportToHtml(f + ".html");
                        _o.WriteLine("== " + t.Name);
                        foreach (var l in File.ReadAllLines(f)) if (l.Contains(rows.User) || l.Contains("RPT")) _o.WriteLine(l);
                        foreach (XRControl ctl in AllControls(r)) if (ctl is XRChart) foreach (DevExpress.XtraCharts.Series s in ((XRChart)ctl).Series) _o.WriteLine("series " + s.Name + " " + s.Points.Count);
                    }
                    catch (Exception ex) { _o.WriteLine(t.Name + " FAIL: " + ex); }
                }
            }
        }
        static IEnumerable<XRControl> AllControls(XtraReport r)
        {
            foreach (Band b in r.Bands) foreach (var c in Walk(b)) yield return c;
        }
        static IEnumerable<XRControl> Walk(XRControl c)
        {
            yield return c;
            foreach (XRControl ch in c.Controls) foreach (var x in Walk(ch)) yield return x;
            if (c is XRSubreport && ((XRSubreport)c).ReportSource != null) foreach (var x in AllControls(((XRSubreport)c).ReportSource)) yield return x;
        }
    }
}
