// Stand-in for the rest of the InterBase Express unit Borland.Vcl.IBBlob, whose class reference is in
// 004_Devart/src/Borland/Vcl/IBSQL_Metaclasses.cs: TIBBlobStream's stream members. No InterBase client
// library is loaded here, so the blob's content is the stream's own buffer.
using System;

namespace Borland.Vcl
{
    public partial class TIBBlobStream : TStream, IDisposable
    {
        private readonly TMemoryStream FBuffer = new TMemoryStream();

        public TIBBlobStream() { }

        public override int Read(byte[] Buffer, int Offset, int Count) { return FBuffer.Read(Buffer, Offset, Count); }
        public override int Write(byte[] Buffer, int Offset, int Count) { return FBuffer.Write(Buffer, Offset, Count); }
        public override long Seek(long Offset, TSeekOrigin Origin) { return FBuffer.Seek(Offset, Origin); }
        protected internal override void SetSize(long NewSize) { FBuffer.Size = NewSize; }

        public partial class BlobStreamFactory : TStream.__n1c0dd6dac780f440f92f6aac { public static BlobStreamFactory erd; }
    }
}
