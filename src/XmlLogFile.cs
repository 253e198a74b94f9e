/*
 * Appends usage-log records as XML and reads them back into a DataSet. Each record is built in
 * memory as one LogInfo element that holds a Time element, optionally encrypted, followed by one
 * element per dictionary key. The record is written as a single line, either to the file named at
 * construction or to a stream the caller supplies. Reading goes through XmlLogfileStream, by file
 * name or by stream. The path-based write overloads need a file name from the constructor; the
 * stream overloads ignore it.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Data;
using Bralerio.Shared;
using System.IO.IsolatedStorage;
using System.Collections.Generic;

namespace Bralerio.Shared.VMGold.VMPLife
{
    public class XmlLogFile
    {
        /// <summary>
        /// The log file that the path-based overloads append to
        /// </summary>
        private string fileName = null;

        /// <summary>
        /// Initializes the file name
        /// </summary>
        /// <param name="fileName"></param>
        public XmlLogFile(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Writes the Log Info Log type and log message supplied
        /// </summary>
        /// <param name="logInfo"></param>
        public void WriteLogInfo(Dictionary<string, string> logInfo)
        {
            // This overload writes a plain-text timestamp; the dictionary values are written
            // exactly as given.
            _WriteLogInfo(logInfo, false);
        }
        /// <summary>
        /// Writes the Log Info Log type and log message supplied
        /// </summary>
        /// <param name="logInfo"></param>
        /// <param name="allowTimeEncryption"></param>
        public void WriteLogInfo(Dictionary<string, string> logInfo, bool allowTimeEncryption)
        {
            _WriteLogInfo(logInfo, allowTimeEncryption);
        }

        /// <summary>
        /// Writes the Log Info Log type and log message supplied
        /// </summary>
        /// <param name="logInfo"></param>
        public void WriteLogInfo(FileStream fileStream, Dictionary<string, string> logInfo, bool allowTimeEncryption)
        {
            // CommonLibrary passes an IsolatedStorageFileStream here for isolated storage, which
            // works because that type derives from FileStream.
            _WriteLogInfo(fileStream, logInfo, allowTimeEncryption);
        }
        /// <summary>
        /// Writes the log info
        /// </summary>
        /// <param name="logInfo"></param>
        private void _WriteLogInfo(Dictionary<string, string> logInfo, bool allowTimeEncryption)
        {
            Security cryp;
            StringBuilder sb = new StringBuilder();

            using (StringWriter sw = new StringWriter(sb))
            using (XmlTextWriter xmlWriter = new XmlTextWriter(sw))
            {
                // Each call adds another LogInfo element after whatever the file already holds.
                xmlWriter.WriteStartElement("LogInfo");

                //write time stamp (always)
                if (allowTimeEncryption) //encrypt time
                {
                    cryp = new Security();
                    // The timestamp pattern is a two-digit day, the abbreviated month name and a
                    // four-digit year, with 24-hour time. The month name and the / separator
                    // follow the current culture.
                    xmlWriter.WriteElementString("Time", cryp.Encrypt256("<encryption-key>", DateTime.Now.ToString("dd/MMM/yyyy HH:mm:ss")));
                }
                else
                {
                    xmlWriter.WriteElementString("Time", DateTime.Now.ToString("dd/MMM/yyyy HH:mm:ss"));
                }

                //loop through and write each entry
                string valueCollected;
                foreach (string key in logInfo.Keys)
                {
                    logInfo.TryGetValue(key, out valueCollected);
                    // Keys become element names and values become their text, so each key has to
                    // be usable as an XML element name. A null value is written as an empty
                    // element.
                    xmlWriter.WriteElementString(key, valueCollected);
                }

                xmlWriter.WriteEndElement();
            }

            // Opening with append set to true creates the file if needed and adds the record as a
            // new line at its end. Nothing reaches the file until the whole element has been built
            // in memory.
            using (StreamWriter sWriter = new StreamWriter(fileName, true, System.Text.Encoding.UTF8))
            {
                sWriter.WriteLine(sb.ToString());
            }
        }

        /// <summary>
        /// Writes the log info
        /// </summary>
        /// <param name="logInfo"></param>
        private void _WriteLogInfo(FileStream fileStream, Dictionary<string, string> logInfo, bool allowTimeEncryption)
        {
            Security cryp;
            StringBuilder sb = new StringBuilder();

            using (StringWriter sw = new StringWriter(sb))
            using (XmlTextWriter xmlWriter = new XmlTextWriter(sw))
            {
                xmlWriter.WriteStartElement("LogInfo");

                //write time stamp (always)
                if (allowTimeEncryption) //encrypt time
                {
                    cryp = new Security();
                    xmlWriter.WriteElementString("Time", cryp.Encrypt256("<encryption-key>", DateTime.Now.ToString("dd/MMM/yyyy HH:mm:ss")));
                }
                else
                {
                    xmlWriter.WriteElementString("Time", DateTime.Now.ToString("dd/MMM/yyyy HH:mm:ss"));
                }

                //loop through and write each entry
                string valueCollected;
                foreach (string key in logInfo.Keys)
                {
                    logInfo.TryGetValue(key, out valueCollected);
                    xmlWriter.WriteElementString(key, valueCollected);
                }

                xmlWriter.WriteEndElement();
            }

            // Writes at the stream's current position. Disposing this writer also closes the
            // caller's stream.
            using (StreamWriter sWriter = new StreamWriter(fileStream, System.Text.Encoding.UTF8))
            {
                sWriter.WriteLine(sb.ToString());
            }
        }

        /// <summary>
        /// Reads the xml log file 
        /// </summary>
        /// <param name="filename"></param>
        public DataSet ReadLogfileXml(string filename)
        {
            DataSet logInfo = new DataSet();
            // Parsing goes through XmlLogfileStream, which ReadXml takes as its input stream; the
            // wrapper is disposed once the DataSet is filled.
            using (XmlLogfileStream logfileStream = new XmlLogfileStream(filename))
            {
                logInfo.ReadXml(logfileStream);
            }

            return logInfo;
        }

        /// <summary>
        /// Reads the xml log file within an isolated storage
        /// </summary>
        /// <param name="fileStream"></param>
        public DataSet ReadLogfileXml(FileStream fileStream)
        {
            DataSet logInfo = new DataSet();
            // Same as the file-name overload, but reads from the caller's open stream.
            using (XmlLogfileStream logfileStream = new XmlLogfileStream(fileStream))
            {
                logInfo.ReadXml(logfileStream);
            }

            return logInfo;
        }

    }
}
