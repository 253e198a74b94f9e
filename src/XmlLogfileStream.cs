/*
 * Reads a usage log as one XML document. XmlLogFile appends LogInfo elements to the log, one a
 * line and with no root element, so this read-only stream gives the log's content (without the
 * UTF-8 byte order mark that starts a new file) inside a UsageLog root element. DataSet.ReadXml
 * then makes a LogInfo table with a row for each record. A stream opened here from a file name is
 * closed on Dispose; a caller's stream is read from where it stands and is left open.
 */
using System;
using System.IO;
using System.Text;

namespace Bralerio.Shared.VMGold.VMPLife
{
    public class XmlLogfileStream : Stream
    {
        private static readonly byte[] rootStart = Encoding.UTF8.GetBytes("<UsageLog>");
        private static readonly byte[] rootEnd = Encoding.UTF8.GetBytes("</UsageLog>");

        private FileStream logStream = null;
        private bool closeLogStream = false;

        // 0: the root's start tag, 1: the log, 2: the root's end tag, 3: done
        private int part = 0;
        private int partPosition = 0;

        /// <summary>
        /// Opens the log file
        /// </summary>
        /// <param name="fileName"></param>
        public XmlLogfileStream(string fileName)
            : this(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), true)
        {
        }

        /// <summary>
        /// Reads the log from the stream's position to its end
        /// </summary>
        /// <param name="fileStream"></param>
        public XmlLogfileStream(FileStream fileStream)
            : this(fileStream, false)
        {
        }

        private XmlLogfileStream(FileStream fileStream, bool closeLogStream)
        {
            this.logStream = fileStream;
            this.closeLogStream = closeLogStream;

            //skip the byte order mark of a new file
            long start = logStream.Position;
            byte[] mark = new byte[3];
            if (logStream.Read(mark, 0, 3) != 3 || mark[0] != 0xEF || mark[1] != 0xBB || mark[2] != 0xBF)
            {
                logStream.Position = start;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int read;
            while (part < 3)
            {
                if (part == 1)
                {
                    read = logStream.Read(buffer, offset, count);
                }
                else
                {
                    byte[] root = (part == 0) ? rootStart : rootEnd;
                    read = Math.Min(count, root.Length - partPosition);
                    Buffer.BlockCopy(root, partPosition, buffer, offset, read);
                    partPosition += read;
                }

                if (read > 0 || count == 0)
                {
                    return read;
                }
                part++;
                partPosition = 0;
            }
            return 0;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && closeLogStream && logStream != null)
                {
                    logStream.Close();
                }
                logStream = null;
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public override bool CanRead
        {
            get { return logStream != null; }
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override long Length
        {
            get { throw new NotSupportedException(); }
        }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
    }
}
