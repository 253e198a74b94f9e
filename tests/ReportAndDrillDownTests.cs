/*
 * Checks three report helpers. GetReportLetterHead fills a letterhead from the settings, with two
 * themes. InvFunc.CheckDueDate decides whether a follow-up date is a premium due date of a policy.
 * DrillDownStages.Remove never removes the first stage and ignores an index past the end.
 */
using System;
using System.Data;
using Bralerio.Shared.Report;
using Xunit;

namespace Bralerio.Shared.VMGold.VMPLife.Tests
{
    public class ReportAndDrillDownTests
    {
        public ReportAndDrillDownTests()
        {
            TestSettings.Reset();
        }

        [Fact]
        public void TheLetterHeadCarriesTheCompanyAndTheThemes()
        {
            ILetterHead letterHead = new ReportSettings().GetReportLetterHead(LicenseType.NodeSer);

            Assert.Equal("Example Company Limited", letterHead.CompanyName);
            Assert.Equal("Sample Product - Sample Tagline", letterHead.CompanySubHeading);
            Assert.Equal("Sample Town, Sample City 000 000.", letterHead.AddressLine2);
            Assert.Equal("E-Mail: sales@company.example, Web: http://www.company.example", letterHead.AddressLine4);
            Assert.Equal(ReportLetterHeadStyle.HeaderWithLogo1, letterHead.HeaderStyle);
            // The themes are found by table name, "Theme", and the first row's ThemeName is
            // "Classic".
            DataTable themes = letterHead.DataSource.Tables["Theme"];
            Assert.Equal(2, themes.Rows.Count);
            Assert.Equal("Classic", themes.Rows[0]["ThemeName"]);
        }

        [Theory]
        [InlineData("2024-07-15", 101, true)]   // due
        [InlineData("2024-03-15", 101, false)]  // a month marked "*"
        [InlineData("2031-07-15", 101, false)]  // after the last premium
        [InlineData("2024-07-16", 101, false)]  // not the day of commencement
        [InlineData("2024-07-15", 999, false)]  // an unknown policy
        public void CheckDueDate(string fupDate, double policyNo, bool due)
        {
            // A date is due only when the policy is found, the date is not after premenddate, it
            // falls on the commencement day of the month, and its month is marked "Y".
            DataTable policies = new DataTable();
            policies.Columns.Add("PolicyNo", typeof(double));
            policies.Columns.Add("ComDate", typeof(DateTime));
            policies.Columns.Add("premenddate", typeof(DateTime));
            policies.Columns.Add("premmonths", typeof(string));
            // With commencement in January, the twelve characters line up with January to
            // December. July, the seventh, is "Y", so 2024-07-15 is due, while March, the third,
            // is "*".
            policies.Rows.Add(101d, new DateTime(2020, 1, 15), new DateTime(2030, 1, 15), "Y*****Y*****");

            Assert.Equal(due, new InvFunc().CheckDueDate(policies, DateTime.Parse(fupDate), policyNo));
        }

        [Fact]
        public void RemoveKeepsTheFirstStageAndIgnoresAnIndexPastTheEnd()
        {
            DrillDownStages stages = new DrillDownStages();
            stages.Add(new DrillDownStage(StageType.Groups, null, "G"));
            stages.Add(new DrillDownStage(StageType.Members, null, "G/M"));
            stages.Add(new DrillDownStage(StageType.Portfolios, null, "G/M/P"));

            // Index 0 is the first stage and is kept, and index 3 is past the end and is ignored
            // without an exception, so all three stages remain.
            stages.Remove(0);
            stages.Remove(3);
            Assert.Equal(3, stages.Count);
            // Removing Members moves Portfolios down from index 2 to index 1.
            stages.Remove(1);
            Assert.Equal(2, stages.Count);
            Assert.Equal(StageType.Groups, stages.Item(0).Stage);
            Assert.Equal(StageType.Portfolios, stages.Item(1).Stage);
        }
    }
}
