/*
 * Provides the MySQL converter manager in two ways. ConverterContext is a class reference whose
 * shared Default instance builds a new TMyConverterManager on each CreateInstance call.
 * MyConverterManager is one manager, created when the unit class is first used and shared by every
 * reader of the field.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.MyDac
{
    public partial class TMyConverterManager
    {
        /// <summary>
        /// Class reference of TMyConverterManager: the Self of its class methods (GetDBType).
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ConverterContext : TConverterManager.ConverterManagerClass
        {
            public static ConverterContext Default;

            static ConverterContext()
            {
                Default = new ConverterContext();
            }

            public ConverterContext()
            {
                FInstanceTypeHandle = typeof(TMyConverterManager).TypeHandle;
                // Links this class reference to the base converter manager's class reference as
                // its parent.
                FClassParent = TConverterManager.ConverterManagerClass.Instance;
            }

            public override object CreateInstance()
            {
                return new TMyConverterManager();
            }
        }
    }

    /// <summary>The column flags GetDBType tests bit by bit.</summary>
    public struct ColumnFlagsHolder
    {
        public uint Flags;
    }
}

namespace Devart.MyDac.Units
{
    [TUnitName("Devart.MyDac.MyDataTypeMapUni")]
    public static class MyDataTypeMapUni
    {
        /// <summary>The converters every MySQL connection shares.</summary>
        public static TMyConverterManager MyConverterManager;

        /// <summary>
        /// Fills the field before any member of the class is first reached, so readers find a
        /// manager already in place.
        /// </summary>
        static MyDataTypeMapUni()
        {
            MyConverterManager = new TMyConverterManager();
        }
    }
}
