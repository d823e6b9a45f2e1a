/*
 * Converts PostgreSQL column values between the wire and record field buffers in the binary and
 * text transfer formats. Each ReadValue takes Size bytes from a TPgSQLNet stream, sends string,
 * memo, cursor and GUID fields to dedicated readers, and decodes the rest into a .NET value or a
 * Pg object that StoreValue or StoreText writes into Dest. WriteValue and ValueToText go the other
 * way, producing a length-prefixed binary parameter or an SQL literal. The shared helpers coerce
 * parameter objects to dates, bytes or text and encode numerics as base-10000 digit groups, while
 * binary dates and times count days and microseconds from PgEpoch.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.PgDac
{
    /// <summary>
    /// Storing decoded values into a record field (the layout TData reads) and reading them from
    /// parameter values; shared by the binary and text converters.
    /// </summary>
    public partial class TPgBufferConverter
    {
        /// <summary>
        /// Day zero of the binary day counts that ReadValue and WriteValue convert.
        /// </summary>
        protected static readonly DateTime PgEpoch = new DateTime(2000, 1, 1);

        /// <summary>
        /// Fields of object types hold a GC handle rather than the value; this reads the pointer at
        /// Dest and returns the object it targets.
        /// </summary>
        protected static object ObjectAt(IntPtr Dest)
        {
            return MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest));
        }

        /// <summary>
        /// Stores the double's bit pattern as an Int64, since Marshal offers no WriteDouble.
        /// </summary>
        protected static void WriteDouble(IntPtr Dest, double Value)
        {
            Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(Value));
        }

        /// <summary>
        /// Stores a decoded value in the field buffer of a simple data type.
        /// </summary>
        protected static void StoreValue(IntPtr Dest, ushort DataType, object Value)
        {
            switch (DataType)
            {
                // Booleans take two bytes, 1 for true and 0 for false.
                case MemData.dtBoolean: Marshal.WriteInt16(Dest, Convert.ToBoolean(Value) ? (short)1 : (short)0); break;
                case MemData.dtSmallint: case MemData.dtWord: Marshal.WriteInt16(Dest, Convert.ToInt16(Value)); break;
                case MemData.dtInteger: Marshal.WriteInt32(Dest, Convert.ToInt32(Value)); break;
                case MemData.dtLargeint: Marshal.WriteInt64(Dest, Convert.ToInt64(Value)); break;
                case MemData.dtFloat: WriteDouble(Dest, Convert.ToDouble(Value)); break;
                case MemData.dtCurrency:
                // Currency and BCD are stored as an Int64 scaled by 10000 and rounded: 12.34567
                // becomes 123457.
                case MemData.dtBCD: Marshal.WriteInt64(Dest, (long)Math.Round(Convert.ToDecimal(Value) * 10000m)); break;
                // Time fields keep only the fraction of a day, so 18:00 stores 0.75.
                case MemData.dtTime: WriteDouble(Dest, ((DateTime)Value).TimeOfDay.TotalDays); break;
                case MemData.dtDate:
                case MemData.dtDateTime: WriteDouble(Dest, ((DateTime)Value).ToOADate()); break;
                case MemData.dtBlob:
                case MemData.dtMemo:
                // Blob and memo fields hold a TBlob reached through the handle; its bytes are
                // replaced and the handle is left in place.
                case MemData.dtWideMemo: ((TBlob)ObjectAt(Dest)).AsBytes = (byte[])Value; break;
                // Codes 108 to 120 copy the value into the object already in the field (OID, day,
                // tick and zone fields, or Assign), so the field keeps its instance.
                case 108: ((TPgSQLLargeObject)ObjectAt(Dest)).OID = Convert.ToInt32(Value); break;
                case 109: case 110: case 111: case 113:
                {
                    TCustomPgTimeStamp TS = (TCustomPgTimeStamp)ObjectAt(Dest);
                    TCustomPgTimeStamp Source = (TCustomPgTimeStamp)Value;
                    TS.Days = Source.Days;
                    TS.Ticks = Source.Ticks;
                    TS.TimeZoneOffset = Source.TimeZoneOffset;
                    break;
                }
                case 112: ((TPgInterval)ObjectAt(Dest)).Assign((TPgInterval)Value); break;
                default:
                    // Codes 115 to 120 take a TPgGeometric; any other unlisted type code stores
                    // nothing.
                    if (DataType >= 115 && DataType <= 120)
                        ((TPgGeometric)ObjectAt(Dest)).Assign((TPgGeometric)Value);
                    break;
            }
        }

        /// <summary>
        /// Writes text into a string field (inline or heap buffer) or a memo.
        /// </summary>
        protected static void StoreText(IntPtr Dest, ushort DataType, string Text, bool Trim)
        {
            // Only trailing spaces are removed.
            if (Trim)
                Text = Text.TrimEnd(' ');
            switch (DataType)
            {
                case MemData.dtWideString:
                case MemData.dtExtWideString:
                {
                    // UTF-16 with a two-byte terminator; Marshal.Copy does not check the field
                    // size, so Dest must hold the text plus terminator.
                    byte[] B = Encoding.Unicode.GetBytes(Text + "\0");
                    Marshal.Copy(B, 0, Dest, B.Length);
                    break;
                }
                case MemData.dtMemo:
                case MemData.dtWideMemo:
                    ((TBlob)ObjectAt(Dest)).AsBytes = DataType == MemData.dtWideMemo ? Encoding.Unicode.GetBytes(Text) : Encoding.Default.GetBytes(Text);
                    break;
                default:
                {
                    // Other string types get ANSI bytes and a one-byte zero terminator.
                    byte[] B = Encoding.Default.GetBytes(Text + "\0");
                    Marshal.Copy(B, 0, Dest, B.Length);
                    break;
                }
            }
        }

        protected static bool IsTextType(ushort DataType)
        {
            switch (DataType)
            {
                // dtUnknown and dtGuid count as text along with the string and memo types.
                case MemData.dtUnknown: case MemData.dtString: case MemData.dtExtString: case MemData.dtWideString:
                case MemData.dtExtWideString: case MemData.dtGuid: case MemData.dtMemo: case MemData.dtWideMemo:
                    return true;
                default:
                    return false;
            }
        }

        protected static DateTime ToDateTime(object Value)
        {
            // Accepts a TDateTime, a double in OLE date form, or a string parsed in invariant
            // culture; anything else is left to Convert.ToDateTime.
            if (Value is TDateTime)
                return ((TDateTime)Value).ToDateTime();
            if (Value is double)
                return DateTime.FromOADate((double)Value);
            if (Value is string)
                return DateTime.Parse((string)Value, CultureInfo.InvariantCulture);
            return Convert.ToDateTime(Value);
        }

        protected static byte[] ToBytes(object Value)
        {
            if (Value is byte[])
                return (byte[])Value;
            if (Value is TBlob)
                return ((TBlob)Value).AsBytes;
            // Values that are neither bytes nor a TBlob are sent as the UTF-8 bytes of their
            // invariant text, so 12.5 becomes the four bytes of "12.5".
            return Encoding.UTF8.GetBytes(Convert.ToString(Value, CultureInfo.InvariantCulture));
        }

        protected static string ToText(object Value)
        {
            if (Value is TBlob)
                return ((TBlob)Value).AsString;
            // Booleans become lower-case "true"/"false" instead of .NET's "True"/"False"; Pg
            // objects use their own AsString.
            if (Value is bool)
                return (bool)Value ? "true" : "false";
            if (Value is TCustomPgTimeStamp)
                return ((TCustomPgTimeStamp)Value).AsString;
            if (Value is TPgInterval)
                return ((TPgInterval)Value).AsString;
            if (Value is TPgGeometric)
                return ((TPgGeometric)Value).AsString;
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Text form of a date or time value for the server.
        /// </summary>
        protected static string DateTimeText(object Value, ushort DataType, ushort SubDataType)
        {
            // A Pg date or time object already has its text form; any other value goes through
            // ToDateTime.
            if (Value is TCustomPgTimeStamp)
                return ((TCustomPgTimeStamp)Value).AsString;
            DateTime D = ToDateTime(Value);
            // Code 109 as type or sub type picks the date form, dtTime or code 110 as type picks
            // the time form, and the rest get both, always with six fraction digits in invariant
            // culture.
            if (DataType == MemData.dtDate || SubDataType == 109 || DataType == 109)
                return D.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (DataType == MemData.dtTime || DataType == 110)
                return D.ToString("HH:mm:ss.ffffff", CultureInfo.InvariantCulture);
            return D.ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Decimal value of a numeric in the binary form: digits of base 10000, weight, sign, scale.
        /// </summary>
        protected static decimal ReadNumeric(TPgSQLNet Source)
        {
            // The header is four 16-bit words: digit count, weight of the first group in powers of
            // 10000, sign, and a display scale that is skipped. Example: 2 groups, weight 0,
            // digits 12 and 3400 give 12 + 3400 / 10000 = 12.34.
            int NDigits = (ushort)Source.ReadInt16();
            int Weight = Source.ReadInt16();
            int Sign = (ushort)Source.ReadInt16();
            Source.ReadInt16();
            decimal Result = 0;
            for (int i = 0; i < NDigits; i++)
            {
                decimal Digit = Source.ReadInt16();
                int Power = Weight - i;
                // Each group is scaled by 10000 raised to its weight minus its index, through
                // repeated multiplication or division.
                for (int p = 0; p < Math.Abs(Power); p++)
                    Digit = Power > 0 ? Digit * 10000m : Digit / 10000m;
                Result += Digit;
            }
            // Only the sign word 0x4000 negates; any other sign word returns the positive sum.
            return Sign == 0x4000 ? -Result : Result;
        }

        protected static void WriteNumeric(TPgSQLNet Dest, decimal Value)
        {
            // Groups come from the decimal's invariant text: the integer part is left-padded and
            // the fraction right-padded to multiples of four digits. Example: 12.34 gives "0012"
            // and "3400", count 2, weight 0, scale 2, groups 12 and 3400, length 8 + 2 * 2 = 12.
            bool Negative = Value < 0;
            Value = Math.Abs(Value);
            // The decimal's scale sits in bits 16 to 23 of its flags word.
            int Scale = (decimal.GetBits(Value)[3] >> 16) & 0xFF;
            string Digits = Value.ToString(CultureInfo.InvariantCulture);
            // Leading zeros are trimmed so 0.5 has an empty integer part, weight 0 / 4 - 1 = -1
            // and the single group 5000; zero writes no groups.
            string IntPart = Digits.Split('.')[0].TrimStart('0');
            string FracPart = Digits.Contains(".") ? Digits.Split('.')[1] : "";
            IntPart = IntPart.PadLeft((IntPart.Length + 3) / 4 * 4, '0');
            FracPart = FracPart.PadRight((FracPart.Length + 3) / 4 * 4, '0');
            string All = IntPart + FracPart;
            int Count = All.Length / 4;
            // The length prefix counts the 8 header bytes plus 2 per group.
            Dest.WriteInt32(8 + Count * 2);
            Dest.WriteInt16((short)Count);
            Dest.WriteInt16((short)(IntPart.Length / 4 - 1));
            Dest.WriteInt16((short)(Negative ? 0x4000 : 0));
            Dest.WriteInt16((short)Scale);
            for (int i = 0; i < Count; i++)
                Dest.WriteInt16(short.Parse(All.Substring(i * 4, 4), CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Values in the binary transfer format.
    /// </summary>
    public partial class TPgBinaryConverter
    {
        /// <summary>
        /// Reads a value of Size bytes (the caller handles NULL) into the field buffer Dest.
        /// </summary>
        public static void ReadValue(BinaryConverterFactory Self, TPgSQLNet Source, int Size, IntPtr Dest, ushort DataType,
            ushort SubDataType, bool Trim, TPgSQLConnection Connection)
        {
            // String, memo, cursor, GUID and blob fields are read by DataType first; every other
            // field is decoded by SubDataType and stored through StoreValue.
            switch (DataType)
            {
                // A dtGuid whose sub type is not OID_UUID is read as an ordinary string, while a
                // real UUID falls to the 16-byte case below. With FUseUnicode set, the text is
                // read with ReadWideString and written through StoreText.
                case MemData.dtString: case MemData.dtExtString: case MemData.dtGuid when SubDataType != TPgSQLTypes.OID_UUID:
                    if (Connection != null && Connection.FUseUnicode)
                        StoreText(Dest, DataType, Source.ReadWideString(Size), Trim);
                    else
                        ReadString(null, Source, Size, Dest, Trim);
                    return;
                case MemData.dtWideString: case MemData.dtExtWideString:
                    ReadWideString(null, Source, Size, Dest, Trim);
                    return;
                case MemData.dtMemo: ReadMemo(null, Source, Size, Dest); return;
                case MemData.dtWideMemo: ReadWideMemo(null, Source, Size, Dest); return;
                case MemData.dtCursor: ReadPgCursor(null, Source, Size, Dest, Connection); return;
                case MemData.dtGuid:
                {
                    byte[] G = new byte[16];
                    Source.ReadBytes(ref G, 0, 16);
                    // The 16 bytes are shown in wire order as upper-case hex in braces, grouped
                    // 8-4-4-4-12.
                    string Hex = BitConverter.ToString(G).Replace("-", "");
                    StoreText(Dest, DataType, "{" + Hex.Substring(0, 8) + "-" + Hex.Substring(8, 4) + "-" + Hex.Substring(12, 4) + "-"
                        + Hex.Substring(16, 4) + "-" + Hex.Substring(20) + "}", false);
                    return;
                }
                case MemData.dtBlob:
                {
                    // A zero-length blob stores an empty array without reading.
                    byte[] B = new byte[Size];
                    if (Size > 0)
                        Source.ReadBytes(ref B, 0, Size);
                    StoreValue(Dest, DataType, B);
                    return;
                }
            }
            object Value;
            switch (SubDataType)
            {
                case TPgSQLTypes.OID_BOOL: Value = Source.ReadByte() != 0; break;
                case TPgSQLTypes.OID_INT2: Value = Source.ReadInt16(); break;
                case TPgSQLTypes.OID_INT4: case TPgSQLTypes.OID_OID: Value = Source.ReadInt32(); break;
                case TPgSQLTypes.OID_INT8: Value = Source.ReadInt64(); break;
                // A four-byte float is widened to double.
                case TPgSQLTypes.OID_FLOAT4: Value = (double)Source.ReadSingle(); break;
                case TPgSQLTypes.OID_FLOAT8: Value = Source.ReadDouble(); break;
                // Money arrives as an Int64 count of hundredths: 12345 reads as 123.45.
                case TPgSQLTypes.OID_MONEY: Value = Source.ReadInt64() / 100m; break;
                case TPgSQLTypes.OID_NUMERIC: Value = ReadNumeric(Source); break;
                case 109:
                {
                    // A 4-byte day count from PgEpoch; a field whose DataType is also 109 keeps it
                    // as a TPgDate, any other field gets a DateTime.
                    int Days = Source.ReadInt32();
                    if (DataType == 109)
                    {
                        TPgDate D = new TPgDate();
                        D.Days = Days;
                        Value = D;
                    }
                    else
                        Value = PgEpoch.AddDays(Days);
                    break;
                }
                case 110:
                case 114:
                {
                    // An Int64 count of microseconds; sub type 114 adds a 4-byte zone, negated
                    // before it becomes TimeZoneOffset.
                    long Ticks = Source.ReadInt64();
                    int Zone = SubDataType == 114 ? -Source.ReadInt32() : 0;
                    if (DataType == 110)
                    {
                        TPgTime T = new TPgTime();
                        T.Ticks = Ticks;
                        T.TimeZoneOffset = Zone;
                        Value = T;
                    }
                    else
                        Value = new DateTime(Ticks * 10);
                    break;
                }
                case 111:
                case 113:
                {
                    long Ticks = Source.ReadInt64();
                    // Math.Floor keeps a negative count before midnight: -1 microsecond gives Days
                    // -1 and Ticks McSecsPerDay - 1.
                    int Days = (int)Math.Floor(Ticks / (double)TCustomPgTimeStamp.McSecsPerDay);
                    Ticks -= Days * TCustomPgTimeStamp.McSecsPerDay;
                    // Sub type 113 is moved from UTC to local time before it is stored.
                    if (SubDataType == 113)
                        Devart.PgDac.Units.PgObjectsUni.UTCTimeToLocalTime(ref Days, ref Ticks);
                    if (DataType == 111 || DataType == 113)
                    {
                        TPgTimeStamp TS = new TPgTimeStamp();
                        TS.Days = Days;
                        TS.Ticks = Ticks;
                        Value = TS;
                    }
                    else
                        Value = PgEpoch.AddDays(Days).AddTicks(Ticks * 10);
                    break;
                }
                case 112:
                {
                    TPgInterval I = new TPgInterval();
                    // Interval is Int64 microseconds, then 32-bit days and months; microseconds
                    // become fractional seconds.
                    I.SecondsFull = Source.ReadInt64() / 1000000.0;
                    I.Days = Source.ReadInt32();
                    I.MonthsFull = Source.ReadInt32();
                    Value = I;
                    break;
                }
                default:
                    if (DataType >= 115 && DataType <= 120)
                    {
                        Value = ReadGeometric(Source, DataType);
                        break;
                    }
                    // a type with no binary reader: its bytes as text
                    StoreText(Dest, DataType, Encoding.UTF8.GetString(ReadAll(Source, Size)), Trim);
                    return;
            }
            StoreValue(Dest, DataType, Value);
        }

        private static byte[] ReadAll(TPgSQLNet Source, int Size)
        {
            // A negative Size gives an empty array and reads nothing.
            byte[] B = new byte[Math.Max(Size, 0)];
            if (Size > 0)
                Source.ReadBytes(ref B, 0, Size);
            return B;
        }

        private static TPgGeometric ReadGeometric(TPgSQLNet Source, ushort DataType)
        {
            TPgGeometric G;
            int Count;
            // Code 115 reads 2 doubles, 116 and 117 read 4, 118 and 119 read two per point after a
            // 32-bit point count (118 first reads a closed flag byte), and any other code reads 3
            // into a TPgCircle.
            switch (DataType)
            {
                case 115: G = new TPgPoint(); Count = 2; break;
                case 116: G = new TPgLSeg(); Count = 4; break;
                case 117: G = new TPgBox(); Count = 4; break;
                case 118: G = new TPgPath(); ((TPgPath)G).IsClosedPath = Source.ReadByte() != 0; Count = Source.ReadInt32() * 2; break;
                case 119: G = new TPgPolygon(); Count = Source.ReadInt32() * 2; break;
                default: G = new TPgCircle(); Count = 3; break;
            }
            G.FValues = new double[Count];
            for (int i = 0; i < Count; i++)
                G.FValues[i] = Source.ReadDouble();
            return G;
        }

        /// <summary>
        /// Writes a parameter value with its length (-1 for NULL) in the binary format of the
        /// server type the statement expects.
        /// </summary>
        public static void WriteValue(BinaryConverterFactory Self, object Value, TPgSQLNet Dest, ushort DataType, ushort SubDataType,
            TObjectType ObjectType, TPgSQLConnection Connection)
        {
            // NULL, DBNull or a null variant is sent as length -1 with no bytes.
            if (Value == null || Value is DBNull || Borland.Vcl.Units.Variants.VarIsNull(Value))
            {
                Dest.WriteInt32(-1);
                return;
            }
            // Each fixed-size case writes its byte length before the value.
            switch (SubDataType)
            {
                case TPgSQLTypes.OID_BOOL: Dest.WriteInt32(1); Dest.WriteByte(Convert.ToBoolean(Value) ? (byte)1 : (byte)0); return;
                case TPgSQLTypes.OID_INT2: Dest.WriteInt32(2); Dest.WriteInt16(Convert.ToInt16(Value)); return;
                case TPgSQLTypes.OID_INT4: Dest.WriteInt32(4); Dest.WriteInt32(Convert.ToInt32(Value)); return;
                case TPgSQLTypes.OID_OID:
                    Dest.WriteInt32(4);
                    // A large object is sent as its OID.
                    Dest.WriteInt32(Value is TPgSQLLargeObject ? ((TPgSQLLargeObject)Value).OID : Convert.ToInt32(Value));
                    return;
                case TPgSQLTypes.OID_INT8: Dest.WriteInt32(8); Dest.WriteInt64(Convert.ToInt64(Value)); return;
                case TPgSQLTypes.OID_FLOAT4: Dest.WriteInt32(4); Dest.WriteSingle(Convert.ToSingle(Value)); return;
                case TPgSQLTypes.OID_FLOAT8: Dest.WriteInt32(8); Dest.WriteDouble(Convert.ToDouble(Value)); return;
                // Money is scaled by 100 and rounded half to even: 12.345 gives 1234.
                case TPgSQLTypes.OID_MONEY: Dest.WriteInt32(8); Dest.WriteInt64((long)Math.Round(Convert.ToDecimal(Value) * 100m)); return;
                case TPgSQLTypes.OID_NUMERIC: WriteNumeric(Dest, Convert.ToDecimal(Value)); return;
                case 109:
                    Dest.WriteInt32(4);
                    // Day count from PgEpoch; the cast truncates the TotalDays of the date
                    // difference.
                    Dest.WriteInt32(Value is TCustomPgTimeStamp ? ((TCustomPgTimeStamp)Value).Days : (int)(ToDateTime(Value).Date - PgEpoch).TotalDays);
                    return;
                case 110:
                    Dest.WriteInt32(8);
                    // Microseconds since midnight, the DateTime's ticks divided by 10.
                    Dest.WriteInt64(Value is TCustomPgTimeStamp ? ((TCustomPgTimeStamp)Value).Ticks : ToDateTime(Value).TimeOfDay.Ticks / 10);
                    return;
                case 111:
                case 113:
                {
                    int Days;
                    long Ticks;
                    if (Value is TCustomPgTimeStamp)
                    {
                        Days = ((TCustomPgTimeStamp)Value).Days;
                        Ticks = ((TCustomPgTimeStamp)Value).Ticks;
                    }
                    else
                    {
                        DateTime D = ToDateTime(Value);
                        Days = (int)(D.Date - PgEpoch).TotalDays;
                        Ticks = D.TimeOfDay.Ticks / 10;
                    }
                    // Sub type 113 is converted from local time to UTC first; packing Days *
                    // McSecsPerDay + Ticks undoes the Floor split that ReadValue applies.
                    if (SubDataType == 113)
                        Devart.PgDac.Units.PgObjectsUni.LocalTimeToUTCTime(ref Days, ref Ticks);
                    Dest.WriteInt32(8);
                    Dest.WriteInt64(Days * TCustomPgTimeStamp.McSecsPerDay + Ticks);
                    return;
                }
                case 112:
                {
                    // A value that is not a TPgInterval is parsed through its text form.
                    TPgInterval I = Value as TPgInterval;
                    if (I == null)
                    {
                        I = new TPgInterval();
                        I.AsString = ToText(Value);
                    }
                    Dest.WriteInt32(16);
                    // Seconds go back to whole microseconds, rounded.
                    Dest.WriteInt64((long)Math.Round(I.SecondsFull * 1000000));
                    Dest.WriteInt32(I.Days);
                    Dest.WriteInt32(I.MonthsFull);
                    return;
                }
                case TPgSQLTypes.OID_UUID:
                {
                    // Guid.Parse accepts the braced text ReadValue produces, so a UUID read from
                    // the server can be sent back as a parameter.
                    byte[] G = Guid.Parse(ToText(Value)).ToByteArray();
                    // Guid.ToByteArray keeps the first three groups little-endian
                    Array.Reverse(G, 0, 4);
                    Array.Reverse(G, 4, 2);
                    Array.Reverse(G, 6, 2);
                    Dest.WriteInt32(16);
                    Dest.WriteBytes(G, 0, 16);
                    return;
                }
            }
            byte[] Data;
            // bytea goes as raw bytes; geometric objects and every other type go as UTF-8 text of
            // their string form.
            if (SubDataType == TPgSQLTypes.OID_BYTEA)
                Data = ToBytes(Value);
            else if (DataType >= 115 && DataType <= 120 && Value is TPgGeometric)
                Data = Encoding.UTF8.GetBytes(((TPgGeometric)Value).AsString);
            else
                Data = Encoding.UTF8.GetBytes(ToText(Value));
            Dest.WriteInt32(Data.Length);
            Dest.WriteBytes(Data, 0, Data.Length);
        }
    }

    /// <summary>
    /// Values in the text transfer format, and literals for the simple query protocol.
    /// </summary>
    [TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgTextConverter : TPgBufferConverter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TextValueKind : BufferConverterFactory
        {
            /// <summary>
            /// Set once by the static constructor; new hides the base factory's Instance.
            /// </summary>
            public static new TextValueKind Instance;

            /// <summary>
            /// The shared class reference under the name the object units use.
            /// </summary>
            public static TextValueKind foq { get { return Instance; } }

            public TextValueKind()
            {
                // Ties the kind to TPgTextConverter as the type it creates, with the buffer
                // converter factory as its parent.
                FInstanceTypeHandle = typeof(TPgTextConverter).TypeHandle;
                FClassParent = BufferConverterFactory.Instance;
            }

            static TextValueKind()
            {
                Instance = new TextValueKind();
                // Forces TPgTextConverter's static constructor to run once Instance exists, so the
                // converter class is initialized before the kind is used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgTextConverter).TypeHandle);
            }

            public override object CreateInstance()
            {
                return new TPgTextConverter();
            }
        }

        /// <summary>
        /// Reads a value sent as text into the field buffer Dest.
        /// </summary>
        public static void ReadValue(TextValueKind Self, TPgSQLNet Source, int Size, IntPtr Dest, ushort DataType,
            ushort SubDataType, bool Trim, TPgSQLConnection Connection)
        {
            switch (DataType)
            {
                case MemData.dtString: case MemData.dtExtString:
                    if (Connection != null && Connection.FUseUnicode)
                        StoreText(Dest, DataType, Source.ReadWideString(Size), Trim);
                    else
                        ReadString(null, Source, Size, Dest, Trim);
                    return;
                case MemData.dtWideString: case MemData.dtExtWideString: ReadWideString(null, Source, Size, Dest, Trim); return;
                case MemData.dtMemo: ReadMemo(null, Source, Size, Dest); return;
                case MemData.dtWideMemo: ReadWideMemo(null, Source, Size, Dest); return;
                case MemData.dtCursor: ReadPgCursor(null, Source, Size, Dest, Connection); return;
                // GUID text is upper-cased and wrapped in braces, matching the binary reader's
                // form.
                case MemData.dtGuid: StoreText(Dest, DataType, "{" + Source.ReadWideString(Size).ToUpperInvariant() + "}", false); return;
            }
            // All other types are read whole and decoded as UTF-8 before parsing.
            byte[] Raw = new byte[Math.Max(Size, 0)];
            if (Size > 0)
                Source.ReadBytes(ref Raw, 0, Size);
            string Text = Encoding.UTF8.GetString(Raw);
            CultureInfo Inv = CultureInfo.InvariantCulture;
            object Value;
            switch (DataType)
            {
                // Only "t" or "true" reads as true; any other text, "f" included, reads false.
                case MemData.dtBoolean: Value = Text == "t" || Text == "true"; break;
                case MemData.dtSmallint: case MemData.dtWord: case MemData.dtInteger: case MemData.dtLargeint: case 108:
                    // Integer kinds and code 108 parse as long; StoreValue narrows through
                    // Convert, which throws OverflowException when the number does not fit.
                    Value = long.Parse(Text, Inv);
                    break;
                case MemData.dtFloat:
                    Value = Text == "NaN" ? double.NaN : Text == "Infinity" ? double.PositiveInfinity : Text == "-Infinity" ? double.NegativeInfinity : double.Parse(Text, Inv);
                    break;
                case MemData.dtCurrency: case MemData.dtBCD:
                    // "$" and "," are stripped before parsing, so "$1,234.50" reads as 1234.50.
                    Value = decimal.Parse(Text.Replace("$", "").Replace(",", ""), NumberStyles.Any, Inv);
                    break;
                case MemData.dtBlob:
                    // Text starting with "\x" is decoded as hex pairs; anything else keeps the raw
                    // bytes.
                    Value = Text.StartsWith("\\x") ? HexToBytes(Text.Substring(2)) : Raw;
                    break;
                case MemData.dtDate: case MemData.dtDateTime:
                    Value = ParseTimeStamp(Text, SubDataType).AsDateTime;
                    break;
                case MemData.dtTime:
                {
                    TPgTime T = new TPgTime();
                    T.AsString = Text;
                    // dtTime fields get a DateTime holding the parsed microseconds times 10.
                    Value = new DateTime(T.Ticks * 10);
                    break;
                }
                case 109: case 111: case 113: Value = ParseTimeStamp(Text, SubDataType); break;
                case 110:
                {
                    TPgTime T = new TPgTime();
                    T.AsString = Text;
                    Value = T;
                    break;
                }
                case 112:
                {
                    TPgInterval I = new TPgInterval();
                    I.AsString = Text;
                    Value = I;
                    break;
                }
                default:
                    if (DataType >= 115 && DataType <= 120)
                    {
                        // Geometric fields parse the text straight into the object already in the
                        // field, skipping StoreValue.
                        TPgGeometric G = (TPgGeometric)ObjectAt(Dest);
                        G.AsString = Text;
                        return;
                    }
                    StoreText(Dest, DataType, Text, Trim);
                    return;
            }
            StoreValue(Dest, DataType, Value);
        }

        private static TCustomPgTimeStamp ParseTimeStamp(string Text, ushort SubDataType)
        {
            // Sub type 109 parses into a TPgDate, every other sub type into a TPgTimeStamp.
            if (SubDataType == 109)
            {
                TPgDate D = new TPgDate();
                D.AsString = Text;
                return D;
            }
            TPgTimeStamp TS = new TPgTimeStamp();
            TS.AsString = Text;
            return TS;
        }

        private static byte[] HexToBytes(string Hex)
        {
            // The length is halved with integer division, so an odd trailing digit is ignored.
            byte[] Result = new byte[Hex.Length / 2];
            for (int i = 0; i < Result.Length; i++)
                Result[i] = Convert.ToByte(Hex.Substring(2 * i, 2), 16);
            return Result;
        }

        /// <summary>
        /// The value as an SQL literal for the simple query protocol: numbers as they are, other
        /// values quoted (when Quote is set) with quotes doubled; with StdStrings off a backslash is
        /// doubled too and the literal gets the E prefix.
        /// </summary>
        public static AnsiString ValueToText(TextValueKind Self, object Value, ushort DataType, ushort SubDataType, bool UseUnicode,
            bool Quote, bool ForArray, bool StdStrings)
        {
            string Text;
            // Quoted starts from Quote, and the boolean, number and code 108 cases clear it so
            // those are always written bare.
            bool Quoted = Quote;
            switch (DataType)
            {
                case MemData.dtBoolean: Text = Convert.ToBoolean(Value) ? "true" : "false"; Quoted = false; break;
                case MemData.dtSmallint: case MemData.dtWord: case MemData.dtInteger: case MemData.dtLargeint:
                case MemData.dtFloat: case MemData.dtCurrency: case MemData.dtBCD: case MemData.dtFMTBCD:
                    // A TDateTime given for a numeric type is written as its Value.
                    Text = Convert.ToString(Value is TDateTime ? ((TDateTime)Value).Value : Value, CultureInfo.InvariantCulture);
                    Quoted = false;
                    break;
                case 108:
                    Text = Convert.ToString(Value is TPgSQLLargeObject ? ((TPgSQLLargeObject)Value).OID : Value, CultureInfo.InvariantCulture);
                    Quoted = false;
                    break;
                case MemData.dtDate: case MemData.dtTime: case MemData.dtDateTime: case MemData.dtSQLTimeStamp:
                case 109: case 110: case 111: case 113:
                    Text = DateTimeText(Value, DataType, SubDataType);
                    break;
                case MemData.dtBlob: case MemData.dtBytes: case MemData.dtVarBytes: case MemData.dtExtVarBytes:
                    // Bytes become "\x" plus lower-case hex: bytes 0x0A and 0xFF give "\x0aff",
                    // quoted like other text.
                    Text = "\\x" + BitConverter.ToString(ToBytes(Value)).Replace("-", "").ToLowerInvariant();
                    break;
                default:
                    Text = ToText(Value);
                    break;
            }
            if (Quoted)
            {
                // The E prefix and doubled backslashes appear only with StdStrings off and a
                // backslash present: "a\b" becomes E'a\\b', while "it'b" becomes 'it''b' either
                // way.
                bool Escape = !StdStrings && Text.IndexOf('\\') >= 0;
                string Body = Text.Replace("'", "''");
                if (Escape)
                    Body = Body.Replace("\\", "\\\\");
                Text = (Escape ? "E'" : "'") + Body + "'";
            }
            // UTF-8 when UseUnicode is set, the ANSI form otherwise.
            return UseUnicode ? CRFunctions.Utf8Encode(Text) : new AnsiString(Borland.Delphi.Units.System.ToAnsiText(Text));
        }
    }
}
