/*
 * Declares ConversionMode, the factory for TOraDataConverters, as a child of the
 * TDataConverters.ConverterContext prototype; it hides the inherited Prototype with its own typed
 * field and exposes that field again as Default.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;
using Devart.Dac;

namespace Devart.Odac
{
    [TUnitName("Devart.Odac.OraDataTypeMap")]
    public partial class TOraDataConverters : TDataConverters
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new partial class ConversionMode : Devart.Dac.TDataConverters.ConverterContext
        {
            public static new ConversionMode Prototype;

            /// <summary>
            /// Default is read-only and returns Prototype itself, so both names always give the
            /// same object.
            /// </summary>
            public static new ConversionMode Default
            {
                get { return Prototype; }
            }

            public ConversionMode()
            {
                FInstanceTypeHandle = typeof(TOraDataConverters).TypeHandle;
                FClassParent = Devart.Dac.TDataConverters.ConverterContext.Prototype;
            }

            static ConversionMode()
            {
                // Prototype is assigned before the static constructor of TOraDataConverters is
                // forced.
                Prototype = new Devart.Odac.TOraDataConverters.ConversionMode();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TOraDataConverters)
                                                                                       .TypeHandle);
            }

            /// <summary>
            /// Builds a TOraDataConverters, not a ConversionMode.
            /// </summary>
            public override object CreateInstance()
            {
                object Result = new TOraDataConverters();
                return Result;
            }
        }
    }
}
