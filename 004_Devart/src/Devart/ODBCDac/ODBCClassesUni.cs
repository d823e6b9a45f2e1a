/*
 * Adds ODBC-specific behaviour to two shared Dac base classes. TODBCSQLInfo reports identifier
 * case from its connection when one is attached, and otherwise reports mixed case.
 * TODBCConnectionParameters adds DSNType and ConnectionTimeout to copying, equality and property
 * setting, and leaves every other field to the base class. Each type has a nested class-reference
 * object (bpr, bqa) whose static constructor stores a singleton and then forces the outer type's
 * static constructor. That constructor in turn forces the unit's static setup.
 */
namespace Devart.ODBCDac
{
  using Borland.Delphi;

  [TUnitNameAttribute("Devart.ODBCDac.ODBCClassesUni")]    
  public class TODBCSQLInfo: Devart.Dac.TSQLInfo
  {
    public TODBCSQLInfo(Devart.Dac.TSQLParser.auo ParserClass)
      : base(ParserClass)
    {
      // Because FConnection starts as null, IdentCase returns icMixed until a connection is
      // assigned.
      FConnection = null;
    }

    [System.CLSCompliant(false)]       
    [System.Runtime.InteropServices.ComVisible(false)]      
    public class bpr: Devart.Dac.TSQLInfo.aun
    {
      public bpr()
        : base()
      {
        // The reference records which type its factory builds and its parent reference, so it can
        // stand wherever a TSQLInfo.aun is expected.
        this.FInstanceTypeHandle = typeof(TODBCSQLInfo).TypeHandle;
        this.FClassParent = Devart.Dac.TSQLInfo.aun.ewj;
      }
      static bpr()
      {
        frp = new bpr();
        // The singleton is stored first, and then the outer static constructor runs, so the unit's
        // setup is complete before any instance is built through this reference.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCSQLInfo).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307(Devart.Dac.TSQLParser.auo ParserClass)
      {
        object Result;
        Result = new TODBCSQLInfo(ParserClass);
        return Result;
      }

    }

    public override Devart.Dac.TIdentCase IdentCase()
    {
      Devart.Dac.TIdentCase Result;
      // With a connection whose FIdentCase is set, that value is returned as it is; with no
      // connection the result is icMixed.
      if (FConnection != null)
      {
        Result = FConnection.FIdentCase;
      }
      else
      {
        Result = Devart.Dac.TIdentCase.icMixed;
      }
      return Result;
    }

    static TODBCSQLInfo()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
    }

  }

  [TUnitNameAttribute("Devart.ODBCDac.ODBCConnectionPoolUni")]    
  public class TODBCConnectionParameters: Devart.Dac.TCRConnectionParameters
  {
    [System.CLSCompliant(false)]       
    [System.Runtime.InteropServices.ComVisible(false)]      
    public class bqa: Devart.Dac.TCRConnectionParameters.awg
    {
      public bqa()
        : base()
      {
        this.FInstanceTypeHandle = typeof(TODBCConnectionParameters).TypeHandle;
        this.FClassParent = Devart.Dac.TCRConnectionParameters.awg.eyc;
      }
      static bqa()
      {
        fry = new bqa();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCConnectionParameters).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307()
      {
        object Result;
        Result = new TODBCConnectionParameters();
        return Result;
      }

    }

    protected internal override void AssignTo(System.MarshalByRefObject Dest)
    {
      // The base fields are always copied, but the ODBC fields are copied only when Dest is also a
      // TODBCConnectionParameters; any other subclass receives just the base fields.
      base.AssignTo(Dest);
      if (Dest is TODBCConnectionParameters)
      {
        ((TODBCConnectionParameters)Dest).DSNType = DSNType;
        ((TODBCConnectionParameters)Dest).ConnectionTimeout = ConnectionTimeout;
      }
    }

    public override bool Equals(Devart.Dac.TCRConnectionParameters Obj)
    {
      bool Result;
      Result = base.Equals(Obj);
      // If the base comparison fails, the result stays false. If Obj is not an ODBC parameters
      // object, the base result stands and the ODBC fields are not compared.
      if (Result && Obj is TODBCConnectionParameters)
      {
        Result = (DSNType == ((TODBCConnectionParameters)Obj).DSNType && ConnectionTimeout == ((TODBCConnectionParameters)Obj).ConnectionTimeout);
      }
      return Result;
    }

    /// <summary>
    /// Ids 1002 and 1004 are handled here and return true at once; any other id goes to the base
    /// class, whose result is returned.
    /// </summary>
    public override bool SetProp(int Prop, [System.Runtime.InteropServices.In()] [Borland.Vcl.Variant()] object Value)
    {
      bool Result;
      Result = true;
      switch (Prop)
      {
        case 1002:
        {
          // The variant is converted to the timeout through VariantHelper rather than by a direct
          // cast.
          ConnectionTimeout = (Borland.Vcl.VariantHelper)(Value);
          return Result;
        }
        case 1004:
        {
          DSNType = (TDSNType)(Value);
          return Result;
        }
        default:
        {
          Result = base.SetProp(Prop, Value);
          break;
        }
      }
      return Result;
    }

    static TODBCConnectionParameters()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCConnectionPoolUni).TypeHandle);
    }


    public TODBCConnectionParameters()
      : base()
    {
    }
  }
}
