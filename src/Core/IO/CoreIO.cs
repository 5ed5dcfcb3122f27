using System;
using System.IO;

namespace Modio.Core.IO
{
    /// <summary>
    /// A stream with an endian-aware reader and writer over it. The reader, the writer and Stream
    /// share one stream (and so one position). A CoreIO made from a byte array, or from nothing,
    /// lives in a growable MemoryStream.
    /// </summary>
    public class CoreIO
    {
        /// <summary>
        /// Progress of a file transfer (extract, inject, copy).
        /// </summary>
        public class ProgressChangedEventArgs : EventArgs
        {
            public int Percent { get; set; }
            public string Status { get; set; }

            public ProgressChangedEventArgs()
            {
            }

            public ProgressChangedEventArgs(int percent, string status)
            {
                this.Percent = percent;
                this.Status = status;
            }
        }

        public delegate void FileTransferProgressChanged(ProgressChangedEventArgs args);

        private readonly string path;
        private readonly EndianStyle endianStyle;

        public EndianReader Reader { get; private set; }
        public EndianWriter Writer { get; private set; }
        public Stream Stream { get; private set; }
        public bool Opened { get; private set; }

        public CoreIO()
            : this(EndianStyle.BigEndian)
        {
        }

        public CoreIO(EndianStyle endianStyle)
            : this(new MemoryStream(), endianStyle)
        {
        }

        public CoreIO(byte[] data, EndianStyle endianStyle)
            : this(new MemoryStream(), endianStyle)
        {
            this.Stream.Write(data, 0, data.Length);
            this.Stream.Position = 0;
        }

        public CoreIO(Stream stream, EndianStyle endianStyle)
        {
            this.endianStyle = endianStyle;
            this.SetStream(stream);
        }

        public CoreIO(string path, EndianStyle endianStyle)
            : this(path, endianStyle, FileMode.Open)
        {
        }

        public CoreIO(string path, EndianStyle endianStyle, FileMode mode)
        {
            this.path = path;
            this.endianStyle = endianStyle;
            this.Open(mode);
        }

        private void SetStream(Stream stream)
        {
            this.Stream = stream;
            this.Reader = new EndianReader(stream, this.endianStyle);
            this.Writer = new EndianWriter(stream, this.endianStyle);
            this.Opened = true;
        }

        public long Position
        {
            get { return this.Stream.Position; }
            set { this.Stream.Position = value; }
        }

        public long Length
        {
            get { return this.Stream.Length; }
        }

        /// <summary>
        /// Opens the file again if it was closed; an open CoreIO is left as it is.
        /// </summary>
        public void Open()
        {
            this.Open(FileMode.Open);
        }

        public void Open(FileMode mode)
        {
            if (this.Opened || this.path == null)
                return;
            this.SetStream(new FileStream(this.path, mode, FileAccess.ReadWrite, FileShare.ReadWrite));
        }

        public void Close()
        {
            if (!this.Opened)
                return;
            this.Writer.Flush();
            this.Stream.Close();
            this.Opened = false;
        }

        /// <summary>
        /// The whole stream's bytes; the position is left where it was.
        /// </summary>
        public byte[] ToArray()
        {
            MemoryStream memory = this.Stream as MemoryStream;
            if (memory != null)
                return memory.ToArray();
            long position = this.Stream.Position;
            this.Stream.Position = 0;
            byte[] data = new byte[this.Stream.Length];
            int read = 0;
            while (read < data.Length)
            {
                int n = this.Stream.Read(data, read, data.Length - read);
                if (n == 0)
                    break;
                read += n;
            }
            this.Stream.Position = position;
            return data;
        }
    }
}
