using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using TaskTracker.Reports;

namespace App
{
    internal static class ReportHelper
    {
        /// <summary>The Label of the text runs the per-task reports patch.</summary>
        public const string DefaultReportDataSetName = "ProjectDataSet";

        /// <summary>
        /// Find the xml fragments within the <paramref name="ReportDoc"/> to 
        /// update.
        /// </summary>
        /// <param name="ReportDoc">The Source Report Document</param>
        /// <param name="UpdateValues">A list of values to update</param>
        public static bool UpdateReportControlValues(ref XmlDocument ReportDoc, List<ReportUpdateDefinition> UpdateValues)
        {
            var Success = true;
            const string ReportSpaceUri = "http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition";

            // prepare the XML doc for new values
            var xnmspM = new XmlNamespaceManager(ReportDoc.NameTable);
            // XPath 1.0 has no default namespace, so report elements must be reached through a
            // prefix. Unprefixed names would match nothing.
            xnmspM.AddNamespace("default", ReportSpaceUri);

            foreach (var curControl in UpdateValues)
            {
                // This matches a Value whose sibling Label equals the type name and whose own text
                // equals the instance name. Only the first match is replaced.
                var strPath = "//default:TextRun/default:Value[../default:Label = '" + curControl.ControlTypeName + "' and ../default:Value = '" + curControl.ControlInstanceName + "']";

                var curValue = ReportDoc.SelectSingleNode(strPath, xnmspM);

                if (curValue != null)
                {
                    //if this control exists in the report, update the value
                    curValue.InnerText = curControl.NewValue;
                }
                else
                {
                    // A missing control does not stop the loop, so the remaining entries are still
                    // applied. An empty list returns true.
                    Success = false;  //control not found
                }
            }

            return (Success);

        }

        public static void ConfigureReport(Microsoft.Reporting.WinForms.ReportViewer reportViewer, string ReportName, DataSet dsReportData, string DataSourceTableName, List<ReportUpdateDefinition> ReportUpdates)
        {
            var reportDoc = new XmlDocument();
            // ReportName is the definition's own manifest resource name
            var stmReport = UiHelpers.GetEmbeddedFile(typeof(ReportHelper), ReportName);
            var reportPath = Path.Combine(Path.GetTempPath(), ReportName);
            reportDoc.Load(stmReport);
            // update the values in the report doc
            ReportHelper.UpdateReportControlValues(ref reportDoc, ReportUpdates);
            // The old file is removed first, so the viewer never reads a definition left from a
            // previous call.
            if (File.Exists(reportPath))
                File.Delete(reportPath);
            reportDoc.Save(reportPath);

            // Re-initializes the control to its initial state.
            reportViewer.Reset();

            // Change the processing mode for ReportViewer to Local.
            reportViewer.ProcessingMode = Microsoft.Reporting.WinForms.ProcessingMode.Local;

            // Setup the report viewer object and get the array of parameters.
            var DataSource = new Microsoft.Reporting.WinForms.ReportDataSource();
            DataSource.Name = DataSourceTableName;
            // Only the first table is bound. A DataSet with no tables binds null.
            if (dsReportData.Tables.Count > 0)
                DataSource.Value = dsReportData.Tables[0];
            else
                DataSource.Value = null;

            Microsoft.Reporting.WinForms.LocalReport report = reportViewer.LocalReport;
            // The embedded resource is cleared so the edited file at ReportPath is the definition
            // that gets loaded.
            report.ReportEmbeddedResource = null;       // removed absolute report definition so it is using the custom MODIFIED report defnition
            report.ReportPath = reportPath;

            // This is added after Reset, so the viewer holds only this one data source.
            report.DataSources.Add(DataSource);
        }
    }
}
