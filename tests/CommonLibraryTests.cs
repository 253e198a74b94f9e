/*
 * Checks CommonLibrary's helpers. Folder settings come back as stored, or null once their keys are
 * cleared, and the common documents folder follows the PUBLIC environment variable.
 * RemoveDigitGroup turns grouped numbers into doubles and anything else into zero. ReadRTFFile
 * gives a file's raw text, or "" once the file is gone. ReadWordDocument gives each paragraph
 * ended by "\r", or throws for a missing file.
 */
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace Bralerio.Shared.VMGold.VMPLife.Tests
{
    public class CommonLibraryTests
    {
        public CommonLibraryTests()
        {
            TestSettings.Reset();
        }

        [Fact]
        public void FolderSettingsAreReadAsTheyStandAndAMissingKeyGivesNull()
        {
            Assert.Equal(TestSettings.AppFolder, CommonLibrary.GetMagicAPPSFolderPath());
            Assert.Equal(TestSettings.AppFolder + "\\Server", CommonLibrary.GetServerFolderPath());
            Assert.Equal(TestSettings.AppFolder + "\\ServerApp", CommonLibrary.GetServerApplicationFolderPath());

            // With the three keys set to null, each getter returns null, rather than throwing or
            // giving an empty string.
            TestSettings.Set("ApplicationFolder", null);
            TestSettings.Set("ServerFolder", null);
            TestSettings.Set("ServerApplicationFolder", null);
            Assert.Null(CommonLibrary.GetMagicAPPSFolderPath());
            Assert.Null(CommonLibrary.GetServerFolderPath());
            Assert.Null(CommonLibrary.GetServerApplicationFolderPath());
        }

        [Fact]
        public void CommonDocumentsIsThePublicDocumentsFolder()
        {
            // The environment is shared by the whole process, so the old value is saved here and
            // restored in finally, where other tests cannot see the change.
            string publicFolder = Environment.GetEnvironmentVariable("PUBLIC");
            try
            {
                Environment.SetEnvironmentVariable("PUBLIC", "/home/shared/all-users/Public");
                // The expected value is PUBLIC with "/Documents" appended, so the folder is taken
                // from the variable's value at call time.
                Assert.Equal("/home/shared/all-users/Public/Documents", CommonLibrary.GetOSCommonDocumentsFolderPath());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PUBLIC", publicFolder);
            }
        }

        [Theory]
        [InlineData("500,000", 500000d)]
        [InlineData(null, 0d)]
        [InlineData("five hundred", 0d)]
        public void RemoveDigitGroup(string text, double expected)
        {
            // For example, "500,000" loses its group separator and gives 500000, while null or
            // words that are not a number give 0 instead of throwing.
            Assert.Equal(expected, CommonLibrary.RemoveDigitGroup(text));
        }

        [Fact]
        public void ReadRTFFileGivesTheRawTextOrEmpty()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, @"{\rtf1\ansi Hello}");
            try
            {
                // The RTF markup comes back unparsed, with its control words included.
                Assert.Equal(@"{\rtf1\ansi Hello}", CommonLibrary.ReadRTFFile(path));
            }
            finally
            {
                File.Delete(path);
            }
            // The file is deleted by now, and a missing file gives "" rather than an exception.
            Assert.Equal("", CommonLibrary.ReadRTFFile(path));
        }

        [Fact]
        public void ReadWordDocumentGivesEachParagraph()
        {
            // A unique name with a .docx extension is built here, because GetTempFileName would
            // give a .tmp file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".docx");
            using (WordprocessingDocument document = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                document.AddMainDocumentPart().Document = new Document(new Body(
                    new Paragraph(new Run(new Text("Dear Member,"))),
                    new Paragraph(new Run(new Text("Your premium is due.")))));
            }
            try
            {
                // Each paragraph, the last one included, is followed by "\r", so the text ends
                // with "\r".
                Assert.Equal("Dear Member,\rYour premium is due.\r", CommonLibrary.ReadWordDocument(path));
            }
            finally
            {
                File.Delete(path);
            }
            // Unlike ReadRTFFile, a missing Word file throws FileNotFoundException instead of
            // giving "".
            Assert.Throws<FileNotFoundException>(() => CommonLibrary.ReadWordDocument(path));
        }
    }
}
