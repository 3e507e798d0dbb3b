/*
 * A report settings section holding a single multi-line SQL query editor. Its text is saved to and
 * restored from this section's XML node under the key "MemoEditQuery". Both LoadConfig and
 * SaveConfig first call their base overloads to obtain that node, then read or write the text
 * there.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary;
using ObtaTia.ConfigurationItems;


namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
	/// <summary>
	/// Представляет раздел конфигурации настроек отчета "SQL Запрос".
	/// </summary>
	public class SQLQuerySection : EventReportSectionBase
	{

		#region Конструкторы
		/// <summary>
		/// Создает новый экземпляр класса.
		/// </summary>
		public SQLQuerySection()
		{
			InitializeComponent();
		}

		#endregion

		#region Методы

		/// <summary>
		/// Загружает конфигурацию раздела из указанного узла.
		/// </summary>
		/// <param name="xmlConfiguration">Узел конфигурации раздела.</param>
		public override void LoadConfig(XmlNode xmlConfiguration)
		{
			XmlNode _thisSectionNode;

			// The base overload supplies this section's own node, and the query text is read from
			// that node rather than from xmlConfiguration, so this call must come first.
			LoadConfig(xmlConfiguration, out _thisSectionNode);

			// If the entry is absent, the editor is left empty instead of failing.
			MemoEditQuery.Text = XmlDataHelper.ReadString(_thisSectionNode, "MemoEditQuery", string.Empty);
		}

		/// <summary>
		/// Сохраняет конфигурацию раздела в указанный узел.
		/// </summary>
		/// <param name="xmlConfiguration">Узел конфигурации раздела.</param>
		public override void SaveConfig(XmlNode xmlConfiguration)
		{
			XmlNode _thisSectionNode;

			SaveConfig(xmlConfiguration, out _thisSectionNode);

			// This key must match the one LoadConfig reads, or saved queries will not come back.
			XmlDataHelper.WriteString(_thisSectionNode, "MemoEditQuery", MemoEditQuery.Text);
		}

		#endregion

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SQLQuerySection));
			this.EnableFieldTranslator = new ObtaTia.ConfigurationItems.CheckBoxConfig();
			this.MemoEditQuery = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MemoEditQuery.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// EnableFieldTranslator
			// 
			this.EnableFieldTranslator.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("EnableFieldTranslator.Appearance.BackColor")));
			this.EnableFieldTranslator.Appearance.Options.UseBackColor = true;
			this.EnableFieldTranslator.CheckBox = true;
			resources.ApplyResources(this.EnableFieldTranslator, "EnableFieldTranslator");
			this.EnableFieldTranslator.Checked = false;
			this.EnableFieldTranslator.Name = "EnableFieldTranslator";
			this.EnableFieldTranslator.ParentDisplayName = null;
			this.EnableFieldTranslator.ReceiveNotifications = false;
			this.EnableFieldTranslator.SendNotifications = false;
			// 
			// MemoEditQuery
			// 
			resources.ApplyResources(this.MemoEditQuery, "MemoEditQuery");
			this.MemoEditQuery.Name = "MemoEditQuery";
			this.MemoEditQuery.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.MemoEditQuery.UseOptimizedRendering = true;
			// 
			// SQLQuerySection
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SQLQuerySection.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.MemoEditQuery);
			this.Controls.Add(this.EnableFieldTranslator);
			this.Name = "SQLQuerySection";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MemoEditQuery.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		private IContainer components;
		private CheckBoxConfig EnableFieldTranslator;
		private MemoEdit MemoEditQuery;
	}
}
