// Stands in for the Microsoft.Reporting.WinForms report viewer, which is not served here. It has no
// report layout engine: the viewer shows the data of its first data source as a table, and printing,
// print preview and LocalReport.Render hand that same data on as plain tab-separated text.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode
    {
        Local
    }

    public class Warning
    {
    }

    public class ReportDataSource
    {
        public string Name { get; set; }

        /// <summary>
        /// A DataTable, a BindingSource or any other list a grid can show.
        /// </summary>
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class LocalReport
    {
        private ReportDataSourceCollection dataSources = new ReportDataSourceCollection();

        public string ReportEmbeddedResource { get; set; }

        public string ReportPath { get; set; }

        public ReportDataSourceCollection DataSources
        {
            get { return dataSources; }
        }

        /// <summary>
        /// The data shown: the value of the first data source, or null.
        /// </summary>
        internal object Data
        {
            get { return dataSources.Count > 0 ? dataSources[0].Value : null; }
        }

        /// <summary>
        /// The data as tab-separated text, a header line of column names first.
        /// </summary>
        internal string GetText()
        {
            StringBuilder text = new StringBuilder();
            if (Data == null)
                return string.Empty;
            IList rows = ListBindingHelper.GetList(Data) as IList;
            PropertyDescriptorCollection columns = ListBindingHelper.GetListItemProperties(Data);
            for (int c = 0; c < columns.Count; c++)
                text.Append(c > 0 ? "\t" : "").Append(columns[c].DisplayName);
            text.AppendLine();
            if (rows != null)
            {
                foreach (object row in rows)
                {
                    for (int c = 0; c < columns.Count; c++)
                        text.Append(c > 0 ? "\t" : "").Append(Convert.ToString(columns[c].GetValue(row)));
                    text.AppendLine();
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Gives the data as UTF-8 tab-separated text, whatever the format asked for.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            mimeType = "text/plain";
            encoding = "utf-8";
            fileNameExtension = "txt";
            streams = new string[0];
            warnings = new Warning[0];
            return Encoding.UTF8.GetBytes(GetText());
        }
    }

    public class ReportViewer : UserControl
    {
        private LocalReport localReport = new LocalReport();
        private ToolStrip menuStrip = new ToolStrip();
        private DataGridView grid = new DataGridView();
        private PrintDocument document = new PrintDocument();
        private string[] printLines;
        private int nextPrintLine;

        public ReportViewer()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            menuStrip.Name = "menuStrip";
            ToolStripButton print = new ToolStripButton("Print");
            print.Name = "Print";
            print.Click += delegate { PrintDialog(); };
            ToolStripButton preview = new ToolStripButton("Print Preview");
            preview.Name = "Print Preview";
            preview.Click += delegate { PrintPreviewDialog(); };
            menuStrip.Items.Add(print);
            menuStrip.Items.Add(preview);
            Controls.Add(grid);
            Controls.Add(menuStrip);
            document.BeginPrint += OnBeginPrint;
            document.PrintPage += OnPrintPage;
            ProcessingMode = ProcessingMode.Local;
        }

        public ProcessingMode ProcessingMode { get; set; }

        public bool ShowDocumentMapButton { get; set; }

        public LocalReport LocalReport
        {
            get { return localReport; }
        }

        /// <summary>
        /// Drops the report and its data sources.
        /// </summary>
        public void Reset()
        {
            localReport = new LocalReport();
            grid.DataSource = null;
            ProcessingMode = ProcessingMode.Local;
        }

        /// <summary>
        /// Shows the current data of the report's first data source.
        /// </summary>
        public void RefreshReport()
        {
            grid.DataSource = localReport.Data;
            grid.AutoResizeColumns();
        }

        public DialogResult PrintDialog()
        {
            PrintDialog dialog = new PrintDialog();
            dialog.Document = document;
            DialogResult result = dialog.ShowDialog(this);
            if (result == DialogResult.OK)
                document.Print();
            return result;
        }

        public DialogResult PageSetupDialog()
        {
            PageSetupDialog dialog = new PageSetupDialog();
            dialog.Document = document;
            return dialog.ShowDialog(this);
        }

        private void PrintPreviewDialog()
        {
            PrintPreviewDialog dialog = new PrintPreviewDialog();
            dialog.Document = document;
            dialog.ShowDialog(this);
        }

        private void OnBeginPrint(object sender, PrintEventArgs e)
        {
            printLines = localReport.GetText().Replace("\t", "    ").Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            nextPrintLine = 0;
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            float y = e.MarginBounds.Top;
            float lineHeight = Font.GetHeight(e.Graphics);
            while (nextPrintLine < printLines.Length && y + lineHeight <= e.MarginBounds.Bottom)
            {
                e.Graphics.DrawString(printLines[nextPrintLine], Font, Brushes.Black, e.MarginBounds.Left, y);
                nextPrintLine++;
                y += lineHeight;
            }
            e.HasMorePages = nextPrintLine < printLines.Length;
        }
    }
}
