/*
 * Carries the result of a new-version check: either an error, or the server's NewVersion data
 * together with the license key, installed version and maintenance expiry.
 */
using System;
using ObtaTia.DocumentLibrary.CheckNewVersionService;

namespace ObtaTia.DocumentLibrary
{
  public class NewVersionStatus
  {
    /// <summary>
    /// Only Error is set here; the flags stay false, strings null, numbers zero and the date
    /// DateTime.MinValue.
    /// </summary>
    public NewVersionStatus(Exception error)
    {
      Error = error;
    }

    /// <summary>
    /// All update fields are copied from newVersion, which must be non-null; Error stays null,
    /// which tells this case apart from the error one.
    /// </summary>
    public NewVersionStatus(DateTime maintenanceExpiration, NewVersion newVersion, string licenseKey, decimal installedVersion)
    {
      InstalledVersion = installedVersion;
      LicenseKey = licenseKey;
      IsNewVersionExisting = newVersion.IsNewVersionExisting;
      DownloadAllowedByMaintenance = newVersion.DownloadAllowedByMaintenance;
      NewVersionNumber = newVersion.NewVersionNumber;
      NewVersionId = newVersion.NewVersionId;
      DownloadLink = newVersion.DownloadLink;
      ProcedureLink = newVersion.ProcedureLink;
      HistoryLink = newVersion.HistoryLink;
      MaintenanceExpiration = maintenanceExpiration;
    }

    public bool IsNewVersionExisting { get; set; }
    public bool DownloadAllowedByMaintenance { get; set; }
    public string NewVersionNumber { get; set; }
    public int NewVersionId { get; set; }
    public string DownloadLink { get; set; }
    public string ProcedureLink { get; set; }
    public string HistoryLink { get; set; }
    public DateTime MaintenanceExpiration { get; set; }
    public string LicenseKey { get; set; }
    public decimal InstalledVersion { get; set; }
    public Exception Error { get; set; }
  }
}
