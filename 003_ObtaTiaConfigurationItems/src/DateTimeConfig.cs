/*
 * Provides a form control that pairs a date editor with a time editor so a report configuration
 * can hold a point in time. LoadConfig and SaveConfig move the value through this control's own
 * XML node. The date is kept as a count of days before today and the time as ticks since midnight,
 * so a loaded setting follows the current day rather than a fixed calendar day. The DateTime
 * property joins the date editor's day with the time editor's time of day. OnChanged, Grayed and
 * the border members apply one setting to both editors.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;

namespace ObtaTia.ConfigurationItems
{
    [ToolboxItem(true)]
    public class DateTimeConfig : ConfigurationItem
    {
        private IContainer components = null;
        private DevExpress.XtraEditors.DateEdit dateEdit1;
        private DevExpress.XtraEditors.TimeEdit timeEdit1;

        public DateTimeConfig()
        {
            InitializeComponent();
            // Replaces the fixed values given in InitializeComponent, so a new control starts at
            // today's midnight in both editors.
            dateEdit1.DateTime = DateTime.Today;
            timeEdit1.Time = DateTime.Today;
        }

        public override bool Grayed
        {
            get { return base.Grayed; }
            set
            {
                // Only the editors are disabled here; the flag itself is still kept by the base
                // class.
                timeEdit1.Enabled = !value;
                dateEdit1.Enabled = !value;
                base.Grayed = value;
            }
        }

        public override void LoadConfig(XmlNode xmlRptCfg)
        {
            XmlNode myNode = GetMyNode(xmlRptCfg);
            // RelativeDate counts days back from today: a stored 3 gives three days before today,
            // and the default 0 gives today.
            dateEdit1.DateTime = DateTime.Today - new TimeSpan(XmlDataHelper.ReadInt(myNode, "RelativeDate", 0), 0, 0, 0);
            // Time is ticks since midnight added to today, so 9:00 is 324,000,000,000 ticks and
            // the editor's date part becomes today.
            timeEdit1.Time = DateTime.Today + new TimeSpan(XmlDataHelper.ReadLong(myNode, "Time", 0));
        }

        public DateTime DateTime
        {
            get
            {
                DateTime res = dateEdit1.DateTime;
                // Takes only the day from the date editor and only the time of day from the time
                // editor: a day at midnight plus a 14:30 time gives that day at 14:30.
                return new DateTime(res.Date.Ticks + timeEdit1.Time.TimeOfDay.Ticks);
            }
            set
            {
                dateEdit1.DateTime = value.Date;
                // The whole value goes to the time editor, but only its time of day is read back.
                timeEdit1.Time = value;
            }
        }

        public DateTime Date
        {
            get { return dateEdit1.DateTime.Date; }
            // The setter passes any time part on to the editor, while the getter strips it.
            set { dateEdit1.DateTime = value; }
        }
        public DateTime Time
        {
            // Returns the editor's full value; only its time of day matters, and after LoadConfig
            // its date part is today.
            get { return timeEdit1.Time; }
            set { timeEdit1.Time = value; }
        }

        public override void SaveConfig(XmlNode xmlRptCfg)
        {
            XmlNode myNode = GetCreateMyNode(xmlRptCfg);
            // The absolute value is stored too, but LoadConfig restores from Time and RelativeDate
            // only, so the day is recomputed from today.
            XmlDataHelper.WriteDateTime(myNode, "DateTime", new DateTime(dateEdit1.DateTime.Date.Ticks + timeEdit1.Time.TimeOfDay.Ticks));
            XmlDataHelper.WriteLong(myNode, "Time", timeEdit1.Time.TimeOfDay.Ticks);
            // Days before today are positive, matching the subtraction in LoadConfig. The cast
            // uses only the date part of the editor, so the difference is a whole number of days.
            XmlDataHelper.WriteInt(myNode, "RelativeDate", (int)(DateTime.Today - dateEdit1.DateTime.Date).TotalDays);
        }

        private void dateEdit1_DateTimeChanged(object sender, EventArgs e)
        {
            // Both editors' change events end here, including the time editor's EditValueChanged.
            TriggerChangeNotification();
        }

        public override event EventHandler OnChanged
        {
            add
            {
                // The handler goes on three editor events, and remove must detach the same three
                // to stay in step with add.
                dateEdit1.DateTimeChanged += value;
                dateEdit1.EditValueChanged += value;
                timeEdit1.EditValueChanged += value;
            }
            remove
            {
                dateEdit1.DateTimeChanged -= value;
                dateEdit1.EditValueChanged -= value;
                timeEdit1.EditValueChanged -= value;
            }
        }

        private bool borderColorUsed = false;
        public bool UseBorderColor
        {
            get { return borderColorUsed; }
            set
            {
                borderColorUsed = value;
                // Turning the border on forces the color to red, overwriting an earlier
                // BorderColor; set BorderColor afterwards to keep a custom color.
                if (value)
                {
                    dateEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                    dateEdit1.Properties.Appearance.BorderColor = System.Drawing.Color.Red;
                    dateEdit1.Properties.Appearance.Options.UseBorderColor = true;

                    timeEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                    timeEdit1.Properties.Appearance.BorderColor = System.Drawing.Color.Red;
                    timeEdit1.Properties.Appearance.Options.UseBorderColor = true;
                }
                else
                {
                    // Only the style is reset; the color and option stay, and painting stops
                    // because DrawBorder checks for Simple.
                    dateEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                    timeEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                }
            }
        }

        public System.Drawing.Color BorderColor
        {
            // Read from the date editor alone; the setter keeps both editors equal.
            get { return dateEdit1.Properties.Appearance.BorderColor; }
            set
            {
                dateEdit1.Properties.Appearance.BorderColor = value;
                timeEdit1.Properties.Appearance.BorderColor = value;
            }
        }

        private void dateEdit1_Paint(object sender, PaintEventArgs e)
        {
            DrawBorder(dateEdit1.Properties.BorderStyle, e);
        }

        private void timeEdit1_Paint(object sender, PaintEventArgs e)
        {
            DrawBorder(timeEdit1.Properties.BorderStyle, e);
        }

        private void DrawBorder(DevExpress.XtraEditors.Controls.BorderStyles borderStyle, PaintEventArgs e)
        {
            // A 4-pixel rectangle in BorderColor is drawn over the painted area only when
            // UseBorderColor has set the Simple style.
            if (borderStyle == DevExpress.XtraEditors.Controls.BorderStyles.Simple)
            {
                System.Drawing.Pen myPen = new System.Drawing.Pen(BorderColor);
                myPen.Width = 4;
                e.Graphics.DrawRectangle(myPen, e.ClipRectangle);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the 97-wide time editor at x 97, just right of the 91-wide date editor, and wires
        /// the paint handlers that draw the custom border.
        /// </summary>
        private void InitializeComponent()
        {
            dateEdit1 = new DevExpress.XtraEditors.DateEdit();
            timeEdit1 = new DevExpress.XtraEditors.TimeEdit();
            ((ISupportInitialize)(dateEdit1.Properties.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(dateEdit1.Properties)).BeginInit();
            ((ISupportInitialize)(timeEdit1.Properties)).BeginInit();
            SuspendLayout();
            // 
            // dateEdit1
            // 
            dateEdit1.EditValue = new DateTime(2007, 9, 10, 19, 29, 0, 905);
            dateEdit1.Location = new System.Drawing.Point(0, 0);
            dateEdit1.Name = "dateEdit1";
            dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dateEdit1.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            dateEdit1.Size = new System.Drawing.Size(91, 20);
            dateEdit1.TabIndex = 0;
            dateEdit1.DateTimeChanged += new EventHandler(dateEdit1_DateTimeChanged);
            dateEdit1.Paint += new PaintEventHandler(dateEdit1_Paint);
            // 
            // timeEdit1
            // 
            timeEdit1.EditValue = new DateTime(2007, 9, 10, 19, 29, 0, 905);
            timeEdit1.Location = new System.Drawing.Point(97, 0);
            timeEdit1.Name = "timeEdit1";
            timeEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            timeEdit1.Size = new System.Drawing.Size(97, 20);
            timeEdit1.TabIndex = 1;
            timeEdit1.EditValueChanged += new EventHandler(dateEdit1_DateTimeChanged);
            timeEdit1.Paint += new PaintEventHandler(timeEdit1_Paint);
            // 
            // DateTimeConfig
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(timeEdit1);
            Controls.Add(dateEdit1);
            Name = "DateTimeConfig";
            Size = new System.Drawing.Size(230, 21);
            ((ISupportInitialize)(dateEdit1.Properties.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(dateEdit1.Properties)).EndInit();
            ((ISupportInitialize)(timeEdit1.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
