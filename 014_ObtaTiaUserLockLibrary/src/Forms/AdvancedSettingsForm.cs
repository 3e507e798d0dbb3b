/*
 * Shows the properties of the server at the globally configured address in a property grid,
 * limited to the Advanced category. Applying writes that property list back to the server.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary.Forms;
using ObtaTia.UserLockAPI;
using ObtaTia.UserLockLibrary.Forms;

namespace ObtaTia.UserLockLibrary.Forms {
	public class AdvancedSettingsForm : PropertyGridForm {
		private UserLockServer _UserLockServer;
		private IContainer components;

		public AdvancedSettingsForm() {
			// Only properties marked with the Advanced category appear in the grid.
			this.propertyGrid.BrowsableAttributes = new AttributeCollection(new Attribute[1] {
				new CategoryAttribute("Advanced")
			});
			this.InitializeComponent();
			string serverAddress = UserLockGlobal.GetServerAddress();
			this._UserLockServer = new UserLockServer(serverAddress);
			this.propertyGrid.SelectedObject = this._UserLockServer.Properties;
			// This has to run after InitializeComponent, which resets Text to "Advanced settings".
			// Otherwise the appended server name would be overwritten.
			this.Text = this.Text + string.Format(" ({0})", this._UserLockServer.DisplayName);
		}

		protected override void OnApply() {
			this._UserLockServer.Properties.SetInfo(ServerPropertyList.Advanced);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && this.components != null) this.components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::ObtaTia.UserLockLibrary.Forms.AdvancedSettingsForm));
			this.SuspendLayout();
			this.propertyGrid.PropertySort = global::System.Windows.Forms.PropertySort.Alphabetical;
			this.propertyGrid.ToolbarVisible = false;
			global::System.Single single1 = 6F;
			global::System.Single single2 = 13F;
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(single1, single2);
			global::System.Windows.Forms.AutoScaleMode autoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScaleMode = autoScaleMode;
			global::System.Drawing.Size size = new global::System.Drawing.Size(538, 419);
			this.ClientSize = size;
			object @object = componentResourceManager.GetObject("$this.Icon");
			this.Icon = (global::System.Drawing.Icon) @object;
			this.Name = "AdvancedSettingsForm";
			this.Text = "Advanced settings";
			this.ResumeLayout(false);
		}
	}
}
