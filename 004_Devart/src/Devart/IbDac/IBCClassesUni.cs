/*
 * Describes InterBase-family result columns and connection settings. TIBCFieldDesc extends the
 * shared field descriptor with domain, charset, character length and SQL subtype values, and
 * caches two type flags whenever its data type is assigned. TIBCConnectionParameters holds
 * database, protocol, port, charset, dialect, Unicode, role and trusted-authentication settings,
 * plus a list of extra database parameters. It supports copying to another instance, equality
 * comparison, a text summary, and setting values by numeric property id;
 * TIBCConnectionParametersMeta creates new instances for the shared connection-parameter
 * machinery.
 */
namespace Devart.IbDac
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using System.Runtime.Remoting;
  using Borland.Delphi;
  using Borland.Vcl;
  using Devart.Dac;
  using static Borland.Vcl.Units.SysUtils;
  using static Borland.Vcl.Units.TypInfo;
  using static Devart.IbDac.Units.IBCConnectionPoolUni;
  using Devart.Dac.IbDacProvider;
  
	
  [TUnitName("Devart.IbDac.IBCClassesUni")]
  public partial class TIBCFieldDesc : TCRFieldDesc
  {
    /// <summary>
    /// Both flags are written only by SetDataType and exposed read-only, so they are stale until a
    /// data type has been assigned.
    /// </summary>
    protected internal bool FIsFetchBlock;
    protected internal bool FIsProcess;
    protected internal string FDomainName = "";
    protected internal int FCharsetID;
    protected internal int FCharLength;
    protected internal int FSQLSubType;

    /// <summary>
    /// Forces the static initializer of the unit class to run before this type is first used, so
    /// unit-level state is ready.
    /// </summary>
    static TIBCFieldDesc()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCClassesUni).TypeHandle);
    }
    
    public TIBCFieldDesc(TData.MetaClass RecordSetClass) : base(RecordSetClass)
    {
    }
    
    /// <summary>
    /// The base type is set first, then both flags are recomputed from the new value through the
    /// GDS record set class singleton, so they always match the latest type.
    /// </summary>
    protected internal override void SetDataType(ushort Value)
    {
      base.SetDataType(Value);
      FIsFetchBlock = TGDSRecordSet.IsFetchBlockField((TGDSRecordSet.GDSRecordSetClass)TGDSRecordSet.GDSRecordSetClass.Instance, Value);
      FIsProcess = TGDSRecordSet.IsProcessFieldType((TGDSRecordSet.GDSRecordSetClass)TGDSRecordSet.GDSRecordSetClass.Instance, Value);
    }
    
    [BrowsableAttribute(false)]
    public string DomainName
    {
      get
      {
        string _result;
        _result = FDomainName;
        return _result;
      }
      set
      {
        FDomainName = value;
      }
    }
    
    [BrowsableAttribute(false)]
    public int CharsetID
    {
      get
      {
        int _result;
        _result = FCharsetID;
        return _result;
      }
      set
      {
        FCharsetID = value;
      }
    }
    
    [BrowsableAttribute(false)]
    public int CharLength
    {
      get
      {
        int _result;
        _result = FCharLength;
        return _result;
      }
      set
      {
        FCharLength = value;
      }
    }
    
    [BrowsableAttribute(false)]
    public int SQLSubType
    {
      get
      {
        int _result;
        _result = FSQLSubType;
        return _result;
      }
      set
      {
        FSQLSubType = value;
      }
    }
    
    /// <summary>
    /// Read-only; the only way to change it is to assign a new data type.
    /// </summary>
    [BrowsableAttribute(false)]
    public bool IsFetchBlock
    {
      get
      {
        bool _result;
        _result = FIsFetchBlock;
        return _result;
      }
    }
    
    [BrowsableAttribute(false)]
    public bool IsProcess
    {
      get
      {
        bool _result;
        _result = FIsProcess;
        return _result;
      }
    }
  }
  
  [TUnitName("Devart.IbDac.IBCConnectionPoolUni")]
  public partial class TIBCConnectionParameters : TCRConnectionParameters
  {
    /// <summary>
    /// Ids handled directly by SetProp; any other id is forwarded to the base class.
    /// </summary>
    private const int prDatabase = 38;
    private const int prPort = 39;
    private const int prCharset = 1001;
    private const int prUseUnicode = 1002;
    private const int prRole = 1003;
    private const int prSQLDialect = 1005;
    private const int prProtocol = 1024;
    private const int prTrustedAuthentication = 1034;

    public string Database = "";
    public _TIBCProtocol Protocol;
    public string Port = "";
    public TStringList DBParams;
    public string Charset = "";
    /// <summary>
    /// Starts at 3 unless changed through SetProp or AssignTo.
    /// </summary>
    public int SQLDialect = 3;
    public bool UseUnicode;
    public string Role = "";
    public bool TrustedAuthentication;
    
    static TIBCConnectionParameters()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCConnectionPoolUni).TypeHandle);
    }
    
    [CLSCompliantAttribute(false)]
    [ComVisibleAttribute(false)]
    public partial class TIBCConnectionParametersMeta : Devart.Dac.TCRConnectionParameters.ConnectionParametersClass
    {
        public static new TIBCConnectionParametersMeta Instance;

      public TIBCConnectionParametersMeta()
      {
        FInstanceTypeHandle = typeof(TIBCConnectionParameters).TypeHandle;
        FClassParent = Devart.Dac.TCRConnectionParameters.ConnectionParametersClass.Instance;
      }
      
      static TIBCConnectionParametersMeta()
      {
        Instance = new TIBCConnectionParametersMeta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIBCConnectionParameters).TypeHandle);
      }
      
      public override object CreateInstance()
      {
        object result;
        result = new TIBCConnectionParameters();
        return result;
      }
    }
    
    /// <summary>
    /// IBC-specific values are copied only when Dest is a TIBCConnectionParameters; the base values
    /// are copied in every case. DBParams is filled through Assign rather than having its reference
    /// replaced, so Dest keeps its own list.
    /// </summary>
    protected internal override void AssignTo(System.MarshalByRefObject Dest)
    {
      if (Dest is TIBCConnectionParameters)
      {
        (Dest as TIBCConnectionParameters).Database = Database;
        (Dest as TIBCConnectionParameters).Protocol = Protocol;
        (Dest as TIBCConnectionParameters).Port = Port;
        (Dest as TIBCConnectionParameters).DBParams.Assign(DBParams);
        (Dest as TIBCConnectionParameters).Charset = Charset;
        (Dest as TIBCConnectionParameters).SQLDialect = SQLDialect;
        (Dest as TIBCConnectionParameters).UseUnicode = UseUnicode;
        (Dest as TIBCConnectionParameters).Role = Role;
        (Dest as TIBCConnectionParameters).TrustedAuthentication = TrustedAuthentication;
      }
      base.AssignTo(Dest);
    }
    
    /// <summary>
    /// Appends to the base text, for example Port "3050", Database "db", SQLDialect 3 gives
    /// "Port=3050\rProtocol=&lt;enum name&gt;\rDatabase=db\rSQLDialect=3\r". Charset, Role and the
    /// flags are not included.
    /// </summary>
    public override string ConnectParamsToString()
    {
      string result;
      result = base.ConnectParamsToString() + Format("Port=%s\rProtocol=" + GetEnumName(typeof(_TIBCProtocol), (int) Protocol) + "\r" + "Database=%s\rSQLDialect=%d\r", new object[]{Port, Database, SQLDialect});
      return result;
    }
    public TIBCConnectionParameters()
    {
      DBParams = new TStringList();
    }
    
    /// <summary>
    /// The Disposed_ guard makes a second call do nothing, so DBParams is freed only once.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        DBParams.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }
    /// <summary>
    /// The IBC fields are compared only when the base values match and Obj is a
    /// TIBCConnectionParameters; otherwise the base result is returned as is.
    /// </summary>
    public override bool Equals(TCRConnectionParameters Obj)
    {
      bool _result;
      _result = base.Equals(Obj);
      if (_result && (Obj is TIBCConnectionParameters))
      {
        TIBCConnectionParameters Param;
        Param = Obj as TIBCConnectionParameters;
        // Database, Port and Charset ignore letter case, while Role is compared case-sensitively.
        // The extra parameter lists are compared last.
        _result = ((((((((AnsiCompareText(Database, Param.Database) == 0) && (Protocol == Param.Protocol)) && (AnsiCompareText(Port, Param.Port) == 0)) && (AnsiCompareText(Charset, Param.Charset) == 0)) && (SQLDialect == Param.SQLDialect)) && (UseUnicode == Param.UseUnicode)) && (CompareStr(Role, Param.Role) == 0)) && (TrustedAuthentication == Param.TrustedAuthentication)) && CompareParamLists(DBParams, Param.DBParams);
      }
      return _result;
    }
    
    /// <summary>
    /// Returns true for every id handled here; for any other id it returns whatever base.SetProp
    /// reports.
    /// </summary>
    public override bool SetProp(int Prop, [In] [Variant] object Value)
    {
      bool _result = true;
      switch (Prop)
      {
        case prDatabase:
          Database = Convert.ToString(Value);
        break;
        case prCharset:
          Charset = Convert.ToString(Value);
        break;
        case prSQLDialect:
          SQLDialect = Convert.ToInt32(Value);
        break;
        case prUseUnicode:
          UseUnicode = Convert.ToBoolean(Value);
        break;
        case prRole:
          Role = Convert.ToString(Value);
        break;
        case prPort:
          Port = Convert.ToString(Value);
        break;
        case prProtocol:
          // Protocol is cast directly rather than converted like the other values.
          Protocol = (_TIBCProtocol) Value;
        break;
        case prTrustedAuthentication:
          TrustedAuthentication = Convert.ToBoolean(Value);
        break;
        default:
          _result = base.SetProp(Prop, Value);
        break;
      }
      return _result;
    }
  }
}
