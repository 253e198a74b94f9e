/*
 * Holds a report's letterhead for the report viewer; it draws nothing itself.
 */
using System.Data;

namespace Bralerio.Shared.Report.Crystal
{
    /// <summary>
    /// A property holder for ILetterHead. Each string starts as "" rather than null, so a property
    /// that was never set reads as empty text.
    /// </summary>
    public class LetterHead : ILetterHead
    {
        private string companyName = "";
        private string companySubHeading = "";
        private string addressLine1 = "";
        private string addressLine2 = "";
        private string addressLine3 = "";
        private string addressLine4 = "";
        /// <summary>
        /// This defaults to 0 until set, which is not a named ReportLetterHeadStyle member, since
        /// HeaderWithLogo1 is 1.
        /// </summary>
        private ReportLetterHeadStyle headerStyle;
        /// <summary>
        /// This stays null until assigned, so reading DataSource.Tables on a fresh instance throws
        /// a NullReferenceException.
        /// </summary>
        private DataSet dataSource;

        public LetterHead()
        {
        }

        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        public string CompanySubHeading
        {
            get { return companySubHeading; }
            set { companySubHeading = value; }
        }

        public string AddressLine1
        {
            get { return addressLine1; }
            set { addressLine1 = value; }
        }

        public string AddressLine2
        {
            get { return addressLine2; }
            set { addressLine2 = value; }
        }

        public string AddressLine3
        {
            get { return addressLine3; }
            set { addressLine3 = value; }
        }

        public string AddressLine4
        {
            get { return addressLine4; }
            set { addressLine4 = value; }
        }

        public ReportLetterHeadStyle HeaderStyle
        {
            get { return headerStyle; }
            set { headerStyle = value; }
        }

        /// <summary>
        /// The getter hands back the same DataSet that was set, not a copy, so a change made
        /// through either reference shows in both.
        /// </summary>
        public DataSet DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }
    }
}
