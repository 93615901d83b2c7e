// Stand-in for the Borland VCL stream classes (TStream, TMemoryStream, TFileStream,
// TStringStream): real .NET streams underneath.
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
        public void Clear() => FInner.SetLength(0);
        public void LoadFromFile(string FileName) { Clear(); using (FileStream f = File.OpenRead(Borland.Delphi.Text.MapPath(FileName))) f.CopyTo(FInner); Position = 0; }
        public void SaveToFile(string FileName) { using (FileStream f = File.Create(Borland.Delphi.Text.MapPath(FileName))) { long p = Position; Position = 0; FInner.CopyTo(f); Position = p; } }
    }

    public partial class TFileStream : TStream
    {
        public const ushort fmCreate = 0xFFFF;
        public const ushort fmOpenRead = 0;
        public const ushort fmOpenWrite = 1;
        public const ushort fmOpenReadWrite = 2;

        public TFileStream(string FileName, ushort Mode) : base(Open(Borland.Delphi.Text.MapPath(FileName), Mode)) { }

        static Stream Open(string Name, ushort Mode) =>
            Mode == fmCreate ? File.Create(Name)
            : (Mode & 3) == fmOpenRead ? File.OpenRead(Name)
            : new FileStream(Name, FileMode.Open, (Mode & 3) == fmOpenWrite ? FileAccess.Write : FileAccess.ReadWrite);
    }

    /// <summary>A memory stream that starts with the bytes of a string (one byte per character).</summary>
    public partial class TStringStream : TStream
    {
        public TStringStream(string AString) : base(new MemoryStream(Encoding.Latin1.GetBytes(AString ?? ""))) { }
        public string DataString => Encoding.Latin1.GetString(((MemoryStream)FInner).ToArray());
    }
}
