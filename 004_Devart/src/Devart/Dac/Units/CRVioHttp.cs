/*
 * Fills two internal lookup arrays, then forces the static constructors of the listed runtime, VCL
 * and CR units, CRHttp, CRVioTcp and CRDataBuffer among them, and calls an empty hook.
 */
namespace Devart.Dac.Units
{

using System.Runtime.CompilerServices;

public sealed class CRVioHttp
{
    /* PROCEDURES AND FUNCTIONS DECLARATION */

    static CRVioHttp() 
    {
        __initialization();

        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.Win32Timer).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRVio).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRHttp).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRVioTcp).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataBuffer).TypeHandle);

        // Called last, once every listed unit has been initialized.
        InitializeVioHttpHook();
    }

    public static void InitializeVioHttpHook() {
    }

    
    /* INITIALIZATION AND FINALIZATION CODE */

    // -----------------------------------
    // ---------- PRIVATE AREA -----------
    // -----------------------------------

    internal static char[] SScriptCommands;
    /// <summary>
    /// Both arrays stay null until the static constructor calls __initialization. Neither is
    /// readonly, so code in the assembly can replace them. The commands are six single characters,
    /// and each response flag is three characters ending in a colon.
    /// </summary>
    internal static string[] SScriptResponseFlags;

    private static void __initialization() {
        SScriptCommands = new char[]{'x', 'r', 'w', 'l', 'c', 't'};
        SScriptResponseFlags = new string[]{"OK:", "ER:"};
    }
}
}
