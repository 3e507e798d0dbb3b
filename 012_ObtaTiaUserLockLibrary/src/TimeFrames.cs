using System;
using System.Collections.Generic;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// TimeFrames : List of TimeFrame items
    /// Text string ending with new line separeted TimeFrame items
    /// </summary>
    [Serializable()]
    public class TimeFrames : List<TimeFrame>
    {
        /// <summary>
        /// Reading stops at the first null or empty line, so lines after a blank one are ignored.
        /// </summary>
        public TimeFrames(IList<string> lines)
        {
            if (lines == null)
                return;
            foreach (string line in lines)
            {
                if (string.IsNullOrEmpty(line))
                    break;
                Add(new TimeFrame(line));
            }
        }

        /// <summary>
        /// Deep copy: every frame is cloned, not shared with the source.
        /// </summary>
        public TimeFrames(TimeFrames timeFrames)
        {
            foreach (TimeFrame timeFrame in timeFrames)
            {
                Add(new TimeFrame(timeFrame));
            }
        }

        /// <summary>
        /// Each frame ends with a newline, including the last one.
        /// </summary>
        public string Serialize()
        {
            System.Text.StringBuilder timeFramesBuilder = new System.Text.StringBuilder();

            foreach (TimeFrame timeFrame in this)
                timeFramesBuilder.AppendLine(timeFrame.Serialize());

            return timeFramesBuilder.ToString();
        }

        public override string ToString()
        {
            return Serialize();
        }

        // Adds separator between time frames, and after the last one if bAddFinalSep is set
        public string ToString(Char SEP, bool bAddFinalSep)
        {
            string ret = "";
            bool firstEntry = true;

            foreach (TimeFrame timeFrame in this)
            {
                string str = timeFrame.ToString();
                if (!String.IsNullOrEmpty(str))
                {
                    if (firstEntry)
                        firstEntry = false;
                    else
                        ret += SEP;
                    ret += str;
                }
            }

            // if at least one string found add separtor if specified
            if (bAddFinalSep && !firstEntry)
                ret += SEP;

            return ret;
        }

    }
}
