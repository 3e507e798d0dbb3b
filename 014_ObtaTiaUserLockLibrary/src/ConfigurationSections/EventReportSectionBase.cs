/*
 * Builds SQL filter clauses and DISTINCT lookup queries for an event-report configuration panel.
 * When the panel loads, or another configuration control reports a change, it collects the names
 * of its own configuration controls and runs the virtual UpdateQueries hook if the change is local
 * or the database implementation changed. A subclass's UpdateQueries should call
 * AddGlobalConditions first, because that rebuilds Where from the date range and empties
 * LocalConditions. It then calls AddLocalCondition for each filter control and GenerateQuery for
 * each combo, so each combo's list is filtered by the dates and by every other control's
 * condition.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentConfigurations;
using ObtaTia.DocumentConfigurations.ConfigurationSections;

namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
	public class EventReportSectionBase : ConfigurationSection
	{

		#region Local fields
		protected DateTime? m_BeginDate;
		protected DateTime? m_EndDate;
		/// <summary>
		/// Names of this section's own configuration controls. Only membership is tested, so names
		/// added again by repeated collection change nothing.
		/// </summary>
		private List<string> m_LocalConfigItems = new List<string>();
		/// <summary>
		/// Each entry pairs the combo that produced it (null for checkbox conditions) with an SQL
		/// fragment.
		/// </summary>
		protected List<ConditionListItem> LocalConditions = new List<ConditionListItem>();
		/// <summary>
		/// Date-range condition, rebuilt by AddGlobalConditions and merged into every query built
		/// by GetLocalCondition.
		/// </summary>
		protected string Where = string.Empty;
		protected SqlGenerator.DbImplementation m_DatabaseImplementation;
		private System.ComponentModel.IContainer components;
		#endregion
		public EventReportSectionBase()
		{
			InitializeComponent();
		}

		private void AddConfigItemName(ConfigurationItem ConfigCtrlInt, object param)
		{
			m_LocalConfigItems.Add((ConfigCtrlInt as Control).Name);
		}

		private void ComputerReportSectionBase_Load(object sender, EventArgs e)
		{
			ApplyOperationToConfigControls(this, AddConfigItemName);
			UpdateQueries();
		}


		protected virtual void UpdateQueries()
		{

		}

		public override void ReceiveChangeNotification(string SourceItem, ConfigurationControl configControl, object param)
		{
			// Names are gathered before the locality test so that Contains sees the controls that
			// currently exist.
			ApplyOperationToConfigControls(this, AddConfigItemName);
			try
			{
				// Snapshot taken before ExternalNotification, whose DatabaseSection case may
				// overwrite the field; the later comparison detects a switch of database type.
				var oldDatabaseImplementation = m_DatabaseImplementation;
				bool isLocalNotification = ExternalNotification(SourceItem, configControl, param);
				// A source that ExternalNotification does not recognise still counts as local when
				// it is one of this section's controls.
				if (!isLocalNotification && m_LocalConfigItems.Contains(SourceItem))
				{
					isLocalNotification = true;
				}

				if (isLocalNotification)
				{
					UpdateQueries();
				}
				else //Check database type change
				{
					if (m_DatabaseImplementation != oldDatabaseImplementation) 
					{
						UpdateQueries();
					}

					// Only non-local notifications are passed on to the base class.
					base.ReceiveChangeNotification(SourceItem, configControl, param);
				}

			}
			catch (Exception exc)
			{
				DocumentLibrary.Global.DisplayException(exc);
			}
			
		}

		protected virtual bool ExternalNotification(string SourceItem, ConfigurationControl configControl, object param)
		{
			bool isLocalNotification = false;

			switch (SourceItem)
			{
				case "DateTimeFrameSection":
					DateTimeFrameSection daysFrameItem = configControl as DateTimeFrameSection;
					m_BeginDate = daysFrameItem.BeginDate;
					m_EndDate = daysFrameItem.EndDate;
					isLocalNotification = true;
					break;
				// A database change returns false here; the caller compares the old and new
				// implementation instead.
				case "DatabaseSection":
					DatabaseSection databaseSection = configControl as DatabaseSection;
					if (databaseSection != null) 
					{
						m_DatabaseImplementation = databaseSection.DatabaseImplementation;
					}
					break;
				default:
					break;
			}


			return isLocalNotification;
		}

		#region Querys generation
		/// <summary>
		/// Clears LocalConditions, so it must run before the AddLocalCondition calls of a refresh.
		/// Both bounds are strict: with both dates set, Where holds "EventTime &gt; begin" and
		/// "EventTime &lt; end", merged with AND.
		/// </summary>
		protected void AddGlobalConditions()
		{
			Where = string.Empty;
			if (m_BeginDate.HasValue)
			{
				SqlGenerator.MergeWithAnd(ref Where, "EventTime > " + SqlGenerator.GetSqlTime(m_BeginDate.Value, m_DatabaseImplementation));
			}
			if (m_EndDate.HasValue)
			{
				SqlGenerator.MergeWithAnd(ref Where, "EventTime < " + SqlGenerator.GetSqlTime(m_EndDate.Value, m_DatabaseImplementation));
			}
			LocalConditions.Clear();
		}

		protected void AddLocalCondition(CheckBoxConfig valueItem, string condition)
		{
			if (valueItem.Checked)
			{
				// A null ListItem never matches a combo in GetLocalCondition, so checkbox
				// conditions filter every combo's query.
				LocalConditions.Add(new ConditionListItem(null, condition));
			}
		}
		protected void AddLocalCondition(CheckComboConfig valueItem)
		{
			AddLocalCondition(valueItem, string.Empty, string.Empty, false);
		}

		protected void AddLocalCondition(CheckComboConfig valueItem, string conditionfield)
		{
			AddLocalCondition(valueItem, conditionfield, string.Empty, false);
		}
		protected void AddLocalCondition(CheckComboConfig valueItem, string conditionfield, bool isNumeric)
		{
			AddLocalCondition(valueItem, conditionfield, string.Empty, isNumeric);
		}
		protected void AddLocalCondition(CheckComboConfig valueItem, string conditionfield, string conditionComplexe)
		{
			AddLocalCondition(valueItem, conditionfield, conditionComplexe, false);
		}
		private void AddLocalCondition(CheckComboConfig valueItem, string conditionfield, string conditionComplexe, bool isNumeric)
		{
			// DisplayMember and conditionfield fill each other. For example, with DisplayMember
			// "UserName" and an empty field, the condition becomes "UserName = <encoded value>".
			if (string.IsNullOrEmpty(valueItem.DisplayMember))   //Condition field is used to fill the selection window
			{
				valueItem.DisplayMember = conditionfield;
			}
			else if (string.IsNullOrEmpty(conditionfield))  //Condition field is used for condition
			{
				conditionfield = valueItem.DisplayMember;
			}

			// The DisplayMember sync above runs even when unchecked, so GenerateQuery still has a
			// column to list.
			if (!valueItem.Checked)
			{
				return;
			}
            object val = valueItem.SelectedValue;
			if (val == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(conditionComplexe))
			{
				// Non-numeric strings pass through EncodeString for the current database.
				// Numeric-flagged or non-string values are formatted directly.
				if (val is string && !isNumeric)
				{
					LocalConditions.Add(new ConditionListItem(valueItem, string.Format("{0} = {1}", conditionfield,
                        SqlGenerator.EncodeString((string)val, m_DatabaseImplementation))));
				}
				else
				{
					LocalConditions.Add(new ConditionListItem(valueItem, string.Format("{0} = {1}", conditionfield,val) ));
				}
			}
			else
			{
				// The selected value replaces {0} in the caller's format string, with single quotes doubled.
				LocalConditions.Add(new ConditionListItem(valueItem, string.Format(conditionComplexe, val is string ? ((string)val).Replace("'", "''") : val)));
			}
		}


		protected void GenerateQuery(CheckComboConfig listItem)
		{
			GenerateQuery(listItem, string.Empty);
		}
		protected void GenerateQuery(CheckComboConfig listItem, string FieldToDisplay)
		{
			GenerateQuery(listItem, FieldToDisplay, "UserLogonEvents");
		}
		protected void GenerateQuery(CheckComboConfig listItem, string FieldToDisplay, string tableName)
		{
			// An explicit FieldToDisplay overrides the combo's DisplayMember.
			if (!string.IsNullOrEmpty(listItem.DisplayMember) && string.IsNullOrEmpty(FieldToDisplay))
			{
				FieldToDisplay = listItem.DisplayMember;
			}
			string sqlLocalCondition = GetLocalCondition(listItem);
			// For "UserName as Name", fields[0] is "UserName", giving "SELECT DISTINCT UserName as
			// Name FROM UserLogonEvents WHERE ... ORDER BY UserName".
			string[] fields = FieldToDisplay.Split(new string[] { " as " },StringSplitOptions.None);

			listItem.Query = string.Format("SELECT DISTINCT {2} FROM {1} {0} ORDER BY {3}", sqlLocalCondition,tableName,FieldToDisplay,fields[0]);
		}
		protected string GetLocalCondition(CheckComboConfig listItem)
		{
			string localCondition = string.Empty;
			string[] toDestructured;
			foreach (ConditionListItem condition in LocalConditions)
			{
				// The combo's own condition is skipped so its list still offers values other than
				// the current selection.
				if (!ReferenceEquals(condition.ListItem, listItem) && !string.IsNullOrEmpty(condition.Condition))
				{
					if (condition.Condition.Contains(" as "))
					{
						// Only the piece after the first " as " is kept; any later pieces are
						// dropped.
						toDestructured = condition.Condition.Split(new string[] { " as " }, System.StringSplitOptions.None);
						localCondition += (localCondition != string.Empty ? " AND " : string.Empty) + toDestructured[1];
					}
					else
					{
						localCondition += (localCondition != string.Empty ? " AND " : string.Empty) + condition.Condition;
					}
				}
			}

			string fullCondition = string.Empty;
			SqlGenerator.MergeWithAnd(ref fullCondition, Where);
			SqlGenerator.MergeWithAnd(ref fullCondition, localCondition);
			// With no conditions, an empty string is returned, so the query gets no WHERE keyword.
			if (fullCondition != string.Empty)
			{
				fullCondition = " WHERE " + fullCondition;
			}
			return fullCondition;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on explicit disposal, not on the finalizer path.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Appearance
			// 
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ContextMenuStrip = null;
			this.Name = "EventReportSectionBase";
			this.Load += new System.EventHandler(this.ComputerReportSectionBase_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
