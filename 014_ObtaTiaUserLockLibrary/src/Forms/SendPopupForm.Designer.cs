namespace ObtaTia.UserLockLibrary.Forms
{
    partial class SendPopupForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SendPopupForm ) );
			this.PopupTitle = new ObtaTia.ConfigurationItems.CheckValueConfig();
			this.PopupMessage = new DevExpress.XtraEditors.MemoEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			( (System.ComponentModel.ISupportInitialize)( this.PopupMessage.Properties ) ).BeginInit();
			this.SuspendLayout();
			// 
			// simpleButtonCancel
			// 
			resources.ApplyResources( this.simpleButtonCancel, "simpleButtonCancel" );
			// 
			// simpleButtonOk
			// 
			resources.ApplyResources( this.simpleButtonOk, "simpleButtonOk" );
			this.simpleButtonOk.Click += new System.EventHandler( this.simpleButtonOk_Click );
			// 
			// PopupTitle
			// 
			resources.ApplyResources( this.PopupTitle, "PopupTitle" );
			this.PopupTitle.Appearance.BackColor = (System.Drawing.Color)resources.GetObject( "PopupTitle.Appearance.BackColor" );
			this.PopupTitle.Appearance.Options.UseBackColor = true;
			this.PopupTitle.BrowseButton = false;
			this.PopupTitle.CheckBox = true;
			this.PopupTitle.Checked = false;
			this.PopupTitle.ComboBox = true;
			this.PopupTitle.MaximumSize = new System.Drawing.Size( 500, 200 );
			this.PopupTitle.MultiLine = false;
			this.PopupTitle.Name = "PopupTitle";
			this.PopupTitle.ParentDisplayName = null;
			this.PopupTitle.ReceiveNotifications = false;
			this.PopupTitle.SendNotifications = false;
			this.PopupTitle.TextValue = "";
			this.PopupTitle.UseInternalValue = false;
			this.PopupTitle.ValueType = System.TypeCode.String;
			// 
			// PopupMessage
			// 
			resources.ApplyResources( this.PopupMessage, "PopupMessage" );
			this.PopupMessage.Name = "PopupMessage";
			this.PopupMessage.Properties.AcceptsTab = true;
			this.PopupMessage.Properties.HideSelection = false;
			this.PopupMessage.Properties.ValidateOnEnterKey = true;
			this.PopupMessage.TextChanged += new System.EventHandler( this.PopupMessage_TextChanged );
			// 
			// labelControl1
			// 
			resources.ApplyResources( this.labelControl1, "labelControl1" );
			this.labelControl1.Name = "labelControl1";
			// 
			// SendPopupForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.labelControl1 );
			this.Controls.Add( this.PopupMessage );
			this.Controls.Add( this.PopupTitle );
			this.Name = "SendPopupForm";
			this.Load += new System.EventHandler( this.SendPopupForm_Load );
			this.Controls.SetChildIndex( this.simpleButtonOk, 0 );
			this.Controls.SetChildIndex( this.simpleButtonCancel, 0 );
			this.Controls.SetChildIndex( this.PopupTitle, 0 );
			this.Controls.SetChildIndex( this.PopupMessage, 0 );
			this.Controls.SetChildIndex( this.labelControl1, 0 );
			( (System.ComponentModel.ISupportInitialize)( this.PopupMessage.Properties ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();
        }

        #endregion

        private ObtaTia.ConfigurationItems.CheckValueConfig PopupTitle;
        private DevExpress.XtraEditors.MemoEdit PopupMessage;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
