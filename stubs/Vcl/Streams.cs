// Stand-in for the Borland VCL stream classes (TStream, TMemoryStream, TStringStream): real .NET streams underneath.
using System.IO;
using System.Text;

namespace Borland.Vcl
{
    /// <summary>A stream over an inner .NET stream that the subclass supplies.</summary>
    public abstract partial class TStream : Stream
    {
        protected Stream FInner;

        protected TStream(Stream Inner) { FInner = Inner; }

        public override bool CanRead => FInner.CanRead;
        public override bool CanSeek => FInner.CanSeek;
        public override bool CanWrite => FInner.CanWrite;
        public override long Length => FInner.Length;
        public override long Position { get => FInner.Position; set => FInner.Position = value; }
        public long Size { get => FInner.Length; set => FInner.SetLength(value); }
        public override void Flush() => FInner.Flush();
        public override int Read(byte[] buffer, int offset, int count) => FInner.Read(buffer, offset, count);
        public override long Seek(long offset, SeekOrigin origin) => FInner.Seek(offset, origin);
        public override void SetLength(long value) => FInner.SetLength(value);
        public override void Write(byte[] buffer, int offset, int count) => FInner.Write(buffer, offset, count);

        public void Free() => Dispose();

        protected override void Dispose(bool disposing)
        {
            if (disposing) FInner.Dispose();
            base.Dispose(disposing);
        }
    }

    public partial class TMemoryStream : TStream
    {
        public TMemoryStream() : base(new MemoryStream()) { }
    }

    /// <summary>A memory stream that starts with the bytes of a string (one byte per character).</summary>
    public partial class TStringStream : TStream
    {
        public TStringStream(string AString) : base(new MemoryStream(Encoding.Latin1.GetBytes(AString ?? ""))) { }
    }
}
