/*
 * Presents a timestamp field whose record data is a GC handle to a TOraTimeStamp object, not the
 * value itself. GetAsTimeStamp resolves that handle, and every getter reads through the object.
 * Each setter reads the handle into a pointer-sized buffer, changes the object in place and writes
 * the same handle back with SetData. DateTime, string, variant and SQL timestamp conversions all
 * pass through the object, and the string forms apply the field's Format. A DataType read from a
 * stream is kept only if it is the default or in a small range.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;

namespace Devart.Odac
{
    [global::Borland.Delphi.TUnitName("Devart.Odac.Ora")]
    public partial class TOraTimeStampField : TField
    {
        /// <summary>
        /// ReadDataType accepts DefaultDataType, or FirstDataType up to but not including
        /// DataTypeLimit, which here means 105 and 106.
        /// </summary>
        private const int DefaultDataType = 102;
        private const int FirstDataType = 105;
        private const int DataTypeLimit = 107;
        /// <summary>
        /// Compared with VarType in SetVarValue to recognise date variants.
        /// </summary>
        private const int VarTypeDate = 7;

        /// <summary>
        /// Returns 0.0 when no timestamp object is attached.
        /// </summary>
        protected internal override TDateTime GetAsDateTime()
        {
            TDateTime result = 0.0;
            if (this.AsTimeStamp != null)
                result = this.AsTimeStamp.AsDateTime;
            return result;
        }

        /// <summary>
        /// The handle is read into Buffer first so the same handle can be written back after the
        /// object changes. If no object is attached, nothing is written. The buffer is freed in
        /// every case.
        /// </summary>
        protected internal override unsafe void SetAsDateTime([In] TDateTime Value)
        {
            nint Buffer;
            TOraTimeStamp ts;
            Buffer = Devart.Dac.Units.MemUtils.AllocValueBuffer(sizeof(System.IntPtr));
            try
            {
                GetData(Buffer, true);
                ts = this.AsTimeStamp;
                if (ts != null)
                {
                    ts.AsDateTime = Value;
                    SetData(Buffer, true);
                }
            }
            finally
            {
                Devart.Dac.Units.MemUtils.FreeValueBuffer(Buffer);
            }

        }

        /// <summary>
        /// Format is copied onto the timestamp object before reading, so the object keeps this
        /// field's format afterwards. The result is null when no object is attached.
        /// </summary>
        protected internal override string GetAsString()
        {
            string result = default;
            if (this.AsTimeStamp != null)
            {
                this.AsTimeStamp.Format = this.Format;
                result = this.AsTimeStamp.AsString;
            }

            return result;
        }

        protected internal override unsafe void SetAsString([In] string Value)
        {
            nint Buffer;
            TOraTimeStamp ts;
            // An empty string clears the field instead of being parsed.
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, "") == 0)
                this.Clear();
            else
            {
                Buffer = Devart.Dac.Units.MemUtils.AllocValueBuffer(sizeof(System.IntPtr));
                try
                {
                    GetData(Buffer, true);
                    ts = this.AsTimeStamp;
                    if (ts != null)
                    {
                        ts.Format = this.Format;
                        ts.AsString = Value;
                        SetData(Buffer, true);
                    }
                }
                finally
                {
                    Devart.Dac.Units.MemUtils.FreeValueBuffer(Buffer);
                }

            }

        }

        /// <summary>
        /// Null when IsNull; otherwise a SQL timestamp variant built from AsSQLTimeStamp.
        /// </summary>
        [return: Variant]
        protected internal override object GetAsVariant()
        {
            object result;
            if (this.IsNull)
                result = Borland.Vcl.Units.Variants.Null();
            else
                result = Borland.Vcl.Units.SqlTimSt.VarSQLTimeStampCreate(this.AsSQLTimeStamp);
            return result;
        }

        /// <summary>
        /// Variant types are checked in this order: SQL timestamp, date, then any string. Any other
        /// type raises EConvertError with the SCannotConvertType resource text.
        /// </summary>
        protected internal override void SetVarValue([In, Variant] object Value)
        {
            if (Borland.Vcl.Units.Variants.VarType(Value) == Borland.Vcl.Units.SqlTimSt.VarSQLTimeStamp())
                this.AsSQLTimeStamp = Borland.Vcl.Units.SqlTimSt.VarToSQLTimeStamp(Value);
            else if (Borland.Vcl.Units.Variants.VarType(Value) == VarTypeDate)
                this.AsDateTime = Borland.Vcl.Units.Variants.VarToDateTime(Value);
            else if (Borland.Vcl.Units.Variants.VarIsStr(Value))
                this.AsString = System.Convert.ToString(Value);
            else
                throw new EConvertError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
        }

        /// <summary>
        /// A null field gives NullSQLTimeStamp; otherwise the conversion fills result from the
        /// attached object.
        /// </summary>
        protected internal override TSQLTimeStamp GetAsSqlTimeStamp()
        {
            TSQLTimeStamp result = default(TSQLTimeStamp);
            if (IsNull)
                result = Borland.Vcl.Units.SqlTimSt.NullSQLTimeStamp();
            else
                Devart.Odac.Units.OraClasses.OraTimeStampToSQLTimeStamp(this.AsTimeStamp, ref result);
            return result;
        }

        /// <summary>
        /// Same read, change and write-back pattern as SetAsDateTime, with the object converted
        /// from the SQL timestamp in place.
        /// </summary>
        protected internal override unsafe void SetAsSQLTimeStamp([In] TSQLTimeStamp Value)
        {
            nint Buffer;
            TOraTimeStamp ts;
            Buffer = Devart.Dac.Units.MemUtils.AllocValueBuffer(sizeof(System.IntPtr));
            try
            {
                GetData(Buffer, true);
                ts = GetAsTimeStamp();
                if (ts != null)
                {
                    Devart.Odac.Units.OraClasses.SQLTimeStampToOraTimeStamp(ts, Value);
                    SetData(Buffer, true);
                }
            }
            finally
            {
                Devart.Dac.Units.MemUtils.FreeValueBuffer(Buffer);
            }

        }

        /// <summary>
        /// The buffer is zeroed first, so if GetData leaves it untouched the result is null instead
        /// of a leftover value. A non-zero value is treated as a GC handle and resolved, and a
        /// target that is not a TOraTimeStamp also gives null through the as cast.
        /// </summary>
        protected internal unsafe TOraTimeStamp GetAsTimeStamp()
        {
            nint Buffer;
            TOraTimeStamp result;
            Buffer = Devart.Dac.Units.MemUtils.AllocValueBuffer(sizeof(System.IntPtr));
            System.Runtime.InteropServices.Marshal.WriteIntPtr(Buffer, System.IntPtr.Zero);
            try
            {
                GetData(Buffer, true);
                if (System.Runtime.InteropServices.Marshal.ReadIntPtr(Buffer) != System.IntPtr.Zero)
                    result = Devart.Dac.Units.MemUtils.GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(Buffer)) as TOraTimeStamp;
                else
                    result = null;
            }
            finally
            {
                Devart.Dac.Units.MemUtils.FreeValueBuffer(Buffer);
            }

            return result;
        }

        /// <summary>
        /// Registers DataType as a streamed property handled by ReadDataType and WriteDataType; the
        /// final true marks it as always having data to write.
        /// </summary>
        protected internal override void DefineProperties(TFiler Filer)
        {
            base.DefineProperties(Filer);
            Filer.DefineProperty("DataType", new TReaderProc(ReadDataType), new TWriterProc(WriteDataType), true);
        }

        /// <summary>
        /// A value outside the accepted set is replaced by DefaultDataType instead of being
        /// rejected: 104 or 107 comes back as 102, while 105 and 106 are kept.
        /// </summary>
        protected internal void ReadDataType([In] TReader Reader)
        {
            int aDataType;
            aDataType = Reader.ReadInteger();
            if (aDataType != DefaultDataType)
                if ((aDataType < FirstDataType) || (aDataType >= DataTypeLimit))
                    aDataType = DefaultDataType;
            this.SetDataType((TFieldType)(byte)aDataType);
        }

        /// <summary>
        /// Writes DataType narrowed to a byte and widened to int, mirroring the byte cast on
        /// reading.
        /// </summary>
        protected internal void WriteDataType([In] TWriter Writer)
        {
            Writer.WriteInteger((int)(byte)DataType);
        }

        /// <summary>
        /// With no attached object the field counts as null; otherwise the object decides.
        /// </summary>
        protected internal override bool GetIsNull()
        {
            bool result;
            if (this.AsTimeStamp != null)
                result = AsTimeStamp.GetIsNull();
            else
                result = true;
            return result;
        }

        /// <summary>
        /// New fields start with DefaultDataType.
        /// </summary>
        public TOraTimeStampField([In] System.ComponentModel.Component Owner) : base(Owner)
        {
            SetDataType((TFieldType)DefaultDataType);
        }

        /// <summary>
        /// Each read resolves the handle again through GetAsTimeStamp, so every use calls GetData
        /// once more.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TOraTimeStamp AsTimeStamp
        {
            get
            {
                TOraTimeStamp result = GetAsTimeStamp();
                return result;
            }
        }

        /// <summary>
        /// Passes Value straight to SetDataType, without the range check that ReadDataType applies.
        /// </summary>
        public override void SetFieldType([In] TFieldType Value)
        {
            this.SetDataType(Value);
        }

        /// <summary>
        /// Kept only on the field; the string getter and setter copy it onto the timestamp object
        /// before each conversion.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string Format
        {
            get
            {
                string result = FFormat;
                return result;
            }

            set
            {
                FFormat = value;
            }
        }

        static TOraTimeStampField()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new partial class TimeStampFieldClassFactory : TField.FieldClass
        {
            public TimeStampFieldClassFactory() : base()
            {
                FInstanceTypeHandle = typeof(TOraTimeStampField).TypeHandle;
                FClassParent = TField.FieldClass.Prototype;
            }

            /// <summary>
            /// Prototype is assigned before TOraTimeStampField's static constructor is forced to
            /// run.
            /// </summary>
            static TimeStampFieldClassFactory()
            {
                Prototype = new TimeStampFieldClassFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraTimeStampField).TypeHandle);
            }

            public override object CreateInstance([In] System.ComponentModel.Component Owner)
            {
                object result = new TOraTimeStampField(Owner);
                return result;
            }
        }
    }
}
