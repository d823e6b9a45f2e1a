/*
 * Holds the message keys this database access layer uses for its errors, one string constant per
 * condition, from a query that returned no rows to a missing backup file name. Every value is the
 * namespace-qualified class name, a colon and the field's own name, so two keys can only clash if
 * two fields share a name. Because the keys are const fields, C# copies their values into the code
 * that reads them, so reading a key does not by itself run the static constructor. That
 * constructor forces the Delphi system unit's type initializer to run and then calls
 * InitializeConstants.
 */
using System;
using System.Runtime.CompilerServices;

namespace Devart.IbDac.Units
{
  /// <summary>
  /// Declares only constants and static members, so it carries no per-instance state and works
  /// purely as a container for the keys.
  /// </summary>
  public sealed class IBCConstsUni
  {
    /// <summary>
    /// Every key below carries this same attribute and follows one pattern; for example, SNoRows
    /// holds the qualified class name followed by ":SNoRows". Renaming a field without editing its
    /// value, or the reverse, breaks that match between field and text.
    /// </summary>
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SNoRows = @"Devart.IbDac.IBCConstsUni:SNoRows";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SCursorNotOpened = @"Devart.IbDac.IBCConstsUni:SCursorNotOpened";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SCantExecuteNonSPStatement = @"Devart.IbDac.IBCConstsUni:SCantExecuteNonSPStatement";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SCantExecuteNonSelectStatement = @"Devart.IbDac.IBCConstsUni:SCantExecuteNonSelectStatement";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SKeyFieldNotFound = @"Devart.IbDac.IBCConstsUni:SKeyFieldNotFound";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SDatabaseNameMissing = @"Devart.IbDac.IBCConstsUni:SDatabaseNameMissing";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      STransAreDifferent = @"Devart.IbDac.IBCConstsUni:STransAreDifferent";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SNotInCachedUpdate = @"Devart.IbDac.IBCConstsUni:SNotInCachedUpdate";
    /// <summary>
    /// Keys from here through SCannotCompressNotCached cover blob handling: allocation, empty IDs,
    /// read position, and the streamed and cache settings.
    /// </summary>
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SBlobNotAllocatted = @"Devart.IbDac.IBCConstsUni:SBlobNotAllocatted";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SCantReadEmptyBlobID = @"Devart.IbDac.IBCConstsUni:SCantReadEmptyBlobID";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SCantSetReadPosition = @"Devart.IbDac.IBCConstsUni:SCantSetReadPosition";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SCannotChangeStreamed = @"Devart.IbDac.IBCConstsUni:SCannotChangeStreamed";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SCannotDisableBlobCache = @"Devart.IbDac.IBCConstsUni:SCannotDisableBlobCache";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SCannotCompressNotCached = @"Devart.IbDac.IBCConstsUni:SCannotCompressNotCached";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SParamIsNotStorable = @"Devart.IbDac.IBCConstsUni:SParamIsNotStorable";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SSQLInfoError = @"Devart.IbDac.IBCConstsUni:SSQLInfoError";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SWrongSQLType = @"Devart.IbDac.IBCConstsUni:SWrongSQLType";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SEmptySQL = @"Devart.IbDac.IBCConstsUni:SEmptySQL";
    /// <summary>
    /// DPB, TPB and, further down, SPB constants each get a pair of keys, NotSupported and Unknown,
    /// so the two conditions never share one message.
    /// </summary>
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SDPBConstantNotSupported = @"Devart.IbDac.IBCConstsUni:SDPBConstantNotSupported";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SDPBConstantUnknown = @"Devart.IbDac.IBCConstsUni:SDPBConstantUnknown";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      STPBConstantNotSupported = @"Devart.IbDac.IBCConstsUni:STPBConstantNotSupported";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      STPBConstantUnknown = @"Devart.IbDac.IBCConstsUni:STPBConstantUnknown";
    /// <summary>
    /// Connection-state keys come as opposites, SConnectionClosed and SConnectionOpen, followed by
    /// keys for a closed connection at transaction start and for ending a shared transaction.
    /// </summary>
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SConnectionClosed = @"Devart.IbDac.IBCConstsUni:SConnectionClosed";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SConnectionOpen = @"Devart.IbDac.IBCConstsUni:SConnectionOpen";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SConnClosedOnTrStart = @"Devart.IbDac.IBCConstsUni:SConnClosedOnTrStart";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SCantEndSharedTransaction = @"Devart.IbDac.IBCConstsUni:SCantEndSharedTransaction";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SEventNameTooLong = @"Devart.IbDac.IBCConstsUni:SEventNameTooLong";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SSendEventNotSupported = @"Devart.IbDac.IBCConstsUni:SSendEventNotSupported";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SClientLibraryDiffers = @"Devart.IbDac.IBCConstsUni:SClientLibraryDiffers";
    /// <summary>
    /// Keys from SVarIsNotArray to SInvalidDimension cover array values: the variant check, bounds,
    /// dimensions and indexes, with table and column name keys among them.
    /// </summary>
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SVarIsNotArray = @"Devart.IbDac.IBCConstsUni:SVarIsNotArray";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SVarArrayBounds = @"Devart.IbDac.IBCConstsUni:SVarArrayBounds";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SInvalidTable = @"Devart.IbDac.IBCConstsUni:SInvalidTable";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SInvalidColumn = @"Devart.IbDac.IBCConstsUni:SInvalidColumn";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SCannotDisableArrayCache = @"Devart.IbDac.IBCConstsUni:SCannotDisableArrayCache";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SArrayDimensionError = @"Devart.IbDac.IBCConstsUni:SArrayDimensionError";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SArrayLowBoundError = @"Devart.IbDac.IBCConstsUni:SArrayLowBoundError";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SArrayHighBoundError = @"Devart.IbDac.IBCConstsUni:SArrayHighBoundError";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SArrayIndexError = @"Devart.IbDac.IBCConstsUni:SArrayIndexError";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SInvalidDimension = @"Devart.IbDac.IBCConstsUni:SInvalidDimension";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SSPBConstantNotSupported = @"Devart.IbDac.IBCConstsUni:SSPBConstantNotSupported";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SSPBConstantUnknown = @"Devart.IbDac.IBCConstsUni:SSPBConstantUnknown";
    /// <summary>
    /// Service keys follow: a missing server name, a service already active or not active,
    /// parameter and output-parsing failures, and missing version info.
    /// </summary>
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SServerNameMissing = @"Devart.IbDac.IBCConstsUni:SServerNameMissing";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SServiceActive = @"Devart.IbDac.IBCConstsUni:SServiceActive";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SServiceInActive = @"Devart.IbDac.IBCConstsUni:SServiceInActive";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SQueryParamsError = @"Devart.IbDac.IBCConstsUni:SQueryParamsError";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SStartParamsError = @"Devart.IbDac.IBCConstsUni:SStartParamsError";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SOutputParsingError = @"Devart.IbDac.IBCConstsUni:SOutputParsingError";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SNoVersionInfo = @"Devart.IbDac.IBCConstsUni:SNoVersionInfo";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SUseSpecificProcedures = @"Devart.IbDac.IBCConstsUni:SUseSpecificProcedures";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SIB75feature = @"Devart.IbDac.IBCConstsUni:SIB75feature";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SFBNotSupported = @"Devart.IbDac.IBCConstsUni:SFBNotSupported";
    /// <summary>
    /// This is the last key; a key added after it needs the same attribute and a value ending in
    /// its own field name to keep the pattern.
    /// </summary>
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const System.String
      SBackupFileNotSpecified = @"Devart.IbDac.IBCConstsUni:SBackupFileNotSpecified";
    /// <summary>
    /// Runs once, the first time a static member other than a constant is used; the order below
    /// means the system unit is initialized before this class's own setup.
    /// </summary>
    static IBCConstsUni()
    {
      // RunClassConstructor does nothing if that type initializer has already run, so this call
      // costs little once another class has made it.
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      IBCConstsUni.InitializeConstants();
    }
    /// <summary>
    /// Has an empty body, so calling it, from the static constructor or again from outside, changes
    /// no state.
    /// </summary>
    public static void InitializeConstants()
    {
    }
  }
}
