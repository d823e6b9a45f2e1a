/*
 * Gives TCallStackItem a class reference. Its single Instance stores the item's type handle, has
 * no parent set, and creates new items with the parameterless constructor.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.DBMonitorMessages")]
    public partial class TCallStackItem : IDisposable
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TCallStackItemClass : Borland.Delphi.DelphiClassRef
        {
            public static TCallStackItemClass Instance;

            static TCallStackItemClass()
            {
                Instance = new TCallStackItemClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCallStackItem).TypeHandle);
            }

            public TCallStackItemClass()
            {
                FInstanceTypeHandle = typeof(TCallStackItem).TypeHandle;
            }

            public virtual object CreateInstance()
            {
                object result;
                // The item is IDisposable and this method keeps no reference to it, so whoever
                // receives it is responsible for disposing it.
                result = new TCallStackItem();
                return result;
            }
        }
    }
}
