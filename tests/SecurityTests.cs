/*
 * Checks that EncryptFile256 and DecryptFile256 round-trip a file under TestSettings.CryptKey, and
 * that each cuts down an output file that already held more bytes than it writes.
 */
using System.IO;
using Xunit;

namespace Bralerio.Shared.VMGold.VMPLife.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void EncryptAndDecryptFile256ReplaceALongerOutputFile()
        {
            Security security = new Security();
            string plain = Path.GetTempFileName();
            string encrypted = Path.GetTempFileName();
            string decrypted = Path.GetTempFileName();
            try
            {
                File.WriteAllText(plain, "Policy 101");
                // Both output files start at 200 bytes, so any leftover tail would show in the
                // length or the text.
                File.WriteAllText(encrypted, new string('x', 200));
                File.WriteAllText(decrypted, new string('x', 200));

                security.EncryptFile256(TestSettings.CryptKey, plain, encrypted);
                // The plain text "Policy 101" is 10 bytes and the encrypted file is 16 bytes, so
                // the 200 bytes that were there before were cut off.
                Assert.Equal(16, new FileInfo(encrypted).Length);
                security.DecryptFile256(TestSettings.CryptKey, encrypted, decrypted);
                // The decrypted text equals the original exactly, with no padding and no leftover
                // "x" characters.
                Assert.Equal("Policy 101", File.ReadAllText(decrypted));
            }
            finally
            {
                File.Delete(plain);
                File.Delete(encrypted);
                File.Delete(decrypted);
            }
        }
    }
}
