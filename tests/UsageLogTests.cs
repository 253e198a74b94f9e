/*
 * Exercises the usage log from end to end. Each test writes records through
 * CommonLibrary.WriteUsageLog or XmlLogFile.WriteLogInfo, then reads them back as the LogInfo
 * table of the DataSet that ReadLogfileXml returns. The constructor calls TestSettings.Reset and
 * deletes the current month's log file in the copied application folder, so each row count starts
 * from zero. To check an encrypted field, the test decrypts it with the same key the library used:
 * the fixed CryptKey for customer code, user ID and time, and the customer code or user ID for the
 * other fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Policy;
using Xunit;

namespace Bralerio.Shared.VMGold.VMPLife.Tests
{
    public class UsageLogTests
    {
        /// <summary>
        /// The library keeps one file per month, named by year and then two-digit month, so this
        /// name matches the file that the writes in this run append to.
        /// </summary>
        private readonly string logFileName = "LogFile_" + DateTime.Today.ToString("yyyyMM") + ".xml";
        private readonly string logFile;

        public UsageLogTests()
        {
            TestSettings.Reset();
            logFile = Path.Combine(TestSettings.AppFolder, "UsageLog", logFileName);
            // Deleting the file also matters for GetUsageLogFilePathCopiesTheEmptyTemplateOnce,
            // which expects a fresh zero-length file to appear.
            File.Delete(logFile);
        }

        /// <summary>
        /// Builds one record for customer C1001. The two options should come back joined as
        /// Rider:Yes~Waiver:No, with a colon between name and value and a tilde between pairs.
        /// </summary>
        private static UsageLogInfo Usage(UsageLogEvent featureAction)
        {
            UsageLogInfo usage = new UsageLogInfo();
            usage.CustomerCode = "C1001";
            usage.FeatureName = "Premium Calculator";
            usage.Premium = "Q-42";
            usage.FeatureAction = featureAction;
            usage.FeatureOptions = new Dictionary<string, string> { { "Rider", "Yes" }, { "Waiver", "No" } };
            return usage;
        }

        private DataTable ReadLog(string fileName)
        {
            // Reading takes its file name as an argument, so the instance is built with a null
            // path. Tables["LogInfo"] is null when the file holds no records.
            return new XmlLogFile(null).ReadLogfileXml(fileName).Tables["LogInfo"];
        }

        [Fact]
        public void WriteUsageLogAppendsEncryptedRecordsToTheMonthsFile()
        {
            CommonLibrary.WriteUsageLog(Usage(UsageLogEvent.SaveAndGenerateReport));
            CommonLibrary.WriteUsageLog(Usage(UsageLogEvent.Others));

            DataTable records = ReadLog(logFile);
            Assert.Equal(2, records.Rows.Count);
            DataRow record = records.Rows[0];
            // The customer code is encrypted with the fixed key, but the other fields use the
            // customer code itself as the key, so a reader must decrypt CustCode first.
            Assert.Equal("C1001", TestSettings.Decrypt(TestSettings.CryptKey, record["CustCode"]));
            Assert.Equal("Premium Calculator", TestSettings.Decrypt("C1001", record["FeatureName"]));
            Assert.Equal("Q-42", TestSettings.Decrypt("C1001", record["QuotNumb"]));
            Assert.Equal("Rider:Yes~Waiver:No", TestSettings.Decrypt("C1001", record["FeatureOptions"]));
            Assert.Equal("Record Saved and Report Generated", TestSettings.Decrypt("C1001", record["FeatureAction"]));
            // ParseExact throws if the decrypted time is not in this format, and that is the only
            // check made on the time.
            DateTime.ParseExact(TestSettings.Decrypt(TestSettings.CryptKey, record["Time"]), "dd/MMM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
            // An event outside the seven writes no FeatureAction.
            Assert.Equal(DBNull.Value, records.Rows[1]["FeatureAction"]);
        }

        [Fact]
        public void WriteUsageLogInIsolatedStorageAppendsToTheStoresFile()
        {
            // The library's store: this domain, and the library's assembly as its evidence names it.
            IsolatedStorageScope scope = IsolatedStorageScope.User | IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly;
            object library = null;
            IEnumerator evidence = typeof(CommonLibrary).Assembly.Evidence.GetHostEnumerator();
            while (evidence.MoveNext()) if (evidence.Current is Url) library = evidence.Current;
            // The inner store, opened with no evidence, supplies only the current domain's
            // identity. The outer store pairs that identity with the library's Url evidence.
            IsolatedStorageFile store = IsolatedStorageFile.GetStore(scope, IsolatedStorageFile.GetStore(scope, null, null).DomainIdentity, library);
            string storeFile = "UsageLog/" + logFileName;
            if (store.FileExists(storeFile)) store.DeleteFile(storeFile);

            // The true argument sends the record to isolated storage instead of the application
            // folder.
            CommonLibrary.WriteUsageLog(Usage(UsageLogEvent.SaveRecord), true);
            CommonLibrary.WriteUsageLog(Usage(UsageLogEvent.EditRecord), true);

            using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(storeFile, FileMode.Open, FileAccess.Read, store))
            {
                DataTable records = new XmlLogFile(null).ReadLogfileXml(stream).Tables["LogInfo"];
                Assert.Equal(2, records.Rows.Count);
                Assert.Equal("Record Edited", TestSettings.Decrypt("C1001", records.Rows[1]["FeatureAction"]));
            }
            // Confirms that neither isolated write reached the month's file in the application
            // folder.
            Assert.False(File.Exists(logFile));
        }

        [Fact]
        public void WriteUsageLogByUserKeysTheRecordWithTheUserID()
        {
            // The user overload keys the record by user ID: UserID is encrypted with the fixed
            // key, and the feature name and action are encrypted with "7".
            CommonLibrary.WriteUsageLog(7, "Policies", UsageLogEvent.FeatureAccessed);

            DataRow record = ReadLog(logFile).Rows[0];
            Assert.Equal("7", TestSettings.Decrypt(TestSettings.CryptKey, record["UserID"]));
            Assert.Equal("Policies", TestSettings.Decrypt("7", record["FeatureName"]));
            Assert.Equal("Feature Accessed", TestSettings.Decrypt("7", record["FeatureAction"]));
        }

        [Fact]
        public void WriteLogInfoWritesAPlainTimeAndAppendsToAStream()
        {
            // GetTempFileName creates an empty file, so the first WriteLogInfo writes into an
            // existing zero-length file.
            string path = Path.GetTempFileName();
            XmlLogFile xmlLogFile = new XmlLogFile(path);
            try
            {
                xmlLogFile.WriteLogInfo(new Dictionary<string, string> { { "Note", "first" } });
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite))
                {
                    Assert.Equal(1, xmlLogFile.ReadLogfileXml(stream).Tables["LogInfo"].Rows.Count);
                    // The second record is appended through the stream that was just read, which
                    // is still open for writing.
                    xmlLogFile.WriteLogInfo(stream, new Dictionary<string, string> { { "Note", "second" } }, false);
                }

                DataTable records = xmlLogFile.ReadLogfileXml(path).Tables["LogInfo"];
                Assert.Equal(2, records.Rows.Count);
                // The new file's byte order mark is left out of the document.
                using (StreamReader reader = new StreamReader(new XmlLogfileStream(path)))
                {
                    // The document starts with the root and then a Time element ahead of the Note
                    // field. Here the time is stored unencrypted, as the parse below checks.
                    Assert.StartsWith("<UsageLog><LogInfo><Time>", reader.ReadToEnd(), StringComparison.Ordinal);
                }
                Assert.Equal("second", records.Rows[1]["Note"]);
                DateTime.ParseExact(records.Rows[0]["Time"].ToString(), "dd/MMM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void GetUsageLogFilePathCopiesTheEmptyTemplateOnce()
        {
            Assert.Equal(TestSettings.AppFolder + "\\UsageLog\\" + logFileName, CommonLibrary.GetUsageLogFilePath());
            // The file starts empty, and ReadLogfileXml on it yields a DataSet with no tables.
            Assert.Equal(0, new FileInfo(logFile).Length);
            Assert.Empty(new XmlLogFile(null).ReadLogfileXml(logFile).Tables);

            CommonLibrary.WriteUsageLog(Usage(UsageLogEvent.DeleteRecord));
            // A second call after a write must not replace the file, so the one record survives.
            CommonLibrary.GetUsageLogFilePath();
            Assert.Equal(1, ReadLog(logFile).Rows.Count);
        }

        [Fact]
        public void AMissingTemplateOrUsageLogFolderThrows()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // Only ApplicationFolder moves here; the next test's constructor restores it through
            // Reset.
            TestSettings.Set("ApplicationFolder", folder);
            try
            {
                Directory.CreateDirectory(folder);
                // With no UsageLog folder under the application folder, writing fails with
                // DirectoryNotFoundException. With the folder present but no template file, the
                // path lookup fails with FileNotFoundException.
                Assert.Throws<DirectoryNotFoundException>(() => CommonLibrary.WriteUsageLog(Usage(UsageLogEvent.SaveRecord)));
                Directory.CreateDirectory(Path.Combine(folder, "UsageLog"));
                Assert.Throws<FileNotFoundException>(() => CommonLibrary.GetUsageLogFilePath());
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
