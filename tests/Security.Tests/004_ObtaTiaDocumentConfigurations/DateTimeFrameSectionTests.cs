using System;
using System.Xml;
using ObtaTia.DocumentConfigurations.ConfigurationSections;
using Xunit;

namespace Security.Tests.DocumentConfigurationTests
{
    /// <summary>
    /// The time frame section turns its saved mode into the range the reports query (WinForms: run
    /// under xvfb-run).
    /// </summary>
    public class DateTimeFrameSectionTests
    {
        public DateTimeFrameSectionTests()
        {
            // As the applications do at start.
            ObtaTia.DocumentLibrary.Global.ApplicationName = "UserLock";
        }

        static DateTimeFrameSection Load(string settings)
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Configuration><DateTimeFrameSection>" + settings + "</DateTimeFrameSection></Configuration>");
            var section = new DateTimeFrameSection();
            section.LoadConfig(doc.DocumentElement);
            return section;
        }

        [Fact]
        public void LastDays_BeginsThatManyDaysBack_AndIsOpenEnded()
        {
            // Mode 1 is "# Days".
            var section = Load("<TimeFrameMode>1</TimeFrameMode><NumberOfDays>7</NumberOfDays>");

            Assert.Equal(DateTime.Today.AddDays(-7), section.BeginDate);
            Assert.Null(section.EndDate);
            Assert.True(section.IsReady);
        }

        [Fact]
        public void Today_HasNoFixedBound_ButTheBeginOfTheDay()
        {
            // Mode 2 is "Today": the begin mode becomes the beginning of the current day.
            var section = Load("<TimeFrameMode>2</TimeFrameMode>");

            Assert.Equal(DateTime.Today, section.BeginDate);
            Assert.Null(section.EndDate);
        }

        [Fact]
        public void Yesterday_EndsAtTheBeginOfToday()
        {
            // Mode 3 is "Yesterday": the end mode becomes the beginning of the current day.
            var section = Load("<TimeFrameMode>3</TimeFrameMode>");

            Assert.Equal(DateTime.Today, section.EndDate);
        }
    }
}
