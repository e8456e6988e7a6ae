/*
 * Exports tabular data to a text file chosen through a save dialog. The suggested file name is the
 * logged-in user name, an underscore and the given name. Both overloads build a header line and
 * then one line per DataRow, with a tab after every value and CRLF after every line. The whole
 * string is written as UTF-16 through Encoding.Unicode. The first overload takes its header from
 * the grid's columns and its data from the bound DataTable, while the second selects columns by
 * the keys of a GridProperties dictionary. Any exception is written to AppLogs.Logs and not passed
 * on.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System;
using System.Windows.Forms;


namespace MeltaLor
{
    public class ExportToXLProcess
    {
        /// <summary>
        /// Export the data in the dataGridview to Excel
        /// </summary>
        /// <param name="dv">The Datagridview</param>
        public static void ExportToXl(DataGridView dv, string name)
        {
            try
            {
                #region toXl
                // The grid must be bound directly to a DataTable. Any other DataSource makes this
                // cast throw, and the outer catch logs it.
                var dt = (DataTable)dv.DataSource;
                var sfd = new SaveFileDialog()
                {
                    RestoreDirectory = true,
                    AddExtension = true,
                    Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"
                };
                sfd.FileName = Core.LoginManager.UserName + "_" + name;
                string outputFile = sfd.FileName;
                // Cancelling the dialog ends the export without writing anything.
                if (sfd.ShowDialog() != DialogResult.OK) return;
                if (string.IsNullOrEmpty(outputFile)) return;

                #region UseThisFilename
                // Replaces the suggested name with the path the user actually chose.
                outputFile = sfd.FileName;
                #endregion

                var sb = new StringBuilder();
                string colHeader = "";
                // Holds the DataPropertyName of each skipped grid column, so the row loop can
                // match it against DataTable column names regardless of case.
                var skippedColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (DataGridViewColumn row in dv.Columns)
                {

                    // Columns whose header text is "select", in any case, are left out of the
                    // header line and their bound data is left out of the rows.
                    if (row.HeaderText.ToLower() == "select")
                    {
                        if (!string.IsNullOrEmpty(row.DataPropertyName)) skippedColumns.Add(row.DataPropertyName);
                        continue;
                    }
                    colHeader += row.HeaderText + "\t";
                }

                // Values follow the DataTable's own column order, not the grid's column order, and
                // only names in skippedColumns are dropped.
                foreach (DataRow dr in dt.Rows)
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (skippedColumns.Contains(dc.ColumnName)) continue;
                        string val = dr[dc.ColumnName].ToString();
                        sb.Append(val + "\t");
                    }
                    sb.Append("\r\n");
                }

                try
                {

                    string s = colHeader + "\r\n" + sb.ToString();
                    // FileMode.Create overwrites an existing file with the same path.
                    FileStream fs = new FileStream(outputFile, FileMode.Create, FileAccess.ReadWrite);
                    using (StreamWriter writer = new StreamWriter(fs, Encoding.Unicode))
                    {  //File to write to
                        writer.Write(s); //output each line
                    }

                    fs.Dispose();
                    fs.Close();

                }
                catch (Exception ex)
                {
                    // A failure while writing is logged here without the "ExportToXL" tag that the
                    // outer catch adds.
                    AppLogs.Logs.Write(ex);
                }
                #endregion
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "ExportToXL");
            }
        }

        /// <summary>
        /// Works on a DataTable with no grid. A column is exported only if its ColumnName is a key
        /// of storeditems, and the header uses each column's Caption. The values stored in
        /// storeditems are never read.
        /// </summary>
        internal static void ExportToXl(DataTable datasource, string name, Dictionary<string, GridProperties> storeditems)
        {
            try
            {
                #region toXl
                var dt = datasource;
                var sfd = new SaveFileDialog()
                {
                    RestoreDirectory = true,
                    AddExtension = true,
                    Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"
                };
                sfd.FileName = Core.LoginManager.UserName + "_" + name;
                string outputFile = sfd.FileName;
                if (sfd.ShowDialog() != DialogResult.OK) return;
                if (string.IsNullOrEmpty(outputFile)) return;

                #region UseThisFilename
                outputFile = sfd.FileName;
                #endregion

                var sb = new StringBuilder();
                string colHeader = "";
                foreach (DataColumn row in dt.Columns)
                {
                    if (row.ColumnName.ToLower() == "select") continue;
                    if (!storeditems.ContainsKey(row.ColumnName)) continue;
                    colHeader += row.Caption + "\t";
                }

                foreach (DataRow dr in dt.Rows)
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        // ContainsKey uses the dictionary's own comparer, which is case-sensitive
                        // for string keys unless the caller built it with another one.
                        if (!storeditems.ContainsKey(dc.ColumnName)) continue;
                        string val = dr[dc.ColumnName].ToString();
                        sb.Append(val + "\t");
                    }
                    sb.Append("\r\n");
                }

                try
                {

                    string s = colHeader + "\r\n" + sb.ToString();
                    FileStream fs = new FileStream(outputFile, FileMode.Create, FileAccess.ReadWrite);
                    using (StreamWriter writer = new StreamWriter(fs, Encoding.Unicode))
                    {  //File to write to
                        writer.Write(s); //output each line
                    }

                    fs.Dispose();
                    fs.Close();

                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex);
                }
                #endregion
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "ExportToXL");
            }
        }
    }
}
