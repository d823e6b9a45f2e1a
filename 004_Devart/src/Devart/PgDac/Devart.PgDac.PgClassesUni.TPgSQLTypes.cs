/*
 * Translates PostgreSQL type OIDs and type modifiers into the record's data types, sizes and
 * lengths, and data types back into OIDs for parameters. TPgSQLTypes reads the connection's
 * options (Unicode, PostgreSQL timestamps, geometrics, interval as string) and the client encoding
 * the protocol reports, falling back to plain defaults when there is no connection. DetectDataType
 * reads the incoming Length for character types, so callers run DecodeTypeLength first and pass
 * its Length on. GetInternalType runs DetectDataType under fixed options, and DataTypeToOID maps
 * back, though not always to the OID first read. TPgSQLNotificationsHandler only keeps its
 * connection.
 */
using System;
using Borland.Delphi;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.PgDac
{
    /// <summary>
    /// Maps the server's type OIDs to the record's data types and back.
    /// </summary>
    [TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLTypes
    {
        /// <summary>
        /// OIDs of the built-in types as the server's pg_type catalog fixes them; each switch in
        /// the class matches against these.
        /// </summary>
        public const int OID_BOOL = 16, OID_BYTEA = 17, OID_CHAR = 18, OID_NAME = 19, OID_INT8 = 20, OID_INT2 = 21,
            OID_INT4 = 23, OID_TEXT = 25, OID_OID = 26, OID_JSON = 114, OID_XML = 142, OID_POINT = 600, OID_LSEG = 601,
            OID_PATH = 602, OID_BOX = 603, OID_POLYGON = 604, OID_FLOAT4 = 700, OID_FLOAT8 = 701, OID_UNKNOWN = 705,
            OID_CIRCLE = 718, OID_MONEY = 790, OID_BPCHAR = 1042, OID_VARCHAR = 1043, OID_DATE = 1082, OID_TIME = 1083,
            OID_TIMESTAMP = 1114, OID_TIMESTAMPTZ = 1184, OID_INTERVAL = 1186, OID_TIMETZ = 1266, OID_NUMERIC = 1700,
            OID_REFCURSOR = 1790, OID_VOID = 2278, OID_UUID = 2950, OID_JSONB = 3802;

        /// <summary>
        /// Length given to strings whose type carries none (text read as a string, unbounded varchar).
        /// </summary>
        public const int DefaultStringLength = 8192;

        /// <summary>
        /// May be null: every read of it checks first, so a missing connection means no Unicode, no
        /// PostgreSQL timestamps or geometrics, and one byte a character.
        /// </summary>
        protected internal TPgSQLConnection FConnection;

        public TPgSQLTypes(TPgSQLConnection Connection)
        {
            FConnection = Connection;
        }

        public void Free()
        {
        }

        /// <summary>
        /// Length and scale from the type modifier: characters for char/varchar, precision and scale
        /// for numeric, fractional digits for times.
        /// </summary>
        public void DecodeTypeLength(int TypeOID, int TypeModifier, ref int Length, ref int Scale)
        {
            // Both outputs are reset, so a type with no rule below, or a modifier of -1 (none
            // given), reports length 0 and scale 0.
            Length = 0;
            Scale = 0;
            switch (TypeOID)
            {
                case OID_BPCHAR:
                case OID_VARCHAR:
                    // The modifier of varchar(n) and char(n) is n plus the 4-byte header:
                    // varchar(50) comes as 54 and gives Length 50, while unbounded varchar (-1)
                    // leaves 0.
                    if (TypeModifier >= 4)
                        Length = TypeModifier - 4;
                    break;
                case OID_NAME:
                    // A name holds at most 63 bytes.
                    Length = 63;
                    break;
                case OID_CHAR:
                    Length = 1;
                    break;
                case OID_UUID:
                    // Room for the braced text form of a GUID: 36 characters plus two braces.
                    Length = 38;
                    break;
                case OID_NUMERIC:
                    if (TypeModifier >= 4)
                    {
                        // numeric(p,s) comes as ((p << 16) | s) + 4; numeric(10,2) is 655366,
                        // minus 4 gives 655362, whose high half is 10 and low half 2.
                        Length = ((TypeModifier - 4) >> 16) & 0xFFFF;
                        Scale = (TypeModifier - 4) & 0xFFFF;
                    }
                    break;
                case OID_TIME:
                case OID_TIMETZ:
                case OID_TIMESTAMP:
                case OID_TIMESTAMPTZ:
                case OID_INTERVAL:
                    // The low 16 bits carry the fractional digits (time(3) comes as 3); an
                    // interval keeps its field range in the high half, which the mask drops, and
                    // -1 leaves Scale 0.
                    if (TypeModifier >= 0)
                        Scale = TypeModifier & 0xFFFF;
                    break;
            }
        }

        private bool UseUnicode()
        {
            // False without a connection, so strings then stay single-byte types.
            return FConnection != null && FConnection.FUseUnicode;
        }

        /// <summary>
        /// Bytes a character takes at most in the client encoding the server reports: UTF8, GB18030,
        /// EUC_TW and MULE_INTERNAL 4, the other EUC ones and JOHAB 3, SJIS, BIG5, GBK and UHC 2, the others 1.
        /// </summary>
        private int CharLength()
        {
            // The encoding name is compared upper-cased; no connection or protocol yields the
            // empty string and thus 1.
            switch (FConnection == null || FConnection.FProtocol == null ? "" : FConnection.FProtocol.GetServerParameter("client_encoding").ToString().ToUpperInvariant())
            {
                case "UTF8": case "UNICODE": case "GB18030": case "EUC_TW": case "MULE_INTERNAL": return 4;
                case "EUC_JP": case "EUC_JIS_2004": case "EUC_CN": case "EUC_KR": case "JOHAB": return 3;
                case "SJIS": case "SHIFT_JIS_2004": case "BIG5": case "GBK": case "UHC": return 2;
                default: return 1;
            }
        }

        /// <summary>
        /// FlatBuffers keeps the characters inside the record (dtString, dtWideString); otherwise
        /// the Ext types keep only a pointer, which later gets a pointer-sized slot.
        /// </summary>
        private ushort StringType(bool FlatBuffers)
        {
            if (UseUnicode())
                return FlatBuffers ? MemData.dtWideString : MemData.dtExtWideString;
            return FlatBuffers ? MemData.dtString : MemData.dtExtString;
        }

        private ushort MemoType()
        {
            return UseUnicode() ? MemData.dtWideMemo : MemData.dtMemo;
        }

        /// <summary>
        /// Data type, subtype, length, scale and record size of a value of type TypeOID under the
        /// given options. Types without a mapping are read as text strings.
        /// </summary>
        public void DetectDataType(int TypeOID, TFetchConverter Fetcher, ref ushort DataType, ref ushort SubDataType,
            ref int Length, ref int Scale, ref int Size, ref bool Fixed, ref TObjectType ObjectType, bool LongStrings,
            bool FlatBuffers, bool OIDAsInt, bool EnableBCD, bool EnableFMTBCD, bool CursorAsString, bool UnknownAsString,
            bool FieldsAsText)
        {
            // Read once here; without a connection both options are off.
            bool TimeStamps = FConnection != null && FConnection.FEnablePgTimeStamps;
            bool Geometrics = FConnection != null && FConnection.FEnableGeometrics;
            // Length and Scale are not reset: they keep what the caller passed unless a case below
            // sets them.
            Fixed = false;
            ObjectType = null;
            switch (TypeOID)
            {
                case OID_BOOL: DataType = MemData.dtBoolean; break;
                case OID_INT2: DataType = MemData.dtSmallint; break;
                case OID_INT4: DataType = MemData.dtInteger; break;
                case OID_INT8: DataType = MemData.dtLargeint; break;
                // Without OIDAsInt an OID gets code 108, which DataTypeToOID maps back to OID_OID
                // and which gets a pointer-sized slot below.
                case OID_OID: DataType = OIDAsInt ? MemData.dtInteger : (ushort)108; break;
                case OID_FLOAT4:
                case OID_FLOAT8: DataType = MemData.dtFloat; break;
                case OID_MONEY: DataType = MemData.dtCurrency; break;
                case OID_NUMERIC:
                    // the record keeps no FMTBcd value (TData reads dtFMTBCD as null): both BCD modes use dtBCD
                    if (EnableFMTBCD || EnableBCD)
                        DataType = MemData.dtBCD;
                    else
                        DataType = MemData.dtFloat;
                    break;
                case OID_BYTEA: DataType = MemData.dtBlob; break;
                // With PostgreSQL timestamps on, date and time values take the object codes 109 to
                // 113 instead of the native date types.
                case OID_DATE: DataType = TimeStamps ? (ushort)109 : MemData.dtDate; break;
                case OID_TIME:
                case OID_TIMETZ: DataType = TimeStamps ? (ushort)110 : MemData.dtTime; break;
                case OID_TIMESTAMP: DataType = TimeStamps ? (ushort)111 : MemData.dtDateTime; break;
                case OID_TIMESTAMPTZ: DataType = TimeStamps ? (ushort)113 : MemData.dtDateTime; break;
                case OID_INTERVAL:
                    // An interval read as text gets 32 characters; otherwise code 112.
                    if (FConnection != null && FConnection.FIntervalAsString)
                    {
                        DataType = StringType(FlatBuffers);
                        Length = 32;
                    }
                    else
                        DataType = 112;
                    break;
                case OID_UUID: DataType = MemData.dtGuid; Length = 38; break;
                case OID_REFCURSOR:
                    // A cursor read as a string holds its portal name, given the 63 characters of
                    // a name.
                    if (CursorAsString)
                    {
                        DataType = StringType(FlatBuffers);
                        Length = 63;
                    }
                    else
                        DataType = MemData.dtCursor;
                    break;
                case OID_POINT: case OID_LSEG: case OID_BOX: case OID_PATH: case OID_POLYGON: case OID_CIRCLE:
                    // Codes 115 to 120 follow the order point, lseg, box, path, polygon, circle;
                    // without geometrics each comes as text of the default length.
                    if (Geometrics)
                        DataType = (ushort)(TypeOID == OID_POINT ? 115 : TypeOID == OID_LSEG ? 116 : TypeOID == OID_BOX ? 117
                            : TypeOID == OID_PATH ? 118 : TypeOID == OID_POLYGON ? 119 : 120);
                    else
                    {
                        DataType = StringType(FlatBuffers);
                        Length = DefaultStringLength;
                    }
                    break;
                case OID_TEXT:
                case OID_JSON:
                case OID_JSONB:
                case OID_XML:
                    DataType = MemoType();
                    break;
                case OID_BPCHAR:
                case OID_VARCHAR:
                case OID_CHAR:
                case OID_NAME:
                    // bpchar and char are blank-padded, hence fixed; varchar and name are not.
                    Fixed = TypeOID == OID_BPCHAR || TypeOID == OID_CHAR;
                    // Length 0 here means no limit came from the modifier; varchar(300) becomes a
                    // memo unless LongStrings, and then a 300-character string.
                    if (Length == 0)
                    {
                        if (LongStrings)
                        {
                            DataType = StringType(FlatBuffers);
                            Length = DefaultStringLength;
                        }
                        else
                            DataType = MemoType();
                    }
                    else if (Length > 255 && !LongStrings)
                        DataType = MemoType();
                    else
                        DataType = StringType(FlatBuffers);
                    break;
                default:
                    // enums, arrays, network types and the rest come as their text form
                    DataType = UnknownAsString || TypeOID == OID_UNKNOWN || TypeOID == OID_VOID ? StringType(FlatBuffers) : MemData.dtString;
                    if (UseUnicode() && DataType == MemData.dtString)
                        DataType = MemData.dtWideString;
                    Length = DefaultStringLength;
                    break;
            }
            // the OID tells the converters float4 from float8, numeric from float, timestamptz from timestamp
            // date and time values carry the subtype codes of the PostgreSQL objects (109 date, 110 time,
            // 111 timestamp, 113 timestamptz, 114 timetz)
            SubDataType = TypeOID > 0 && TypeOID <= ushort.MaxValue ? (ushort)TypeOID : (ushort)0;
            // These overrides apply whether or not PostgreSQL timestamps are on, so converters
            // always see the object codes.
            switch (TypeOID)
            {
                case OID_DATE: SubDataType = 109; break;
                case OID_TIME: SubDataType = 110; break;
                case OID_TIMETZ: SubDataType = 114; break;
                case OID_TIMESTAMP: SubDataType = 111; break;
                case OID_TIMESTAMPTZ: SubDataType = 113; break;
                case OID_INTERVAL: SubDataType = 112; break;
            }
            // a string without UseUnicode holds the bytes the server sends in its client encoding:
            // its length is in bytes, as Firebird's are (under UTF8 four a character)
            if (DataType == MemData.dtString || DataType == MemData.dtExtString)
                Length *= CharLength();
            switch (DataType)
            {
                case MemData.dtString:
                case MemData.dtGuid:
                    // One extra byte or character holds the terminator; a wide string of 50
                    // characters takes (50 + 1) * 2 = 102 bytes.
                    Size = Length + 1;
                    break;
                case MemData.dtWideString:
                    Size = (Length + 1) * 2;
                    break;
                case MemData.dtSmallint:
                case MemData.dtBoolean:
                    // A boolean takes a 2-byte slot, as a smallint does.
                    Size = 2;
                    break;
                case MemData.dtInteger:
                    Size = 4;
                    break;
                case MemData.dtFMTBCD:
                    Size = 34;
                    break;
                case MemData.dtExtString:
                case MemData.dtExtWideString:
                    Size = IntPtr.Size;
                    break;
                default:
                    // Types IsComplexFieldType reports and codes from 108 up take a pointer-sized
                    // slot; the rest, such as dtLargeint, dtFloat, dtCurrency, dtBCD and the
                    // native date types, take 8 bytes.
                    Size = MemData.IsComplexFieldType(DataType) || DataType >= 108 ? IntPtr.Size : 8;
                    break;
            }
        }

        /// <summary>
        /// Data type under the default options, used to choose text or binary transfer.
        /// </summary>
        public ushort GetInternalType(int TypeOID, ref TObjectType ObjectType)
        {
            // Length starts at 0, so with LongStrings on and FlatBuffers off a character type
            // becomes an external string of the default length.
            ushort DataType = 0, SubDataType = 0;
            int Length = 0, Scale = 0, Size = 0;
            bool Fixed = false;
            // Only LongStrings is set; with no Fetcher, the OID, BCD, cursor and unknown options
            // all take their false branch.
            DetectDataType(TypeOID, null, ref DataType, ref SubDataType, ref Length, ref Scale, ref Size, ref Fixed,
                ref ObjectType, true, false, false, false, false, false, false, false);
            return DataType;
        }

        /// <summary>
        /// Type OID sent for a parameter of this data type (0 lets the server infer it).
        /// </summary>
        public int DataTypeToOID(ushort DataType, ushort SubDataType)
        {
            // The round trip is not exact: float4 comes back as float8, bpchar, char and name as
            // varchar, json, jsonb and xml as text, while timetz (114) and the geometric codes 115
            // to 120 give 0.
            switch (DataType)
            {
                case MemData.dtBoolean: return OID_BOOL;
                case MemData.dtSmallint: case MemData.dtWord: return OID_INT2;
                case MemData.dtInteger: return OID_INT4;
                case MemData.dtLargeint: return OID_INT8;
                case MemData.dtFloat: return OID_FLOAT8;
                case MemData.dtCurrency: case MemData.dtBCD: case MemData.dtFMTBCD: return OID_NUMERIC;
                case MemData.dtDate: case 109: return OID_DATE;
                case MemData.dtTime: case 110: return OID_TIME;
                case MemData.dtDateTime: case MemData.dtSQLTimeStamp: case 111: return OID_TIMESTAMP;
                case 113: return OID_TIMESTAMPTZ;
                case 112: return OID_INTERVAL;
                case MemData.dtBlob: case MemData.dtBytes: case MemData.dtVarBytes: case MemData.dtExtVarBytes: return OID_BYTEA;
                case MemData.dtMemo: case MemData.dtWideMemo: return OID_TEXT;
                case MemData.dtString: case MemData.dtExtString: case MemData.dtWideString: case MemData.dtExtWideString: return OID_VARCHAR;
                case MemData.dtGuid: return OID_UUID;
                case 108: return OID_OID;
                case MemData.dtCursor: return OID_REFCURSOR;
                default: return 0;
            }
        }
    }

    /// <summary>
    /// Keeps the LISTEN registrations of a connection; notifications arrive through the
    /// protocol's OnNotification.
    /// </summary>
    [TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLNotificationsHandler
    {
        /// <summary>
        /// The constructor only stores it; it may be null.
        /// </summary>
        protected internal TPgSQLConnection FConnection;

        public TPgSQLNotificationsHandler(TPgSQLConnection Connection)
        {
            FConnection = Connection;
        }

        public void Free()
        {
        }
    }
}
