/*
 * Resolves folder paths and database connection text from two sources: the appSettings section of
 * the application configuration file, and a DataConfig.xml file whose folder that section names.
 * The folder methods choose between the ServerFolder and ApplicationFolder settings from the
 * license type and, for NodeSer only, a mode value that ApplicationMode decrypts from
 * configuration. The Get…Details methods each call ReadXMLFile, which loads the XML into a
 * DataView sorted by DataSourceKey. They then find one keyed row and return its ExtraInfo text,
 * two of them with a decrypted password appended. The file is read again on every call.
 */
using System;
using System.Data;

namespace Bralerio.Shared.VMGold.VMPLife
{
    /// <summary>
    /// Class to access Client information
    /// </summary>
    public class Client
    {
        /// <summary>
        /// Shared by GetServerPath and GetApplicationFolderPath. Each call overwrites it, and it is
        /// read only in their return statements, so it holds whichever path was returned last.
        /// </summary>
        private string serverPath="";
        public Client()
        {
        }
        
        /// <summary>
        ///  returns the Server Path from the application configuration file
        /// </summary>
        /// <returns>string</returns>
        public string GetServerPath(LicenseType licenseType)
        {
            try
            {
                // The licenseType argument plays no part here. The result is the ReportFilePath
                // setting as written, or null if the key is absent.
                this.serverPath = System.Configuration.ConfigurationSettings.AppSettings["ReportFilePath"];
                return this.serverPath;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To get the Resource folder path of the Dataform Genereator
        /// </summary>
        /// <returns></returns>
        public string GetResourcesPath(LicenseType licenseType)
        {
            string filePath = "";
            try
            {
                // && binds tighter than ||, so this reads Admin || (NodeSer && mode == "Node").
                // Admin always takes the server folder without calling ApplicationMode. NodeSer
                // takes it only when the decrypted mode is exactly "Node". Any other value,
                // including the unnamed default 0, takes the application folder.
                if (licenseType == LicenseType.Admin || licenseType == LicenseType.NodeSer && ApplicationMode()=="Node")
                {
                    // The two settings are joined with no separator, so one of them must carry the
                    // backslash: ServerFolder D:\Srv\ plus ResourcePath Resources gives
                    // D:\Srv\Resources. A missing key reads as null and simply drops out of the
                    // concatenation.
                    filePath = System.Configuration.ConfigurationSettings.AppSettings["ServerFolder"] + System.Configuration.ConfigurationSettings.AppSettings["ResourcePath"];
                }
                else
                {
                    filePath = System.Configuration.ConfigurationSettings.AppSettings["ApplicationFolder"] + System.Configuration.ConfigurationSettings.AppSettings["ResourcePath"];
                }
            }
            catch
            {
                throw;
            }
            return filePath;
        }

        /// <summary>
        /// To get the Application Style library
        /// </summary>
        /// <returns></returns>
        public string GetAppStyleLibraryPath(LicenseType licenseType)
        {
            string styleLibPath = "";
            try
            {
                // The same license and mode test as GetResourcesPath, so for a given license type
                // and mode setting both paths start from the same base folder.
                if (licenseType == LicenseType.Admin || licenseType == LicenseType.NodeSer && ApplicationMode() == "Node")
                {
                    // As with the resource path, nothing is inserted between the base folder and
                    // AppStyleLibrary.
                    styleLibPath = System.Configuration.ConfigurationSettings.AppSettings["ServerFolder"] + System.Configuration.ConfigurationSettings.AppSettings["AppStyleLibrary"];
                }
                else
                {
                    styleLibPath = System.Configuration.ConfigurationSettings.AppSettings["ApplicationFolder"] + System.Configuration.ConfigurationSettings.AppSettings["AppStyleLibrary"];
                }
            }
            catch
            {
                throw;
            }
            return styleLibPath;
        }

        /// <summary>
        /// Get Application mode
        /// </summary>
        /// <returns>ApplicationMode</returns>
        private string ApplicationMode()
        {
            // Returns the ApplicationMode setting decrypted with Decrypt256, or the raw null or
            // empty value when the key is missing or blank. Neither of those equals "Node", so
            // such a configuration sends NodeSer to the application folder. The setting is read
            // and decrypted again on every call.
            string appMode = "";
            Security objSecurity = null;
            try
            {
                objSecurity = new Security();
                appMode = System.Configuration.ConfigurationSettings.AppSettings["ApplicationMode"];
                if (!string.IsNullOrEmpty(appMode))
                {
                    appMode = objSecurity.Decrypt256("<encryption-key>", appMode);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                objSecurity = null;
            }
            return appMode;
        }
        /// <summary>
        /// To get the DataFormGenerator file Folder path
        /// </summary>
        /// <returns></returns>
        public string GetApplicationFolderPath(LicenseType licenseType)
        {
            try
            {
                if (licenseType == LicenseType.Admin || licenseType == LicenseType.NodeSer && ApplicationMode()=="Node")
                {
                    // The literal supplies its own backslash, so ServerFolder D:\Srv gives
                    // D:\Srv\ApplicationForms, while a setting that already ends in a backslash
                    // gives a doubled separator.
                    this.serverPath = System.Configuration.ConfigurationSettings.AppSettings["ServerFolder"] + "\\ApplicationForms";
                }
                else
                {
                    this.serverPath = System.Configuration.ConfigurationSettings.AppSettings["ApplicationFolder"] + "\\ApplicationForms" ;
                }
                return this.serverPath;
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Returns the DataSource path from DataConfig.xml file
        /// </summary>
        /// <returns></returns>
        public string GetVMPDetails()
        {
            string strData = "";
            string configFilePath = "";
            DataView dConfigView = null;
            try
            {
                configFilePath = System.Configuration.ConfigurationSettings.AppSettings["ConfigFilePath"];
                dConfigView = ReadXMLFile(configFilePath);
                // Find searches the view's sort column, DataSourceKey, and returns the row index
                // or -1. If several rows share the key, one of them is returned.
                int nPos = dConfigView.Find("VMPLIC");
                if (nPos == -1)
                {
                    throw new Exception("DataSourceKey provided is not valid.");
                }

                // ExtraInfo is returned as stored; a DBNull value converts to an empty string.
                strData = dConfigView[nPos]["ExtraInfo"].ToString();
                return strData;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the DataSource path from DataConfig.xml file
        /// </summary>
        /// <returns></returns>
        public string GetVMPSysDetails()
        {
            string strData = "";
            string sPassword = "";
            Security objSecurity=null;
            string ConfigFilePath = "";
            DataView dConfigView = null;
            try
            {
                objSecurity = new Security();
                ConfigFilePath = System.Configuration.ConfigurationSettings.AppSettings["ConfigFilePath"];
                 // Here the password comes from the VMPSysPwd setting, not from the XML row as in
                 // GetVMPProDetails.
                 sPassword= System.Configuration.ConfigurationSettings.AppSettings["VMPSysPwd"];
                dConfigView = ReadXMLFile(ConfigFilePath);
                int nPos = dConfigView.Find("VMPSYS");
                if (nPos == -1)
                {
                    throw new Exception("DataSourceKey provided is not valid.");
                }
                // Example: ExtraInfo "Data Source=srv;Uid=u" with a password that decrypts to p
                // gives "Data Source=srv;Uid=u;Pwd=p".
                strData = dConfigView[nPos]["ExtraInfo"].ToString() + ";Pwd=" + objSecurity.Decrypt256("<encryption-key>",sPassword);
                return strData;
            }
            catch
            {
                throw;
            }
            finally
            {
                objSecurity = null;
            }
        }

        /// <summary>
        /// Returns the DataSource path from DataConfig.xml file
        /// </summary>
        /// <param name="dataSourceKey"></param>
        /// <returns></returns>
        public string GetVMPProDetails(string dataSourceKey)
        {
            string strData = "";
            string sPassword = "";
            Security objCryptUtil = null;
            string ConfigFilePath = "";
            DataView dConfigView = null;
            string[] dsSplit, separator;
            int nPos;
            separator = new string[] { "Data Source=" };
            try
            {
                objCryptUtil = new Security();
                ConfigFilePath = System.Configuration.ConfigurationSettings.AppSettings["ConfigFilePath"];
                dConfigView = ReadXMLFile(ConfigFilePath);
                nPos = dConfigView.Find(dataSourceKey);
                if (nPos == -1)
                {
                    throw new Exception("DataSourceKey provided is not valid.");
                }
                // The split separates the text at each "Data Source="; element 1 is the text after
                // the first occurrence. For example, "Provider=P;Data Source=C:\db\vm.mdb" yields
                // "C:\db\vm.mdb". ExtraInfo without that marker gives a one-element array, and
                // reading element 1 then throws IndexOutOfRangeException.
                dsSplit = dConfigView[nPos]["ExtraInfo"].ToString().Split(separator,StringSplitOptions.None);
                // The password comes from the row's own Password column. An empty or DBNull value
                // returns the data source text with no ;Pwd= part.
                sPassword = dConfigView[nPos]["Password"].ToString();
                if (sPassword == "")
                {
                    strData = dsSplit[1];
                }
                else
                {
                    // This row password is decoded with Decrypt and its own key, not with the
                    // Decrypt256 used for the settings values.
                    strData = dsSplit[1] + ";Pwd=" + objCryptUtil.Decrypt("<legacy-encryption-key>", sPassword);
                }
                return strData;
            }
            catch
            {
                throw;
            }
            finally
            {
                objCryptUtil = null;
            }
        }

        /// <summary>
        /// Returns the DataSource path from DataConfig.xml file
        /// </summary>
        /// <returns></returns>
        public string GetVMPTempDetails()
        {
            string strData = "";
            string configFilePath = "";
            DataView dConfigView = null;
            try
            {
                configFilePath = System.Configuration.ConfigurationSettings.AppSettings["ConfigFilePath"];
                dConfigView = ReadXMLFile(configFilePath);
                int nPos = dConfigView.Find("VMPTEMP");
                if (nPos == -1)
                {
                    throw new Exception("DataSourceKey provided is not valid.");
                }

                strData = dConfigView[nPos]["ExtraInfo"].ToString();
                return strData;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads DataConfig.xml with its inline schema and returns a view of the DataConfig table
        /// sorted on DataSourceKey, which the callers' Find calls depend on. Any failure, including
        /// the missing-file case below, reaches the caller wrapped in an Exception with the message
        /// Error Reading Dataconfig.Xml and the cause as InnerException.
        /// </summary>
        private DataView ReadXMLFile(string configFilePath)
        {
            try
            {
                DataView oConfigView = null;
                string strConfigFile = "DataConfig.xml";
                DataSet dsConfig = new DataSet("DataConfig");

                if (configFilePath != null)
                {
                    // A blank or whitespace-only argument falls back to the ConfigFilePath
                    // setting. A null argument becomes empty, which leaves the file name bare.
                    if (!(configFilePath.Trim().Length > 0))
                    {
                        configFilePath = System.Configuration.ConfigurationManager.AppSettings["ConfigFilePath"];
                    }
                }
                else
                {
                    configFilePath = "";
                }

                // With an empty folder the bare name DataConfig.xml is used, resolved against the
                // process's current directory.
                if (configFilePath.Trim() != "")
                {
                    // A backslash is added only when the folder lacks one: C:\Cfg\ and C:\Cfg both
                    // become C:\Cfg\DataConfig.xml.
                    if (configFilePath.LastIndexOf('\\') == configFilePath.Length - 1)
                    {
                        strConfigFile = configFilePath + "DataConfig.xml";
                    }
                    else
                    {
                        strConfigFile = configFilePath + "\\DataConfig.xml";
                    }
                }

                // Checking first gives a FileNotFoundException naming the full path, which becomes
                // the inner exception of the wrapper below.
                if (!System.IO.File.Exists(strConfigFile))
                {
                    throw new System.IO.FileNotFoundException("Could not find file \"" + strConfigFile + "\"",

       strConfigFile);
                }

                dsConfig.ReadXml(strConfigFile, XmlReadMode.ReadSchema);
                // The empty row filter keeps every current row, and the sort on DataSourceKey is
                // what lets Find look rows up by key.
                oConfigView = new DataView(dsConfig.Tables["DataConfig"], "", "DataSourceKey", 
                    DataViewRowState.CurrentRows);

                return oConfigView;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Reading Dataconfig.Xml", ex);
            }
        }


        /// <summary>
        /// Returns the ExtraInfo text of the VMPSYNC row, using the same read-and-find steps as
        /// GetVMPDetails.
        /// </summary>
        public string GetVMPSyncDetails()
        {
            string strData = "";
            string configFilePath = "";
            DataView dConfigView = null;
            try
            {
                configFilePath = System.Configuration.ConfigurationSettings.AppSettings["ConfigFilePath"];
                dConfigView = ReadXMLFile(configFilePath);
                int nPos = dConfigView.Find("VMPSYNC");
                if (nPos == -1)
                {
                    throw new Exception("DataSourceKey provided is not valid.");
                }

                strData = dConfigView[nPos]["ExtraInfo"].ToString();
                return strData;
            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// Returns the ExtraInfo text of the VMPORIGINAL row in the same way.
        /// </summary>
        public string GetVMPOriginalDetails()
        {
            string strData = "";
            string configFilePath = "";
            DataView dConfigView = null;
            try
            {
                configFilePath = System.Configuration.ConfigurationSettings.AppSettings["ConfigFilePath"];
                dConfigView = ReadXMLFile(configFilePath);
                int nPos = dConfigView.Find("VMPORIGINAL");
                if (nPos == -1)
                {
                    throw new Exception("DataSourceKey provided is not valid.");
                }

                strData = dConfigView[nPos]["ExtraInfo"].ToString();
                return strData;
            }
            catch
            {
                throw;
            }
        }
       
    }
}
