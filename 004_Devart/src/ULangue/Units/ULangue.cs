using System;
using Borland.Delphi;

namespace ULangue.Units
{
    /// <summary>
    /// Unit ULangue: the translation module of the program (fLangue), created by the host when it
    /// starts; null until then, and the code that shows texts falls back on its own texts.
    /// </summary>
    public sealed class ULangue
    {
        public static global::ULangue.TfLangue fLangue;

        static ULangue()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        }
    }
}
