/*
 * Defines statement type codes for the script unit and runs its static initialization, which
 * forces the class constructors of its dependency units and then calls InitializeScript, whose
 * body is empty.
 */
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;

namespace Devart.Dac.Units
{
    public sealed class DAScript
    {
        public const byte ST_UNKNOWN = (byte)0;
        public const byte ST_DELIMETER = (byte)1;
        public const byte ST_COMMENT = (byte)2;
        /// <summary>
        /// 32768 is 0x8000, the top bit of a ushort, so it shares no bits with the byte codes
        /// above: 32768 | 2 is 32770, and 32770 &amp; 32768 is still 32768.
        /// </summary>
        public const ushort ST_SPECIFIC_SQL = (ushort)32768;

        #region Global Vars & Types

        /// <summary>
        /// Declares private fields of the statement, delimiter, processor, event, error action and
        /// utility types; nothing in this class assigns or reads them.
        /// </summary>
        sealed class ScriptTypeCache
        {
            TDAStatement TDAStatement;

            TDelimiterState TDelimiterState;

            TDAScriptProcessor TDAScriptProcessor;

            TBeforeStatementExecuteEvent TBeforeStatementExecuteEvent;

            TAfterStatementExecuteEvent TAfterStatementExecuteEvent;

            TErrorAction TErrorAction;

            TOnErrorEvent TOnErrorEvent;

            TDAScriptUtils TDAScriptUtils;
        }

        #endregion Global Vars & Types

        #region Initialization

        /// <summary>
        /// Unlike the dump and alerter units, this one forces CRParser and SyncObjs, whose class
        /// constructors run here before InitializeScript.
        /// </summary>
        static DAScript()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRParser).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            InitializeScript();
        }

        public static void InitializeScript()
        {
        }

        #endregion Initialization
    }
}
