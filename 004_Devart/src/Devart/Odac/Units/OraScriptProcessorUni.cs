/*
 * Declares the script statement-type codes for the Oracle script processor. Its static constructor
 * only runs the type initializers of the units it depends on, in a fixed order, and then calls an
 * initializer that has an empty body.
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

    public sealed class OraScriptProcessorUni
    {
        /// <summary>
        /// The only ST_ code that fits in a byte. It is 100, which lies apart from the 0x100 range
        /// that the other codes use.
        /// </summary>
        public const byte ST_NORMAL = 100;
        /// <summary>
        /// ST_SQLPLUS through ST_EXECUTE cover 256 to 261 with no gaps. ST_DEFINE is written in
        /// decimal as 260, which is 0x104 and falls between 0x103 and 0x105.
        /// </summary>
        public const ushort ST_SQLPLUS = 0x100;
        public const ushort ST_IGNORED = 0x101;
        public const ushort ST_CONNECT = 0x102;
        public const ushort ST_DISCONNECT = 0x103;
        public const ushort ST_DEFINE = 260;
        public const ushort ST_EXECUTE = 0x105;

        /// <summary>
        /// Private nested class whose single field has the type TCustomOraScriptProcessor. It is
        /// not reachable from outside this class.
        /// </summary>
        private sealed class ScriptProcessorHolder
        {
            private TCustomOraScriptProcessor TCustomOraScriptProcessor;
        }

        static OraScriptProcessorUni()
        {
            // Each listed type's static constructor runs at most once. Listing OraParserUni last
            // means it is initialized after OraClassesUni and OraConstsUni.
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DAScript).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRParser).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraClassesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DAConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraConstsUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraParserUni).TypeHandle);
            // Called only after every dependency above is initialized.
            InitializeScriptProcessorUnit();
        }

        /// <summary>
        /// Has an empty body, so loading this unit has no effect other than running the dependency
        /// initializers.
        /// </summary>
        public static void InitializeScriptProcessorUnit()
        {
        }
    }
}
