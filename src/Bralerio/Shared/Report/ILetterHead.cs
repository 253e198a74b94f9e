/*
 * The letterhead that a report prints at its top: the company's name, sub-heading and address
 * lines, the header style, and the theme data behind it.
 */
using System.Data;

namespace Bralerio.Shared.Report
{
    /// <summary>
    /// Report Letter Head Style Enum
    /// </summary>
    public enum ReportLetterHeadStyle : byte
    {
        HeaderWithLogo1 = 1,
    }

    public interface ILetterHead
    {
        string CompanyName { get; set; }
        string CompanySubHeading { get; set; }
        string AddressLine1 { get; set; }
        string AddressLine2 { get; set; }
        string AddressLine3 { get; set; }
        string AddressLine4 { get; set; }
        ReportLetterHeadStyle HeaderStyle { get; set; }
        DataSet DataSource { get; set; }
    }
}
