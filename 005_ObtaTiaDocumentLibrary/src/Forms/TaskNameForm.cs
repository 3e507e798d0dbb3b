/*
 * Defines an edit-value dialog that adds nothing to EditValueFormBase except its own name and the
 * layout and text applied from its resource file. The inherited textEditValue editor's properties
 * are wrapped in BeginInit/EndInit while those resources are applied.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using System.Timers;
using System.ComponentModel;

namespace ObtaTia.DocumentLibrary.Forms
{
    public class TaskNameForm : EditValueFormBase
    {
        private IContainer components = null;

        public TaskNameForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null here and this check
            // skips its disposal.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskNameForm));
            ((System.ComponentModel.ISupportInitialize)(this.textEditValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // TaskNameForm
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "TaskNameForm";
            ((System.ComponentModel.ISupportInitialize)(this.textEditValue.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
