/*
 * A numeric dataset field whose value is a TOraNumber object, found through a handle that GetData
 * writes into a pointer-sized buffer. Each typed getter resolves that object through AsNumber and
 * reads the matching property, falling back to a default when no object is found. Each setter
 * reads the field's buffer, changes the object, and then passes the same buffer back to SetData.
 * Variant input is routed by its type code to the integer, float, large-integer or string setter.
 * The data type is streamed as an extra property, and a nested factory builds instances for the
 * framework.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Devart.Dac.Units;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Devart.Odac
{
    [TUnitName("Devart.Odac.Ora")]
    public partial class TOraNumberField : TNumericField
    {
        private const TFieldType ftOraNumber = (TFieldType)107;

        private const int varSmallint = 2;
        private const int varInteger = 3;
        private const int varSingle = 4;
        private const int varDouble = 5;
        private const int varByte = 17;
        private const int varWord = 18;
        private const int varInt64 = 20;

        /// <summary>
        /// Zeroes the buffer before GetData so that, if nothing is written, the handle read back is
        /// zero. The "as" cast gives null when the handle's target is not a TOraNumber, and the
        /// getters below treat that null as their default. Each call allocates and frees its own
        /// buffer, so repeated AsNumber reads repeat this work.
        /// </summary>
        internal TOraNumber GetAsNumber()
        {
            TOraNumber result;
            IntPtr Buffer = MemUtils.AllocValueBuffer(IntPtr.Size);
            Marshal.WriteIntPtr(Buffer, IntPtr.Zero);
            try
            {
                GetData(Buffer, true);
                result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TOraNumber;
            }
            finally
            {
                MemUtils.FreeValueBuffer(Buffer);
            }
            return result;
        }

        /// <summary>
        /// Returns the number as a string variant, not as a numeric variant, so a caller reading
        /// Value gets the text form of the number.
        /// </summary>
        [return: Variant]
        protected internal override object GetAsVariant()
        {
            object result;
            if (IsNull)
                result = Variants.Null();
            else
                result = AsNumber.AsString;
            return result;
        }

        /// <summary>
        /// Dispatches on the Variant type code. For example, a Word variant (code 18) goes through
        /// AsInteger, a Double (5) through AsFloat and an Int64 (20) through AsLargeInt. Any other
        /// code is accepted only if it is a string variant, and anything else raises EConvertError.
        /// </summary>
        protected internal override void SetVarValue([In] [Variant] object Value)
        {
            switch (Variants.VarType(Value))
            {
                case varSmallint:
                case varInteger:
                case varByte:
                case varWord:
                    AsInteger = Convert.ToInt32(Value);
                    break;
                case varSingle:
                case varDouble:
                    AsFloat = Convert.ToDouble(Value);
                    break;
                case varInt64:
                    AsLargeInt = Convert.ToInt64(Value);
                    break;
                default:
                    if (Variants.VarIsStr(Value))
                        AsString = (string)Value;
                    else
                        throw new EConvertError(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                    break;
            }
        }

        /// <summary>
        /// Returns an empty string, not null, when no TOraNumber object can be resolved.
        /// </summary>
        protected internal override string GetAsString()
        {
            string result;
            if (AsNumber != null)
                result = AsNumber.AsString;
            else
                result = "";
            return result;
        }

        /// <summary>
        /// A null or empty string clears the field instead of being parsed. Otherwise the buffer is
        /// filled before the object is changed, and that same buffer is handed to SetData
        /// afterwards. If no object resolves, the value is dropped without an error.
        /// </summary>
        protected internal override void SetAsString([In] string Value)
        {
            IntPtr TempBuffer = MemUtils.AllocValueBuffer(IntPtr.Size);
            try
            {
                if (System.String.IsNullOrEmpty(Value))
                    Clear();
                else
                {
                    GetData(TempBuffer, true);
                    TOraNumber vNumber = AsNumber;
                    if (vNumber != null)
                    {
                        vNumber.AsString = Value;
                        SetData(TempBuffer, true);
                    }
                }
            }
            finally
            {
                MemUtils.FreeValueBuffer(TempBuffer);
            }
        }

        protected internal override int GetAsInteger()
        {
            int result;
            if (AsNumber != null)
                result = AsNumber.AsInteger;
            else
                result = 0;
            return result;
        }

        /// <summary>
        /// Follows the same read, change and write-back order as SetAsString. If no object
        /// resolves, the value is ignored.
        /// </summary>
        protected internal override void SetAsInteger(int Value)
        {
            IntPtr TempBuffer = MemUtils.AllocValueBuffer(IntPtr.Size);
            try
            {
                GetData(TempBuffer, true);
                TOraNumber vNumber = AsNumber;
                if (vNumber != null)
                {
                    vNumber.AsInteger = Value;
                    SetData(TempBuffer, true);
                }
            }
            finally
            {
                MemUtils.FreeValueBuffer(TempBuffer);
            }
        }

        /// <summary>
        /// Reached through the AsLargeInt property. It returns 0 when no number object resolves.
        /// </summary>
        protected internal long GetAsLargeInt()
        {
            long result;
            if (AsNumber != null)
                result = AsNumber.AsLargeInt;
            else
                result = 0;
            return result;
        }

        /// <summary>
        /// Handles the 64-bit path that SetVarValue uses for Int64 variants. It follows the same
        /// buffer round trip as the other setters.
        /// </summary>
        protected internal void SetAsLargeInt(long Value)
        {
            IntPtr TempBuffer = MemUtils.AllocValueBuffer(IntPtr.Size);
            try
            {
                GetData(TempBuffer, true);
                TOraNumber vNumber = AsNumber;
                if (vNumber != null)
                {
                    vNumber.AsLargeInt = Value;
                    SetData(TempBuffer, true);
                }
            }
            finally
            {
                MemUtils.FreeValueBuffer(TempBuffer);
            }
        }

        protected internal override double GetAsFloat()
        {
            double result;
            if (AsNumber != null)
                result = AsNumber.AsFloat;
            else
                result = 0;
            return result;
        }

        /// <summary>
        /// Float assignment follows the same buffer round trip. A value is lost silently when no
        /// TOraNumber resolves.
        /// </summary>
        protected internal override void SetAsFloat(double Value)
        {
            IntPtr TempBuffer = MemUtils.AllocValueBuffer(IntPtr.Size);
            try
            {
                GetData(TempBuffer, true);
                TOraNumber vNumber = AsNumber;
                if (vNumber != null)
                {
                    vNumber.AsFloat = Value;
                    SetData(TempBuffer, true);
                }
            }
            finally
            {
                MemUtils.FreeValueBuffer(TempBuffer);
            }
        }

        /// <summary>
        /// Adds DataType to the streamed properties, so a field whose type was changed with
        /// SetDataType keeps that type when it is reloaded.
        /// </summary>
        protected internal override void DefineProperties(TFiler Filer)
        {
            base.DefineProperties(Filer);
            Filer.DefineProperty("DataType", ReadDataType, WriteDataType, true);
        }

        /// <summary>
        /// Both reading and writing pass the value through byte, so only type values from 0 to 255
        /// round-trip unchanged. For example, 107 is stored and read back as 107.
        /// </summary>
        protected internal void ReadDataType(TReader Reader)
        {
            SetDataType((TFieldType)((byte)(Reader.ReadInteger())));
        }

        protected internal void WriteDataType(TWriter Writer)
        {
            Writer.WriteInteger((Int32)(byte)(DataType));
        }

        /// <summary>
        /// A missing number object counts as null, so IsNull and GetAsVariant give Null instead of
        /// failing.
        /// </summary>
        protected internal override bool GetIsNull()
        {
            bool result;
            if (AsNumber != null)
                result = AsNumber.IsNull;
            else
                result = true;
            return result;
        }

       public TOraNumberField(Component Owner) : base(Owner)
        {
            SetDataType(ftOraNumber);
            DisplayWidth = 38;
        }

        /// <summary>
        /// The switch accepts exponent letters, signs and digits. The check after it also accepts
        /// the current locale's decimal and thousand separators. For example, with ',' as the
        /// thousand separator, ',' returns true while 'x' returns false. Letters other than E and e
        /// are rejected.
        /// </summary>
        public override bool IsValidChar(Char InputChar)
        {
            bool result = false;
            switch (InputChar)
            {
                case 'E':
                case 'e':

                case '+':
                case '-':

                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    result = true;
                    break;
            }
            if (!result && (System.String.CompareOrdinal(InputChar.ToString(), SysUtils.DecimalSeparator) != 0) && (System.String.CompareOrdinal(InputChar.ToString(), SysUtils.ThousandSeparator) != 0))
                result = false;
            else
                result = true;
            return result;
        }

        /// <summary>
        /// Each read resolves a fresh reference through a new buffer, so hold the result in a local
        /// variable when it is used more than once.
        /// </summary>
        [Browsable(false)]
        public TOraNumber AsNumber
        {
            get
            {
                return GetAsNumber();
            }
        }

        [Browsable(false)]
        public long AsLargeInt
        {
            get
            {
                return GetAsLargeInt();
            }

            set
            {
                SetAsLargeInt(value);
            }
        }

        /// <summary>
        /// Forces the class constructor of Devart.Odac.Units.Ora to run before this class is first
        /// used.
        /// </summary>
        static TOraNumberField()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
        }

        [ComVisible(false)]
        [CLSCompliant(false)] public partial class NumberFieldFactory : Borland.Vcl.TNumericField.NumericFieldFactoryBase
        {
            /// <summary>
            /// Set once by the static constructor. It is the factory instance that registers and
            /// creates this field class.
            /// </summary>
            public static new NumberFieldFactory Instance;

            public NumberFieldFactory()
            {
                FInstanceTypeHandle = typeof(TOraNumberField).TypeHandle;
                FClassParent = Borland.Vcl.TNumericField.NumericFieldFactoryBase.ejc;
            }

            /// <summary>
            /// Creates the singleton first and then forces TOraNumberField's class constructor, so
            /// the field class's static setup has run before any instance is created.
            /// </summary>
            static NumberFieldFactory()
            {
                Instance = new TOraNumberField.NumberFieldFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TOraNumberField).TypeHandle);
            }

            /// <summary>
            /// Creates a new field owned by the given component.
            /// </summary>
            public override object CreateInstance(Component Owner)
            {
                object result = new TOraNumberField(Owner);
                return result;
            }
        }
    }
}
