/*
 * Declares property ids and a ushort lookup table for the Oracle data-set services. The static
 * constructor fills OraDataTypeMap first. It then runs the type initializers of twenty-one
 * dependency units in order and finally calls an initializer with an empty body. The table is
 * therefore in place before any of those units run their own initialization.
 */
namespace Devart.Odac.Units
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    using System.Runtime.CompilerServices;

    public sealed class OraServicesUni
    {
        /// <summary>
        /// prKeySequence and prSequenceMode are 0x65 and 0x66, and prTNSPath is 0x68. The first id
        /// has the same value as OraConnectionPoolUni.prPoolingType.
        /// </summary>
        public const byte prKeySequence = 0x65;
        public const byte prSequenceMode = 0x66;
        public const byte prTNSPath = 0x68;
        /// <summary>
        /// Filled once by the static constructor with 38 entries, indexed 0 to 37. An index outside
        /// that range throws IndexOutOfRangeException.
        /// </summary>
        internal static ushort[] OraDataTypeMap;

        /// <summary>
        /// Private nested class with one field for each services type. It is not reachable from
        /// outside OraServicesUni.
        /// </summary>
        private sealed class OraServicesHolder
        {
            private TSequenceMode _TSequenceMode;
            private TCustomOraFieldTypeMap TCustomOraFieldTypeMap;
            private TCustomOraSQLGenerator TCustomOraSQLGenerator;
            private TCustomOraDataSetUpdater TCustomOraDataSetUpdater;
            private TCustomOraDataSetService TCustomOraDataSetService;
            private TOraServerEnumerator TOraServerEnumerator;
            private TCustomOraDumpProcessor TCustomOraDumpProcessor;
        }

        static OraServicesUni()
        {
            // Assigned before the RunClassConstructor calls, so the table already exists while
            // those type initializers run. Several positions hold 0.
            OraDataTypeMap = new ushort[]
            {
                0, 1, 3, 4, 9, 10, 5, 12, 27, 6, 7, 8, 21, 22, 0, 13, 14, 0, 0,
                0, 0, 0, 32, 107, 25, 11, 15, 17, 16, 18, 102, 103, 0, 0, 0, 29, 31, 28
            };
            // Forces the dependency units to initialize in this order. RunClassConstructor does
            // nothing for a type whose initializer has already run.
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Registry).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.MemDS).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DADump).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRParser).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.MemUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DAConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DASQLMonitor).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraCallUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraClassesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraParserUni).TypeHandle);
            // Runs last, after the table and all the dependencies are set up.
            InitializeOraServicesUnit();
        }

        /// <summary>
        /// Has an empty body. The table and the dependency initialization make up all of this
        /// unit's setup.
        /// </summary>
        public static void InitializeOraServicesUnit()
        {
        }
    }
}
