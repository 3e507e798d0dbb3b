using System;
using System.Data;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public class FieldTranslator
    {
        public delegate void TranslateFields(DataTable QueryResult);
        public delegate void TranslateOneField(DataTable QueryResult, int iColumn, string ColumnName);
        public delegate void TranslateFieldValue(int iColumn, DataRow Row);
        public delegate void TranslateFieldValueToNew(int iColumn, DataRow Row, int iDestColumn);

        /// <summary>
        /// Translate en place une colonne d'un DataTable le résultat d'une requête
        /// </summary>
        /// <param name="QueryResult">Le résultat d'une requête</param>
        /// <param name="iColumn">La colonne à traduire</param>
        /// <param name="valueTranslator">La fonction de traduction</param>
        public static void TranslateField(DataTable QueryResult, int iColumn,
            TranslateFieldValue valueTranslator)
        {
            // Rows are changed in place; the translator decides what to write.
            foreach (DataRow row in QueryResult.Rows)
            {
                // Any failure on one row is swallowed so the remaining rows are still translated;
                // that row keeps its old value.
                try
                {
                    valueTranslator(iColumn, row);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Crée une nouvelle colonne d'un DataTable le résultat d'une requête
        /// </summary>
        /// <param name="QueryResult">Le résultat d'une requête</param>
        /// <param name="iColumn">La colonne à traduire</param>
        /// <param name="valueTranslator">La fonction de traduction</param>
        /// <param name="NewFieldName">Le nom de la nouvelle colonne (de type string)</param>
        public static void TranslateField(DataTable QueryResult, int iColumn,
            TranslateFieldValueToNew valueTranslator, String NewFieldName)
        {
            TranslateField(QueryResult, iColumn, valueTranslator, NewFieldName, typeof(string));
        }

        /// <summary>
        /// Crée une nouvelle colonne d'un DataTable le résultat d'une requête
        /// </summary>
        /// <param name="QueryResult">Le résultat d'une requête</param>
        /// <param name="iColumn">La colonne à traduire</param>
        /// <param name="valueTranslator">La fonction de traduction</param>
        /// <param name="NewFieldName">Le nom de la nouvelle colonne</param>
        /// <param name="type">Le type de la nouvelle colonne</param>
        public static void TranslateField(DataTable QueryResult, int iColumn,
                TranslateFieldValueToNew valueTranslator, String NewFieldName, Type type)
        {
            // Adding throws if NewFieldName already exists, before any row is touched.
            DataColumn dataColumn = QueryResult.Columns.Add(NewFieldName, type);
            // The ordinal of the new column is passed to the translator so it can write by index.
            int iDestColumn = dataColumn.Ordinal;
            foreach (DataRow row in QueryResult.Rows)
            {
                try
                {
                    // A failing row leaves its new cell at the column default, normally DBNull.
                    valueTranslator(iColumn, row, iDestColumn);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Crée une nouvelle colonne d'un DataTable le résultat d'une requête,
        /// la valeur de la nouvelle colonne est traduite à partir d'un tableau de chaines de caractères
        /// </summary>
        /// <param name="QueryResult">Le résultat d'une requête</param>
        /// <param name="iColumn">La colonne à traduire</param>
        /// <param name="NewFieldName">Le nom de la nouvelle colonne (de type string)</param>
        /// <param name="TranslateTab">Le tableau de correspondance</param>
        public static void TranslateField(DataTable QueryResult, int iColumn, String NewFieldName,
            string[] TranslateTab)
        {
            DataColumn dataColumn = QueryResult.Columns.Add(NewFieldName, typeof(string));
            int iDestColumn = dataColumn.Ordinal;
            foreach (DataRow row in QueryResult.Rows)
            {
                try
                {
                    // Null source values leave the new cell DBNull.
                    if (row[iColumn] is System.DBNull)
                        continue;
                    // Values that cannot convert to an int throw and are swallowed, leaving the
                    // cell empty.
                    int Index = Convert.ToInt32(row[iColumn]);
                    // Out-of-range codes are skipped, e.g. code 5 with a 3-entry table leaves the
                    // cell DBNull.
                    if (Index > TranslateTab.GetUpperBound(0) || Index < TranslateTab.GetLowerBound(0))
                        continue;
                    string Result = TranslateTab[Index];
                    // An empty table entry means no translation, so the cell stays DBNull rather
                    // than holding an empty string.
                    if (Result != "")
                        row[iDestColumn] = Result;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Crée une nouvelle colonne d'un DataTable le résultat d'une requête,
        /// la valeur de la nouvelle colonne est traduite à partir d'un tableau d'entiers
        /// </summary>
        /// <param name="QueryResult">Le résultat d'une requête</param>
        /// <param name="iColumn">La colonne à traduire</param>
        /// <param name="NewFieldName">Le nom de la nouvelle colonne (de type string)</param>
        /// <param name="TranslateTab">Le tableau de correspondance</param>
        public static void TranslateField(DataTable QueryResult, int iColumn, String NewFieldName, Int32[] TranslateTab)
        {
            // This overload maps codes to integers, so the new column is Int32 rather than string.
            DataColumn dataColumn = QueryResult.Columns.Add(NewFieldName, typeof(Int32));
            int iDestColumn = dataColumn.Ordinal;
            foreach (DataRow row in QueryResult.Rows)
            {
                try
                {
                    if (row[iColumn] is System.DBNull)
                        continue;
                    int Index = Convert.ToInt32(row[iColumn]);
                    if (Index > TranslateTab.GetUpperBound(0) || Index < TranslateTab.GetLowerBound(0))
                        continue;
                    row[iDestColumn] = TranslateTab[Index];
                }
                catch
                {
                }
            }
        }


        public static void TranslateFieldsBase(DataTable QueryResult, TranslateOneField singleFieldTranslator)
        {
            // Called once per column in ordinal order, with the column name for convenience.
            for (int iColumn = 0; iColumn < QueryResult.Columns.Count; iColumn++)
            {
                singleFieldTranslator(QueryResult, iColumn, QueryResult.Columns[iColumn].ColumnName);
            }
        }
    }
}
