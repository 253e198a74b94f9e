/*
 * Builds the letterhead that reports print at the top. GetReportLetterHead fills a new LetterHead
 * with fixed company text and a header style, then attaches theme data read from an XML file under
 * the folder in the ReportFilePath setting. A fresh LetterHead is built on every call. Any
 * failure, such as a missing or unreadable theme file, propagates to the caller and no letterhead
 * is returned.
 */
using Bralerio.Shared.Report.Crystal;
using System.Configuration;
using System.Data;
using Bralerio.Shared.Report;

namespace Bralerio.Shared.VMGold.VMPLife
{
    public class ReportSettings
    {
        #region constructor
        public ReportSettings()
        {

        }
        #endregion constructor

        #region methods

        /// <summary>
        /// Gets the letter header for the report
        /// </summary>
        /// <param name="licenseType"></param>
        /// <returns></returns>
        public ILetterHead GetReportLetterHead(LicenseType licenseType)
        {
            ILetterHead myLetterHead = null;
            DataSet styleDataSet = null;

            //get application folder from the application settings
            string myAppFolder = "";

            //report file path and name
            string reportFilePath = "";

            try
            {
                myLetterHead = new LetterHead();
                styleDataSet = new DataSet();

                //get application path
                myAppFolder = ConfigurationManager.AppSettings["ApplicationFolder"];

                //get File path
                reportFilePath = ConfigurationManager.AppSettings["ReportFilePath"];

                //set details for report
                myLetterHead.CompanyName = "Example Company Limited";
                myLetterHead.CompanySubHeading = "Sample Product - Sample Tagline";
                myLetterHead.AddressLine1 = "Unit 1, Sample Building, Sample Road,  ";
                myLetterHead.AddressLine2 = "Sample Town, Sample City 000 000.";
                myLetterHead.AddressLine3 = "Tel: +00 00 00000000, Fax: +00 00 00000000";
                myLetterHead.AddressLine4 = "E-Mail: sales@company.example, Web: http://www.company.example";
                myLetterHead.HeaderStyle = ReportLetterHeadStyle.HeaderWithLogo1;

                // The file name is appended straight to the setting, so ReportFilePath must end
                // with a path separator for the theme file to be found.
                styleDataSet.ReadXml(reportFilePath + "XMLData\\Themes.xml");
                myLetterHead.DataSource = styleDataSet;
            }
            catch
            {
                throw;
            }
            finally
            {
            }

            //return letter head
            return myLetterHead;
        }
        #endregion methods

    }

}
