/*
 * Encrypts and decrypts strings, streams and files with two symmetric schemes: DES for Encrypt,
 * Decrypt and the 64-suffixed wrappers, and Rijndael for the 256-suffixed methods. Each encrypt or
 * decrypt call derives key bytes from the caller's text through GetByteKeys64 or GetByteKeys256.
 * It pairs them with a fixed IV field and writes the data through a CryptoStream into a
 * MemoryStream. String results travel as Base64, so text must be decrypted by the same scheme with
 * the same key text. The file methods open files through OpenFile and pass the whole content
 * through the stream methods in memory.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Data;


namespace Bralerio.Shared
{
    internal class Security
    {
        /// <summary>
        /// Rijndael IV used by every 256-suffixed method; its 16 bytes match the default 128-bit
        /// block. Because it never varies, decrypting needs only the key text, and changing these
        /// bytes leaves earlier output undecryptable.
        /// </summary>
        byte[] VECTOR_IV_256 = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// Appended after the caller's key in GetByteKeys256; its 24 characters make the combined
        /// string long enough for the Substring there, even for an empty key.
        /// </summary>
        string SEED_KEY_BASE = "PLACEHOLDER_SEED_KEY_24C";
        /// <summary>
        /// DES IV used by Encrypt and Decrypt; DES needs exactly 8 IV bytes, and changing them
        /// leaves earlier output undecryptable.
        /// </summary>
        byte[] VECTOR_IV_64 = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        internal Security() { }

        /// <summary>
        /// Trims and upper-cases the key text, so 'abc' and ' ABC ' give the same key, then appends
        /// the seed and keeps 24 characters: for 'abc' that is 'ABC' plus the seed's first 21
        /// characters. Twenty-four ASCII characters give 24 bytes, a 192-bit Rijndael key. A
        /// non-ASCII character adds UTF-8 bytes, and a length Rijndael rejects makes
        /// CreateEncryptor or CreateDecryptor throw. A null key throws at Trim.
        /// </summary>
        private byte[] GetByteKeys256(string strKey)
        {
            System.Text.UTF8Encoding encode = null;
            byte[] desKeys;

            try
            {
                encode = new UTF8Encoding();

                strKey = strKey.Trim().ToUpper();
                strKey = strKey + SEED_KEY_BASE;

                strKey = strKey.Substring(0, 24);
                desKeys = encode.GetBytes(strKey);

                return desKeys;
            }
            catch { throw; }
            finally
            {
                encode = null;
            }
        }

        /// <summary>
        /// Trims and upper-cases the key text, pads it with spaces and cuts it to 8 characters. So
        /// 'ab' becomes 'AB' plus six spaces, and 'abcdefghij' becomes 'ABCDEFGH'. Key texts that
        /// differ only in letter case or after the eighth character therefore decrypt each other's
        /// data. Non-ASCII characters give more than 8 bytes, which DES rejects.
        /// </summary>
        private byte[] GetByteKeys64(string strKey)
        {
            System.Text.UTF8Encoding encode = null;
            byte[] desKeys;

            try
            {
                encode = new UTF8Encoding();

                strKey = strKey.Trim().ToUpper();
                strKey = strKey.PadRight(8, ' ');

                strKey = strKey.Substring(0, 8);
                desKeys = encode.GetBytes(strKey);

                return desKeys;
            }
            catch { throw; }
            finally { encode = null; }
        }

        /// <summary>
        /// Alias for Encrypt, so its output is DES and readable by both Decrypt and Decrypt64.
        /// </summary>
        internal string Encrypt64(string strKey, string strString)
        {
            try
            {
                return this.Encrypt(strKey, strString);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Alias for Decrypt; accepts output of either Encrypt or Encrypt64.
        /// </summary>
        internal string Decrypt64(string strKey, string strString)
        {
            try
            {
                return this.Decrypt(strKey, strString);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// UTF-8 encodes the text, DES-encrypts it in the provider's default CBC mode with PKCS7
        /// padding and returns Base64. The output is a whole number of 8-byte blocks: 'hello' (5
        /// bytes) gives 8 bytes and 12 Base64 characters, and an empty input still gives one
        /// padding block.
        /// </summary>
        internal string Encrypt(string strKey, string strString)
        {
            System.Text.UTF8Encoding encode = null;
            byte[] encryptKey;
            byte[] encryptData;
            MemoryStream memStream = null;
            CryptoStream crypStream = null;
            SymmetricAlgorithm desKey = null;
            string data = "";

            try
            {
                encryptKey = this.GetByteKeys64(strKey);

                encode = new UTF8Encoding();

                encryptData = encode.GetBytes(strString);

                memStream = new MemoryStream();


                desKey = new DESCryptoServiceProvider();
                crypStream = new CryptoStream(memStream, desKey.CreateEncryptor(encryptKey, this.VECTOR_IV_64), CryptoStreamMode.Write);
                crypStream.Write(encryptData, 0, encryptData.Length);
                // Writes the padded last block; without it the final block never reaches memStream
                // and ToArray returns truncated ciphertext.
                crypStream.FlushFinalBlock();
                data = Convert.ToBase64String(memStream.ToArray());

                return data;
            }
            catch { throw; }
            finally
            {
                encode = null;
                encryptKey = null;
                encryptData = null;
                memStream = null;
                desKey = null;
                crypStream = null;
            }
        }

        /// <summary>
        /// Reverses Encrypt through Base64 decoding, DES decryption with the same derived key and
        /// IV, and UTF-8 decoding. Malformed Base64 throws FormatException. A wrong key usually
        /// fails the padding check in FlushFinalBlock with a CryptographicException, and otherwise
        /// returns garbled text.
        /// </summary>
        internal string Decrypt(string strKey, string strString)
        {
            System.Text.UTF8Encoding encode = null;
            byte[] encryptKey;
            byte[] decryptData;
            MemoryStream memStream = null;
            string data = "";
            SymmetricAlgorithm desKey = null;
            CryptoStream crypStream = null;

            try
            {
                encryptKey = this.GetByteKeys64(strKey);

                encode = new UTF8Encoding();

                decryptData = Convert.FromBase64String(strString);

                memStream = new MemoryStream();

                desKey = new DESCryptoServiceProvider();
                crypStream = new CryptoStream(memStream, desKey.CreateDecryptor(encryptKey, this.VECTOR_IV_64), CryptoStreamMode.Write);
                crypStream.Write(decryptData, 0, decryptData.Length);
                crypStream.FlushFinalBlock();               
                data = encode.GetString(memStream.ToArray());

                return data;
            }
            catch { throw; }
            finally
            {
                encode = null;
                encryptKey = null;
                decryptData = null;
                memStream = null;
                desKey = null;
                crypStream = null;
            }
        }

        /// <summary>
        /// Same flow as Encrypt but with Rijndael's 16-byte block, so 'hello' gives 16 bytes of
        /// ciphertext and 24 Base64 characters. Only Decrypt256, or DecryptStream256 after Base64
        /// decoding, with the same key text reads it back.
        /// </summary>
        internal string Encrypt256(string strKey, string strString)
        {
            UTF8Encoding encode = null;
            Byte[] encryptKey;
            Byte[] encryptData;
            MemoryStream memStream = null;
            CryptoStream crypStream = null;
            string data = "";
            RijndaelManaged rijKey = null;

            try
            {
                encryptKey = GetByteKeys256(strKey);

                encode = new UTF8Encoding();

                encryptData = encode.GetBytes(strString);

                memStream = new MemoryStream();
                rijKey = new RijndaelManaged();

                crypStream = new CryptoStream(memStream, rijKey.CreateEncryptor(encryptKey, this.VECTOR_IV_256), CryptoStreamMode.Write);
                crypStream.Write(encryptData, 0, encryptData.Length);
                crypStream.FlushFinalBlock();

                data = Convert.ToBase64String(memStream.ToArray());

                return data;
            }
            catch { throw; }
            finally
            {
                encode = null;
                encryptKey = null;
                encryptData = null;
                memStream = null;
                rijKey = null;
                crypStream = null;
            }
        }

        /// <summary>
        /// Inverse of Encrypt256; bad Base64 or a wrong key fail the same ways as in Decrypt.
        /// </summary>
        internal string Decrypt256(string strKey, string strString)
        {
            UTF8Encoding encode = null;
            Byte[] encryptKey;
            Byte[] decryptData;
            MemoryStream memStream = null;
            CryptoStream crypStream = null;
            string data = "";
            RijndaelManaged rijKey = null;

            try
            {
                encryptKey = GetByteKeys256(strKey);
                encode = new UTF8Encoding();

                decryptData = Convert.FromBase64String(strString);

                memStream = new MemoryStream();
                rijKey = new RijndaelManaged();
                crypStream = new CryptoStream(memStream, rijKey.CreateDecryptor(encryptKey, VECTOR_IV_256), CryptoStreamMode.Write);

                crypStream.Write(decryptData, 0, decryptData.Length);
                crypStream.FlushFinalBlock();

                data = encode.GetString(memStream.ToArray());
                
                return data;
            }
            catch { throw; }
            finally
            {
                encode = null;
                encryptKey = null;
                decryptData = null;
                memStream = null;
                rijKey = null;
                crypStream = null;
            }
        }

        /// <summary>
        /// Encrypts the whole input, not just the part after its current position: Position is
        /// reset to 0, so a non-seekable input throws NotSupportedException. The CryptoStream
        /// buffers the 1000-byte chunks into 16-byte blocks, so the chunk size needn't align. The
        /// result is positioned at its end, so a reader must rewind it or use WriteTo or ToArray.
        /// The CryptoStream stays open; closing it would also close memStream.
        /// </summary>
        internal MemoryStream EncryptStream256(string strKey, Stream inputStream)
        {
            Byte[] encryptKey;
            MemoryStream memStream = null;
            Byte[] buffer;
            int len = 0;
            SymmetricAlgorithm symAlgorithm;
            CryptoStream cryptoStream = null;

            try
            {
                buffer = new Byte[1000];

                encryptKey = GetByteKeys256(strKey);

                memStream = new MemoryStream();
                symAlgorithm = new RijndaelManaged();
                
                cryptoStream = new CryptoStream(memStream, symAlgorithm.CreateEncryptor(encryptKey, VECTOR_IV_256), CryptoStreamMode.Write);
                inputStream.Position=0;

                while ((len = inputStream.Read(buffer, 0, 1000)) > 0)
                {
                    cryptoStream.Write(buffer, 0, len);
                }
                cryptoStream.FlushFinalBlock();
                memStream.Flush();

                return memStream;
            }
            catch { throw; }
            finally
            {
                encryptKey = null;
                symAlgorithm = null; 
                cryptoStream = null;
                buffer = null;
            }
        }

        /// <summary>
        /// Mirror of EncryptStream256 with the same seekable-input rule and end-positioned result.
        /// A wrong key or ciphertext whose length isn't a multiple of 16 bytes throws at
        /// FlushFinalBlock.
        /// </summary>
        internal MemoryStream DecryptStream256(string strKey, Stream inputStream)
        {
            Byte[] encryptKey;
            Byte[] buffer;
            int len = 0;
            CryptoStream cryptoStream = null;
            MemoryStream memStream = null;
            SymmetricAlgorithm symAlgorithm;

            try
            {
                buffer = new Byte[1000];
                encryptKey = GetByteKeys256(strKey);
                memStream = new MemoryStream();

                symAlgorithm = new RijndaelManaged();

                cryptoStream = new CryptoStream(memStream, symAlgorithm.CreateDecryptor(encryptKey, VECTOR_IV_256), CryptoStreamMode.Write);
                inputStream.Position=0;

                while ((len = inputStream.Read(buffer, 0, 1000)) > 0)
                {
                    cryptoStream.Write(buffer, 0, len);
                }
                cryptoStream.FlushFinalBlock();
                memStream.Flush();
                return memStream;
            }
            catch { throw; }
            finally
            {
                symAlgorithm = null;
                cryptoStream = null;
                encryptKey = null;
                buffer = null;
            }
        }

        /// <summary>
        /// Returns an open FileStream that the caller must close. The existence check applies only
        /// to FileMode.Open, where a missing file raises a plain Exception. Other modes go straight
        /// to FileStream, which creates or truncates as the mode says.
        /// </summary>
        internal Stream OpenFile(string fileName, FileMode fileMode, FileAccess fileAccess)
        {
            Stream s = null;
            FileInfo f = null;

            try
            {
                f = new FileInfo(fileName);

                // check if file exists, also check the mode
                if (!f.Exists && fileMode == FileMode.Open)
                {
                    throw new Exception("System exception occured in Security. File does not exists.");
                }
                s = new FileStream(fileName, fileMode, fileAccess);

                return s;
            }
            catch
            {
                throw;
            }
            finally
            {
                f = null;
            }
        }

        /// <summary>
        /// The output is created or truncated before encryption starts, so a failure while
        /// encrypting leaves an empty output file. WriteTo copies all of memStream regardless of
        /// its position. Using one path for input and output fails, because the read handle shares
        /// only reading.
        /// </summary>
        internal void EncryptFile256(string strKey, string fileNameInput, string fileNameOutput)
        {
            Stream streamInput = null;
            Stream streamOutput = null;
            MemoryStream memStream = null;

            try
            {
                streamInput = OpenFile(fileNameInput, FileMode.Open, FileAccess.Read);
                streamOutput = OpenFile(fileNameOutput, FileMode.Create, FileAccess.Write);

                memStream = EncryptStream256(strKey, streamInput);

                memStream.WriteTo(streamOutput);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Either stream may still be null here when an OpenFile call threw before
                // assignment.
                if (streamInput != null) streamInput.Close();
                if (streamOutput != null) streamOutput.Close();
                memStream = null;
            }
        }

        /// <summary>
        /// Same steps as EncryptFile256 using DecryptStream256; with a wrong key the output file is
        /// still created and left empty.
        /// </summary>
        internal void DecryptFile256(string strKey, string fileNameInput, string fileNameOutput)
        {
            Stream streamInput = null;
            Stream streamOutput = null;
            MemoryStream memStream = null;

            try
            {
                streamInput = OpenFile(fileNameInput, FileMode.Open, FileAccess.Read);
                streamOutput = OpenFile(fileNameOutput, FileMode.Create, FileAccess.Write);

                memStream = DecryptStream256(strKey, streamInput);

                memStream.WriteTo(streamOutput);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (streamInput != null) streamInput.Close();
                if (streamOutput != null) streamOutput.Close();
                memStream = null;
            }
        }
    }
}
