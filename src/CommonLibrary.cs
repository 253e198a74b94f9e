/*
 * Gathers shared helpers: folder paths from the shell, the environment and the app settings, a
 * comma-stripping number parser, Word and RTF readers, and the usage log. A usage record starts in
 * a public WriteUsageLog overload. It becomes a dictionary that maps element names to encrypted
 * values, then goes either to WriteLog, which appends it to this month's file under the
 * ApplicationFolder setting, or to WriteLogInIsoStorage, which writes a file of the same name in
 * per-user isolated storage. Both build the file name from today's year and month, so records roll
 * into a new file each month. The class keeps no state, and every call reads the settings and the
 * clock afresh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Configuration;
using System.IO.IsolatedStorage;
using ADODB;


namespace Bralerio.Shared.VMGold.VMPLife
{
    public static class CommonLibrary
    {
        /// <summary>
        /// Get OS commond documents folder
        /// </summary>
        /// <returns>Common document path</returns>
        public static string GetOSCommonDocumentsFolderPath()
        {
            string strPath = string.Empty;
            try
            {
                // Delegates to the shell call. The catch block only rethrows, so any exception
                // reaches the caller unchanged.
                strPath = GetCommonDocumentsFolder();
                return strPath;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Get common document folder path
        /// </summary>
        /// <returns>Common document path</returns>
        [DllImport("shell32.dll")]
        private static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken,
            uint dwFlags, [Out] System.Text.StringBuilder pszPath);

        private static string GetCommonDocumentsFolder()
        {
            try
            {
                // Shell folder id for the all-users Documents folder, passed as nFolder.
                const int CSIDL_COMMON_DOCUMENTS = 0x2e;

                // Receives the path that SHGetFolderPath writes, up to MAX_PATH (260) characters,
                // and the method returns whatever text ends up in it.
                System.Text.StringBuilder path = new System.Text.StringBuilder(260);

                //required System.Runtime.InteropServices
                SHGetFolderPath(IntPtr.Zero, CSIDL_COMMON_DOCUMENTS, IntPtr.Zero, 0, path);

                return path.ToString();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the MAGIC APPS folder path
        /// </summary>
        /// <returns></returns>
        public static string GetMagicAPPSFolderPath()
        {
            string magicAppPath = "";
            try
            {
                // Returns the raw setting. A missing key gives null, because null is not equal to
                // the empty string. An empty value gives the empty string either way.
                if (ConfigurationManager.AppSettings["ApplicationFolder"] != "")
                {
                    magicAppPath = ConfigurationManager.AppSettings["ApplicationFolder"];
                }
                return magicAppPath;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the server folder path
        /// </summary>
        /// <returns></returns>
        public static string GetServerFolderPath()
        {
            string serverPath = "";
            try
            {
                // Same rule as GetMagicAPPSFolderPath: a missing ServerFolder key yields null.
                if (ConfigurationManager.AppSettings["ServerFolder"] != "")
                {
                    serverPath = ConfigurationManager.AppSettings["ServerFolder"];
                }
                return serverPath;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets   application server folder path
        /// </summary>
        /// <returns></returns>
        public static string GetServerApplicationFolderPath()
        {
            string serverPath = "";
            try
            {
                // AppSettings.Get and the indexer both look up the same key, so a missing
                // ServerApplicationFolder key again yields null.
                if (ConfigurationManager.AppSettings.Get("ServerApplicationFolder") != "")
                {
                    serverPath = ConfigurationManager.AppSettings["ServerApplicationFolder"];
                }
                return serverPath;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Get OS common application data folder
        /// </summary>
        /// <returns>Common application data path</returns>
        public static string GetOSPublicFolderPath()
        {
            string strPath = string.Empty;

            try
            {
                // Returns the machine-wide application data folder (CommonApplicationData), not
                // the shared Documents folder.
                strPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                return strPath;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the log file path
        /// </summary>
        /// <returns></returns>
        public static string GetUsageLogFilePath()
        {
            string logFolder = String.Empty;
            string sourceFilePath = String.Empty;
            string logFileName = String.Empty;
            string fullLogFilePath = String.Empty;

            try
            {
                //get the path of log folder (MAGIC APPS)
                logFolder = GetMagicAPPSFolderPath() + "\\UsageLog\\";

                //get the log file name    
                logFileName = "LogFile_" + DateTime.Today.Year + DateTime.Today.Month.ToString().PadLeft(2, '0') + ".xml";
                // The month is padded to two digits: month 3 gives a name ending in 03.xml, and
                // month 11 one ending in 11.xml. A new file name therefore appears at each change
                // of month.
                fullLogFilePath = logFolder + logFileName;

                //if log file doesnot exists in the log folder then copy it from the template log file
                //in the same folder
                if (!File.Exists(fullLogFilePath))
                {
                    // The new monthly file starts as a copy of the LogFile.xml template in the
                    // same folder. If the template is missing, File.Copy throws and no path is
                    // returned.
                    sourceFilePath = logFolder + "LogFile.xml";//distributed with applications for release
                    File.Copy(sourceFilePath, fullLogFilePath, true);
                }

                // WriteLog builds this same path on its own and never calls this method, so the
                // template copy happens only when this method is called.
                return fullLogFilePath;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Records all user activities
        /// </summary>
        /// <param name="usageLogInfo"></param>
        /// <param name="storeInIsolatedArea"></param>
        public static void WriteUsageLog(UsageLogInfo usageLogInfo, bool storeInIsolatedArea)
        {
            // Passes straight through; storeInIsolatedArea chooses isolated storage instead of the
            // application folder.
            WriteUsageLogDictionary(usageLogInfo, storeInIsolatedArea);
        }

        /// <summary>
        /// Records all user activities - overloaded method, defaults to recording records in 
        /// MagicApps folder
        /// </summary>
        /// <param name="usageLogInfo"></param>
        public static void WriteUsageLog(UsageLogInfo usageLogInfo)
        {
            // Same as the two-argument overload with storeInIsolatedArea false, so the record goes
            // to the application folder.
            WriteUsageLogDictionary(usageLogInfo, false);
        }

        /// <summary>
        /// Writes the usage log - a method to store records that use Dictionary of strings.
        /// </summary>
        /// <param name="usageLogInfo"></param>
        /// <param name="storeInIsolatedArea"></param>
        private static void WriteUsageLogDictionary(UsageLogInfo usageLogInfo, bool storeInIsolatedArea)
        {
            Dictionary<string, string> myLogInfo = null;
            Security myCryp = null;
            // This fixed key encrypts only the customer code. The other values use the customer
            // code itself as the key, so reading a record means decrypting CustCode first.
            string cryptKey = "<encryption-key>"; //key used for encryption

            StringBuilder myfeatureOptionSB = null;
            string myfeatureOptionStr = "";
            string myCustomerCode = "";

            try
            {
                myLogInfo = new Dictionary<string, string>();
                myCryp = new Security();
                // Read once and reused as the encryption key for every later value in the record.
                myCustomerCode = usageLogInfo.CustomerCode;

                //store customer code
                myLogInfo.Add("CustCode", myCryp.Encrypt256(cryptKey, myCustomerCode));

                //store Feature Name and Quote number
                myLogInfo.Add("FeatureName", myCryp.Encrypt256(myCustomerCode, usageLogInfo.FeatureName));
                myLogInfo.Add("QuotNumb", myCryp.Encrypt256(myCustomerCode, usageLogInfo.Premium));

                //store feature options
                if ((usageLogInfo.FeatureOptions != null) && (usageLogInfo.FeatureOptions.Count > 0))
                {
                    myfeatureOptionSB = new StringBuilder();
                    foreach (KeyValuePair<string, string> feature in usageLogInfo.FeatureOptions)
                    {
                        // Each option becomes key:value followed by ~. For example, {Rider: Yes,
                        // Waiver: No} builds Rider:Yes~Waiver:No~.
                        myfeatureOptionSB.Append(feature.Key + ":" + feature.Value + "~");
                    }
                    // Drops the trailing ~, giving Rider:Yes~Waiver:No. The Count > 0 guard keeps
                    // the length above zero here.
                    myfeatureOptionStr = myfeatureOptionSB.ToString(0, myfeatureOptionSB.Length - 1);
                }
                // Added even when there are no options, as an encrypted empty string, so every
                // record from this path has a FeatureOptions element.
                myLogInfo.Add("FeatureOptions", myCryp.Encrypt256(myCustomerCode, myfeatureOptionStr));

                //store what the user did
                if (usageLogInfo.FeatureAction == UsageLogEvent.SaveRecord)
                {
                    // Each known event maps to a fixed text. An event outside the seven tested
                    // here adds no FeatureAction entry at all.
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(myCustomerCode, "Record Saved"));
                }
                else if (usageLogInfo.FeatureAction == UsageLogEvent.EditRecord)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(myCustomerCode, "Record Edited"));
                }
                else if (usageLogInfo.FeatureAction == UsageLogEvent.DeleteRecord)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(myCustomerCode, "Record Deleted"));
                }
                else if (usageLogInfo.FeatureAction == UsageLogEvent.GenerateReport)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(myCustomerCode, "Report Generated"));
                }
                else if (usageLogInfo.FeatureAction == UsageLogEvent.SaveAndGenerateReport)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(myCustomerCode, "Record Saved and Report Generated"));
                }
                else if (usageLogInfo.FeatureAction == UsageLogEvent.EditAndGenerateReport)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(myCustomerCode, "Record Edited and Report Generated"));
                }
                else if (usageLogInfo.FeatureAction == UsageLogEvent.FeatureAccessed)
                {
                    // Unlike the user-ID overloads, this text carries a (Login) suffix.
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(myCustomerCode, "Feature Accessed (Login)"));
                }

                //write logs
                if (storeInIsolatedArea)
                    WriteLogInIsoStorage(myLogInfo);
                else
                    WriteLog(myLogInfo);
            }
            catch
            {
                // A null usageLogInfo fails when CustomerCode is read, and a missing log folder
                // fails at the write. The record is written only after all its values are built,
                // so a failure while building writes nothing.
                throw;
            }
            finally
            {
                myLogInfo = null;
            }
        }
        /// <summary>
        /// Records all user activities
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="formCaption"></param>
        /// <param name="usageLogEvent"></param>
        public static void WriteUsageLog(int userID, string formCaption, UsageLogEvent usageLogEvent)
        {
            Dictionary<string, string> myLogInfo = null;
            Security myCryp = null;
            // The user ID is encrypted with this fixed key, and the user ID in turn is the key for
            // the caption and action texts.
            string cryptKey = "<encryption-key>"; //key used for encryption

            try
            {
                // This overload uses the keys UserID and FeatureName instead of CustCode, so
                // records from it and from the UsageLogInfo path carry different element sets in
                // the same monthly file.
                myLogInfo = new Dictionary<string, string>();
                myCryp = new Security();

                //store user id
                myLogInfo.Add("UserID", myCryp.Encrypt256(cryptKey, Convert.ToString(userID)));

                //store Feature Name
                myLogInfo.Add("FeatureName", myCryp.Encrypt256(Convert.ToString(userID), formCaption));

                //store what the user did
                if (usageLogEvent == UsageLogEvent.SaveRecord)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(Convert.ToString(userID), "Record Saved"));
                }
                else if (usageLogEvent == UsageLogEvent.EditRecord)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(Convert.ToString(userID), "Record Edited"));
                }
                else if (usageLogEvent == UsageLogEvent.DeleteRecord)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(Convert.ToString(userID), "Record Deleted"));
                }
                else if (usageLogEvent == UsageLogEvent.GenerateReport)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(Convert.ToString(userID), "Report Generated"));
                }
                else if (usageLogEvent == UsageLogEvent.SaveAndGenerateReport)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(Convert.ToString(userID), "Record Saved and Report Generated"));
                }
                else if (usageLogEvent == UsageLogEvent.EditAndGenerateReport)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(Convert.ToString(userID), "Record Edited and Report Generated"));
                }
                else if (usageLogEvent == UsageLogEvent.FeatureAccessed)
                {
                    // Same event texts as the dictionary path but without the (Login) suffix. The
                    // record is then always appended to the application-folder file, never to
                    // isolated storage.
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(Convert.ToString(userID), "Feature Accessed"));
                }

                //write logs
                WriteLog(myLogInfo);
            }
            catch
            {
                throw;
            }
            finally
            {
                myLogInfo = null;
            }
        }

        /// <summary>
        /// This function removes any digit group like the comma in 500,000 before trying to convert it
        /// to double or other numeric types.
        /// </summary>
        /// <param name="textControlValue"></param>
        /// <returns></returns>
        public static double RemoveDigitGroup(object textControlValue)
        {
            double returnDoubleValue = 0;
            try
            {
                if (textControlValue != null)
                {
                    // Strips every comma, then parses with the current culture, so 500,000 becomes
                    // 500000. In a culture whose decimal separator is a comma, 1,5 becomes 15.
                    returnDoubleValue = Convert.ToDouble(textControlValue.ToString().Replace(",", ""));
                }
                else
                {
                    returnDoubleValue = 0;
                }
            }
            catch
            {
            }

            // Null, empty or unparsable input all return 0, because the empty catch swallows the
            // FormatException or OverflowException.
            return returnDoubleValue;
        }

        /// <summary>
        /// Extracts content from the MS Word Document
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string ReadWordDocument(string filePath)
        {
            Microsoft.Office.Interop.Word.Application word = null;
            Microsoft.Office.Interop.Word.Document doc = null;
            Microsoft.Office.Interop.Word.Document activeDoc = null;
            string myFileContent = string.Empty;
            object missing = null;
            object fileName = null;

            try
            {
                //instantiate word application
                word = new Microsoft.Office.Interop.Word.Application();

                //assign file name to object
                fileName = filePath;
                // Every optional argument to Open is passed as Missing, so Word applies its own
                // defaults for read-only, visibility and format.
                missing = System.Reflection.Missing.Value;
                object readOnly = System.Reflection.Missing.Value;
                object isVisible = System.Reflection.Missing.Value;
                object saveChanges = System.Reflection.Missing.Value;
                object originalFormat = System.Reflection.Missing.Value;

                //open document
                doc = word.Documents.Open(ref fileName, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref readOnly, ref isVisible, ref saveChanges, ref originalFormat);

                //get document
                activeDoc = word.ActiveDocument;

                //get text from document (in this case used the whole document, to just use a text block replace
                //word.ActiveDocument.Content to Word.ActiveDocument.Paragraphs(x) where x is the index of the text block
                myFileContent = activeDoc.Content.Text;

                //close, release doc
                ((Microsoft.Office.Interop.Word._Document)doc).Close(ref missing, ref missing, ref missing);

                // Content.Text is the plain text of the whole document, read before the Close call
                // above releases it.
                return myFileContent;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Quits the hidden Word instance, which also closes a document that an error left open.
                if (word != null) ((Microsoft.Office.Interop.Word._Application)word).Quit(ref missing, ref missing, ref missing);
                word = null;
                doc = null;
                activeDoc = null;
            }

        }

        /// <summary>
        /// Since the document is already in a RichTextBox, extract the contents of the document just by
        /// openening the file.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string ReadRTFFile(string filePath)
        {
            string myFileContent = string.Empty;
            try
            {
                // A null path also passes this check, but File.Exists returns false for null, so
                // the result is still an empty string.
                if (filePath != string.Empty)
                {
                    if (File.Exists(filePath))
                    {
                        // Returns the raw file text with the RTF control words included; it is not
                        // converted to plain text.
                        myFileContent = File.ReadAllText(filePath);
                    }
                }
                return myFileContent;
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Writes the log file to isolated storage
        /// </summary>
        /// <param name="myLogInfo"></param>
        private static void WriteLogInIsoStorage(Dictionary<string, string> myLogInfo)
        {
            string logFileName = string.Empty;
            string relativeFilePath = string.Empty;

            // Obtains an isolated store for Domain, Assembly, and User evidence.
            IsolatedStorageFile isoStore = null;

            //construct log file name
            logFileName = "LogFile_" + DateTime.Today.Year + DateTime.Today.Month.ToString().PadLeft(2, '0') + ".xml";
            // Same monthly file name as WriteLog, placed in a UsageLog folder inside the isolated
            // store.
            relativeFilePath = "UsageLog";

            try
            {
                // The store is scoped to the current user, application domain and assembly, so
                // each user gets a separate log that other assemblies don't see.
                isoStore = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Domain |
                    IsolatedStorageScope.Assembly, null, null);

                //check to see if the subfolder exists
                if (!isoStore.DirectoryExists(relativeFilePath)) isoStore.CreateDirectory(relativeFilePath);

                // OpenOrCreate with ReadWrite opens this month's file or creates it empty. The
                // stream can be passed where a FileStream is expected because
                // IsolatedStorageFileStream derives from FileStream.
                using (IsolatedStorageFileStream isoStream =
                   new IsolatedStorageFileStream(Path.Combine(relativeFilePath, logFileName),
                   FileMode.OpenOrCreate, FileAccess.ReadWrite, isoStore))
                {

                    XmlLogFile usageLogFile = new XmlLogFile(null);
                    // The existing contents are read through the same stream, which leaves it at its
                    // end, where the new record is written.
                    usageLogFile.ReadLogfileXml(isoStream);

                    // WriteLogInfo disposes its StreamWriter, which also closes isoStream, so
                    // nothing may use the stream after this call. The using block's own dispose
                    // then has nothing left to do.
                    usageLogFile.WriteLogInfo(isoStream, myLogInfo, true);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Writes the log file to app folder
        /// </summary>
        /// <param name="myLogInfo"></param>
        private static void WriteLog(Dictionary<string, string> myLogInfo)
        {
            string logFolder = String.Empty;
            string logFileName = String.Empty;
            string fullLogFilePath = String.Empty;

            try
            {
                //get the path of log folder (MAGIC APPS)
                logFolder = GetMagicAPPSFolderPath() + "\\UsageLog\\";

                //get the log file name    
                logFileName = "LogFile_" + DateTime.Today.Year + DateTime.Today.Month.ToString().PadLeft(2, '0') + ".xml";

                // Same path as GetUsageLogFilePath, but the template is not copied. A missing file
                // is created by the append in XmlLogFile, while a missing UsageLog folder makes
                // the write throw.
                fullLogFilePath = logFolder + logFileName;

                XmlLogFile usageLogFile = new XmlLogFile(fullLogFilePath);
                // Passing true encrypts the timestamp with the fixed key, like the other values in
                // the record.
                usageLogFile.WriteLogInfo(myLogInfo, true);
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Records all user activities
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="formCaption"></param>
        /// <param name="usageLogEvent"></param>
        private static void WriteUsageLog(int userID, string formCaption, string fieldName, string fieldValue, UsageLogEvent usageLogEvent)
        {
            Dictionary<string, string> myLogInfo = null;
            Security myCryp = null;
            string cryptKey = "<encryption-key>"; //key used for encryption

            try
            {
                // Like the public user-ID overload, plus FeatureFieldName and FeatureFieldValue,
                // each encrypted with the user ID as the key.
                myLogInfo = new Dictionary<string, string>();
                myCryp = new Security();

                //store user id
                myLogInfo.Add("UserID", myCryp.Encrypt256(cryptKey, Convert.ToString(userID)));

                //store Feature Name and Quote number
                myLogInfo.Add("FeatureName", myCryp.Encrypt256(Convert.ToString(userID), formCaption));
                myLogInfo.Add("FeatureFieldName", myCryp.Encrypt256(Convert.ToString(userID), fieldName));
                myLogInfo.Add("FeatureFieldValue", myCryp.Encrypt256(Convert.ToString(userID), fieldValue));

                //store what the user did
                if (usageLogEvent == UsageLogEvent.SaveRecord)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(Convert.ToString(userID), "Record Saved"));
                }
                else if (usageLogEvent == UsageLogEvent.EditRecord)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(Convert.ToString(userID), "Record Edited"));
                }
                else if (usageLogEvent == UsageLogEvent.DeleteRecord)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(Convert.ToString(userID), "Record Deleted"));
                }
                else if (usageLogEvent == UsageLogEvent.GenerateReport)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(Convert.ToString(userID), "Report Generated"));
                }
                else if (usageLogEvent == UsageLogEvent.SaveAndGenerateReport)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(Convert.ToString(userID), "Record Saved and Report Generated"));
                }
                else if (usageLogEvent == UsageLogEvent.EditAndGenerateReport)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(Convert.ToString(userID), "Record Edited and Report Generated"));
                }
                else if (usageLogEvent == UsageLogEvent.FeatureAccessed)
                {
                    myLogInfo.Add("FeatureAction", myCryp.Encrypt256(Convert.ToString(userID), "Feature Accessed"));
                }

                //write logs
                WriteLog(myLogInfo);
            }
            catch
            {
                throw;
            }
            finally
            {
                myLogInfo = null;
            }
        }
    }
}
