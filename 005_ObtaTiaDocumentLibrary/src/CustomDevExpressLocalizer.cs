/*
 * Replaces a fixed set of DevExpress print-preview export-option captions with strings from this
 * library's resources. Every other string id goes to the localizer given at construction.
 */
using DevExpress.XtraPrinting.Localization;

namespace ObtaTia.DocumentLibrary
{
  public class CustomDevExpressLocalizer : PreviewLocalizer
  {
    /// <summary>
    /// Receives every id that the custom lookup does not answer.
    /// </summary>
    DevExpress.Utils.Localization.XtraLocalizer<PreviewStringId> _defaultLocalizer;

    public CustomDevExpressLocalizer(DevExpress.Utils.Localization.XtraLocalizer<PreviewStringId> defaultLocalizer)
    {
      _defaultLocalizer = defaultLocalizer;
    }

    /// <summary>
    /// Returns the empty string for any id not listed, which GetLocalizedString takes to mean "not
    /// handled".
    /// </summary>
    static string GetCustomLocalizedString(PreviewStringId id)
    {
      switch (id)
      {
        case PreviewStringId.ExportOption_PdfShowPrintDialogOnOpen:
          return ObtaTia.DocumentLibrary.Properties.Resources.DevExpress_ExportOption_PdfShowPrintDialogOnOpen;
        case PreviewStringId.ExportOption_RtfExportMode:
          return ObtaTia.DocumentLibrary.Properties.Resources.DevExpress_ExportOption_RtfExportMode;
        case PreviewStringId.ExportOption_RtfExportMode_SingleFile:
          return ObtaTia.DocumentLibrary.Properties.Resources.DevExpress_ExportOption_RtfExportMode_SingleFile;
        case PreviewStringId.ExportOption_RtfExportMode_SingleFilePageByPage:
          return ObtaTia.DocumentLibrary.Properties.Resources.DevExpress_ExportOption_RtfExportMode_SingleFilePageByPage;
        case PreviewStringId.ExportOption_RtfPageRange:
          return ObtaTia.DocumentLibrary.Properties.Resources.DevExpress_ExportOption_RtfPageRange;
        case PreviewStringId.ExportOption_RtfExportWatermarks:
          return ObtaTia.DocumentLibrary.Properties.Resources.DevExpress_ExportOption_RtfExportWatermarks;
        case PreviewStringId.ExportOption_XlsSheetName:
          return ObtaTia.DocumentLibrary.Properties.Resources.DevExpress_ExportOption_XlsSheetName;
        case PreviewStringId.ExportOption_TextQuoteStringsWithSeparators:
          return ObtaTia.DocumentLibrary.Properties.Resources.DevExpress_ExportOption_TextQuoteStringsWithSeparators;
        default:
          return string.Empty;
      }
    }

    public override string GetLocalizedString(PreviewStringId id)
    {
      var result = GetCustomLocalizedString(id);

      // An empty or null resource value also falls back, so a blank resource entry shows the
      // default caption instead of nothing.
      if (!string.IsNullOrEmpty(result))
        return result;
      else
        return _defaultLocalizer.GetLocalizedString(id);
    }
  }
}
