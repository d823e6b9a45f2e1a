/*
 * Declares resource-key strings for SQLite messages, each marked with TResourceKeyString. The
 * static constructor only calls InitializeConstants, whose body is empty, so loading the class
 * sets up nothing beyond these constants.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;

namespace Devart.SQLiteDac.Units
{
  public sealed class LiteConstsUni
  {
    /// <summary>
    /// Every key follows one pattern: the prefix Devart.SQLiteDac.LiteConstsUni, which lacks the
    /// Units segment of the namespace, then a colon, then the constant's own name. For example,
    /// SInMemoryDB has the key Devart.SQLiteDac.LiteConstsUni:SInMemoryDB, so renaming a constant
    /// means changing its key string to keep the pattern.
    /// </summary>
    [TResourceKeyString()]
    public const String SStoredProcNotSupported = "Devart.SQLiteDac.LiteConstsUni:SStoredProcNotSupported";
    [TResourceKeyString()]
    public const String SClientLibraryDiffers = "Devart.SQLiteDac.LiteConstsUni:SClientLibraryDiffers";
    [TResourceKeyString()]
    public const String SIncorrectParamCount = "Devart.SQLiteDac.LiteConstsUni:SIncorrectParamCount";
    [TResourceKeyString()]
    public const String SIncorrectConnectionType = "Devart.SQLiteDac.LiteConstsUni:SIncorrectConnectionType";
    [TResourceKeyString()]
    public const String SInMemoryDB = "Devart.SQLiteDac.LiteConstsUni:SInMemoryDB";
    [TResourceKeyString()]
    public const String STempDB = "Devart.SQLiteDac.LiteConstsUni:STempDB";
    [TResourceKeyString()]
    public const String SDatabaseDoesntExist = "Devart.SQLiteDac.LiteConstsUni:SDatabaseDoesntExist";
    [TResourceKeyString()]
    public const String SDecryptionError = "Devart.SQLiteDac.LiteConstsUni:SDecryptionError";
    [TResourceKeyString()]
    public const String SBHCaption = "Devart.SQLiteDac.LiteConstsUni:SBHCaption";
    [TResourceKeyString()]
    public const String SDBBrowse = "Devart.SQLiteDac.LiteConstsUni:SDBBrowse";
    [TResourceKeyString()]
    public const String SDirectNotSupported = "Devart.SQLiteDac.LiteConstsUni:SDirectNotSupported";
    [TResourceKeyString()]
    public const String SCannotUseAlgorithm = "Devart.SQLiteDac.LiteConstsUni:SCannotUseAlgorithm";
    [TResourceKeyString()]
    public const String SDefaultAlgorithm = "Devart.SQLiteDac.LiteConstsUni:SDefaultAlgorithm";
    [TResourceKeyString()]
    public const String SEncryptionKeyIsEmpty = "Devart.SQLiteDac.LiteConstsUni:SEncryptionKeyIsEmpty";
    [TResourceKeyString()]
    public const String SEncryptionKeyMustBeEmpty = "Devart.SQLiteDac.LiteConstsUni:SEncryptionKeyMustBeEmpty";

    /// <summary>
    /// The constructor forces InitializeConstants, which is empty, so calling it adds nothing.
    /// </summary>
    static LiteConstsUni()
    {
      InitializeConstants();
    }

    /// <summary>
    /// Public and empty, so calling it directly at any time has no effect.
    /// </summary>
    public static void InitializeConstants()
    {
    }
  }
}
