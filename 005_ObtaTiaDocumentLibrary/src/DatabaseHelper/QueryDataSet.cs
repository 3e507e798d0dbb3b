/*
 * Runs a configured query through an ADO.NET provider factory into a DataSet table named
 * QueryResult, then derives more tables from it. Constructing a QueryDataSet with settings,
 * finishing initialisation, or setting Query, ConnectionString or DatabaseProvider each calls
 * UpdateDataSource. UpdateDataSource clears all tables, fills QueryResult and calls BuildStats.
 * BuildStats may pass the result through a field translation delegate, then builds QueryStats and
 * QueryStats2, either as value counts per domain and group (Repartition) or as numeric histograms
 * per domain plus QueryStats3. Finally it may drop the raw rows or spread one column across
 * several cells per group. The statistics and layout options are read only at that point, so they
 * must be set before the properties that start a refill.
 */
namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    using DevExpress.XtraEditors;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Drawing.Design;


    /// <summary>
    /// Holds the connection settings, the query and the statistics and layout options that the
    /// refill pipeline shares. ToolboxItem(false) keeps this base class out of the designer
    /// toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class QueryDataSetBase : DataSet
    {
        /// <summary>
        /// Points at whichever table currently holds the query rows. The sorting steps replace
        /// QueryResult with a sorted copy and re-point this field.
        /// </summary>
        protected DataTable _QueryTable;
        /// <summary>
        /// QueryStats: one row per distinct value (Repartition) or per non-empty bar (histogram).
        /// </summary>
        private DataTable dtStats;
        /// <summary>
        /// QueryStats2: the top-ten-plus-Other summary (Repartition) or every bar, including empty
        /// ones (histogram).
        /// </summary>
        private DataTable dtStats2;
        protected const string PropertiesGroup = "Query settings";
        protected string m_ConnectionString;
        protected string m_DatabaseProvider;
        /// <summary>
        /// While true, UpdateDataSource returns without touching the tables.
        /// </summary>
        protected bool m_bDisabled;
        /// <summary>
        /// Cells per output row in the column layout; the constructor default of 1 turns the layout
        /// off.
        /// </summary>
        private int m_Columns;
        private Collection<string> m_ColumnGroupFields;
        private string m_ColumnField;
        /// <summary>
        /// Optional delegate that BuildStats runs on QueryResult; null skips translation.
        /// </summary>
        protected FieldTranslator.TranslateFields FieldTranslation;
        private StatisticsType m_StatsType;
        private string m_FieldStat;
        /// <summary>
        /// Name of the helper text column added in histogram mode ("_" + field); distinct from
        /// m_FieldGroupStat.
        /// </summary>
        private string FieldGroupStat;
        /// <summary>
        /// Optional column that subdivides Repartition statistics; it also becomes a column of both
        /// stat tables.
        /// </summary>
        private string m_FieldGroupStat;
        /// <summary>
        /// Name of the helper number column added in histogram mode ("__" + field).
        /// </summary>
        private string FieldStat3;
        /// <summary>
        /// Kept in step with m_FieldGroupStat by the StatGroupField setter; it decides the stat
        /// table shape and the layout of the rows written into them.
        /// </summary>
        private bool m_StatsWithGroup;
        private bool m_StatsOnly;
        protected string m_Query;
        /// <summary>
        /// Process-wide switch: when true, refill errors are rethrown to the caller; when false
        /// they are shown in a message box and swallowed.
        /// </summary>
        public static bool Manual;

        public QueryDataSetBase() : this(false)
        {

        }

        public QueryDataSetBase(bool bDisabled)
        {
            m_Columns = 1;
            m_ColumnGroupFields = new Collection<string>();
            m_bDisabled = bDisabled;

            // While a BeginInit/EndInit pair is open, IsInitialized is false and UpdateDataSource
            // skips. The Initialized event raised by EndInit runs the refill then.
            base.Initialized += new EventHandler(QueryDataSetBase_Initialized);
        }

        /// <summary>
        /// Setting the text refills at once, so the statistics and layout options should already
        /// hold their final values.
        /// </summary>
        [Description(""), Category("Query settings"), Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor)), Localizable(true)]
        public string Query
        {
            get
            {
                return this.m_Query;
            }
            set
            {
                this.m_Query = value;
                this.UpdateDataSource();
            }
        }

        public int Columns
        {
            get
            {
                return this.m_Columns;
            }
            set
            {
                this.m_Columns = value;
            }
        }

        /// <summary>
        /// Fields that identify a group in the column layout. Rows start a new group wherever any
        /// of these fields changes, compared as text ignoring case.
        /// </summary>
        public Collection<string> ColumnGroupFields
        {
            get
            {
                return this.m_ColumnGroupFields;
            }
            set
            {
                this.m_ColumnGroupFields = value;
            }
        }

        /// <summary>
        /// Column whose values are spread across the Columns cells of each output row.
        /// </summary>
        public string ColumnField
        {
            get
            {
                return this.m_ColumnField;
            }
            set
            {
                this.m_ColumnField = value;
            }
        }

        /// <summary>
        /// Closes one domain-and-group run of QueryStats. row is the 1-based count of stat rows so
        /// far, and nMax is the number of query rows in the run. It walks backward while domain and
        /// group match, stores each Count / nMax as Percent, writes the ten largest counts to the
        /// summary, and folds the rest into one Other row. Example: 13 distinct values over 100
        /// rows give ten value rows plus Other holding the sum of the three smallest counts, at
        /// that sum / 100.
        /// </summary>
        private void AddStatRow(string domain, string field, int nMax, int row, DataRowCollection table, DataRowCollection stats)
        {
            // row 0 means no stat row exists yet (empty result), so nothing is written.
            if ((row > table.Count) || (row <= 0))
                return;

            List<ValueStat> list = new System.Collections.Generic.List <QueryDataSetBase.ValueStat> ();
            int index = row - 1;
            DataRow dataRow = table[index];
            while (((index >= 0) && (((string)dataRow["domain_name"]) == domain)) && ((this.GetStatsField(dataRow) == field)))
            {
                // "percent" resolves to the Percent column because DataTable column lookup falls
                // back to ignoring case.
                dataRow["percent"] = ((int)dataRow["Count"]) / (double)nMax;
                list.Add(new ValueStat(dataRow["Value"], (double)dataRow["percent"], (int)dataRow["Count"]));
                // Stops at the first stat row so the index never goes below zero.
                if (index == 0)
                    break;
                dataRow = table[--index];
            }

            // The sort is ascending by count and not stable, so equal counts come out in no fixed
            // order. The loop reads from the end to emit the largest counts first.
            list.Sort();
            int otherCount = 0;
            for (int i = 0; i < list.Count; i++)
            {
                int fromEnd = (list.Count - i) - 1;
                if (i < 10)
                {
                    if (m_StatsWithGroup)
                        stats.Add(new object[] { domain, field, list[fromEnd].Value, list[fromEnd]._Stat, list[fromEnd].Percent });
                    else
                        stats.Add(new object[] { domain, list[fromEnd].Value, list[fromEnd]._Stat, list[fromEnd].Percent });
                }
                else
                {
                    otherCount += list[fromEnd]._Stat;
                }
            }

            if (otherCount > 0)
            {
                if (m_StatsWithGroup)
                    stats.Add(new object[] { domain, field, "Other", otherCount, otherCount / (double)nMax });
                else
                    stats.Add(new object[] { domain, "Other", otherCount, otherCount / (double)nMax });
            }
        }

        /// <summary>
        /// Returns the group key of a query row or stat row: the group column's text, Unknown for a
        /// database null, or "_" when no group is set, so that every row shares one key. Using the
        /// same key for both tables lets AddStatRow's backward walk match the forward scan.
        /// </summary>
        private string GetStatsField(DataRow row)
        {
            if (m_StatsWithGroup)
            {
                if (row[m_FieldGroupStat] is DBNull)
                    return "Unknown";

                return (string)row[m_FieldGroupStat];
            }
            return "_";
        }

        /// <summary>
        /// Counts distinct values of the statistics field per domain and group in one pass over the
        /// sorted result. A new domain, group or value opens a QueryStats row with Count 1, and a
        /// repeat increments that row. A change of domain or group summarises the finished run.
        /// Example: rows (A,x),(A,X),(A,y),(B,x) give A x 2, A y 1 and B x 1; the switch to B
        /// flushes A with 3 rows, giving x at 2/3 and y at 1/3.
        /// </summary>
        private void HandleStat(bool bStatsWithDomain)
        {
            if (String.IsNullOrEmpty(m_FieldGroupStat))
            {
                // The sort needs server_name, and domain_name when domain statistics are on.
                // Sorting by value puts equal values in adjacent rows, which the counting relies
                // on.
                _QueryTable.DefaultView.Sort = string.Format("{0} {1}, server_name", bStatsWithDomain ? "domain_name, " : "", m_FieldStat);
            }
            else
            {
                _QueryTable.DefaultView.Sort = string.Format("{0} {1}, {2}, server_name", bStatsWithDomain ? "domain_name, " : "", m_FieldGroupStat, m_FieldStat);
            }

            // The old table must go first, because ToTable keeps the name QueryResult and a
            // DataSet rejects two tables with the same name.
            Tables.Remove("QueryResult");
            Tables.Add(_QueryTable.DefaultView.ToTable());
            _QueryTable.Dispose();
            _QueryTable = Tables["QueryResult"];

            string previousDomain = string.Empty;
            string previousField = string.Empty;
            string previousValue = string.Empty;

            DataRow lastStatRow = null;

            int rowCount = 0;
            int rowStat = 0;

            foreach (DataRow row in _QueryTable.Rows)
            {
                // Without domain statistics every domain is the empty string, so only group
                // changes split runs.
                string domain = bStatsWithDomain ? (string)row["domain_name"] : "";
                string field = GetStatsField(row);
                string value = row[m_FieldStat].ToString();


                // The non-empty checks skip the flush on the first row, while the previous keys
                // are still empty.
                if (((domain != previousDomain) && !String.IsNullOrEmpty(previousDomain)) ||
                    ((field != previousField) && !String.IsNullOrEmpty(previousField)))
                {
                    AddStatRow(previousDomain, previousField, rowCount, rowStat, dtStats.Rows, dtStats2.Rows);
                    rowCount = 0;
                }

                rowCount++;

                // With ignoreCase set, values that differ only in letter case merge into the first
                // spelling seen.
                if ((domain != previousDomain) || (field != previousField) || (String.Compare(value, previousValue, true) != 0))
                {
                    previousDomain = domain;
                    previousField = field;
                    previousValue = value;
                    if (m_StatsWithGroup)
                        lastStatRow = dtStats.Rows.Add(new object[] { previousDomain, previousField, previousValue, 1 });
                    else
                        lastStatRow = dtStats.Rows.Add(new object[] { previousDomain, previousValue, 1 });

                    rowStat++;
                }
                else if (lastStatRow != null)
                    lastStatRow["Count"] = ((int)lastStatRow["Count"]) + 1;
            }

            // Flushes the last run, which no change of key closes. On an empty result rowStat is 0
            // and AddStatRow returns at once.
            this.AddStatRow(previousDomain, previousField, rowCount, rowStat, dtStats.Rows, dtStats2.Rows);
        }

        /// <summary>
        /// Picks a bar width and rounded bounds for a histogram. The width starts at the power of
        /// ten one below the range's magnitude, so the range spans 10 to 99 such units, and is then
        /// widened by 2 or 5 to limit the bar count. Example: min 3 and max 487 give a range of
        /// 484, power 10, 48 steps, width 20, bounds 0 and 500, and 25 bars. Equal values use the
        /// largest power of ten not above max (7 gives bounds 7 and 8), or 1 when that value is 0
        /// or negative.
        /// </summary>
        private void GetBoundaries(double minValue, double maxValue, out double newMinValue, out double newMaxValue, out int nBars, out double modulo)
        {
            int exponent = 0;
            double power = 0.0;
            int steps = 0;
            if (maxValue != minValue)
            {
                exponent = ((int)Math.Floor(Math.Log10(maxValue - minValue))) - 1;
                power = Math.Pow(10.0, exponent);
                steps = (int)Math.Floor((maxValue - minValue) / power);
                if (steps > 50)
                    modulo = power * 5.0;
                else if (steps > 20)
                    modulo = power * 2.0;
                else
                    modulo = power;
            }
            else if (maxValue > 0.0)
            {
                modulo = Math.Pow(10.0, (int)Math.Floor(Math.Log10(maxValue)));
            }
            else
            {
                modulo = 1.0;
            }
            newMinValue = Math.Floor(minValue / modulo) * modulo;
            // The upper bound is one width above floor(max / width), so the maximum falls strictly
            // inside the last bar, which is open on the right.
            newMaxValue = (Math.Floor(maxValue / modulo) + 1.0) * modulo;
            nBars = (int)Math.Round((newMaxValue - newMinValue) / modulo);


        }

        /// <summary>
        /// Builds the histogram for query rows nMinRow..nMaxRow of one domain. Each row gets its
        /// bar label in the helper text column and the bar's lower bound in the helper number
        /// column. Each bar adds its domain, label, count and share of the block to QueryStats2,
        /// and to QueryStats only when the bar has rows. Example: with bounds 0 to 500 and width
        /// 20, the value 37 lands in bar 1, labelled [20, 40[.
        /// </summary>
        private void ProcessNumberStat(string domain, int nMinRow, int nMaxRow, double min, double max)
        {
            double low;
            double high;
            double step;
            int nBars;
            this.GetBoundaries(min, max, out low, out high, out nBars, out step);
            int[] barCounts = new int[nBars];
            for (int i = nMinRow; i <= nMaxRow; i++)
            {
                double dValue = this.ParseDouble(_QueryTable.Rows[i][this.m_FieldStat]);
                int index = (int)Math.Floor((dValue - low) / step);
                barCounts[index]++;
                _QueryTable.Rows[i][this.FieldGroupStat] = string.Format ("[{0}, {1}[",( (index * step) + low), ((index + 1) * step) + low); 
                _QueryTable.Rows[i][this.FieldStat3] = (index * step) + low;
            }

            for (int j = 0; j < barCounts.Length; j++)
            {
                string label = string.Format("[{0}, {1}[", (j * step) + low, ((j + 1) * step) + low);
                object[] values = new object[] { domain, label, barCounts[j], barCounts[j] / ((double)(nMaxRow - nMinRow + 1)) };

                dtStats2.Rows.Add(values);
                if (barCounts[j] > 0)
                    dtStats.Rows.Add(values);
            }
        }

        /// <summary>
        /// Accepts only boxed double and int. Any other type, including decimal, long and DBNull,
        /// counts as 0; min and max are read the same way, so 0 still falls within the bars.
        /// </summary>
        private double ParseDouble(object value)
        {
            if (value is double)
            {
                return (double)value;
            }
            if (value is int)
            {
                return (int)value;
            }
            return 0.0;
        }

        /// <summary>
        /// Scans the result in its existing order, splits it into runs of equal domain_name, and
        /// tracks each run's min and max before calling ProcessNumberStat. No sort happens here, so
        /// a domain that appears in two separate runs gets two sets of bars. An empty result adds
        /// neither helper columns nor bars.
        /// </summary>
        private void HandleNumberStat()
        {
            if (_QueryTable.Rows.Count != 0)
            {
                // If the result already has a column with either helper name, Columns.Add throws.
                this.FieldGroupStat = "_" + this.m_FieldStat;
                this.FieldStat3 = "_" + this.FieldGroupStat;
                _QueryTable.Columns.Add(this.FieldGroupStat, typeof(string));
                _QueryTable.Columns.Add(this.FieldStat3, typeof (double));
                string domain = (string)_QueryTable.Rows[0]["domain_name"];
                double min = this.ParseDouble(_QueryTable.Rows[0][this.m_FieldStat]);
                double max = min;
                int nMinRow = 0;
                int nMaxRow = 0;
                for (int i = 0; i < _QueryTable.Rows.Count; i++)
                {
                    string rowDomain = (string)_QueryTable.Rows[i]["domain_name"];
                    if (rowDomain != domain)
                    {
                        this.ProcessNumberStat(domain, nMinRow, nMaxRow, min, max);
                        domain = rowDomain;
                        nMinRow = i;
                        // min and max restart from the new domain's first row, so each domain gets
                        // its own bounds.
                        min = this.ParseDouble(_QueryTable.Rows[i][this.m_FieldStat]);
                        max = min;
                    }
                    double d = this.ParseDouble(_QueryTable.Rows[i][this.m_FieldStat]);
                    if (d > max)
                    {
                        max = d;
                    }
                    if (d < min)
                    {
                        min = d;
                    }
                    nMaxRow = i;
                }
                this.ProcessNumberStat(domain, nMinRow, nMaxRow, min, max);
            }
        }

        /// <summary>
        /// Lays out the group run [nMin, nMax) across output rows of m_Columns cells. Every
        /// m_Columns-th value opens a new row, which carries the group values taken from the run's
        /// first row. row counts the output rows so far and is passed by ref so the next group
        /// continues after them. Example: Columns 3 and values a to g give rows a b c, d e f, and g
        /// followed by two empty cells.
        /// </summary>
        private void ProcessColumns(DataTable dtColumns, ref int row, int nMin, int nMax)
        {
            if (_QueryTable.Rows.Count > nMin)
            {
                object[] values = new object[m_ColumnGroupFields.Count];
                for (int i = 0; i < m_ColumnGroupFields.Count; i++)
                    values[i] = _QueryTable.Rows[nMin][m_ColumnGroupFields[i]];

                for (int j = nMin; j < nMax; j++)
                {
                    int col = (j - nMin) % m_Columns;
                    if (col == 0)
                    {
                        object[] rowValues = new object[dtColumns.Columns.Count];
                        for (int j2 = 0; j2 < m_ColumnGroupFields.Count; j2++)
                            rowValues[j2] = values[j2];
                        rowValues[m_ColumnGroupFields.Count] = _QueryTable.Rows[j][m_ColumnField];
                        for (int j2 = m_ColumnGroupFields.Count + 1; j2 < m_ColumnGroupFields.Count + m_Columns; j2++)
                            rowValues[j2] = string.Empty;
                        dtColumns.Rows.Add(rowValues);

                        row++;
                    }
                    else
                    {
                        // row - 1 is the output row opened by this run's last col 0 value; col is
                        // the offset into its value cells.
                        dtColumns.Rows[row - 1][m_ColumnGroupFields.Count + col] = _QueryTable.Rows[j][m_ColumnField];
                    }


                }
            }
        }

        /// <summary>
        /// Replaces QueryResult with a layout table. The group fields keep their source types and
        /// are followed by Columns string cells, named after the column field with 0, 1 and so on
        /// appended. Sorting by the group fields and then the column field makes each group's
        /// values contiguous and ordered. Each run is then handed to ProcessColumns, and with no
        /// group fields all rows form one run.
        /// </summary>
        public void BuildColumnsTable()
        {

            _QueryTable = Tables["QueryResult"];
            MergeableString strAllMerge = new MergeableString();
            foreach (string item in m_ColumnGroupFields)
                strAllMerge.MergeWithComa(item);

            strAllMerge.MergeWithComa(m_ColumnField);
            this._QueryTable.DefaultView.Sort = (string)strAllMerge;

            // As in HandleStat, the old table is removed before its sorted copy, which has the
            // same name, is added.
            Tables.Remove("QueryResult");
            Tables.Add(_QueryTable.DefaultView.ToTable());
            _QueryTable.Dispose();
            _QueryTable = Tables["QueryResult"];

            DataTable dtColumns = new DataTable("QueryResult");
            foreach (string item in m_ColumnGroupFields)
                dtColumns.Columns.Add(item, _QueryTable.Columns[item].DataType);

            for (int i = 0; i < m_Columns; i++)
                dtColumns.Columns.Add(m_ColumnField + i.ToString(), typeof(string));

            int nRow = 0;
            int nMin = 0;
            int nMax = 0;
            for (int row = 0; row < _QueryTable.Rows.Count; row++)
            {
                bool bNewGroup = false;
                if (row > 0)
                {
                    foreach (string item in m_ColumnGroupFields)
                    {
                        // Values are compared as text ignoring case, so values that differ only in
                        // case stay in one group; the first differing field ends the check.
                        bNewGroup = String.Compare(_QueryTable.Rows[row][item].ToString(), _QueryTable.Rows[row - 1][item].ToString(), true) != 0;
                        if (bNewGroup)
                            break;
                    }
                }
                
                if (bNewGroup)
                {
                    ProcessColumns(dtColumns, ref nRow, nMin, row);
                    nMin = row;
                }
            }

            // Flushes the last group; ProcessColumns does nothing when the result is empty.
            ProcessColumns(dtColumns, ref nRow, nMin, _QueryTable.Rows.Count);
            
            // The layout table reuses the name QueryResult, so readers of the result get the
            // layout in its place.
            this.Tables.Remove("QueryResult");
            this.Tables.Add(dtColumns);
        }

        /// <summary>
        /// Both stat tables share this shape. The group column appears only when StatGroupField is
        /// set, between domain_name and Value, matching the order of the object arrays written by
        /// HandleStat and AddStatRow.
        /// </summary>
        private DataTable BuildStatTable(string tableName)
        {
            DataTable table = new DataTable(tableName);
            table.Columns.Add("domain_name", typeof(string));
            if (m_StatsWithGroup)
            {
                table.Columns.Add(m_FieldGroupStat, typeof(string));
            }
            table.Columns.Add("Value", typeof(string));
            table.Columns.Add("Count", typeof(int));
            table.Columns.Add("Percent", typeof(double));

            return table;
        }

        /// <summary>
        /// Does nothing while disabled, during initialisation, or while the connection string,
        /// provider or query is empty. Otherwise it opens a connection from the provider's factory,
        /// clears every table (earlier statistics included), fills QueryResult and rebuilds the
        /// statistics. The using blocks dispose the adapter, command and connection before
        /// BuildStats runs.
        /// </summary>
        protected void UpdateDataSource()
        {
            if ((!IsInitialized) || m_bDisabled || String.IsNullOrEmpty(m_ConnectionString) || String.IsNullOrEmpty(m_DatabaseProvider) || String.IsNullOrEmpty(m_Query))
                return;

            try
            {
                // GetFactory looks up a registered provider by its invariant name and throws when
                // none matches; that error reaches the same catch as query errors.
                DbProviderFactory factory = DbProviderFactories.GetFactory(m_DatabaseProvider);
                using (DbConnection con = factory.CreateConnection())
                {
                    con.ConnectionString = m_ConnectionString;
                    con.Open();

                    using (DbCommand command = con.CreateCommand())
                    {
                        command.CommandText = m_Query;
                        QueryHelper.SetCommandTimeOut(command);
                        using (DbDataAdapter adapter = factory.CreateDataAdapter())
                        {
                            adapter.SelectCommand = command;
                            // The handler stays attached only for this Fill.
                            adapter.FillError += new FillErrorEventHandler(DocumentLibraryFilterHelperExtensions_FillError);
                            Tables.Clear();
                            adapter.Fill(this, "QueryResult");
                            adapter.FillError -= new FillErrorEventHandler(DocumentLibraryFilterHelperExtensions_FillError);
                        }
                    }
                }
                this.BuildStats();
            }
            catch (Exception ex)
            {
                // When Manual is false the error is shown and swallowed, and the set keeps
                // whatever tables existed when the failure happened.
                if (!Manual)
                    XtraMessageBox.Show(string.Format("{0} {1}", Properties.Resources.UpdateQueryDataSetError, ex.Message));
                else throw;
            }
        }

        /// <summary>
        /// On a fill error before QueryResult exists, adds an empty QueryResult and lets the fill
        /// continue. Once the table exists, Continue stays false and the adapter throws into
        /// UpdateDataSource's catch.
        /// </summary>
        void DocumentLibraryFilterHelperExtensions_FillError(object sender, FillErrorEventArgs e)
        {
            if (Tables["QueryResult"] == null)
            {
                Tables.Add(new DataTable("QueryResult"));
                e.Continue = true;
            }
        }

        /// <summary>
        /// Repartition, the default as the first member, counts distinct values. Any other value,
        /// None included, takes the histogram path whenever FieldStat is set.
        /// </summary>
        public enum StatisticsType { Repartition, Distribution, None };

        /// <summary>
        /// Entry point used after each fill, with translation and per-domain statistics both on.
        /// </summary>
        public void BuildStats()
        {
            BuildStats(true, true);
        }

        /// <summary>
        /// Expects tables as left by a fresh fill; stat tables that are already present would clash
        /// with the ones added here. Translation runs before any sort or count. StatsOnly drops the
        /// raw result only after the statistics have read it, which also skips the column layout.
        /// The layout is built before the stat tables are added.
        /// </summary>
        public void BuildStats(bool bFieldTranslation, bool bStatsWithDomain)
        {
            this._QueryTable = Tables["QueryResult"];
            // Starts as an empty table and is added at the end in every case; only the histogram
            // path replaces it with QueryStats3.
            DataTable dtStat3 = new DataTable();

            if (this.FieldTranslation != null)
            {
                if (bFieldTranslation)
                    this.FieldTranslation(this._QueryTable);
            }

            if (!string.IsNullOrEmpty(m_FieldStat))
            {
                this.dtStats = this.BuildStatTable("QueryStats");
                this.dtStats2 = this.BuildStatTable ("QueryStats2");


                if (this.m_StatsType == StatisticsType.Repartition)
                {
                    this.HandleStat(bStatsWithDomain);
                }
                else
                {
                    this.HandleNumberStat();

                    // QueryStats3 keeps, for each query row, only domain_name and the statistics
                    // value, renamed to Value. The copy also carries the helper columns, which the
                    // loop removes.
                    dtStat3 = this._QueryTable.Copy();
                    // Enumerates the source's columns, so removing columns from the copy leaves
                    // the enumeration undisturbed.
                    foreach (DataColumn col in this._QueryTable.Columns)
                    {
                        if ((!col.ColumnName.Equals("domain_name")) &&
                            (!col.ColumnName.Equals(m_FieldStat)))
                            dtStat3.Columns.Remove(col.ColumnName);
                    }
                    dtStat3.Columns[m_FieldStat].ColumnName = "Value";

                    dtStat3.TableName = "QueryStats3";

                }

                // The raw result is dropped when only statistics are wanted; the columns layout
                // below is then skipped.
                if (m_StatsOnly)
                    Tables.Remove("QueryResult");
            }

            // Needs Columns above 1, a column field, QueryResult still present and at least one
            // row.
            if (m_Columns > 1 && !string.IsNullOrEmpty(m_ColumnField) && Tables.Contains("QueryResult") && _QueryTable.Rows.Count > 0)
            {
                this.BuildColumnsTable();
            }

            if (!string.IsNullOrEmpty(m_FieldStat))
                {
                Tables.Add(dtStats);
                Tables.Add(dtStats2);
            }

            if(dtStat3 != null)
                Tables.Add(dtStat3);
        }

        /// <summary>
        /// Stops later refills but leaves the current tables and settings as they are.
        /// </summary>
        public void Disable()
        {
            m_bDisabled = true;
        }

        /// <summary>
        /// Also clears the provider, connection string and query, so nothing refills until all
        /// three are set again.
        /// </summary>
        public void Enable()
        {
            m_bDisabled = false;
            m_DatabaseProvider = "";
            m_ConnectionString = "";
            m_Query = "";
        }

        public StatisticsType StatsType
        {
            get
            {
                return this.m_StatsType;
            }
            set
            {
                this.m_StatsType = value;
            }
        }

        [Description(""), Category("Query settings")]
        public string FieldStat
        {
            get
            {
                return this.m_FieldStat;
            }
            set
            {
                this.m_FieldStat = value;
            }
        }

        /// <summary>
        /// Setting it also switches grouped statistics on or off, which changes the stat table
        /// columns on the next refill.
        /// </summary>
        public string StatGroupField
        {
            get
            {
                return this.m_FieldGroupStat;
            }
            set
            {
                this.m_FieldGroupStat = value;
                this.m_StatsWithGroup = !string.IsNullOrEmpty(this.m_FieldGroupStat);
            }
        }

        /// <summary>
        /// Turning it on also drops the current QueryResult when at least two tables exist; any
        /// exception from Remove is ignored. Turning it off brings no rows back until the next
        /// refill.
        /// </summary>
        [Description(""), Category("Query settings")]
        public bool StatsOnly
        {
            get
            {
                return this.m_StatsOnly;
            }
            set
            {
                if (this.m_StatsOnly != value)
                {
                    this.m_StatsOnly = value;
                    if (this.m_StatsOnly && (Tables.Count >= 2))
                    {
                        try
                        {
                            Tables.Remove("QueryResult");
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        void QueryDataSetBase_Initialized(object sender, EventArgs e)
        {
            UpdateDataSource();
        }


        /// <summary>
        /// Detaches the Initialized handler so a disposed set no longer refills.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                base.Initialized -= new EventHandler(QueryDataSetBase_Initialized);
            }
        }

        /// <summary>
        /// Carries one value with its share and count from AddStatRow's backward walk into its
        /// sort; ordering compares only the count.
        /// </summary>
        public class ValueStat : IComparable<ValueStat>
        {
            public string DomainName;

            public object Value;

            public double Percent;

            public int _Stat;

            public ValueStat(object value, double percent, int stat)
            {
                this.Value = value;
                this.Percent = percent;
                this._Stat = stat;
            }

            public int CompareTo(ValueStat other)
            {
                return this._Stat.CompareTo(other._Stat);
            }
        }

    }

    /// <summary>
    /// Adds constructors that set the connection, provider and query and refill at once, plus
    /// connection properties that refill on change. Statistics options set after construction take
    /// effect only on a later refill.
    /// </summary>
    public class QueryDataSet : QueryDataSetBase
    {
        public QueryDataSet()
        {
        }

        public QueryDataSet(string connectionString, string databaseProvider, string query) : this(null, connectionString, databaseProvider, query)
        {
        }

        public QueryDataSet(FieldTranslator.TranslateFields fieldTranslation, string connectionString, string databaseProvider, string query)
        {
            m_ConnectionString = connectionString;
            m_DatabaseProvider = databaseProvider;
            m_Query = query;
            this.FieldTranslation = fieldTranslation;
            this.UpdateDataSource();
        }

        public QueryDataSet(DatabaseConnectionSettings cnxSettings, string query) : this(null, cnxSettings, query)
        {
        }

        /// <summary>
        /// cnxSettings must not be null; its connection string and provider are read once here.
        /// </summary>
        public QueryDataSet(FieldTranslator.TranslateFields fieldTranslation, DatabaseConnectionSettings cnxSettings, string query)
        {
            m_ConnectionString = cnxSettings.ConnectionString;
            m_DatabaseProvider = cnxSettings.DatabaseProvider;
            m_Query = query;
            this.FieldTranslation = fieldTranslation;
            this.UpdateDataSource();
        }

        /// <summary>
        /// Each assignment attempts a refill, so setting the connection string and then the
        /// provider can run the query twice.
        /// </summary>
        [Description(""), Category("Query settings")]
        public virtual string ConnectionString
        {
            get
            {
                return this.m_ConnectionString;
            }
            set
            {
                this.m_ConnectionString = value;
                this.UpdateDataSource();
            }
        }

        [Description(""), Category("Query settings")]
        public virtual string DatabaseProvider
        {
            get
            {
                return this.m_DatabaseProvider;
            }
            set
            {
                this.m_DatabaseProvider = value;
                this.UpdateDataSource();
            }
        }

    }

 
}
