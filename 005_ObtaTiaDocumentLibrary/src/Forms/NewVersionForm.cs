/*
 * Shows the user that a newer version exists, with links to its history and upgrade procedure, and
 * lets them download the setup executable when the maintenance flag allows it. The Download click
 * picks a save path and starts an asynchronous WebClient download. Its progress and completion
 * events update the progress bar and status label. Three fields carry state between these
 * handlers: _downloadInprogress, _closeAllow and _setupFilePath. The ValidateCancel and
 * ValidateData overrides read those fields to cancel a running download or to launch the
 * downloaded setup and close the main form.
 */
using DevExpress.Utils;
using ObtaTia.DocumentLibrary.CheckNewVersionService;
using ObtaTia.DocumentLibrary.Properties;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace ObtaTia.DocumentLibrary.Forms
{
  /// <summary>
  /// Form for displaying the available new version.
  /// </summary>
  public class NewVersionForm
    : DialogFormBase
  {

    #region Members

    /// <summary>
    /// Status given to the constructor: it supplies the links, the version number, the maintenance
    /// flag, and the license key and version id reported after a successful download; the designer
    /// constructor leaves it null.
    /// </summary>
    private NewVersionStatus _newVersionStatus;

    /// <summary>
    /// Downloads the new setup.
    /// </summary>
    private System.Net.WebClient _webClient;

    /// <summary>
    /// Gets a value indicating whether a version download in progress.
    /// </summary>
    private bool _downloadInprogress;

    /// <summary>
    /// Gets or sets a value indicating whether the form can be closed. (when the new version has been downloaded, or canceled)
    /// </summary>
    private bool _closeAllow;

    /// <summary>
    /// Gets the path to the new setup file.
    /// </summary>
    private string _setupFilePath;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private DevExpress.XtraEditors.LabelControl labelControlMessage;
    private DevExpress.XtraEditors.LabelControl labelControlVersion;
    private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEditWhatsNew;
    private DevExpress.XtraEditors.SimpleButton simpleButtonDownload;
    private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEditUpgradeProcedure;
    private DevExpress.XtraEditors.ProgressBarControl progressBarControlDownload;
    private DevExpress.XtraEditors.LabelControl labelControlDownloadStatus;
    private DevExpress.XtraEditors.LabelControl labelControlVersionNumber;
    private DevExpress.XtraEditors.LabelControl labelConfigTitle;
    public System.Windows.Forms.SplitContainer splitContainer1;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.LabelControl labelControlCurrentVersionNumber;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDownload;

    #endregion Members

    #region Constructors

    public NewVersionForm(NewVersionStatus newVersionStatus) {
      // save variables
      this._newVersionStatus = newVersionStatus;
      InitializeComponent();

      // The Download and OK buttons share one spot, and every path below shows at most one of
      // them, so they never overlap.
      simpleButtonDownload.Location = simpleButtonOk.Location;

      this.labelControlMessage.Text = string.Format(Resources.NewVersionAvailable, Application.ProductName);

      hyperLinkEditWhatsNew.EditValue = this._newVersionStatus.HistoryLink;
      hyperLinkEditUpgradeProcedure.EditValue = this._newVersionStatus.ProcedureLink;
      labelControlCurrentVersionNumber.Text = Application.ProductVersion;
      this.labelControlVersionNumber.Text = this._newVersionStatus.NewVersionNumber;
      simpleButtonDownload.Visible = this._newVersionStatus.DownloadAllowedByMaintenance;
      simpleButtonOk.Visible = false;
      this.tableLayoutPanelDownload.Visible = false;

      if (!this._newVersionStatus.DownloadAllowedByMaintenance) {
        this.tableLayoutPanelDownload.Visible = true;
        // Row 0 holds the progress bar, so height 0 hides it and leaves only the
        // maintenance-expired message in row 1.
        this.tableLayoutPanelDownload.RowStyles[0].Height = 0;
        this.labelControlDownloadStatus.Text = Resources.NewVersionMaintenanceExpired;
      }
    }

    /// <summary>
    /// Required by the winforms designer.
    /// </summary>
    public NewVersionForm()
      : base() {
      InitializeComponent();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Starts in the temp folder, or in the Internet Explorer default download directory from HKCU
    /// when that value is set and not blank. The file name comes from the download link, so a link
    /// ending in /setup.exe proposes setup.exe. Any exception is shown through Global.DisplayError.
    /// </summary>
    private void simpleButtonDownload_Click(object sender, EventArgs e) {
      try {

        var path = Path.GetTempPath();
        var downloadPath =
          Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\Main");

        if (downloadPath != null) {
          // The as cast yields null for a missing or non-string value, and the blank check below
          // then keeps the temp path.
          var downloadDirectory = downloadPath.GetValue("Default Download Directory") as string;
          if (!string.IsNullOrWhiteSpace(downloadDirectory)) {
            path = downloadDirectory;
          }
        }

        using (var saveFile = new SaveFileDialog {
          InitialDirectory = path,
          FileName = Path.GetFileName(_newVersionStatus.DownloadLink),
          DefaultExt = "exe",
          Filter = Resources.Filter_Application,
          OverwritePrompt = true
        }) {

          if (saveFile.ShowDialog(this) == DialogResult.OK) {
            _setupFilePath = saveFile.FileName;

            // A new client is made per download, and both handlers are attached before
            // DownloadFileAsync so no progress or completion event is missed.
            _webClient = new System.Net.WebClient();
            _webClient.DownloadProgressChanged += _webClient_DownloadProgressChanged;
            _webClient.DownloadFileCompleted += _webClient_DownloadFileCompleted;

            this.tableLayoutPanelDownload.Visible = true;
            // Restores the progress row if an earlier cancel of the save dialog collapsed it to 0.
            if (this.tableLayoutPanelDownload.RowStyles[0].Height == 0) {
              this.tableLayoutPanelDownload.RowStyles[0].Height = 25;
            }
            _webClient.DownloadFileAsync(new Uri(_newVersionStatus.DownloadLink), _setupFilePath);
            this.labelControlDownloadStatus.Text = Resources.NewVersionDownloading;

            // ValidateCancel and ValidateData use this flag to tell a running download from a
            // finished one.
            _downloadInprogress = true;
            simpleButtonOk.Visible = false;
            simpleButtonDownload.Visible = false;
          } else {
            // The user closed the save dialog. The progress row is collapsed, and Download stays
            // visible so they can try again.
            this.tableLayoutPanelDownload.Visible = true;
            this.tableLayoutPanelDownload.RowStyles[0].Height = 0;
            this.labelControlDownloadStatus.Text = Resources.NewVersionDownloadCanceled;
            simpleButtonOk.Visible = false;
            simpleButtonDownload.Visible = true;
          }

        }

      } catch (Exception ex) {
        Global.DisplayError(ex.Message);
      }
    }

    void _webClient_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e) {
      // ProgressPercentage runs from 0 to 100, matching the bar's range.
      this.progressBarControlDownload.EditValue = e.ProgressPercentage;
    }

    /// <summary>
    /// On cancel the partial file is deleted. On error the message is shown. On success the
    /// download is reported to the version service, and any failure of that report is swallowed.
    /// Every path then hides Download and shows OK.
    /// </summary>
    void _webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e) {
      if (e.Cancelled) {
        File.Delete(_setupFilePath);
      } else {
        if (e.Error != null) {
          this.labelControlDownloadStatus.Text = e.Error.Message;
        } else {
          this.labelControlDownloadStatus.Text = string.Format(Resources.NewVersionDownloaded, Application.ProductName);

          //Ignore failures when reporting the download
          try {
            var client = Global.GetCheckNewVersionClient();
            client.SaveDownload(_newVersionStatus.LicenseKey, _newVersionStatus.NewVersionId);
          } catch {
          }

        }
      }
      _downloadInprogress = false;
      simpleButtonOk.Visible = true;
      // Only a clean finish allows the OK path that runs the setup. After an error, OK just closes
      // the dialog through ValidateData.
      _closeAllow = !e.Cancelled && e.Error == null;
      simpleButtonDownload.Visible = false;
    }

    /// <summary>
    /// Validates the cancellation.
    /// </summary>
    /// <returns>True if validated successfully, false otherwise.</returns>
    protected override bool ValidateCancel() {
      // Stops a running download, whose completion handler then deletes the partial file. It
      // always returns true, so cancelling never blocks.
      if (this._downloadInprogress) {
        this._webClient.CancelAsync();
      }
      return true;
    }

    /// <summary>
    /// Validates the data.
    /// </summary>
    /// <returns>True if validated successfully, false otherwise.</returns>
    protected override bool ValidateData() {
      // Three outcomes: after a successful download it starts the setup, queues the main form to
      // close and returns false; while downloading it returns false; otherwise it returns true.
      if (this._closeAllow) {
        //Open installer updater
        using (System.Diagnostics.Process proc = new System.Diagnostics.Process()) {
          proc.StartInfo.FileName = this._setupFilePath;
          proc.Start();
        }

        // BeginInvoke queues Close on the main form's message loop instead of running it inside
        // this validation call.
        Global.MainForm.BeginInvoke(new MethodInvoker(Global.MainForm.Close));
      } else if (!this._downloadInprogress) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Handles the HyperlinkClick event of the labelControlDownloadStatus control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DevExpress.Utils.HyperlinkClickEventArgs"/> instance containing the event data.</param>
    void labelControlDownloadStatus_HyperlinkClick(object sender, HyperlinkClickEventArgs e) {
      // Opens the link clicked in the status label's HTML text through the shell.
      System.Diagnostics.Process.Start(e.Link);
    }

    /// <summary>
    /// Cleans up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      // Disposes the designer container before the base form.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewVersionForm));
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.labelConfigTitle = new DevExpress.XtraEditors.LabelControl();
      this.tableLayoutPanelDownload = new System.Windows.Forms.TableLayoutPanel();
      this.progressBarControlDownload = new DevExpress.XtraEditors.ProgressBarControl();
      this.labelControlDownloadStatus = new DevExpress.XtraEditors.LabelControl();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.labelControlVersion = new DevExpress.XtraEditors.LabelControl();
      this.labelControlVersionNumber = new DevExpress.XtraEditors.LabelControl();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.labelControlCurrentVersionNumber = new DevExpress.XtraEditors.LabelControl();
      this.labelControlMessage = new DevExpress.XtraEditors.LabelControl();
      this.hyperLinkEditWhatsNew = new DevExpress.XtraEditors.HyperLinkEdit();
      this.hyperLinkEditUpgradeProcedure = new DevExpress.XtraEditors.HyperLinkEdit();
      this.simpleButtonDownload = new DevExpress.XtraEditors.SimpleButton();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.tableLayoutPanelDownload.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressBarControlDownload.Properties)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditWhatsNew.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditUpgradeProcedure.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.SuspendLayout();
      // 
      // simpleButtonCancel
      // 
      resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
      // 
      // simpleButtonOk
      // 
      resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
      // 
      // splitContainer1
      // 
      resources.ApplyResources(this.splitContainer1, "splitContainer1");
      this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
      this.splitContainer1.Panel1.Controls.Add(this.labelConfigTitle);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
      this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanelDownload);
      this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
      this.splitContainer1.Panel2.Controls.Add(this.labelControlMessage);
      this.splitContainer1.Panel2.Controls.Add(this.hyperLinkEditWhatsNew);
      this.splitContainer1.Panel2.Controls.Add(this.hyperLinkEditUpgradeProcedure);
      // 
      // labelConfigTitle
      // 
      this.labelConfigTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelConfigTitle.Appearance.Font")));
      this.labelConfigTitle.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelConfigTitle.Appearance.ForeColor")));
      resources.ApplyResources(this.labelConfigTitle, "labelConfigTitle");
      this.labelConfigTitle.Name = "labelConfigTitle";
      // 
      // tableLayoutPanelDownload
      // 
      resources.ApplyResources(this.tableLayoutPanelDownload, "tableLayoutPanelDownload");
      this.tableLayoutPanelDownload.Controls.Add(this.progressBarControlDownload, 0, 0);
      this.tableLayoutPanelDownload.Controls.Add(this.labelControlDownloadStatus, 0, 1);
      this.tableLayoutPanelDownload.Name = "tableLayoutPanelDownload";
      // 
      // progressBarControlDownload
      // 
      resources.ApplyResources(this.progressBarControlDownload, "progressBarControlDownload");
      this.progressBarControlDownload.Name = "progressBarControlDownload";
      // 
      // labelControlDownloadStatus
      // 
      this.labelControlDownloadStatus.AllowHtmlString = true;
      this.labelControlDownloadStatus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.labelControlDownloadStatus.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      resources.ApplyResources(this.labelControlDownloadStatus, "labelControlDownloadStatus");
      this.labelControlDownloadStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.labelControlDownloadStatus.Name = "labelControlDownloadStatus";
      this.labelControlDownloadStatus.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.labelControlDownloadStatus_HyperlinkClick);
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.labelControlVersion, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.labelControlVersionNumber, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.labelControlCurrentVersionNumber, 1, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // labelControlVersion
      // 
      resources.ApplyResources(this.labelControlVersion, "labelControlVersion");
      this.labelControlVersion.Name = "labelControlVersion";
      // 
      // labelControlVersionNumber
      // 
      resources.ApplyResources(this.labelControlVersionNumber, "labelControlVersionNumber");
      this.labelControlVersionNumber.Name = "labelControlVersionNumber";
      // 
      // labelControl1
      // 
      resources.ApplyResources(this.labelControl1, "labelControl1");
      this.labelControl1.Name = "labelControl1";
      // 
      // labelControlCurrentVersionNumber
      // 
      resources.ApplyResources(this.labelControlCurrentVersionNumber, "labelControlCurrentVersionNumber");
      this.labelControlCurrentVersionNumber.Name = "labelControlCurrentVersionNumber";
      // 
      // labelControlMessage
      // 
      this.labelControlMessage.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlMessage.Appearance.Font")));
      resources.ApplyResources(this.labelControlMessage, "labelControlMessage");
      this.labelControlMessage.Name = "labelControlMessage";
      // 
      // hyperLinkEditWhatsNew
      // 
      resources.ApplyResources(this.hyperLinkEditWhatsNew, "hyperLinkEditWhatsNew");
      this.hyperLinkEditWhatsNew.Name = "hyperLinkEditWhatsNew";
      this.hyperLinkEditWhatsNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEditWhatsNew.Properties.Appearance.BackColor")));
      this.hyperLinkEditWhatsNew.Properties.Appearance.Options.UseBackColor = true;
      this.hyperLinkEditWhatsNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.hyperLinkEditWhatsNew.Properties.Caption = resources.GetString("hyperLinkEditWhatsNew.Properties.Caption");
      // 
      // hyperLinkEditUpgradeProcedure
      // 
      resources.ApplyResources(this.hyperLinkEditUpgradeProcedure, "hyperLinkEditUpgradeProcedure");
      this.hyperLinkEditUpgradeProcedure.Name = "hyperLinkEditUpgradeProcedure";
      this.hyperLinkEditUpgradeProcedure.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEditUpgradeProcedure.Properties.Appearance.BackColor")));
      this.hyperLinkEditUpgradeProcedure.Properties.Appearance.Options.UseBackColor = true;
      this.hyperLinkEditUpgradeProcedure.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.hyperLinkEditUpgradeProcedure.Properties.Caption = resources.GetString("hyperLinkEditUpgradeProcedure.Properties.Caption");
      // 
      // simpleButtonDownload
      // 
      resources.ApplyResources(this.simpleButtonDownload, "simpleButtonDownload");
      this.simpleButtonDownload.Name = "simpleButtonDownload";
      this.simpleButtonDownload.Click += new System.EventHandler(this.simpleButtonDownload_Click);
      // 
      // panelControl1
      // 
      resources.ApplyResources(this.panelControl1, "panelControl1");
      this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
      this.panelControl1.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BorderColor")));
      this.panelControl1.Appearance.Options.UseBackColor = true;
      this.panelControl1.Appearance.Options.UseBorderColor = true;
      this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
      this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
      this.panelControl1.Name = "panelControl1";
      // 
      // NewVersionForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.simpleButtonDownload);
      this.Controls.Add(this.panelControl1);
      this.Controls.Add(this.splitContainer1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "NewVersionForm";
      this.Controls.SetChildIndex(this.splitContainer1, 0);
      this.Controls.SetChildIndex(this.panelControl1, 0);
      this.Controls.SetChildIndex(this.simpleButtonDownload, 0);
      this.Controls.SetChildIndex(this.simpleButtonOk, 0);
      this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel1.PerformLayout();
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.tableLayoutPanelDownload.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.progressBarControlDownload.Properties)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditWhatsNew.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditUpgradeProcedure.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
