/*
 * Defines six byte codes for data-set service options and, when the class is first used, forces
 * the type initializers of the runtime, VCL and shared data-access units it depends on before
 * calling InitializeServices. InitializeServices has an empty body, so loading the class changes
 * no state of its own. A nested holder declares private static fields for the lock, field-type
 * map, SQL generator, updater, data-set service, server enumerator and dump processor types.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.Dac;
using Devart.Sdac;

namespace Devart.Sdac.Units
{
  public sealed class MSServicesUni
  {
    /// <summary>
    /// The codes run from 101 to 106 without gaps, one per option from prQueryIdentity to
    /// prDisableConstraints; a new code placed after them would take 107.
    /// </summary>
    public const byte prQueryIdentity = 101;
    public const byte prCheckRowVersion = 102;
    public const byte prLockType = 103;
    public const byte prLockObject = 104;
    public const byte prIdentityInsert = 105;
    public const byte prDisableConstraints = 106;
    /// <summary>
    /// The order of the calls below is the order in which dependent units get initialized; each
    /// call does nothing if that unit has already been initialized.
    /// </summary>
    static MSServicesUni()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Registry).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActiveX).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(OLEDBAccessUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(OLEDBIntfUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(OLEDBCUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MSConstsUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MSParserUni).TypeHandle);
      InitializeServices();
    }
    /// <summary>
    /// Empty, so calling it again from outside changes nothing.
    /// </summary>
    public static void InitializeServices()
    {
    }
    /// <summary>
    /// Each field is private and static and is not assigned anywhere in this class.
    /// </summary>
    private static class MSServicesHolder
    {
      private static _TMSLockType _TMSLockType;
      private static _TMSLockObject _TMSLockObject;
      private static TCustomMSFieldTypeMap TCustomMSFieldTypeMap;
      private static TCustomMSSQLGenerator TCustomMSSQLGenerator;
      private static TCustomMSDataSetUpdater TCustomMSDataSetUpdater;
      private static TCustomMSDataSetService TCustomMSDataSetService;
      private static TMSServerEnumerator TMSServerEnumerator;
      private static TCustomMSDumpProcessor TCustomMSDumpProcessor;
    }
  }
}
