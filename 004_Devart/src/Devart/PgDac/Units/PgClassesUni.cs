using Devart.Dac.Units;

namespace Devart.PgDac.Units
{
    /// <summary>
    /// Globals of the PgClassesUni unit: the shared SQL info and the output parameter type check.
    /// </summary>
    public sealed partial class PgClassesUni
    {
        public static TPgSQLInfo PgSQLInfo;

        static PgClassesUni()
        {
            PgSQLInfo = new TPgSQLInfo(TPgParser.ParserFactory.Instance);
        }

        /// <summary>
        /// True when a value of FieldType can be put in a parameter of ParamType: the same type, or
        /// both strings, both integers, both numbers or both date/time values.
        /// </summary>
        public static bool CheckTypeCorrespondence(ushort ParamType, ushort FieldType)
        {
            return ParamType == FieldType || ParamType == MemData.dtUnknown || TypeFamily(ParamType) != 0 && TypeFamily(ParamType) == TypeFamily(FieldType);
        }

        private static int TypeFamily(ushort DataType)
        {
            switch (DataType)
            {
                case MemData.dtString: case MemData.dtExtString: case MemData.dtWideString: case MemData.dtExtWideString:
                case MemData.dtMemo: case MemData.dtWideMemo: case MemData.dtGuid:
                    return 1;
                case MemData.dtSmallint: case MemData.dtInteger: case MemData.dtWord: case MemData.dtLargeint:
                    return 2;
                case MemData.dtFloat: case MemData.dtCurrency: case MemData.dtBCD: case MemData.dtFMTBCD:
                    return 3;
                case MemData.dtDate: case MemData.dtTime: case MemData.dtDateTime: case MemData.dtSQLTimeStamp:
                    return 4;
                default:
                    return 0;
            }
        }
    }
}
