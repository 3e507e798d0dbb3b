/*
 * Abstract base of the remote access report configurations. It supplies a section name hook for
 * XML loading and builds conditions that turn * and ? wildcards into SQL LIKE patterns. It also
 * builds the data source from the connection string and Query, and offers helpers for time text
 * and merging arrays.
 */
using System;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.RemoteAccessLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;

namespace ObtaTia.RemoteAccessLibrary.DocumentConfigurations
{
  public abstract class RemoteAccessConfigBase : EventReportConfiguration
  {
    #region Members = non INVARIANT render
    #endregion

    #region Properties = non INVARIANT render
    /// <summary>
    /// Override this to set your own section name in the XML configuration file = non INVARIANT render
    /// </summary>
    protected virtual string SectionName
    {
      // Returns null unless a subclass overrides it.
      get { return null; }
    }

    public string AddConditionWithJoker(TypeBool<string> valueText, string condition)
    {
      return this.AddConditionWithJoker(valueText, condition, "=");
    }

    public string AddConditionWithJoker(TypeBool<string> valueText, string condition, string specialOperator)
    {
      // The value is copied, so the caller's object keeps its wildcards. For example, PC?1*
      // becomes PC_1%, and every occurrence of the operator in condition is replaced by LIKE. A
      // null value skips the translation.
      if (valueText.Value != null && (valueText.Value.Contains("*") || valueText.Value.Contains("?"))) //pas INVARIANT render = not INVARIANT render
      {
        TypeBool<string> tb = new TypeBool<string>();
        tb.Enabled = valueText.Enabled;
        tb.Value = valueText.Value;
        tb.Value = tb.Value.Replace("*", "%");
        tb.Value = tb.Value.Replace("?", "_");
        condition = condition.Replace(specialOperator, "LIKE");

        return this.AddCondition(tb, condition);
      }
      return this.AddCondition(valueText, condition);
    }

    #endregion

    #region DocumentConfigurationItem = non INVARIANT render
    public override object DataSource
    {
      get
      {
        // Each read creates a new query object from the connection string with its password, the
        // provider field and Query.
        return new QueryRemoteAccess(this.GetConnectionStringWithPassword(), m_DatabaseProvider, 
                                     this.Query);
      }
    }

    protected string GetDatabaseProvider(string connectionString)
    {
      // The check ignores case through ToUpper. Any other string, including an empty one, selects
      // System.Data.Odbc.
      if (connectionString.ToUpper().Contains("OLEDB") || connectionString.ToUpper().Contains("MSDASQL")) //pas INVARIANT render
        return "System.Data.OleDb"; //pas INVARIANT render
      else
        return "System.Data.Odbc"; //pas INVARIANT render
    }

    /// <summary>
    /// Days are folded into the hours, and the hours are padded only when there are no days. For
    /// example, 1 day, 2 h, 5 min, 9 s gives 26:05:09, and 10 minutes gives 00:10:00.
    /// </summary>
    public string GetTimeText(long ticks)
    {
      TimeSpan span = new TimeSpan(ticks);
      const string display = "{0}{1}:{2}:{3}"; //norender
      return string.Format(display, 
                           span.Days == 0 && span.Hours < 10 ? "0" : string.Empty, 
                           span.Days != 0 ? span.Days * 24 + span.Hours : span.Hours,
                           span.Minutes < 10 ? "0" + span.Minutes.ToString() : span.Minutes.ToString(),
                           span.Seconds < 10 ? "0" + span.Seconds.ToString() : span.Seconds.ToString());
    }

    /// <summary>
    /// The result has the given element type, with the second array copied right after the first.
    /// For example, lengths 2 and 3 give 5 elements, and the second array starts at index 2.
    /// </summary>
    public Array MergeArray(Array sourceArray1, Array sourceArray2, Type typeArray)
      {
           Array destArray = Array.CreateInstance(typeArray, sourceArray1.Length + sourceArray2.Length);
           Array.Copy(sourceArray1, destArray, sourceArray1.Length);
           Array.Copy(sourceArray2, 0, destArray, sourceArray1.Length, sourceArray2.Length);
          return destArray;
      }

    #endregion
  }
}
