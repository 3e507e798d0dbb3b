namespace ObtaTia.DocumentLibrary.DocumentForms
{
    partial class ProgressForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelControlProgress = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlDoc)).BeginInit();
            this.splitContainerControlDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControlDoc
            // 
            this.splitContainerControlDoc.Panel1.Controls.Add(this.panelControlProgress);
            this.splitContainerControlDoc.Panel1.Resize += new System.EventHandler(this.ProgressForm_Resize);
            // 
            // panelControlProgress
            // 
            this.panelControlProgress.Location = new System.Drawing.Point(-2, -2);
            this.panelControlProgress.Name = "panelControlProgress";
            this.panelControlProgress.Size = new System.Drawing.Size(309, 76);
            this.panelControlProgress.TabIndex = 0;
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(569, 304);
            this.Name = "ProgressForm";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlDoc)).EndInit();
            this.splitContainerControlDoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlProgress)).EndInit();
            this.ResumeLayout(false);
        }

        protected DevExpress.XtraEditors.PanelControl panelControlProgress;
    }
}
