/*
 * Makes the runtime run the static constructors of the Delphi system, VCL and CR units listed, in
 * that order, and then calls an empty hook method.
 */
namespace Devart.Dac.Units
{

using System.Runtime.CompilerServices;

public sealed class CRDataBuffer
{
    /* PROCEDURES AND FUNCTIONS DECLARATION */

    static CRDataBuffer() 
    {
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);

        // Called last, after every listed unit has been initialized.
        InitializeDataBufferHook();
    }

    public static void InitializeDataBufferHook() {
    }
}
}
