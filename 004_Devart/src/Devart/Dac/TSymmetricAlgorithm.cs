/*
 * Wraps a block-cipher engine, supplied by a subclass through CreateEngine, with byte-level CBC
 * and ECB coding over 32-bit word buffers. Setting Key runs Init, which clears all work state,
 * checks the key length against LegalKeySizes and keys one engine per direction. IV must be set
 * after Key, because keying leaves the vector cleared. FVector holds the IV, FFeedback the running
 * chain value and FBuffer scratch space, each FBufSize bytes long. The public EncodeBuffer and
 * DecodeBuffer overloads copy bytes into a word array, run InternalEncodeBuffer or
 * InternalDecodeBuffer, and copy the result back out.
 */
namespace Devart.Dac
{
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using System.Security.Cryptography;
    using Borland.Delphi;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Devart.Dac.Units;

    [TUnitName("Devart.Dac.CRSymmetricAlgorithm")]
    public partial class TSymmetricAlgorithm : TProtection
    {

        /// <summary>
        /// Chaining mode read by the internal coders; only cmCBC and cmECB have a branch, so any
        /// other value leaves the data untouched.
        /// </summary>
        internal TCipherMode FMode;
        internal TPaddingMode FPadding;
        internal TKeySizes FLegalKeySizes;
        /// <summary>
        /// Block length in 32-bit words (FBufSize / 4); word offsets into Data advance by this per
        /// block.
        /// </summary>
        internal int FIntSize;
        /// <summary>
        /// Scratch block: it holds the encrypted feedback used for a partial tail, and in CBC
        /// decoding it takes turns with FFeedback as the saved-ciphertext slot.
        /// </summary>
        internal uint[] FBuffer;
        /// <summary>
        /// Running chain value: the last ciphertext block in CBC, reset from FVector by Done.
        /// </summary>
        internal uint[] FFeedback;
        /// <summary>
        /// The IV as words; SetIV, SetIVBuf and SetIVBytes write it and copy it into FFeedback.
        /// </summary>
        internal uint[] FVector;
        internal bool FInitialized;
        protected internal int FBeginPos;
        protected internal int FBeginPosData;
        /// <summary>
        /// Extra state of FUserSize bytes, sized in the constructor and wiped with the other arrays
        /// by Protect.
        /// </summary>
        protected internal uint[] FUser;
        protected internal int FUserSize;
        /// <summary>
        /// Key length in bytes, set by SetKey after Init; read by GenerateKey.
        /// </summary>
        protected internal int FKeySize;
        /// <summary>
        /// Block length in bytes, filled by GetContext in the constructor; BlockSize returns it.
        /// </summary>
        protected internal int FBufSize;

        /// <summary>
        /// Returns a new array of Length elements (a negative Length gives an empty one) holding
        /// the leading elements of Source; a null Source gives an all-default array, which is how
        /// the callers allocate buffers.
        /// </summary>
        private static T[] ResizeArray<T>(T[] Source, int Length)
        {
            T[] Result = new T[Length < 0 ? 0 : Length];
            if (Length > 0 && Source != null)
                Array.Copy(Source, Result, System.Math.Min(Source.Length, Length));
            return Result;
        }

        //Virtual Methods 

        protected internal void SetKey([In] byte[] Value) 
        {
            // FVector is passed as the IV, but InitBegin's Protect has already cleared it, and
            // InitEnd skips the copy because the arrays are the same, so a new key leaves the
            // vector cleared until IV is set.
            Init(Value, FVector);
            // This runs even when Init returned early because there is no engine; if Init throws,
            // the old size is kept.
            FKeySize = (Value != null) ? ((Array)Value).Length : 0;
        }
        protected internal void SetIV([In] byte[] Value)
        {
            // Accepts 1 to BlockSize bytes; for example, with a 16-byte block an 8-byte IV passes
            // and a 17-byte one throws.
            if (((Value != null) ? ((Array)Value).Length : 0) == 0 || ((Value != null) ? ((Array)Value).Length : 0) > BlockSize)
                throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SInvalidIV"));
            // Only Value.Length bytes are overwritten, so a short IV leaves the rest of FVector as
            // it was; the whole vector is then copied to restart the chain.
            Buffer.BlockCopy(Value, 0, FVector, 0, (Value != null) ? ((Array)Value).Length : 0);
            Buffer.BlockCopy(FVector, 0, FFeedback, 0, FBufSize);
        }
        protected internal virtual void Done() {
            // When the chain has moved away from the IV, the current feedback goes into FBuffer
            // and the feedback is reset to the IV, so the next run starts from the IV.
            if (CRDECUtil.MemCompare(FVector, FFeedback, FBufSize) != 0)
            {
                Buffer.BlockCopy(FFeedback, 0, FBuffer, 0, FBufSize);
                Buffer.BlockCopy(FVector, 0, FFeedback, 0, FBufSize);
            }

        }
        protected internal void InitBegin(int KeySize)
        {
            FInitialized = false;
            Protect();
            // KeySize is in bytes and ValidKeySize takes bits, so a 16-byte key is checked as 128
            // bits.
            if (!ValidKeySize(KeySize << 3))
                throw ExceptionHelper.CreateFmt(Borland.Delphi.Units.System.ClassRefOf(typeof(Exception).TypeHandle), Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SInvalidKeySize"), new object[] { TProtection.ClassName(Borland.Delphi.Units.System.GetMetaClass(this) as ContextProvider), FLegalKeySizes.MinSize, FLegalKeySizes.MaxSize });

        }
        protected internal void InitEnd([In] uint[] IVector)
        {
            // With no IV, the vector (cleared by Protect) is encrypted once in place and used as
            // the IV; the same array needs no copy.
            if (IVector == null)
                Encode(FVector, 0, 0);
            else if (IVector != FVector)
                Buffer.BlockCopy(IVector, 0, FVector, 0, FBufSize);
            Buffer.BlockCopy(FVector, 0, FFeedback, 0, FBufSize);
            FInitialized = true;
        }
        protected internal override void CodeInit(TPAction Action) {
            // Coding needs keyed engines; Init sets this flag only after both have been created
            // and keyed.
            if (!Initialized)
                throw ExceptionHelper.CreateFmt(Borland.Delphi.Units.System.ClassRefOf(typeof(Exception).TypeHandle), Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNotInitialized"), new object[] { TProtection.ClassName(Borland.Delphi.Units.System.GetMetaClass(this) as ContextProvider) });
            switch (Action)
            {
                // paCalc leaves the chain state alone.
                case TPAction.paCalc:
                    break;
                case TPAction.paWipe:
                    // paWipe scrambles the feedback with a pass seeded from the tick count.
                    CRDECUtil.RndXORBufferL((int)Windows.GetTickCount(), FFeedback, FBufSize);
                    break;
                default:
                    // Any other action (encoding or decoding) restarts the chain from the IV.
                    Done();
                    break;
            }
            base.CodeInit(Action);

        }

        protected internal override void CodeDone(TPAction Action) { 
            base.CodeDone(Action);
            // Same handling as CodeInit, but it runs after the base class has finished.
            switch (Action)
            {
                case TPAction.paCalc:
                    break;
                case TPAction.paWipe:
                    CRDECUtil.RndXORBufferL((int)Windows.GetTickCount(), FFeedback, FBufSize);
                    break;
                default:
                    Done();
                    break;
            }
        }
        protected internal override void CodeBuf([In] byte[] Buffer, [In] int BufferSize, TPAction Action) {
            // The order is mirrored: decoding decrypts before the base processing and encoding
            // encrypts after it, so decoding undoes the encode steps in reverse order.
            if (Action == TPAction.paDecode)
            {
                // Actions is tested as a byte bitmask, so only actions numbered below 8 can turn
                // on coding.
                if ((int)Action < 8 && ((byte)Actions & (1 << (int)Action)) != 0)
                    DecodeBuffer(Buffer, 0, Buffer, 0, BufferSize);
                base.CodeBuf(Buffer, BufferSize, Action);
            }
            else
            {
                base.CodeBuf(Buffer, BufferSize, Action);
                if ((int)Action < 8 && ((byte)Actions & (1 << (int)Action)) != 0)
                    EncodeBuffer(Buffer, 0, Buffer, 0, BufferSize);
            }
        }
        // One block of Data (at word Offset) through the engine that Init keyed for this direction.
        protected internal virtual void Encode([In] uint[] Data, int Offset, [DefaultParameterValue(0)] int DataSize) { CodeBlock(FEncoder, Data, Offset); }
        protected internal virtual void Decode([In] uint[] Data, int Offset, [DefaultParameterValue(0)] int DataSize) { CodeBlock(FDecoder, Data, Offset); }

        // The algorithm's block transform (outside code); a cipher without one stays uninitialized.
        protected internal Org.BouncyCastle.Crypto.IBlockCipher FEncoder, FDecoder;
        /// <summary>
        /// Base version returns null, which makes Init skip keying; a subclass returns a new engine
        /// on each call, since Init needs one per direction.
        /// </summary>
        protected internal virtual Org.BouncyCastle.Crypto.IBlockCipher CreateEngine() { return null; }

        /// <summary>
        /// The engine works on bytes, so the block at word Offset (byte Offset * 4) is copied out,
        /// processed in place and copied back; the engine's block size must equal FBufSize.
        /// </summary>
        private void CodeBlock(Org.BouncyCastle.Crypto.IBlockCipher Engine, uint[] Data, int Offset)
        {
            byte[] Block = new byte[FBufSize];
            Buffer.BlockCopy(Data, Offset << 2, Block, 0, FBufSize);
            Engine.ProcessBlock(Block, 0, Block, 0);
            Buffer.BlockCopy(Block, 0, Data, Offset << 2, FBufSize);
        }
        protected internal void InternalEncodeBuffer([In] uint[] Data, int DataSize)
        {
            if (!Initialized)
                throw ExceptionHelper.CreateFmt(Borland.Delphi.Units.System.ClassRefOf(typeof(Exception).TypeHandle), Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNotInitialized"), new object[] { TProtection.ClassName(Borland.Delphi.Units.System.GetMetaClass(this) as ContextProvider) });
            int Offset = 0;
            switch (Mode)
            {
                // CBC: each full block is XORed with the previous ciphertext (at first the IV in
                // FFeedback), encrypted, and then stored as the new feedback.
                case TCipherMode.cmCBC:
                    uint[] P = FFeedback;
                    while (DataSize >= FBufSize)
                    {
                        CRDECUtil.XORBuffers(Data, Offset, P, FBufSize);
                        Encode(Data, Offset, 0);
                        Buffer.BlockCopy(Data, (Offset << 2), P, 0, FBufSize);
                        Offset += FIntSize;
                        DataSize -= FBufSize;
                    }
                    if (P != FFeedback)
                    {
                        Buffer.BlockCopy(P, 0, FFeedback, 0, FBufSize);
                    }
                    // A tail shorter than a block is XORed with the encrypted feedback, so its
                    // length is kept. For example, with 40 bytes and a 16-byte block, two full
                    // blocks are coded, Offset is 8 words and 8 tail bytes are XORed.
                    if (DataSize > 0)
                    {
                        Buffer.BlockCopy(FFeedback, 0, FBuffer, 0, FBufSize);
                        Encode(FBuffer, 0, DataSize);
                        CRDECUtil.XORBuffers(Data, Offset, FBuffer, DataSize);
                        // The feedback becomes old feedback XOR its encryption; the decoder does
                        // the same, so the two chains stay in step.
                        CRDECUtil.XORBuffers(FFeedback, 0, FBuffer, FBufSize);
                    }
                    break;
                case TCipherMode.cmECB:
                    // ECB: each full block is encrypted in place on its own, with no chaining.
                    while (DataSize >= FBufSize)
                    {
                        Encode(Data, Offset, 0);
                        Offset += FIntSize;
                        DataSize -= FBufSize;
                    }
                    if (DataSize > 0)
                    {
                        Buffer.BlockCopy(Data, (Offset << 2), FBuffer, 0, DataSize);
                        Encode(FBuffer, 0, DataSize);
                        Buffer.BlockCopy(FBuffer, 0, Data, (Offset << 2), DataSize);
                    }
                    break;
            }

        }
        protected internal void InternalDecodeBuffer([In] uint[] Data, int DataSize) {
            if (!Initialized)
                throw ExceptionHelper.CreateFmt(Borland.Delphi.Units.System.ClassRefOf(typeof(Exception).TypeHandle), Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNotInitialized"), new object[] { TProtection.ClassName(Borland.Delphi.Units.System.GetMetaClass(this) as ContextProvider) });
            int Offset = 0;
            switch (Mode)
            {
                case TCipherMode.cmCBC:
                    // P1 holds the previous ciphertext and P3 receives the current one before it
                    // is decrypted in place; the two are swapped after each block, so no copy back
                    // is needed.
                    uint[] P1 = FFeedback, P3 = FBuffer;
                    while (DataSize >= FBufSize)
                    {
                        Buffer.BlockCopy(Data, (Offset << 2), P3, 0, FBufSize);
                        Decode(Data, Offset, 0);
                        CRDECUtil.XORBuffers(Data, Offset, P1, FBufSize);
                        uint[] P = P3; P3 = P1; P1 = P;
                        Offset += FIntSize;
                        DataSize -= FBufSize;
                    }
                    // After an odd number of blocks P1 is FBuffer, so the last ciphertext is
                    // copied into FFeedback; for example, after 3 blocks P1 is FBuffer, and after
                    // 2 it is FFeedback again.
                    if (P1 != FFeedback)
                    {
                        Buffer.BlockCopy(P1, 0, FFeedback, 0, FBufSize);
                    }
                    if (DataSize > 0)
                    {
                        Buffer.BlockCopy(FFeedback, 0, FBuffer, 0, FBufSize);
                        // The tail uses Encode here as well: both directions XOR with the same
                        // encrypted feedback, and XOR undoes itself.
                        Encode(FBuffer, 0, DataSize);
                        CRDECUtil.XORBuffers(Data, Offset, FBuffer, DataSize);
                        CRDECUtil.XORBuffers(FFeedback, 0, FBuffer, FBufSize);
                    }
                    break;
                case TCipherMode.cmECB:
                    while (DataSize >= FBufSize)
                    {
                        Decode(Data, Offset, 0);
                        Offset += FIntSize;
                        DataSize -= FBufSize;
                    }
                    if (DataSize > 0)
                    {
                        Buffer.BlockCopy(Data, (Offset << 2), FBuffer, 0, DataSize);
                        Encode(FBuffer, 0, DataSize);
                        Buffer.BlockCopy(FBuffer, 0, Data, (Offset << 2), DataSize);
                    }
                    break;
            }
        }
        /// <summary>
        /// CreateEngine is called once as a test; with no engine the method returns before any
        /// state is cleared or checked.
        /// </summary>
        protected internal virtual void Init([In] byte[] Key, [In] uint[] IVector)
        {
            if (CreateEngine() == null)
                return;
            // InitBegin wipes state and throws on a bad length, so the engines are built only for
            // a valid key.
            InitBegin(Key.Length);
            // Two engines are needed because an engine is keyed for a single direction by its Init
            // flag.
            FEncoder = CreateEngine();
            FEncoder.Init(true, new Org.BouncyCastle.Crypto.Parameters.KeyParameter(Key));
            FDecoder = CreateEngine();
            FDecoder.Init(false, new Org.BouncyCastle.Crypto.Parameters.KeyParameter(Key));
            // Runs last, so Initialized becomes true only after both engines are keyed.
            InitEnd(IVector);
        }


        protected internal virtual void Protect() {
            // Zeroes the contents but keeps the array lengths, so the object can be keyed again
            // without reallocating.
            FInitialized = false;
            Array.Clear(FVector, 0, (FVector != null ? FVector.Length : 0));
            Array.Clear(FFeedback, 0, (FFeedback != null ? FFeedback.Length : 0));
            Array.Clear(FBuffer, 0, (FBuffer != null ? FBuffer.Length : 0));
            Array.Clear(FUser, 0, (FUser != null ? FUser.Length : 0));
        }

        //Properties 

        protected internal uint[] User { get { return FUser; } }
        protected internal int UserSize { get { return FUserSize; } }

        //Constructor 

        public TSymmetricAlgorithm([DefaultParameterValue(null)] TProtection AProtection) : base((TProtection)AProtection)
        {
            // GetContext fills in the block size, the user size and the legal key sizes for the
            // concrete class.
            FLegalKeySizes = new TKeySizes();
            (Borland.Delphi.Units.System.GetMetaClass(this) as ContextProvider).GetContext(ref FBufSize, ref FUserSize, FLegalKeySizes);
            // The default key size is the largest legal one, in bytes; for example, MaxSize 256
            // gives 32.
            FKeySize = FLegalKeySizes.MaxSize / 8;
            FIntSize = FBufSize / 4;
            // FVector, FFeedback and FBuffer are all sized before Protect clears them.
            FVector = ResizeArray<uint>(FVector, FIntSize);
            FFeedback = ResizeArray<uint>(FFeedback, FIntSize);
            FBuffer = ResizeArray<uint>(FBuffer, FIntSize);
            FUser = ResizeArray<uint>(FUser, FUserSize / 4);
            Protect();
            // The object starts in CBC mode, unkeyed (Protect set Initialized to false).
            FMode = TCipherMode.cmCBC;
            FPadding = TPaddingMode.pmNone;
        }

        static TSymmetricAlgorithm()
        {
            // Forces the static constructor of the unit class to run before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRSymmetricAlgorithm).TypeHandle);
        }

        //Destructor 

        public override void Dispose() {
            // Disposed_ makes a second Dispose do nothing.
            if (!Disposed_) {
                Protect();
                // Empty arrays replace the wiped ones, so later Protect or ClearIV calls clear
                // nothing instead of failing on null.
                FVector = new uint[0];
                FFeedback = new uint[0];
                FBuffer = new uint[0];
                FUser = new uint[0];
                FLegalKeySizes.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        //Methods 

        public void Clear()
        {
            // Wipes the IV, the chain state and the user data and marks the object unkeyed; the
            // engines stay referenced.
            Protect();
        }

        public virtual ICryptoTransform CreateEncryptor()
        {
            ICryptoTransform Result = default(ICryptoTransform);

            Borland.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRSymmetricAlgorithm.pas", 835);
            return Result;
        }
        public virtual ICryptoTransform CreateDecryptor()
        {
            ICryptoTransform Result = default(ICryptoTransform);

            Borland.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRSymmetricAlgorithm.pas", 841);
            return Result;
        }
        public virtual ICryptoTransform CreateEncryptor([In] byte[] rgbKey, [In] byte[] rgbIV)
        {
            ICryptoTransform Result = default(ICryptoTransform);

            {
                // Key is set before IV because setting the key clears the vector.
                Key = rgbKey;
                IV = rgbIV;
                Result = CreateEncryptor();
            }
            return Result;
        }
        public virtual ICryptoTransform CreateDecryptor([In] byte[] rgbKey, [In] byte[] rgbIV)
        {
            ICryptoTransform Result = default(ICryptoTransform);

            {
                // Same order as CreateEncryptor: key first, then IV.
                Key = rgbKey;
                IV = rgbIV;
                Result = CreateDecryptor();
            }
            return Result;
        }

        public virtual void GenerateIV()
        {
            // BlockSize random bytes always pass SetIV's length check when BlockSize is positive.
            byte[] B = ResizeArray<byte>(null, BlockSize);
            using (RNGCryptoServiceProvider Rng = new RNGCryptoServiceProvider())
                Rng.GetBytes(B);
            IV = B;
        }
        public virtual void GenerateKey()
        {
            // KeySize defaults to the largest legal size, so this passes the key-size check in
            // Init unless an earlier key changed it.
            byte[] B = ResizeArray<byte>(null, KeySize);
            using (RNGCryptoServiceProvider Rng = new RNGCryptoServiceProvider())
                Rng.GetBytes(B);
            Key = B;
        }

 
        
        public void ClearIV()
        {
            // Unlike Clear, this keeps the keys and the Initialized flag, so coding restarts from
            // a zero vector.
            Array.Clear(FVector, 0, (FVector != null ? FVector.Length : 0));
            Array.Clear(FFeedback, 0, (FFeedback != null ? FFeedback.Length : 0));
        }
        public void SetIVBuf([In] IntPtr Value, [In] int Offset, [In] int Count)
        {
            if (Count == 0 || Count > BlockSize)
                throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SInvalidIV"));
            byte[] B = ResizeArray<byte>(null, Count);
            IntPtr P;
            // Adds Offset using a pointer-sized integer so that 64-bit addresses are not cut
            // short.
            if (IntPtr.Size == 4)
                P = new IntPtr(((IntPtr)Value).ToInt32() + Offset);
            else
                P = new IntPtr(((IntPtr)Value).ToInt64() + Offset);
            Marshal.Copy(P, B, 0, Count);
            // As in SetIV, only Count bytes of the vector change and the feedback is reset from
            // the whole vector.
            Buffer.BlockCopy(B, 0, FVector, 0, Count);
            Buffer.BlockCopy(FVector, 0, FFeedback, 0, FBufSize);
        }

        public void SetIVBytes([In] byte[] Value, [In] int Offset, [In] int Count)
        {
            if (Count == 0 || Count > BlockSize)
                throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SInvalidIV"));
            // Reads Count bytes starting at Offset in Value; the same partial overwrite and reset
            // apply.
            Buffer.BlockCopy(Value, Offset, FVector, 0, Count);
            Buffer.BlockCopy(FVector, 0, FFeedback, 0, FBufSize);
        }
        public void EncodeBuffer(IntPtr Source, IntPtr Dest, int DataSize) {
            uint[] B;
            // Rounds up to whole words; for example, 10 bytes need 3 words (12 bytes), and the
            // extra bytes are zero.
            if ((DataSize & 3) > 0)
                B = ResizeArray<uint>(null, (DataSize / 4) + 1);
            else
                B = ResizeArray<uint>(null, DataSize / 4);
            // Pinned so that the address from UnsafeAddrOfPinnedArrayElement stays valid while raw
            // memory is copied.
            GCHandle A = GCHandle.Alloc(B, GCHandleType.Pinned);
            try
            {
                CRDECUtil.CopyBuffer(Source, Marshal.UnsafeAddrOfPinnedArrayElement(B, 0), DataSize);
                InternalEncodeBuffer(B, DataSize);
                // Only DataSize bytes go back, so the padding bytes of the last word never reach
                // Dest.
                CRDECUtil.CopyBuffer(Marshal.UnsafeAddrOfPinnedArrayElement(B, 0), Dest, DataSize);
            }
            finally
            {
                A.Free();
            }
        }
        public void EncodeBuffer([In] byte[] Source, [In] int SrcOffset, [In] byte[] Dest, [In] int DstOffset, [In] int DataSize) {
            uint[] B;
            // Same rounding up to whole words as the pointer overload; Buffer.BlockCopy then moves
            // the bytes without pinning.
            if ((DataSize & 3) > 0)
                B = ResizeArray<uint>(null, (DataSize / 4) + 1);
            else
                B = ResizeArray<uint>(null, DataSize / 4);
            Buffer.BlockCopy(Source, SrcOffset, B, 0, DataSize);
            InternalEncodeBuffer(B, DataSize);
            Buffer.BlockCopy(B, 0, Dest, DstOffset, DataSize);

        }
        /// <summary>
        /// Mirror of the pointer EncodeBuffer: the same pinned word buffer and byte counts, with
        /// decryption in between.
        /// </summary>
        public void DecodeBuffer(IntPtr Source, IntPtr Dest, int DataSize) {
            uint[] B;
            if ((DataSize & 3) > 0)
                B = ResizeArray<uint>(null, (DataSize / 4) + 1);
            else
                B = ResizeArray<uint>(null, DataSize / 4);
            GCHandle A = GCHandle.Alloc(B, GCHandleType.Pinned);
            try
            {
                CRDECUtil.CopyBuffer(Source, Marshal.UnsafeAddrOfPinnedArrayElement(B, 0), DataSize);
                InternalDecodeBuffer(B, DataSize);
                CRDECUtil.CopyBuffer(Marshal.UnsafeAddrOfPinnedArrayElement(B, 0), Dest, DataSize);
            }
            finally
            {
                A.Free();
            }
        }
        /// <summary>
        /// Mirror of the array EncodeBuffer, decrypting in between.
        /// </summary>
        public void DecodeBuffer([In] byte[] Source, [In] int SrcOffset, [In] byte[] Dest, [In] int DstOffset, [In] int DataSize) {
            uint[] B;
            if ((DataSize & 3) > 0)
                B = ResizeArray<uint>(null, (DataSize / 4) + 1);
            else
                B = ResizeArray<uint>(null, DataSize / 4);
            Buffer.BlockCopy(Source, SrcOffset, B, 0, DataSize);
            InternalDecodeBuffer(B, DataSize);
            Buffer.BlockCopy(B, 0, Dest, DstOffset, DataSize);
        }
        public void EncryptCBC([In] byte[] Input, [In] int InputOffset, [In] int InputLen,
          ref byte[] Output, [In] int OutputOffset, [In] byte[] IVValue)
        {
            if (Mode != TCipherMode.cmCBC)
                Mode = TCipherMode.cmCBC;
            // The IV is loaded only into FFeedback, not FVector, so it applies from this call on;
            // IVValue needs at least BlockSize bytes or BlockCopy throws.
            Buffer.BlockCopy(IVValue, 0, FFeedback, 0, BlockSize);
            // Output is never reassigned and must already hold OutputOffset + InputLen bytes.
            EncodeBuffer(Input, InputOffset, Output, OutputOffset, InputLen);
        }

        public void DecryptCBC([In] byte[] Input, [In] int InputOffset, [In] int InputLen,
          ref byte[] Output, [In] int OutputOffset, [In] byte[] IVValue)
        {
            if (Mode != TCipherMode.cmCBC)
                Mode = TCipherMode.cmCBC;
            // The IV is loaded only into FFeedback, as in EncryptCBC, and starts this call's
            // chain.
            Buffer.BlockCopy(IVValue, 0, FFeedback, 0, BlockSize);
            DecodeBuffer(Input, InputOffset, Output, OutputOffset, InputLen);
        }

        public void EncryptCBC([In] byte[] Input, [In] int InputOffset, [In] int InputLen,
          ref byte[] Output, [In] int OutputOffset)
        {
            if (Mode != TCipherMode.cmCBC)
                Mode = TCipherMode.cmCBC;
            // With no IV, the chain continues from the feedback left by the previous call, so
            // split input codes the same as one call.
            EncodeBuffer(Input, InputOffset, Output, OutputOffset, InputLen);
        }

        public void DecryptCBC([In] byte[] Input, [In] int InputOffset, [In] int InputLen,
          ref byte[] Output, [In] int OutputOffset)
        {
            if (Mode != TCipherMode.cmCBC)
                Mode = TCipherMode.cmCBC;
            // Continues the chain from the current feedback, matching the IV-less EncryptCBC.
            DecodeBuffer(Input, InputOffset, Output, OutputOffset, InputLen);
        }

        public void EncryptECB([In] byte[] Input, [In] int InputOffset, [In] int InputLen,
          ref byte[] Output, [In] int OutputOffset)
        {
            if (Mode != TCipherMode.cmECB)
                Mode = TCipherMode.cmECB;
            // Switching to ECB is kept on the object and also affects later calls.
            EncodeBuffer(Input, InputOffset, Output, OutputOffset, InputLen);
        }

        public void DecryptECB([In] byte[] Input, [In] int InputOffset, [In] int InputLen,
          ref byte[] Output, [In] int OutputOffset)
        {
            if (Mode != TCipherMode.cmECB)
                Mode = TCipherMode.cmECB;
            // Like EncryptECB, the switch to ECB stays in place after this call.
            DecodeBuffer(Input, InputOffset, Output, OutputOffset, InputLen);
        }

        public bool ValidKeySize(int BitLength)
        {
            int I;
            bool Result = default(bool);

            Result = false;
            // Walks MinSize, MinSize+SkipSize, and so on up to MaxSize. For example, with min 128,
            // max 256 and skip 64, the sizes 128, 192 and 256 are valid, and 160 stops at 192 and
            // is rejected.
            I = LegalKeySizes.MinSize;
            do {
                if (BitLength < I)
                    break;
                if (BitLength == I)
                {
                    Result = true;
                    break;
                }
                I += LegalKeySizes.SkipSize;
            } while (!(I >= (LegalKeySizes.MaxSize + LegalKeySizes.SkipSize)));
            return Result;
        }


        [Browsable(false)]
        public bool Initialized { get { return FInitialized; } }
        [Browsable(false)]
        public TCipherMode Mode { get { return FMode; } set { FMode = value; } }
        [Browsable(false)]
        public TPaddingMode Padding { get { return FPadding; } set { FPadding = value; } }
        [Browsable(false)]
        public int KeySize { get { return FKeySize; } }
        [Browsable(false)]
        public TKeySizes LegalKeySizes { get { return FLegalKeySizes; } }
        /// <summary>
        /// Length in bytes, as set by GetContext; SetIV and SetIVBuf use it as the upper limit.
        /// </summary>
        [Browsable(false)]
        public int BlockSize { get { return FBufSize; } }
        /// <summary>
        /// Write-only: assigning it rekeys through SetKey and leaves the IV cleared.
        /// </summary>
        [Browsable(false)]
        public byte[] Key { set { SetKey(value); } }
        [Browsable(false)]
        public byte[] IV { set { SetIV(value); } }
    }

}
