/*
 * Serializes monitor messages into a growable byte buffer and sends them over a TCP connection
 * held in a TCRVioTcp. Sending a message clears the buffer, writes the message type as a
 * big-endian integer, lets the message write its own fields through WriteByte, WriteInteger and
 * WriteString, then flushes the buffer to the socket. Open must succeed before writing; after a
 * failed connect, further attempts are refused until ReconnectTimeout milliseconds pass. Socket
 * errors raised while writing a message or probing are caught and close the connection, so callers
 * learn the outcome from IsActive rather than from an exception.
 */
namespace Devart.Dac {
   using System;
   using System.ComponentModel;
   using System.Runtime.InteropServices;
   using System.Text;
   using System.Net.Sockets;
   using Borland.Vcl;
   using Borland.Vcl.Units;
   using Borland.Delphi;
   using Devart.Dac.Units;
   
   
   [TUnitNameAttribute("Devart.Dac.DBMonitorMessages")]
   public partial class TSocketMessagePacker : TMessagePacker, IDisposable {
      
      /// <summary>
      /// Target host; Open replaces an empty value with localhost and copies it to the connection
      /// on every attempt.
      /// </summary>
      internal string FHost;
      
      internal int FPort;
      
      /// <summary>
      /// Milliseconds during which Open refuses to retry after a failed connect; defaults to 5000.
      /// </summary>
      internal uint FReconnectTimeout;
      
      /// <summary>
      /// Send timeout in milliseconds, converted to whole seconds when applied to the connection.
      /// </summary>
      internal uint FSendTimeout;
      
      internal TCRVioTcp FCRVioTcp;
      
      /// <summary>
      /// Tick count of the last failed connect, read only while FLastConnectFailed is set.
      /// </summary>
      internal uint FLastConnectTime;
      
      internal bool FLastConnectFailed;
      
      /// <summary>
      /// Pending outgoing bytes are FBuffer[0..FBufferOffset-1]; the array starts at 1024 bytes and
      /// grows to at most 32768.
      /// </summary>
      internal byte[] FBuffer;
      
      internal int FBufferOffset;
      
      protected internal bool Disposed_;
      
      public TSocketMessagePacker() {
         this.FReconnectTimeout = 5000;
         this.FSendTimeout = 1000;
         this.FBuffer = new byte[1024];
         this.FCRVioTcp = new TCRVioTcp(Borland.Delphi.Units.System.FromAnsiText(Borland.Delphi.Units.System.ToAnsiText(this.FHost)), this.FPort);
      }
      
      /// <summary>
      /// Guarded by Disposed_, so a second call does nothing.
      /// </summary>
      public virtual void Dispose() {
         if (!this.Disposed_) {
            this.FCRVioTcp.Close();
            this.FCRVioTcp.Free();
            this.Disposed_ = true;
         }
      }
      
      public bool Open() {
         bool Result;
         // Throttles reconnects: with a failure at tick 10000 and a call at tick 13000, the
         // interval 3000 is below the default 5000, so false is returned without trying to
         // connect.
         if (this.FLastConnectFailed 
                  && (DBMonitorMessages.GetTickInterval(this.FLastConnectTime, Windows.GetTickCount()) < this.FReconnectTimeout)) {
            Result = false;
         }
         else {
            if (Borland.Delphi.Units.System.CompareStrings(this.FHost, "") == 0) {
               this.FHost = "localhost";
            }
            if (this.FPort == 0) {
               this.FPort = 1000;
            }
            this.FCRVioTcp.Host = Borland.Delphi.Units.System.FromAnsiText(Borland.Delphi.Units.System.ToAnsiText(this.FHost));
            this.FCRVioTcp.Port = this.FPort;
            try {
               this.FCRVioTcp.Connect();
               // Integer division truncates, so the default 1000 becomes 1 second and 2500 becomes
               // 2.
               this.FCRVioTcp.SendTimeout = ((int)((this.FSendTimeout / 1000)));
               this.FLastConnectFailed = false;
               Result = true;
            }
            catch (SocketException E) {
               // A failed connect closes the socket and records the tick that starts the reconnect
               // wait; the exception is swallowed and reported only as false.
               Borland.Delphi.Units.System.LastError = E;
               this.FCRVioTcp.Close();
               this.FLastConnectFailed = true;
               this.FLastConnectTime = Windows.GetTickCount();
               Result = false;
               Borland.Delphi.Units.System.LastError = null;
            }
         }
         return Result;
      }
      
      public void Close() {
         this.FCRVioTcp.Close();
      }
      
      public bool IsActive() {
         bool Result = this.FCRVioTcp.IsActive();
         return Result;
      }
      
      /// <summary>
      /// Probes a live connection by sending a lone integer 6 as a message; a socket error closes
      /// the connection, so re-reading IsActive gives the real state.
      /// </summary>
      public bool CheckActive() {
         bool Result;
         if (!this.IsActive()) {
            Result = false;
         }
         else {
            try {
               this.ClearBuffer();
               this.WriteInteger(6);
               this.Flush();
            }
            catch (SocketException E) {
               Borland.Delphi.Units.System.LastError = E;
               this.Close();
               Borland.Delphi.Units.System.LastError = null;
            }
            Result = this.IsActive();
         }
         return Result;
      }
      
      public void ClearBuffer() {
         this.FBufferOffset = 0;
      }
      
      /// <summary>
      /// Makes room for ACount more bytes. Example: length 1024, offset 1020, ACount 8 gives a new
      /// length of min(max(1028, 2048), 32768) = 2048, with the old bytes copied over.
      /// </summary>
      public void CheckAndRealloc(int ACount) {
         int length = (this.FBuffer != null) ? this.FBuffer.Length : 0;
         if (ACount > length - this.FBufferOffset) {
            if (length < 32768) {
               int newLength = Borland.Vcl.Units.Math.Min(Borland.Vcl.Units.Math.Max(this.FBufferOffset + ACount, length << 1), 32768);
               byte[] nBuffer = new byte[newLength];
               if (this.FBuffer != null) {
                  Array.Copy(this.FBuffer, nBuffer, Borland.Vcl.Units.Math.Min(this.FBuffer.Length, newLength));
               }
               this.FBuffer = nBuffer;
               length = newLength;
            }
            // Once the 32768 cap is reached and space is still short, pending bytes are sent so
            // writing can restart at offset 0.
            if (ACount > length - this.FBufferOffset) {
               this.Flush();
            }
         }
      }
      
      public void Flush() {
         // A short write raises a SocketException carrying the connection's last error, which
         // WriteMessage and CheckActive catch; the offset is reset only after a full send.
         int i = this.FCRVioTcp.Write(this.FBuffer, 0, this.FBufferOffset);
         if (i != this.FBufferOffset) {
            throw ExceptionHelper.CreateFmt(Borland.Delphi.Units.System.GetClassRef(typeof(SocketException).TypeHandle), this.FCRVioTcp.LastError, new object[0]);
         }
         this.FBufferOffset = 0;
      }
      
      public void WriteMessage(TMonitorMessage Msg) {
         try {
            // Each message is framed as its type followed by the fields the message writes itself,
            // and goes out in one flush.
            this.ClearBuffer();
            this.WriteInteger(Msg.MessageType);
            Msg.Write(this);
            this.Flush();
         }
         catch (SocketException E) {
            Borland.Delphi.Units.System.LastError = E;
            this.Close();
            Borland.Delphi.Units.System.LastError = null;
         }
      }
      
      public override void WriteByte(byte Value) {
         this.CheckAndRealloc(1);
         this.FBuffer[this.FBufferOffset] = Value;
         this.FBufferOffset++;
      }
      
      public override void WriteInteger(int Value) {
         // Big-endian order: 6 is written as 00 00 00 06.
         this.CheckAndRealloc(4);
         this.FBuffer[this.FBufferOffset] = ((byte)((Value >> 24)));
         this.FBuffer[(this.FBufferOffset + 1)] = ((byte)((Value >> 16)));
         this.FBuffer[(this.FBufferOffset + 2)] = ((byte)((Value >> 8)));
         this.FBuffer[(this.FBufferOffset + 3)] = ((byte)(Value));
         this.FBufferOffset += 4;
      }
      
      /// <summary>
      /// Writes a four-byte byte count followed by the UTF-8 bytes; null or empty strings write a
      /// zero count and no bytes. Example: "é" becomes 00 00 00 02 C3 A9.
      /// </summary>
      public override void WriteString([In()] string Value) {
         int num;
         byte[] bytes;
         if (Borland.Delphi.Units.System.CompareStrings(Value, null) != 0) {
            bytes = Encoding.UTF8.GetBytes(Value);
            num = ((bytes != null) ? bytes.Length : 0);
         }
         else {
            bytes = null;
            num = 0;
         }
         this.WriteInteger(num);
         int i_6 = 0;
         if (num > 0) {
            // Copies in chunks sized to the room left in the buffer, because a string longer than
            // the 32768-byte cap is sent across several flushes.
            do {
               this.CheckAndRealloc(num);
               byte[] bytes_10 = this.FBuffer;
               int i_10 = Borland.Vcl.Units.Math.Min(((bytes_10 != null) ? bytes_10.Length : 0) - this.FBufferOffset, num);
               Buffer.BlockCopy(bytes, i_6, this.FBuffer, this.FBufferOffset, i_10);
               this.FBufferOffset += i_10;
               i_6 += i_10;
               num -= i_10;
            }
            while (num > 0);
         }
      }
      
      [BrowsableAttribute(false)]
      public string Host {
         get {
            string Result = this.FHost;
            return Result;
         }
         set {
            this.FHost = value;
         }
      }
      
      [BrowsableAttribute(false)]
      public int Port {
         get {
            int Result = this.FPort;
            return Result;
         }
         set {
            this.FPort = value;
         }
      }
      
      [BrowsableAttribute(false)]
      public uint ReconnectTimeout {
         get {
            uint Result = this.FReconnectTimeout;
            return Result;
         }
         set {
            this.FReconnectTimeout = value;
         }
      }
      
      [BrowsableAttribute(false)]
      public uint SendTimeout {
         get {
            uint Result = this.FSendTimeout;
            return Result;
         }
         set {
            this.FSendTimeout = value;
         }
      }
   }
   
   [TUnitNameAttribute("Devart.Dac.DBMonitorMessages")]
   public abstract partial class TMessagePacker {
      
      /// <summary>
      /// The three write primitives are what message objects call to serialize their fields.
      /// </summary>
      public abstract void WriteByte(byte Value);
      
      public abstract void WriteInteger(int Value);
      
      public abstract void WriteString([In()] string Value);
      
      /// <summary>
      /// These helpers forward Delphi object-model calls to TObjectHelper, passing the instance or
      /// a class reference.
      /// </summary>
      public void Free() {
         TObjectHelper.Free(this);
      }
      
      [return: TAliasTypeAttribute(typeof(DelphiClassRef))]
      public DelphiClassRef ClassType() {
         return TObjectHelper.ClassType(this);
      }
      
      [TMethodAttribute(4)]
      public static string ClassName(MessagePackerClassRef Self) {
         return TObjectHelper.ClassName(Self);
      }
      
      [TMethodAttribute(4)]
      public static bool ClassNameIs(MessagePackerClassRef Self, [In()] string Name) {
         return TObjectHelper.ClassNameIs(Self, Name);
      }
      
      [TMethodAttribute(4)]
      [return: TAliasTypeAttribute(typeof(DelphiClassRef))]
      public static DelphiClassRef ClassParent(MessagePackerClassRef Self) {
         return TObjectHelper.ClassParent(Self);
      }
      
      [TMethodAttribute(4)]
      public static System.Type ClassInfo(MessagePackerClassRef Self) {
         return TObjectHelper.ClassInfo(Self);
      }
      
      [TMethodAttribute(4)]
      public static bool InheritsFrom(MessagePackerClassRef Self, DelphiClassRef AClass) {
         return TObjectHelper.InheritsFrom(Self, AClass);
      }
      
      [TMethodAttribute(4)]
      public static System.Reflection.MemberInfo MethodAddress(MessagePackerClassRef Self, [In()] string AName) {
         return TObjectHelper.MethodAddress(Self, AName);
      }
      
      [TMethodAttribute(4)]
      public static string MethodName(MessagePackerClassRef Self, System.Reflection.MemberInfo ACode) {
         return TObjectHelper.MethodName(Self, ACode);
      }
      
      public object FieldAddress([In()] string AName) {
         return TObjectHelper.FieldAddress(this, AName);
      }
      
      public void Dispatch(ref object Message) {
         TObjectHelper.Dispatch(this, ref Message);
      }
      
      public TMessagePacker() {
      }
   }
}
