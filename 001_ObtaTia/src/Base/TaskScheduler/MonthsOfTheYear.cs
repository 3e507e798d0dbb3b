using System;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Months of the year in which a task runs.
    /// </summary>
    [Flags]
    public enum MonthsOfTheYear : short
    {
        /// <summary>
        /// January
        /// </summary>
        January = 0x1,
        /// <summary>
        /// February
        /// </summary>
        February = 0x2,
        /// <summary>
        /// March
        /// </summary>
        March = 0x4,
        /// <summary>
        /// April
        /// </summary>
        April = 0x8,
        /// <summary>
        /// May
        /// </summary>
        May = 0x10,
        /// <summary>
        /// June
        /// </summary>
        June = 0x20,
        /// <summary>
        /// July
        /// </summary>
        July = 0x40,
        /// <summary>
        /// August
        /// </summary>
        August = 0x80,
        /// <summary>
        /// September
        /// </summary>
        September = 0x100,
        /// <summary>
        /// October
        /// </summary>
        October = 0x200,
        /// <summary>
        /// November
        /// </summary>
        November = 0x400,
        /// <summary>
        /// December
        /// </summary>
        December = 0x800,
        /// <summary>
        /// Every month
        /// </summary>
        All = 0xFFF,
    }
}
