/*
 * A dialog for editing a TimeFrame, made of a start and end time of day, a set of weekdays and a
 * set of session types. The constructor builds the day list and applies a default frame through
 * the TimeFrameHour setter, which pushes a frame into the editors. The getter rebuilds the frame
 * from the editors on every read. UpdateButtons runs on Load and after each edit. It marks invalid
 * fields and enables OK only when the time range, the day set and the session types all pass.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Controls;
using ObtaTia.DocumentLibrary.Forms;

namespace ObtaTia.UserLockLibrary.Forms
{
  public class HoursForm : DialogFormBase
  {
    private System.ComponentModel.IContainer components;
    private LabelControl labelControl1;
    private TimeEdit timeEditBegin;
    private LabelControl labelControl2;
    private LabelControl labelControl3;
    private TimeEdit timeEditEnd;
    /// <summary>
    /// Holds the frame most recently assigned. The getter overwrites its fields from the controls,
    /// so an object passed to the setter is changed in place whenever TimeFrameHour is read.
    /// </summary>
    private TimeFrame _TimeFrame;
    private Controls.SessionTypeControl sessionTypeControlTimeFrame;
    private CheckedComboBoxEdit checkedComboBoxEditDaysWeek;
    private PictureEdit pictureEditAllowedClientSessions;
    private PictureEdit pictureError;

    public HoursForm()
    {
      InitializeComponent();

      timeEditBegin.Properties.Mask.MaskType = MaskType.DateTime;
      timeEditBegin.Properties.Mask.EditMask = "t";

      timeEditEnd.Properties.Mask.MaskType = MaskType.DateTime;
      timeEditEnd.Properties.Mask.EditMask = "t";

      string itemDesc;

      // Enum.GetValues yields members in ascending numeric order, so items are added by value
      // after None, All and WEEKDAYS are skipped. The getter and setter assume that item i matches
      // bit 1 << i, so this order must line up with the enum's day bits.
      foreach (TimeFrame.WeekDays weekDay in Enum.GetValues(typeof (TimeFrame.WeekDays)))
      {
        switch (weekDay)
        {
          case TimeFrame.WeekDays.None: break; //we don't want to show these
          case TimeFrame.WeekDays.All: break;
          case TimeFrame.WeekDays.WEEKDAYS: break;
          default:
            itemDesc = EnumTranlater.Translate(weekDay);
            checkedComboBoxEditDaysWeek.Properties.Items.Add(weekDay,
              itemDesc, weekDay == TimeFrame.WeekDays.Saturday || weekDay == TimeFrame.WeekDays.Sunday ? CheckState.Unchecked : CheckState.Checked, true);
            break;
        }
      }

      // Default frame is the WEEKDAYS set from 07:00 to 19:00 (420 to 1140 minutes). Applying it
      // through the setter replaces the check states chosen in the loop above.
      TimeFrameHour = new TimeFrame()
      {
        DaysOfWeek = TimeFrame.WeekDays.WEEKDAYS,
        MinutesFrom = 7 * 60,
        MinutesTo = 19 * 60
      };
    }

    public HoursForm(TimeFrame timeFrame)
      : this()
    {
      // The default frame has already been applied by this(). If timeFrame is null, the controls
      // keep the defaults and the next read creates a fresh TimeFrame("timeFrame") from them.
      TimeFrameHour = timeFrame;
    }

    public TimeFrame TimeFrameHour
    {
      get
      {
        if (_TimeFrame == null)
        {
          _TimeFrame = new TimeFrame("timeFrame");
        }

        // Minutes since midnight, truncated to whole minutes; 08:30 gives 510.
        _TimeFrame.MinutesFrom = (int)timeEditBegin.Time.TimeOfDay.TotalMinutes;
        _TimeFrame.MinutesTo = (int)timeEditEnd.Time.TimeOfDay.TotalMinutes;
        // Packs item i's checked state into bit i. For example, items 0–4 checked and items 5–6
        // unchecked give 0x1F.
        _TimeFrame.DaysOfWeek = (TimeFrame.WeekDays)(
                            (((checkedComboBoxEditDaysWeek.Properties.Items[0].CheckState == CheckState.Checked) ? 1 : 0) << 0) |
                            (((checkedComboBoxEditDaysWeek.Properties.Items[1].CheckState == CheckState.Checked) ? 1 : 0) << 1) |
                            (((checkedComboBoxEditDaysWeek.Properties.Items[2].CheckState == CheckState.Checked) ? 1 : 0) << 2) |
                            (((checkedComboBoxEditDaysWeek.Properties.Items[3].CheckState == CheckState.Checked) ? 1 : 0) << 3) |
                            (((checkedComboBoxEditDaysWeek.Properties.Items[4].CheckState == CheckState.Checked) ? 1 : 0) << 4) |
                            (((checkedComboBoxEditDaysWeek.Properties.Items[5].CheckState == CheckState.Checked) ? 1 : 0) << 5) |
                            (((checkedComboBoxEditDaysWeek.Properties.Items[6].CheckState == CheckState.Checked) ? 1 : 0) << 6)
                            );
        _TimeFrame.SessionTypes = sessionTypeControlTimeFrame.SessionTypeSelectedItems;
        return _TimeFrame;
      }
      set
      {
        _TimeFrame = value;
        if (_TimeFrame != null)
        {
          // Minutes are turned back into a time on today's date; only TimeOfDay is read back, so
          // the date part is irrelevant.
          timeEditBegin.EditValue = DateTime.Today + TimeSpan.FromMinutes(_TimeFrame.MinutesFrom);
          timeEditEnd.EditValue = DateTime.Today + TimeSpan.FromMinutes(_TimeFrame.MinutesTo);

          // Item i is checked when bit 1 << i is set. Dividing by the mask turns a set bit into 1.
          // Bits above 0x40 have no item and are ignored.
          checkedComboBoxEditDaysWeek.Properties.Items[0].CheckState = ((int)_TimeFrame.DaysOfWeek & 0x01) == 0x01 ? CheckState.Checked : CheckState.Unchecked;
          checkedComboBoxEditDaysWeek.Properties.Items[1].CheckState = ((int)_TimeFrame.DaysOfWeek & 0x02) / 0x02 == 1 ? CheckState.Checked : CheckState.Unchecked;
          checkedComboBoxEditDaysWeek.Properties.Items[2].CheckState = ((int)_TimeFrame.DaysOfWeek & 0x04) / 0x04 == 1 ? CheckState.Checked : CheckState.Unchecked;
          checkedComboBoxEditDaysWeek.Properties.Items[3].CheckState = ((int)_TimeFrame.DaysOfWeek & 0x08) / 0x08 == 1 ? CheckState.Checked : CheckState.Unchecked;
          checkedComboBoxEditDaysWeek.Properties.Items[4].CheckState = ((int)_TimeFrame.DaysOfWeek & 0x10) / 0x10 == 1 ? CheckState.Checked : CheckState.Unchecked;
          checkedComboBoxEditDaysWeek.Properties.Items[5].CheckState = ((int)_TimeFrame.DaysOfWeek & 0x20) / 0x20 == 1 ? CheckState.Checked : CheckState.Unchecked;
          checkedComboBoxEditDaysWeek.Properties.Items[6].CheckState = ((int)_TimeFrame.DaysOfWeek & 0x40) / 0x40 == 1 ? CheckState.Checked : CheckState.Unchecked;

          sessionTypeControlTimeFrame.SessionTypeSelectedItems = _TimeFrame.SessionTypes;
        }
      }
    }

    private void UpdateButtons(object sender, EventArgs e)
    {
      bool hasErrors = false;
      // Valid when begin is strictly before end, or when end is 00:00, so 22:00–00:00 passes.
      // Equal times such as 09:00–09:00 fail.
      if ((timeEditBegin.Time.TimeOfDay.Ticks < timeEditEnd.Time.TimeOfDay.Ticks) || timeEditEnd.Time.TimeOfDay.Ticks == 0)
      {
        timeEditBegin.Properties.BorderStyle = BorderStyles.Default;
        timeEditEnd.Properties.BorderStyle = BorderStyles.Default;
        pictureError.Visible = false;
      }
      else
      {
        hasErrors = true;
        pictureError.Visible = true;
        timeEditBegin.Properties.BorderStyle = BorderStyles.Simple;
        timeEditBegin.Properties.Appearance.BorderColor = Color.FromArgb(215, 87, 52);
        timeEditBegin.Properties.Appearance.Options.UseBorderColor = true;

        timeEditEnd.Properties.BorderStyle = BorderStyles.Simple;
        timeEditEnd.Properties.Appearance.BorderColor = Color.FromArgb(215, 87, 52);
        timeEditEnd.Properties.Appearance.Options.UseBorderColor = true;

      }
      // At least one day must be checked.
      if (checkedComboBoxEditDaysWeek.Properties.Items.GetCheckedValues().Count == 0)
      {

        checkedComboBoxEditDaysWeek.Properties.BorderStyle = BorderStyles.Simple;
        checkedComboBoxEditDaysWeek.Properties.Appearance.BorderColor = Color.FromArgb(215, 87, 52);
        checkedComboBoxEditDaysWeek.Properties.Appearance.Options.UseBorderColor = true;
        hasErrors = true;
      }
      else
      {
        checkedComboBoxEditDaysWeek.Properties.BorderStyle = BorderStyles.Default;
      }

      // Fails when nothing is checked or when the combined selection equals SessionType.None.
      if (sessionTypeControlTimeFrame.CheckedItemsCount == 0 || sessionTypeControlTimeFrame.SessionTypeSelectedItems == SessionType.None)
      {
        sessionTypeControlTimeFrame.BorderColorError = true;
        hasErrors = true;
      }
      else
      {
        sessionTypeControlTimeFrame.BorderColorError = false;
      }

      // hasErrors accumulates instead of returning early, so each check still updates its own
      // field's styling before OK is set.
      simpleButtonOk.Enabled = !hasErrors;
    }

    /// <summary>
    /// Both handlers only rerun validation. The time editors and the form's Load event call
    /// UpdateButtons directly.
    /// </summary>
    private void sessionTypeControlTimeFrame_EditValueChanged(object sender, EventArgs e)
    {
      UpdateButtons(sender, e);
    }

    private void checkedComboBoxEditDaysWeek_EditValueChanged(object sender, EventArgs e)
    {
      UpdateButtons(sender, e);
    }

    #region Windows Forms Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The designer container is disposed only on an explicit Dispose, not from a finalizer.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HoursForm));
        this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
        this.timeEditBegin = new DevExpress.XtraEditors.TimeEdit();
        this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
        this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
        this.timeEditEnd = new DevExpress.XtraEditors.TimeEdit();
        this.checkedComboBoxEditDaysWeek = new DevExpress.XtraEditors.CheckedComboBoxEdit();
        this.pictureEditAllowedClientSessions = new DevExpress.XtraEditors.PictureEdit();
        this.pictureError = new DevExpress.XtraEditors.PictureEdit();
        this.sessionTypeControlTimeFrame = new ObtaTia.UserLockLibrary.Controls.SessionTypeControl();
        ((System.ComponentModel.ISupportInitialize)(this.timeEditBegin.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.timeEditEnd.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditDaysWeek.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedClientSessions.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureError.Properties)).BeginInit();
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
        // labelControl1
        // 
        resources.ApplyResources(this.labelControl1, "labelControl1");
        this.labelControl1.Name = "labelControl1";
        // 
        // timeEditBegin
        // 
        resources.ApplyResources(this.timeEditBegin, "timeEditBegin");
        this.timeEditBegin.Name = "timeEditBegin";
        this.timeEditBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.timeEditBegin.Properties.Mask.EditMask = resources.GetString("timeEditBegin.Properties.Mask.EditMask");
        this.timeEditBegin.EditValueChanged += new System.EventHandler(this.UpdateButtons);
        // 
        // labelControl2
        // 
        resources.ApplyResources(this.labelControl2, "labelControl2");
        this.labelControl2.Name = "labelControl2";
        // 
        // labelControl3
        // 
        resources.ApplyResources(this.labelControl3, "labelControl3");
        this.labelControl3.Name = "labelControl3";
        // 
        // timeEditEnd
        // 
        resources.ApplyResources(this.timeEditEnd, "timeEditEnd");
        this.timeEditEnd.Name = "timeEditEnd";
        this.timeEditEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.timeEditEnd.Properties.Mask.EditMask = resources.GetString("timeEditEnd.Properties.Mask.EditMask");
        this.timeEditEnd.EditValueChanged += new System.EventHandler(this.UpdateButtons);
        // 
        // checkedComboBoxEditDaysWeek
        // 
        resources.ApplyResources(this.checkedComboBoxEditDaysWeek, "checkedComboBoxEditDaysWeek");
        this.checkedComboBoxEditDaysWeek.Name = "checkedComboBoxEditDaysWeek";
        this.checkedComboBoxEditDaysWeek.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("checkedComboBoxEditDaysWeek.Properties.Buttons"))))});
        this.checkedComboBoxEditDaysWeek.Properties.DropDownRows = 8;
        this.checkedComboBoxEditDaysWeek.Properties.PopupSizeable = false;
        this.checkedComboBoxEditDaysWeek.EditValueChanged += new System.EventHandler(this.checkedComboBoxEditDaysWeek_EditValueChanged);
        // 
        // pictureEditAllowedClientSessions
        // 
        this.pictureEditAllowedClientSessions.Cursor = System.Windows.Forms.Cursors.Help;
        this.pictureEditAllowedClientSessions.EditValue = global::ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
        resources.ApplyResources(this.pictureEditAllowedClientSessions, "pictureEditAllowedClientSessions");
        this.pictureEditAllowedClientSessions.Name = "pictureEditAllowedClientSessions";
        this.pictureEditAllowedClientSessions.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditAllowedClientSessions.Properties.Appearance.BackColor")));
        this.pictureEditAllowedClientSessions.Properties.Appearance.Options.UseBackColor = true;
        this.pictureEditAllowedClientSessions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        // 
        // pictureError
        // 
        resources.ApplyResources(this.pictureError, "pictureError");
        this.pictureError.Cursor = System.Windows.Forms.Cursors.Arrow;
        this.pictureError.Name = "pictureError";
        this.pictureError.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureError.Properties.Appearance.BackColor")));
        this.pictureError.Properties.Appearance.Options.UseBackColor = true;
        this.pictureError.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pictureError.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        // 
        // sessionTypeControlTimeFrame
        // 
        this.sessionTypeControlTimeFrame.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sessionTypeControlTimeFrame.Appearance.BackColor")));
        this.sessionTypeControlTimeFrame.Appearance.Options.UseBackColor = true;
        this.sessionTypeControlTimeFrame.BorderColorError = false;
        resources.ApplyResources(this.sessionTypeControlTimeFrame, "sessionTypeControlTimeFrame");
        this.sessionTypeControlTimeFrame.Name = "sessionTypeControlTimeFrame";
        this.sessionTypeControlTimeFrame.SessionTypeSelectedItems = ObtaTia.UserLockLibrary.SessionType.Interactive;
        this.sessionTypeControlTimeFrame.EditValueChanged += new System.EventHandler(this.sessionTypeControlTimeFrame_EditValueChanged);
        // 
        // HoursForm
        // 
        this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("HoursForm.Appearance.Font")));
        this.Appearance.Options.UseFont = true;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.pictureError);
        this.Controls.Add(this.pictureEditAllowedClientSessions);
        this.Controls.Add(this.checkedComboBoxEditDaysWeek);
        this.Controls.Add(this.sessionTypeControlTimeFrame);
        this.Controls.Add(this.labelControl3);
        this.Controls.Add(this.timeEditEnd);
        this.Controls.Add(this.labelControl1);
        this.Controls.Add(this.labelControl2);
        this.Controls.Add(this.timeEditBegin);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Name = "HoursForm";
        this.Load += new System.EventHandler(this.UpdateButtons);
        this.Controls.SetChildIndex(this.timeEditBegin, 0);
        this.Controls.SetChildIndex(this.labelControl2, 0);
        this.Controls.SetChildIndex(this.labelControl1, 0);
        this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
        this.Controls.SetChildIndex(this.simpleButtonOk, 0);
        this.Controls.SetChildIndex(this.timeEditEnd, 0);
        this.Controls.SetChildIndex(this.labelControl3, 0);
        this.Controls.SetChildIndex(this.sessionTypeControlTimeFrame, 0);
        this.Controls.SetChildIndex(this.checkedComboBoxEditDaysWeek, 0);
        this.Controls.SetChildIndex(this.pictureEditAllowedClientSessions, 0);
        this.Controls.SetChildIndex(this.pictureError, 0);
        ((System.ComponentModel.ISupportInitialize)(this.timeEditBegin.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.timeEditEnd.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditDaysWeek.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureEditAllowedClientSessions.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureError.Properties)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
  }
}
