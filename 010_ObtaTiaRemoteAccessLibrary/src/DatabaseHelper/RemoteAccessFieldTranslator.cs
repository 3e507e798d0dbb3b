using System;
using System.Collections.Generic;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using System.Data;
using System.Resources;
using ObtaTia.RemoteAccessLibrary.Properties;

namespace ObtaTia.RemoteAccessLibrary.DatabaseHelper
{
  public class RemoteAccessFieldTranslator
  {
    /// <summary>
    /// These strings are written into the XML configuration files, so renaming them breaks loading
    /// of saved configurations.
    /// </summary>
    public static string[] AcceptedText = { "Failure audit", "Success audit"}; //Ne pas renommer! Ces string apparaissent dans les fichiers XML de configuration. //not INVARIANT render
    public static string[] DisplayDateId = {Resources.Day, Resources.Week, Resources.Month, Resources.Year };
    /// <summary>
    /// The order must match GraphTypeFields, since the stored GraphType index selects both the
    /// label and the chart field.
    /// </summary>
    public static string[] GraphTypeId = { Resources.SessionCount, Resources.TotalSessionTime, Resources.AverageTimePerSession, Resources.AverageTimePerWorkingDay, Resources.AverageTimePerWeek };
    /// <summary>
    /// Index 0 selects TempsMoyenJour and index 1 selects TempsMoyenSemaine in the statistics
    /// DataSource filter, so this order is fixed.
    /// </summary>
    public static string[] AverageTimeId = { Resources.PerWorkingDay, Resources.PerWeek };

    /// <summary>
    /// Columns whose names are not listed here are left untouched. Some cases add a derived column,
    /// named by the last argument, next to the source column.
    /// </summary>
    private static void TranslateOneRemoteAccessField(DataTable QueryResult, int iColumn,string ColumnName)
    {
      switch (ColumnName)
      {
        case "SessionLengthSeconde":
          FieldTranslator.TranslateField(QueryResult, iColumn, TranslateSessionLenght, "SessionLenghtText");
          break;

        case "PortName":
        case "ClientAddress":
          FieldTranslator.TranslateField(QueryResult, iColumn, TranslateDBNull);
          break;

        case "ClientInternalIP":
          FieldTranslator.TranslateField(QueryResult, iColumn, TranslateIPsAddress, "IPsAddressText");
          break;

        // The hours column is added before the text column, so the double is read before any
        // rewrite of the source value.
        case "TotalTempsSession":
          FieldTranslator.TranslateField(QueryResult, iColumn, TranslateInDouble_Hours, "TotalTempsSessionDouble_Hours", typeof(double));
          FieldTranslator.TranslateField(QueryResult, iColumn, TranslateStatistics, "TotalTempsSessionText");
          break;

        case "TempsMoyenSession":
          FieldTranslator.TranslateField(QueryResult, iColumn, TranslateInDouble_Hours, "TempsMoyenSessionDouble_Hours", typeof(double));
          FieldTranslator.TranslateField(QueryResult, iColumn, TranslateStatistics, "TempsMoyenSessionText");
          break;

        // The text conversion runs first because TranslateStatistics overwrites the source column
        // with the per-day average, and the hours column must take that rewritten value.
        case "TempsMoyenJour":
          FieldTranslator.TranslateField(QueryResult, iColumn, TranslateStatistics, "TempsMoyenJourText");
          FieldTranslator.TranslateField(QueryResult, iColumn, TranslateInDouble_Hours, "TempsMoyenJourDouble_Hours", typeof(double));
          break;

        case "TempsMoyenSemaine":
          FieldTranslator.TranslateField(QueryResult, iColumn, TranslateStatistics, "TempsMoyenSemaineText");
          FieldTranslator.TranslateField(QueryResult, iColumn, TranslateInDouble_Hours, "TempsMoyenSemaineDouble_Hours", typeof(double));
          break;

        case "MoSentStat":
        case "MoReceivedStat":
          FieldTranslator.TranslateField(QueryResult, iColumn, TranslateZero);
          break;
      }
    }

    public static void TranslateRemoteAccessFields(DataTable QueryResult)
    {
      FieldTranslator.TranslateFieldsBase(QueryResult, TranslateOneRemoteAccessField);
    }
    public static void TranslateIPsAddress(int iColumn, DataRow Row, int iDestColumn)
    {
      // A null internal IP together with the literal "?.?.?.?" client address means no address was
      // recorded, so a localized placeholder is shown instead of "/?.?.?.?".
      if((Row["ClientInternalIP"] is System.DBNull) && Row["ClientAddress"].Equals("?.?.?.?")) //ne pas changer! Hard coded by the RAS service itself. //not INVARIANT render
        Row[iDestColumn] = ObtaTia.RemoteAccessLibrary.Properties.Resources.NotAvailable;
      else
        Row[iDestColumn] = string.Format("{0}/{1}", Row["ClientInternalIP"].ToString(), Row["ClientAddress"].ToString());
    }

    /// <summary>
    /// The text is built from the separate heures, minutes and secondes columns rather than from
    /// the seconds column itself. For example, 1 h 5 min 0 s gives "01:05:00".
    /// </summary>
    public static void TranslateSessionLenght(int iColumn, DataRow Row, int iDestColumn)
    {
      if(Row[iColumn] is System.DBNull)
        Row[iDestColumn] = "--:--:--";  //ne pas changer! Hard coded in SQL Queries AND Services. //not INVARIANT render
      else
      {
        Row[iDestColumn] = string.Format("{0}:{1}:{2}",                                                      //ne pas changer! Hard coded in SQL Queries AND Services. //not INVARIANT render
                       Convert.ToInt32(Row["heures"]) < 10 ? Convert.ToInt32(Row["heures"]) == 0 ? "00" : "0" + Row["heures"].ToString() : Row["heures"].ToString(),
                       Convert.ToInt32(Row["minutes"]) < 10 ? Convert.ToInt32(Row["minutes"]) == 0 ? "00" : "0" + Row["minutes"].ToString() : Row["minutes"].ToString(),
                       Convert.ToInt32(Row["secondes"]) < 10 ? Convert.ToInt32(Row["secondes"]) == 0 ? "00" : "0" + Row["secondes"].ToString() : Row["secondes"].ToString());
      }
    }

    private static void TranslateInDouble(int iColumn, DataRow Row, int iDestColumn)
    {
      Row[iDestColumn] = GetDouble(Row[iColumn]);
    }

    private static void TranslateInDouble_Hours(int iColumn, DataRow Row, int iDestColumn)
    {
      // Date values become OLE Automation days, so multiplying by 24 gives hours. For example, 0.5
      // days gives 12.0.
      Row[iDestColumn] = GetDouble(Row[iColumn]) * 24;
    }

    /// <summary>
    /// Only DateTime, Decimal and double values are handled. Any other boxed type, DBNull included,
    /// throws at the cast.
    /// </summary>
    private static double GetDouble(Object row)
    {
      if (row.GetType() == System.Type.GetType("System.DateTime"))
      {
        DateTime dateTime = (DateTime)row;
        row = dateTime.ToOADate();
        return dateTime.ToOADate();
      }
      else if (row.GetType() == System.Type.GetType("System.Decimal"))
      {
        return Convert.ToDouble((decimal)row);
      }
      else
        return (double)row;
    }

    /// <summary>
    /// For TempsMoyenJour and TempsMoyenSemaine the source column is rewritten in place before
    /// formatting. When Intervalle is 0 the source is kept as it is, which avoids dividing by zero.
    /// </summary>
    public static void TranslateStatistics(int iColumn, DataRow Row, int iDestColumn)
    {
      if(GetDouble(Row["Intervalle"]) != 0)
      {
        switch(Row.Table.Columns[iColumn].ColumnName)
        {
          case "TempsMoyenJour":
                    // Divides the total by the number of working days, five in every seven. For
                    // example, 7 days total over 14 days gives 7 / 10 = 0.7.
                    Row[iColumn] = (GetDouble(Row["TotalTempsSession"])/(GetDouble(Row["Intervalle"]) * 5/7)); //5 days active per week
                    break;
                
          case "TempsMoyenSemaine": //7 days per week (even saturday and sunday - if computers are working 24/7)
                  // Total divided by the number of weeks. For example, 2 days total over 14 days
                  // gives 1 day per week.
                  Row[iColumn] = (GetDouble(Row["TotalTempsSession"]) / (GetDouble(Row["Intervalle"]) / 7));//7 days calendar of today to start
                  break;
        }
      }

      if(Row[iColumn] is System.DBNull || GetDouble(Row[iColumn]) == 0)
        Row[iDestColumn] = "--:--:--";  //ne pas changer! Hard coded in SQL Queries AND Services. //not INVARIANT render
      else
      {
        // The value is in days. Hours are summed past 24 below, so 1.5 days prints as "36:00:00"
        // instead of "1.12:00:00".
        TimeSpan tSpan = TimeSpan.FromDays(GetDouble(Row[iColumn]));
        // When the span has no days and no milliseconds, TimeSpan.ToString already prints
        // hh:mm:ss.
        if((tSpan.Days == 0) && (tSpan.Milliseconds == 0))
          Row[iDestColumn] = tSpan.ToString();
      
        else
        {
          int totalHours = tSpan.Days * 24 + tSpan.Hours;
          Row[iDestColumn] = string.Format("{0}:{1}:{2}",                                                      //ne pas changer! Hard coded in SQL Queries AND Services. //not INVARIANT render
                        totalHours < 10 ? totalHours == 0 ? "00" : "0" + totalHours.ToString() : totalHours.ToString(),
                        tSpan.Minutes < 10 ? tSpan.Minutes == 0 ? "00" : "0" + tSpan.Minutes.ToString() : tSpan.Minutes.ToString(),
                        tSpan.Seconds < 10 ? tSpan.Seconds == 0 ? "00" : "0" + tSpan.Seconds.ToString() : tSpan.Seconds.ToString());
        }
      }
    }

    private static void TranslateSubstringItem(int iColumn, DataRow Row)
    {
      // The part after the last backslash is kept, because computer names contain no backslash.
      // For example, "DOM\\PC1" becomes "PC1".
      int pos = Row[iColumn].ToString().LastIndexOf("\\"); //not INVARIANT render //pas de \ dans les noms de computeur, alors on le prend en tant que séparateur: 
      if(pos != -1)
      {
        Row[iColumn] = Row[iColumn].ToString().Remove(0, pos+1);
      }
    }

    public static void TranslateDBNull(int iColumn, DataRow Row)
    {
      if(Row[iColumn] is System.DBNull)
        Row[iColumn] = " -- "; //ne pas changer! Hard coded in SQL Queries AND Services. //not INVARIANT render
    }

    public static void TranslateZero(int iColumn, DataRow Row)
    {
      // The cast requires a decimal column, so any other non-null type throws here.
      if(Row[iColumn] is System.DBNull || (decimal)Row[iColumn] == 0)
        Row[iColumn] = " -- "; //ne pas changer! Hard coded in SQL Queries AND Services. //not INVARIANT render
    }    
  }
}
