using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace ObtaTia.UserLockLibrary.Forms
{
    partial class OuForm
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
			ComponentResourceManager resources = new ComponentResourceManager( typeof( OuForm ) );
			this.labelControl1 = new LabelControl();
			this.buttonEditOu = new ButtonEdit();
			( (ISupportInitialize)( this.buttonEditOu.Properties ) ).BeginInit();
        	this.SuspendLayout();
			// 
			// simpleButtonCancel
			// 
			resources.ApplyResources( this.simpleButtonCancel, "simpleButtonCancel" );
			// 
			// simpleButtonOk
			// 
			resources.ApplyResources( this.simpleButtonOk, "simpleButtonOk" );
			// 
			// labelControl1
			// 
			resources.ApplyResources( this.labelControl1, "labelControl1" );
			this.labelControl1.Name = "labelControl1";
			// 
			// buttonEditOu
			// 
			resources.ApplyResources( this.buttonEditOu, "buttonEditOu" );
			this.buttonEditOu.Name = "buttonEditOu";
			this.buttonEditOu.Properties.AccessibleDescription = resources.GetString( "buttonEditOu.Properties.AccessibleDescription" );
			this.buttonEditOu.Properties.AccessibleName = resources.GetString( "buttonEditOu.Properties.AccessibleName" );
			this.buttonEditOu.Properties.AutoHeight = ( (bool)( resources.GetObject( "buttonEditOu.Properties.AutoHeight" ) ) );
			this.buttonEditOu.Properties.Buttons.AddRange( new EditorButton[] {
            new EditorButton()} );
			this.buttonEditOu.Properties.Mask.AutoComplete = ( (AutoCompleteType)( resources.GetObject( "buttonEditOu.Properties.Mask.AutoComplete" ) ) );
			this.buttonEditOu.Properties.Mask.BeepOnError = ( (bool)( resources.GetObject( "buttonEditOu.Properties.Mask.BeepOnError" ) ) );
			this.buttonEditOu.Properties.Mask.EditMask = resources.GetString( "buttonEditOu.Properties.Mask.EditMask" );
			this.buttonEditOu.Properties.Mask.IgnoreMaskBlank = ( (bool)( resources.GetObject( "buttonEditOu.Properties.Mask.IgnoreMaskBlank" ) ) );
			this.buttonEditOu.Properties.Mask.MaskType = ( (MaskType)( resources.GetObject( "buttonEditOu.Properties.Mask.MaskType" ) ) );
			this.buttonEditOu.Properties.Mask.PlaceHolder = ( (char)( resources.GetObject( "buttonEditOu.Properties.Mask.PlaceHolder" ) ) );
			this.buttonEditOu.Properties.Mask.SaveLiteral = ( (bool)( resources.GetObject( "buttonEditOu.Properties.Mask.SaveLiteral" ) ) );
			this.buttonEditOu.Properties.Mask.ShowPlaceHolders = ( (bool)( resources.GetObject( "buttonEditOu.Properties.Mask.ShowPlaceHolders" ) ) );
			this.buttonEditOu.Properties.Mask.UseMaskAsDisplayFormat = ( (bool)( resources.GetObject( "buttonEditOu.Properties.Mask.UseMaskAsDisplayFormat" ) ) );
			this.buttonEditOu.Properties.NullValuePrompt = resources.GetString( "buttonEditOu.Properties.NullValuePrompt" );
			this.buttonEditOu.Properties.NullValuePromptShowForEmptyValue = ( (bool)( resources.GetObject( "buttonEditOu.Properties.NullValuePromptShowForEmptyValue" ) ) );
			this.buttonEditOu.Properties.ButtonPressed += new ButtonPressedEventHandler( this.buttonEditOu_Properties_ButtonPressed );
			this.buttonEditOu.TextChanged += new System.EventHandler( this.buttonEditOu_TextChanged );
			// 
			// $this
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.labelControl1 );
			this.Controls.Add( this.buttonEditOu );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "OuForm";
			this.Load += new System.EventHandler( this.OuRestrictionForm_Load );
			this.Controls.SetChildIndex( this.simpleButtonOk, 0 );
			this.Controls.SetChildIndex( this.simpleButtonCancel, 0 );
			this.Controls.SetChildIndex( this.buttonEditOu, 0 );
			this.Controls.SetChildIndex( this.labelControl1, 0 );
			( (ISupportInitialize)( this.buttonEditOu.Properties ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();
        }
        #endregion

        private LabelControl labelControl1;
        private ButtonEdit buttonEditOu;
    }
}
