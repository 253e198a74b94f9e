/*
 * Checks Client against the settings that TestSettings.Reset writes before each test. An Admin
 * licence, or a NodeSer licence whose ApplicationMode decrypts to Node, takes its folders from the
 * Server folder, and a standalone node takes them from the application folder. Each data-source
 * getter returns its connection details, and an unknown key or a missing config folder throws.
 */
using System;
using System.IO;
using Xunit;

namespace Bralerio.Shared.VMGold.VMPLife.Tests
{
    public class ClientTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets a fresh
        /// Client, and the constructor's Reset runs before each one.
        /// </summary>
        private readonly Client client = new Client();

        public ClientTests()
        {
            // Reset undoes the Set calls of an earlier test, so each test sees the same starting
            // settings.
            TestSettings.Reset();
        }

        [Theory]
        [InlineData(LicenseType.Admin, null, true)]
        [InlineData(LicenseType.NodeSer, "Node", true)]
        [InlineData(LicenseType.NodeSer, "Standalone", false)]
        public void FolderPathsComeFromTheServerFolderOnAnAdminOrNodeServer(LicenseType licenseType, string applicationMode, bool fromServer)
        {
            // An Admin licence never reads ApplicationMode.
            TestSettings.Set("ApplicationMode", applicationMode == null ? null : TestSettings.Encrypt(applicationMode));
            // For example, NodeSer with "Node" expects AppFolder\Server\Resources, while NodeSer
            // with "Standalone" expects AppFolder\Resources.
            string folder = fromServer ? TestSettings.AppFolder + "\\Server" : TestSettings.AppFolder;

            Assert.Equal(folder + "\\Resources", client.GetResourcesPath(licenseType));
            Assert.Equal(folder + "\\Styles\\AppStyle.isl", client.GetAppStyleLibraryPath(licenseType));
            Assert.Equal(folder + "\\ApplicationForms", client.GetApplicationFolderPath(licenseType));
            // The server path is the application folder plus a backslash in every case, whatever
            // the licence or mode.
            Assert.Equal(TestSettings.AppFolder + "\\", client.GetServerPath(licenseType));
        }

        [Fact]
        public void DataSourceDetailsComeFromDataConfig()
        {
            Assert.Equal("Data Source=VMPLIC.mdb", client.GetVMPDetails());
            Assert.Equal("Data Source=VMPSYS.mdb;Uid=Admin;Pwd=SysPassword", client.GetVMPSysDetails());
            Assert.Equal("Data Source=VMPTEMP.mdb", client.GetVMPTempDetails());
            Assert.Equal("Data Source=VMPSYNC.mdb", client.GetVMPSyncDetails());
            Assert.Equal("Data Source=VMPORIGINAL.mdb", client.GetVMPOriginalDetails());
            // Unlike the other getters' results, the VMPRO result starts with the server name and
            // not with "Data Source=".
            Assert.Equal("(local);Initial Catalog=VMPRO;User ID=sa;Pwd=ProPassword", client.GetVMPProDetails("VMPRO"));
            // A key with no password gives what follows "Data Source=" alone; a trailing separator is kept.
            TestSettings.Set("ConfigFilePath", TestSettings.AppFolder + "\\");
            // The lower-case key "vmplic" still finds VMPLIC, so keys are matched without regard
            // to case.
            Assert.Equal("VMPLIC.mdb", client.GetVMPProDetails("vmplic"));
        }

        [Fact]
        public void AnUnknownKeyOrAMissingDataConfigThrows()
        {
            Exception unknown = Assert.Throws<Exception>(() => client.GetVMPProDetails("NOSUCHKEY"));
            // Assert.Throws needs the exact type, so an unknown key raises a plain Exception, not
            // a subclass, and carries this message.
            Assert.Equal("DataSourceKey provided is not valid.", unknown.Message);

            // The temp folder holds no data config, so the next lookup has no file to read.
            TestSettings.Set("ConfigFilePath", Path.GetTempPath());
            Exception missing = Assert.Throws<Exception>(() => client.GetVMPDetails());
            // The missing file surfaces as a plain Exception, with the FileNotFoundException kept
            // as its InnerException.
            Assert.IsType<FileNotFoundException>(missing.InnerException);
        }
    }
}
