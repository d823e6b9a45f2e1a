using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.Odac
{
  /// <summary>
  /// Oracle-specific field data types that extend the standard field types.
  /// </summary>
  internal static class OraFieldTypes
  {
    /// <summary>
    /// Oracle-specific values cast into TFieldType. 52 sits among the standard range, while the
    /// others start at 100, beyond ftFMTBcd, and this is why the monitor tests for them before its
    /// table lookup.
    /// </summary>
    public const TFieldType ftFixedWideChar = (TFieldType) 52;
    public const TFieldType ftOraFile = (TFieldType) 100;
    public const TFieldType ftLabel = (TFieldType) 101;
    public const TFieldType ftOraTimeStamp = (TFieldType) 102;
    public const TFieldType ftIntervalYM = (TFieldType) 103;
    public const TFieldType ftIntervalDS = (TFieldType) 104;
    public const TFieldType ftTimeStampTZ = (TFieldType) 105;
    public const TFieldType ftTimeStampLTZ = (TFieldType) 106;
    public const TFieldType ftOraNumber = (TFieldType) 107;
    public const TFieldType ftXML = (TFieldType) 108;
  }

  /// <summary>
  /// Provides a set of general parameters describing a way how encryption data
  /// should be performed.
  /// </summary>
  [TUnitName("Devart.Odac.Ora")]
  public partial class TOraEncryptionOptions : TDAEncryption
  {
    /// <summary>
    /// Returns null when the base Encryptor holds an encryptor that is not a TOraEncryptor.
    /// </summary>
    internal TOraEncryptor GetEncryptor()
    {
      TOraEncryptor result = base.Encryptor as TOraEncryptor;
      return result;
    }

    internal void SetEncryptor(TOraEncryptor Value)
    {
      base.Encryptor = Value;
    }

    [Browsable(true)]
    public TOraEncryptor Encryptor
    {
      get
      {
        TOraEncryptor result = GetEncryptor();
        return result;
      }
      set
      {
        SetEncryptor(value);
      }
    }

    /// <summary>
    /// Runs the Ora unit's static setup before any instance is created.
    /// </summary>
    static TOraEncryptionOptions()
    {
      RuntimeHelpers.RunClassConstructor(typeof (Devart.Odac.Units.Ora).TypeHandle);
    }

    public TOraEncryptionOptions(TCustomDADataSet Owner) : base(Owner)
    {
    }

    [ComVisible(false), CLSCompliant(false)]
    public partial class EncryptionOptionsFactory : TDAEncryption.MetaTDAEncryption
    {
        public static new EncryptionOptionsFactory Instance;
      public EncryptionOptionsFactory()
      {
        FInstanceTypeHandle = typeof (TOraEncryptionOptions).TypeHandle;
        FClassParent = TDAEncryption.MetaTDAEncryption.fbd;
      }

      /// <summary>
      /// The factory instance is assigned before the class constructor of TOraEncryptionOptions is
      /// triggered.
      /// </summary>
      static EncryptionOptionsFactory()
      {
        Instance = new TOraEncryptionOptions.EncryptionOptionsFactory();
        RuntimeHelpers.RunClassConstructor(typeof (TOraEncryptionOptions).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307(TCustomDADataSet Owner)
      {
        object result = new TOraEncryptionOptions(Owner);
        return result;
      }
    }
  }

  [TUnitName("Devart.Odac.Ora")]
  public partial class TOraEncryptor : TCREncryptor
  {
    static TOraEncryptor()
    {
      RuntimeHelpers.RunClassConstructor(typeof (Devart.Odac.Units.Ora).TypeHandle);
    }

    public TOraEncryptor(Component AOwner) : base(AOwner)
    {
    }

    [CLSCompliant(false), ComVisible(false)]
    public partial class EncryptorFactory : TCREncryptor.EncryptorClass
    {
        public static new EncryptorFactory Instance;
      public EncryptorFactory()
      {
        FInstanceTypeHandle = typeof (TOraEncryptor).TypeHandle;
        FClassParent = TCREncryptor.EncryptorClass.evw;
      }

      /// <summary>
      /// The factory instance is created first, and the encryptor's static constructor is triggered
      /// afterwards.
      /// </summary>
      static EncryptorFactory()
      {
        Instance = new TOraEncryptor.EncryptorFactory();
        RuntimeHelpers.RunClassConstructor(typeof (TOraEncryptor).TypeHandle);
      }

      public override object CreateInstance(Component AOwner)
      {
        object result = new TOraEncryptor(AOwner);
        return result;
      }
    }
  }

  /// <summary>
  /// Represents a field component that displays and lets users edit
  /// dynamically allocated binary file values.
  /// 
  /// <para>
  /// TBFileField objects represent Oracle's BFILE fields in a dataset. A TBFileField component
  /// maps its file directory, file name and file existence values to the file directory,
  /// file name and file existence defined in the Oracle database server. These properties
  /// have the same sense as TOraFile object properties.
  /// </para>
  /// </summary>
  [TUnitName("Devart.Odac.Ora")]
  public partial class TBFileField : TBlobField
  {
    internal TOraFile GetAsFile()
    {
      TOraFile result = default(TOraFile);
      GetValue(ref result);
      return result;
    }

    internal TBlobType GetBlobType()
    {
      TBlobType result = TBlobType.ftBlob;
      return result;
    }

    /// <summary>
    /// Whatever value is passed, the blob type is forced back to ftBlob and the data type to
    /// ftOraFile, so the field always stays a BFILE field.
    /// </summary>
    internal void SetBlobType(TBlobType Value)
    {
      base.BlobType = TBlobType.ftBlob;
      SetDataType(OraFieldTypes.ftOraFile);
    }

    internal string GetFileDir()
    {
      string result;
      if (AsFile != null)
        result = AsFile.FileDir;
      else
        result = "";
      return result;
    }

    /// <summary>
    /// Setting the directory requires the dataset to be in an editable state from dsEdit up to
    /// before dsOldValue, or in dsInternalCalc; otherwise a "not editing" error is raised.
    /// </summary>
    internal unsafe void SetFileDir([In] string Value)
    {
      TOraFile Obj;
      nint Buffer;

      // GetCanModify is overridden to return false, so this check goes to the base implementation,
      // which answers whether the underlying field itself can be modified.
      if (!base.GetCanModify() || DataSet.State < TDataSetState.dsEdit
        || (DataSet.State >= TDataSetState.dsOldValue && DataSet.State != TDataSetState.dsInternalCalc))
        Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof (DBConsts), "Borland.Vcl.DBConsts:SNotEditing"), null);
      // The buffer holds a single handle to the TOraFile. GetData fills it, and SetData writes it
      // back after the change so the record is marked as changed.
      Buffer = MemUtils.AllocValueBuffer(sizeof(nint));
      try
      {
        GetData(Buffer, true);
        Obj = AsFile;
        // Rollback is enabled before the change, so cancelling the edit can restore the previous
        // directory.
        Obj.EnableRollback();
        Obj.FileDir = Value;
        // With AutoRefresh on, the file object is re-read from the server right after the path
        // changes.
        if (FAutoRefresh)
          Obj.Refresh();
        Modified = true;
        SetData(Buffer, true);
      }
      finally
      {
        MemUtils.FreeValueBuffer(Buffer);
      }
    }

    internal string GetFileName()
    {
      string result;
      if (AsFile != null)
        result = AsFile.FileName;
      else
        result = "";
      return result;
    }

    /// <summary>
    /// Follows the same rules and order as SetFileDir, but changes the file name.
    /// </summary>
    internal unsafe void SetFileName([In] string Value)
    {
      TOraFile Obj;
      nint Buffer;

      if (!base.GetCanModify() || DataSet.State < TDataSetState.dsEdit
        || (DataSet.State >= TDataSetState.dsOldValue && DataSet.State != TDataSetState.dsInternalCalc))
        Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof (DBConsts), "Borland.Vcl.DBConsts:SNotEditing"), null);
      Buffer = MemUtils.AllocValueBuffer(sizeof(nint));
      try
      {
        GetData(Buffer, true);
        Obj = AsFile;
        Obj.EnableRollback();
        Obj.FileName = Value;
        if (FAutoRefresh)
          Obj.Refresh();
        Modified = true;
        SetData(Buffer, true);
      }
      finally
      {
        MemUtils.FreeValueBuffer(Buffer);
      }
    }

    /// <summary>
    /// Returns false when the field holds no file object.
    /// </summary>
    internal bool GetExists()
    {
      TOraFile obj = AsFile;
      bool result;
      if (obj != null)
        result = AsFile.Exists();
      else
        result = false;
      return result;
    }

    /// <summary>
    /// Always false, so generic editing of the field is blocked. FileDir and FileName are the only
    /// way to change the value.
    /// </summary>
    protected internal override bool GetCanModify()
    {
      bool result = false;
      return result;
    }

    /// <summary>
    /// Shows (BFILE) in upper case when a path is set, and (BFile) when the field is null.
    /// </summary>
    protected internal override string GetClassDesc()
    {
      string result = "(BFile)";
      if (!IsNull)
        result = MemUtils.AnsiUpperCase(result);
      return result;
    }

    /// <summary>
    /// The buffer is set to zero before reading, so a missing value gives a zero handle, and the
    /// cast then produces a null TOraFile instead of a stale pointer.
    /// </summary>
    protected internal unsafe bool GetValue(ref TOraFile Value)
    {
      bool result;
      nint Buffer = MemUtils.AllocValueBuffer(sizeof(nint));
      Marshal.WriteIntPtr(Buffer, System.IntPtr.Zero);
      try
      {
        result = GetData(Buffer, true);
        Value = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TOraFile;
      }
      finally
      {
        MemUtils.FreeValueBuffer(Buffer);
      }
      return result;
    }

    /// <summary>
    /// The field counts as null only when both FileDir and FileName compare equal to an empty
    /// string. Setting either one makes it non-null.
    /// </summary>
    protected internal override bool GetIsNull()
    {
      int V;
      if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FileDir, "") != 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FileName, "") != 0)
        V = 0;
      else
        V = 1;
      bool result = V != 0;
      return result;
    }

    public TBFileField(Component Owner) : base(Owner)
    {
      FAutoRefresh = true;
      SetDataType(OraFieldTypes.ftOraFile);
    }

    /// <summary>
    /// Throws if there is no file object. FocusControl moves focus to the bound control after the
    /// refresh.
    /// </summary>
    public void Refresh()
    {
      AsFile.Refresh();
      FocusControl();
    }

    /// <summary>
    /// Contains the directory to the file which is set to this field.
    /// 
    /// <para>
    /// Contains the directory to the file which is set to this field. An Attempt
    /// to set the incorrect directory of the file, will result in an exception.
    /// </para>
    /// </summary>
    [Browsable(false)]
    public string FileDir
    {
      get
      {
        string result = GetFileDir();
        return result;
      }
      [param: In]
      set
      {
        SetFileDir(value);
      }
    }

    /// <summary>
    /// Contains the name of the file which is set to this field.
    /// 
    /// <para>
    /// Contains the name of the file which is set to this field. An Attempt
    /// to set the incorrect name of the file, will result in an exception.
    /// </para>
    /// </summary>
    [Browsable(false)]
    public string FileName
    {
      get
      {
        string result = GetFileName();
        return result;
      }
      [param: In]
      set
      {
        SetFileName(value);
      }
    }

    /// <summary>
    /// Indicates whether the file set to this field exists.
    /// 
    /// <para>
    /// Indicates whether the file set to this field exists.
    /// </para>
    /// </summary>
    [Browsable(false)]
    public bool Exists
    {
      get
      {
        bool result = GetExists();
        return result;
      }
    }

    /// <summary>
    /// Contains the information about the external file, defined by the current value
    /// of a TBFileField object.
    /// 
    /// <para>
    /// Contains information about the external file, defined by the current value
    /// of a TBFileField object.
    /// </para>
    /// </summary>
    [Browsable(false)]
    public TOraFile AsFile
    {
      get
      {
        TOraFile result = GetAsFile();
        return result;
      }
    }

    /// <summary>
    /// Specifies the type of an Oracle server field that is mapped to a BFILE field.
    /// 
    /// <para>
    /// This property is included for design-time compatibility of properties between TBlobField
    /// and TBFileField and lets users to work with BFILE objects as they were BLOB objects.
    /// </para>
    /// </summary>
    [Browsable(true)]
    public new TBlobType BlobType
    {
      get
      {
        TBlobType result = GetBlobType();
        return result;
      }
      set
      {
        SetBlobType(value);
      }
    }

    /// <summary>
    /// Specifies whether to update dataset after assigning of file properties to a field.
    /// 
    /// <para>
    /// Specifies whether to update dataset after assigning of file properties to a field. The default is True.
    /// </para>
    /// </summary>
    [Browsable(true), DefaultValue((short) -1)]
    public bool AutoRefresh
    {
      get
      {
        bool result = FAutoRefresh;
        return result;
      }
      set
      {
        FAutoRefresh = value;
      }
    }

    static TBFileField()
    {
      RuntimeHelpers.RunClassConstructor(typeof (Devart.Odac.Units.Ora).TypeHandle);
    }

    [ComVisible(false), CLSCompliant(false)]
    public partial class BFileFieldFactory : TBlobField.ahk
    {
        public static new BFileFieldFactory Instance;
      public BFileFieldFactory()
      {
        FInstanceTypeHandle = typeof (TBFileField).TypeHandle;
        FClassParent = TBlobField.ahk.ejg;
      }

      static BFileFieldFactory()
      {
        Instance = new TBFileField.BFileFieldFactory();
        RuntimeHelpers.RunClassConstructor(typeof (TBFileField).TypeHandle);
      }

      public override object CreateInstance(Component Owner)
      {
        object result = new TBFileField(Owner);
        return result;
      }
    }
  }

  /// <summary>
  /// Represents a field component that corresponds to the label objects of an Oracle database.
  /// </summary>
  [TUnitName("Devart.Odac.Ora")]
  public partial class TLabelField : TField
  {
    /// <summary>
    /// Returns null as a value of this field.
    /// </summary>
    /// <returns>
    /// null
    /// </returns>
    [return: Variant]
    protected internal override object GetAsVariant()
    {
      object result = Variants.Null();
      return result;
    }

    public TLabelField(Component Owner) : base(Owner)
    {
      SetDataType(OraFieldTypes.ftLabel);
    }

    static TLabelField()
    {
      RuntimeHelpers.RunClassConstructor(typeof (Devart.Odac.Units.Ora).TypeHandle);
    }

    [ComVisible(false), CLSCompliant(false)]
    public partial class LabelFieldFactory : TField.FieldClass
    {
        public static new LabelFieldFactory Instance;
      public LabelFieldFactory()
      {
        FInstanceTypeHandle = typeof (TLabelField).TypeHandle;
        FClassParent = TField.FieldClass.eht;
      }

      static LabelFieldFactory()
      {
        Instance = new TLabelField.LabelFieldFactory();
        RuntimeHelpers.RunClassConstructor(typeof (TLabelField).TypeHandle);
      }

      public override object CreateInstance(Component Owner)
      {
        object result = new TLabelField(Owner);
        return result;
      }
    }
  }

  /// <summary>
  /// Represents a field component that displays and lets users edit Oracle interval value.
  /// </summary>
  [TUnitName("Devart.Odac.Ora")]
  public partial class TOraIntervalField : TField
  {
    /// <summary>
    /// Copies the field's precisions into the interval object before it is formatted, so the text
    /// follows LeadPrecision and FracPrecision. The result is null when there is no interval
    /// object.
    /// </summary>
    protected internal override string GetAsString()
    {
      string result = default(string);
      if (AsInterval != null)
      {
        // Values above 255 are truncated by the byte cast.
        AsInterval.LeadPrecision = (byte) LeadPrecision;
        AsInterval.FracPrecision = (byte) FracPrecision;
        result = AsInterval.AsString;
      }
      return result;
    }

    protected internal override unsafe void SetAsString([In] string Value)
    {
      TOraInterval intervalObj;
      nint Buffer;

      // An empty string clears the field instead of being parsed as an interval.
      if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, "") == 0)
        Clear();
      else
      {
        Buffer = MemUtils.AllocValueBuffer(sizeof(nint));
        try
        {
          GetData(Buffer, true);
          intervalObj = AsInterval;
          // When no interval object exists, the assignment is silently ignored and SetData is not
          // called.
          if (intervalObj != null)
          {
            intervalObj.LeadPrecision = (byte) LeadPrecision;
            intervalObj.FracPrecision = (byte) FracPrecision;
            // Parsing uses the precisions set just above. SetData then writes the handle back so
            // the record is marked as changed.
            intervalObj.AsString = Value;
            SetData(Buffer, true);
          }
        }
        finally
        {
          MemUtils.FreeValueBuffer(Buffer);
        }
      }
    }

    [return: Variant]
    protected internal override object GetAsVariant()
    {
      object result;
      if (IsNull)
        result = Variants.Null();
      else
        result = AsInterval.AsString;
      return result;
    }

    /// <summary>
    /// Set the value of this field from a passed value considering possible incompatibility of types
    /// of a variant parameter and this field. Function is overridden to provide compatibility of
    /// the TOraIntervalField with the TOraInterval object.
    /// </summary>
    /// <param name="Value">
    /// value of a variant type which is to be set
    /// </param>
    protected internal override void SetVarValue([In] [Variant] object Value)
    {
      // Only string variants are accepted. Any other variant type raises EConvertError.
      if (Variants.VarIsStr(Value))
        AsString = Variants.VarToStr(Value);
      else
        throw new EConvertError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof (Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
    }

    protected internal unsafe TOraInterval GetAsInterval()
    {
      TOraInterval result;
      nint Buffer = MemUtils.AllocValueBuffer(sizeof(nint));
      // Zeroing the buffer first means that a field with no data produces a null interval.
      Marshal.WriteIntPtr(Buffer, System.IntPtr.Zero);
      try
      {
        GetData(Buffer, true);
        result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TOraInterval;
      }
      finally
      {
        MemUtils.FreeValueBuffer(Buffer);
      }
      return result;
    }

    /// <summary>
    /// Register an additional field-specific properties. Additional properties are not made
    /// available to the application.
    /// </summary>
    protected internal override void DefineProperties(TFiler Filer)
    {
      base.DefineProperties(Filer);
      // DataType is stored in the form stream, so a persistent field keeps whether it is a
      // year-to-month or a day-to-second interval.
      Filer.DefineProperty("DataType", ReadDataType, WriteDataType, true);
    }

    protected internal void ReadDataType(TReader Reader)
    {
      // The value is read as a single byte, which matches WriteDataType. Both Oracle interval
      // constants, 103 and 104, fit in a byte.
      SetDataType((TFieldType) (byte) Reader.ReadInteger());
    }

    protected internal void WriteDataType(TWriter Writer)
    {
      Writer.WriteInteger((int) (byte) DataType);
    }

    protected internal override bool GetIsNull()
    {
      bool result;
      if (AsInterval != null)
        result = AsInterval.GetIsNull();
      else
        result = true;
      return result;
    }

    /// <summary>
    /// By default the field is a day-to-second interval, with 2 leading digits and 6 fractional
    /// digits.
    /// </summary>
    public TOraIntervalField(Component Owner) : base(Owner)
    {
      FLeadPrecision = 2;
      FFracPrecision = 6;
      SetDataType(OraFieldTypes.ftIntervalDS);
    }

    /// <summary>
    /// Overridden to the possibility to assign TOraIntervalField.DataType at design
    /// time and provide compatibility of the TOraIntervalField.DataType property with
    /// the editor of persistent field properties.
    /// </summary>
    public override void SetFieldType(TFieldType Value)
    {
      SetDataType(Value);
    }

    [Browsable(false)]
    public TOraInterval AsInterval
    {
      get
      {
        TOraInterval result = GetAsInterval();
        return result;
      }
    }

    /// <summary>
    /// Specifies the length of lead-precision for the interval.
    /// 
    /// <para>
    /// LeadPrecision specifies the precision for the value which is set as AsString property
    /// or as a value of the parameter in SQL request or procedure.
    /// Precision is the length of the interval part; enter an expected number of characters
    /// for the interval value.
    /// The LeadPrecision property directly influences the displayed value of the interval.
    /// </para>
    /// </summary>
    [DefaultValue(2), Browsable(true)]
    public int LeadPrecision
    {
      get
      {
        int result = FLeadPrecision;
        return result;
      }
      set
      {
        FLeadPrecision = value;
      }
    }

    /// <summary>
    /// Specifies the length of frac-precision for the interval.
    /// 
    /// <para>
    /// FracPrecision specifies the precision for the value which is set as AsString property
    /// or as a value of the parameter in SQL request or procedure.
    /// Precision is the length of the interval part; enter an expected number of characters
    /// for the interval value.
    /// The FracPrecision property directly influences the displayed value of the interval.
    /// </para>
    /// </summary>
    [DefaultValue(6), Browsable(true)]
    public int FracPrecision
    {
      get
      {
        int result = FFracPrecision;
        return result;
      }
      set
      {
        FFracPrecision = value;
      }
    }

    static TOraIntervalField()
    {
      RuntimeHelpers.RunClassConstructor(typeof (Devart.Odac.Units.Ora).TypeHandle);
    }

    [ComVisible(false), CLSCompliant(false)]
    public partial class IntervalFieldFactory : TField.FieldClass
    {
        public static new IntervalFieldFactory Instance;
      public IntervalFieldFactory()
      {
        FInstanceTypeHandle = typeof (TOraIntervalField).TypeHandle;
        FClassParent = TField.FieldClass.eht;
      }

      /// <summary>
      /// The factory instance is assigned before the field's static constructor is triggered.
      /// </summary>
      static IntervalFieldFactory()
      {
        Instance = new TOraIntervalField.IntervalFieldFactory();
        RuntimeHelpers.RunClassConstructor(typeof (TOraIntervalField).TypeHandle);
      }

      public override object CreateInstance(Component Owner)
      {
        object result = new TOraIntervalField(Owner);
        return result;
      }
    }
  }
}
