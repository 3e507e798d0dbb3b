/*
 * A dialog for editing an IpRange through two address text fields and a session type selector. The
 * IPRange getter rebuilds the range from the fields on every read, and the setter pushes a range
 * into them. OK starts disabled. UpdateButtons enables it when both texts are four dot-separated
 * byte values and the session selection is not None. A space typed in either field becomes a dot.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary.Forms;

namespace ObtaTia.UserLockLibrary.Forms
{
  public class IPRangeForm : DialogFormBase
  {
    private System.ComponentModel.IContainer components;
    private LabelControl labelControl2;
    private LabelControl labelControl1;
    private TextEdit textEditIpTo;
    private TextEdit textEditIpFrom;
    /// <summary>
    /// The range most recently assigned. The getter writes the field values into it, so an object
    /// passed to the setter is updated in place.
    /// </summary>
    private IpRange _IPRange;
    private Controls.SessionTypeControl sessionTypeControlIPRange;

    public IPRangeForm()
    {
      InitializeComponent();
      // OK stays off until an edit event runs UpdateButtons.
      simpleButtonOk.Enabled = false;
    }

    public IPRangeForm(IpRange ipRange)
      : this()
    {
      IPRange = ipRange;
    }
    
    public IpRange IPRange
    {
      get
      {
        if (_IPRange == null)
        {
          _IPRange = new IpRange("ipRange");
        }
        _IPRange.IpFrom = FromIp;
        _IPRange.IpTo = ToIp;
        _IPRange.SessionTypes = sessionTypeControlIPRange.SessionTypeSelectedItems;
        return _IPRange;
      }
      set
      {
        _IPRange = value;
        if (_IPRange != null)
        {
          FromIp = _IPRange.IpFrom;
          ToIp = _IPRange.IpTo;
          sessionTypeControlIPRange.SessionTypeSelectedItems = _IPRange.SessionTypes;
        }
      }
    }

    public string FromIp
    {
      get
      {
        return textEditIpFrom.Text;
      }
      set
      {
        textEditIpFrom.Text = value;
      }
    }

    public string ToIp
    {
      get
      {
        return textEditIpTo.Text;
      }
      set
      {
        textEditIpTo.Text = value;
      }
    }

    /// <summary>
    /// The getter builds a new item from the current texts. The setter copies only the two
    /// addresses and leaves session types untouched.
    /// </summary>
    public NativeLibrary.NetIpRangeItem IpRangeItem
    {
      get { return new NativeLibrary.NetIpRangeItem(FromIp, ToIp); }
      set
      {
        FromIp = value.IpFrom;
        ToIp = value.IpTo;
      }
    }

    private bool IsValidIp(string ip)
    {
      string[] numberGroups = ip.Split('.');
      if (numberGroups.Length != 4)
      {
        return false;
      }
      else
      {
        try
        {
          foreach (string numberGroup in numberGroups)
          {
            Convert.ToByte(numberGroup);
          }
          return true;
        }
        catch (FormatException) 
        {
          return false;
        }
        catch (OverflowException)
        {
          return false;
        }
      }
    }

    private void textEditIpFrom_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == ' ')
        e.KeyChar = '.';
    }

    /// <summary>
    /// Shared by both text fields.
    /// </summary>
    private void textEditIpFrom_EditValueChanged(object sender, EventArgs e)
    {
      UpdateButtons();
    }

    private void UpdateButtons()
    {
      simpleButtonOk.Enabled = IsValidIp(FromIp) && IsValidIp(ToIp) && sessionTypeControlIPRange.SessionTypeSelectedItems != SessionType.None;
    }

    private void sessionTypeControlIPRange_EditValueChanged(object sender, EventArgs e)
    {
      UpdateButtons();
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPRangeForm));
        this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
        this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
        this.textEditIpTo = new DevExpress.XtraEditors.TextEdit();
        this.textEditIpFrom = new DevExpress.XtraEditors.TextEdit();
        this.sessionTypeControlIPRange = new ObtaTia.UserLockLibrary.Controls.SessionTypeControl();
        ((System.ComponentModel.ISupportInitialize)(this.textEditIpTo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEditIpFrom.Properties)).BeginInit();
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
        // labelControl2
        // 
        resources.ApplyResources(this.labelControl2, "labelControl2");
        this.labelControl2.Name = "labelControl2";
        // 
        // labelControl1
        // 
        resources.ApplyResources(this.labelControl1, "labelControl1");
        this.labelControl1.Name = "labelControl1";
        // 
        // textEditIpTo
        // 
        resources.ApplyResources(this.textEditIpTo, "textEditIpTo");
        this.textEditIpTo.Name = "textEditIpTo";
        this.textEditIpTo.EditValueChanged += new System.EventHandler(this.textEditIpFrom_EditValueChanged);
        this.textEditIpTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEditIpFrom_KeyPress);
        // 
        // textEditIpFrom
        // 
        resources.ApplyResources(this.textEditIpFrom, "textEditIpFrom");
        this.textEditIpFrom.Name = "textEditIpFrom";
        this.textEditIpFrom.EditValueChanged += new System.EventHandler(this.textEditIpFrom_EditValueChanged);
        this.textEditIpFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEditIpFrom_KeyPress);
        // 
        // sessionTypeControlIPRange
        // 
        this.sessionTypeControlIPRange.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sessionTypeControlIPRange.Appearance.BackColor")));
        this.sessionTypeControlIPRange.Appearance.Options.UseBackColor = true;
        resources.ApplyResources(this.sessionTypeControlIPRange, "sessionTypeControlIPRange");
        this.sessionTypeControlIPRange.Name = "sessionTypeControlIPRange";
        this.sessionTypeControlIPRange.SessionTypeSelectedItems = ObtaTia.UserLockLibrary.SessionType.Interactive;
        this.sessionTypeControlIPRange.EditValueChanged += new System.EventHandler(this.sessionTypeControlIPRange_EditValueChanged);
        // 
        // IPRangeForm
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        resources.ApplyResources(this, "$this");
        this.Controls.Add(this.sessionTypeControlIPRange);
        this.Controls.Add(this.labelControl2);
        this.Controls.Add(this.labelControl1);
        this.Controls.Add(this.textEditIpTo);
        this.Controls.Add(this.textEditIpFrom);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Name = "IPRangeForm";
        this.Controls.SetChildIndex(this.simpleButtonOk, 0);
        this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
        this.Controls.SetChildIndex(this.textEditIpFrom, 0);
        this.Controls.SetChildIndex(this.textEditIpTo, 0);
        this.Controls.SetChildIndex(this.labelControl1, 0);
        this.Controls.SetChildIndex(this.labelControl2, 0);
        this.Controls.SetChildIndex(this.sessionTypeControlIPRange, 0);
        ((System.ComponentModel.ISupportInitialize)(this.textEditIpTo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEditIpFrom.Properties)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
  }
}
