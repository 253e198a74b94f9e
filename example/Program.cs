/*
 * Runs the shared library once as an application would. It prints the data sources and the
 * resources folder that Client reads from the settings, writes one usage record, and reads the
 * whole log back through XmlLogFile to show the newest record column by column. Last, it prints
 * the admin letterhead's company name, its first address line and its number of report themes.
 */
using System;
using System.Data;
using Bralerio.Shared.Report;
using Bralerio.Shared.VMGold.VMPLife;

namespace Example
{
    // Calls the shared library as the applications do, with the settings in App.config.
    class Program
    {
        static void Main()
        {
            Client client = new Client();
            Console.WriteLine("VMPLIC data source:  " + client.GetVMPDetails());
            Console.WriteLine("VMPSYS data source:  " + client.GetVMPSysDetails());
            // Unlike the other getters, this one takes the data-source key to look up.
            Console.WriteLine("VMPRO data source:   " + client.GetVMPProDetails("VMPRO"));
            Console.WriteLine("Resources (node):    " + client.GetResourcesPath(LicenseType.NodeSer));

            UsageLogInfo usage = new UsageLogInfo();
            usage.CustomerCode = "C1001";
            usage.FeatureName = "Premium Calculator";
            usage.Premium = "Q-42";
            usage.FeatureAction = UsageLogEvent.GenerateReport;
            CommonLibrary.WriteUsageLog(usage);
            string logFile = CommonLibrary.GetUsageLogFilePath();
            // The log file is read from its start, so the table holds every record written so far,
            // not only this run's.
            DataTable records = new XmlLogFile(logFile).ReadLogfileXml(logFile).Tables["LogInfo"];
            Console.WriteLine("Usage log:           " + logFile + ", " + records.Rows.Count + " record(s)");
            foreach (DataColumn column in records.Columns)
            {
                // The last row is the record written just above, because each record is appended
                // to the end of the log.
                Console.WriteLine("  " + column.ColumnName.PadRight(16) + records.Rows[records.Rows.Count - 1][column]);
            }

            ILetterHead letterHead = new ReportSettings().GetReportLetterHead(LicenseType.Admin);
            Console.WriteLine("Letterhead:          " + letterHead.CompanyName + " / " + letterHead.AddressLine1.Trim());
            Console.WriteLine("Report themes:       " + letterHead.DataSource.Tables[0].Rows.Count);
        }
    }
}
