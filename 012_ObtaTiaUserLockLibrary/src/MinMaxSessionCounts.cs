using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Lowest and highest numbers of simultaneous sessions the server has seen, per session kind and
    /// period, parsed from SERVER GET MIN_MAX_SESSION_COUNTS.
    /// </summary>
    public class MinMaxSessionCounts
    {
        /// <summary>
        /// Lowest and highest count of one period.
        /// </summary>
        public class MinMax
        {
            public int Min { get; private set; }
            public int Max { get; private set; }

            internal MinMax(int min, int max)
            {
                Min = min;
                Max = max;
            }
        }

        /// <summary>
        /// Counts of one session kind: the day, week, month, quarter, semester and year in progress,
        /// and since the installation.
        /// </summary>
        public class PeriodCounts
        {
            public MinMax Day { get; private set; }
            public MinMax Week { get; private set; }
            public MinMax Month { get; private set; }
            public MinMax Quarter { get; private set; }
            public MinMax Semester { get; private set; }
            public MinMax Year { get; private set; }
            public MinMax SinceUserLockInstallion { get; private set; }

            /// <summary>
            /// Fourteen integers separated by ',': min and max for each period in the order above.
            /// </summary>
            internal PeriodCounts(String line)
            {
                String[] v = line.Split(',');
                if (v.Length < 14) throw new FormatException("Invalid min and max session counts: " + line);
                Day = Read(v, 0);
                Week = Read(v, 2);
                Month = Read(v, 4);
                Quarter = Read(v, 6);
                Semester = Read(v, 8);
                Year = Read(v, 10);
                SinceUserLockInstallion = Read(v, 12);
            }

            private static MinMax Read(String[] v, int i)
            {
                return new MinMax(Convert.ToInt32(v[i]), Convert.ToInt32(v[i + 1]));
            }
        }

        public PeriodCounts Interactive { get; private set; }
        public PeriodCounts WiFiVPN { get; private set; }
        public PeriodCounts Iis { get; private set; }
        public PeriodCounts Total { get; private set; }

        /// <summary>
        /// The reply text after "OK: ": four lines, interactive, WiFi/VPN, IIS and all sessions, each
        /// read by PeriodCounts. Throws FormatException on any other shape.
        /// </summary>
        public MinMaxSessionCounts(String serialized)
        {
            String[] lines = serialized.Replace("\r", "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length < 4) throw new FormatException("Invalid min and max session counts: " + serialized);
            Interactive = new PeriodCounts(lines[0]);
            WiFiVPN = new PeriodCounts(lines[1]);
            Iis = new PeriodCounts(lines[2]);
            Total = new PeriodCounts(lines[3]);
        }
    }
}
