namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Export format
    /// </summary>
    public enum ExportFormat
    {
        /// <summary>
        /// Pdf
        /// </summary>
        Pdf,
        /// <summary>
        /// Xls
        /// </summary>
        Xls,
        /// <summary>
        /// Csv
        /// </summary>
        Csv,
        /// <summary>
        /// Htm
        /// </summary>
        Htm,
        /// <summary>
        /// Mht
        /// </summary>
        Mht,
        /// <summary>
        /// Rtf
        /// </summary>
        Rtf,
        /// <summary>
        /// Txt
        /// </summary>
        Txt
    }
}
