/*
 * Adds its own field type to TMapRule and re-exposes the inherited DB and field settings as
 * browsable properties with default values. In AssignTo, the base copies its settings first. A
 * TDAMapRule target then also gets the field type and notifies its owning TDAMapRules collection
 * through DoRuleChanged. Setting FieldType directly stores the value without any notification.
 */
namespace Devart.Dac
{
  using System.ComponentModel;
  using Borland.Delphi;
  using Borland.Vcl;

  [TUnitName("Devart.Dac.DBAccess")]
  public partial class TDAMapRule : TMapRule
  {
    /// <summary>
    /// Starts as ftUnknown, a value that TFieldTypeInfos.Validate rejects before any lookup.
    /// </summary>
    internal TFieldType FFieldType;
    public TDAMapRule(TCollection Collection)
        :
          base(Collection)
    {
      FFieldType = TFieldType.ftUnknown;
    }
    /// <summary>
    /// Only a TDAMapRule destination receives FFieldType and the change notice; any other
    /// destination gets only what base.AssignTo copies. DoRuleChanged runs on Dest, so the notice
    /// reaches Dest's owner, not this rule's.
    /// </summary>
    protected internal override void AssignTo(System.MarshalByRefObject Dest)
    {
      base.AssignTo(Dest);
      if (Dest is TDAMapRule)
      {
        (Dest as TDAMapRule).FFieldType = FFieldType;
        (Dest as TDAMapRule).DoRuleChanged();
      }
    }
    /// <summary>
    /// Expects GetOwner to return a TDAMapRules, whose DoRulesChanged receives the notice.
    /// </summary>
    protected internal void DoRuleChanged()
    {
      (GetOwner() as TDAMapRules).DoRulesChanged();
    }
    /// <summary>
    /// Reads and writes go straight to the base property; this declaration adds only the Browsable
    /// attribute.
    /// </summary>
    [Browsable(true)]
    public string FieldName
    {
      get
      {
        string result = base.FieldName;
        return result;
      }
      set
      {
        base.FieldName = value;
      }
    }
    [Browsable(true)]
    [DefaultValue((short)0)]
    public ushort DBType
    {
      get
      {
        ushort result = base.DBType;
        return result;
      }
      set
      {
        base.DBType = value;
      }
    }
    /// <summary>
    /// Lengths and scales default to -1, the value TFieldTypeInfos.Validate treats as not
    /// specified.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(-1)]
    public int DBLengthMin
    {
      get
      {
        int result = base.DBLengthMin;
        return result;
      }
      set
      {
        base.DBLengthMin = value;
      }
    }
    [Browsable(true)]
    [DefaultValue(-1)]
    public int DBLengthMax
    {
      get
      {
        int result = base.DBLengthMax;
        return result;
      }
      set
      {
        base.DBLengthMax = value;
      }
    }
    [Browsable(true)]
    [DefaultValue(-1)]
    public int DBScaleMin
    {
      get
      {
        int result = base.DBScaleMin;
        return result;
      }
      set
      {
        base.DBScaleMin = value;
      }
    }
    [Browsable(true)]
    [DefaultValue(-1)]
    public int DBScaleMax
    {
      get
      {
        int result = base.DBScaleMax;
        return result;
      }
      set
      {
        base.DBScaleMax = value;
      }
    }
    [Browsable(true)]
    [DefaultValue((short)0)]
    public TFieldType FieldType
    {
      get
      {
        TFieldType result = FFieldType;
        return result;
      }
      set
      {
        FFieldType = value;
      }
    }
    [Browsable(true)]
    [DefaultValue(-1)]
    public int FieldLength
    {
      get
      {
        int result = base.FieldLength;
        return result;
      }
      set
      {
        base.FieldLength = value;
      }
    }
    [Browsable(true)]
    [DefaultValue(-1)]
    public int FieldScale
    {
      get
      {
        int result = base.FieldScale;
        return result;
      }
      set
      {
        base.FieldScale = value;
      }
    }
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool IgnoreErrors
    {
      get
      {
        bool result = base.IgnoreErrors;
        return result;
      }
      set
      {
        base.IgnoreErrors = value;
      }
    }
  }
}
