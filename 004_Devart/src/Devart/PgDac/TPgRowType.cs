/*
 * Describes a row type by reading two metadata result sets from a connection. The "DataTypes" set,
 * restricted to DATATYPE_TYPE=c, finds the type by schema and name or by OID and supplies its type
 * OID, table OID and qualified name. The "Columns" set for that table OID then yields one
 * attribute per row. Describe builds the restriction text and calls InternalDescribe, which calls
 * DescribeAttributes, which appends each column through AddAttribute. AddAttribute lays the
 * attributes out back to back in FSize, and BufferSize is that total plus the attribute count.
 */
using System;
using System.Runtime.CompilerServices;

using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;

using Devart;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.PgDac;
using Devart.PgDac.Units;

namespace Devart.PgDac
{
  [TUnitName("Devart.PgDac.PgObjectsUni")]
  public partial class TPgRowType : TObjectType
  {
    internal int FTypeOID;
    internal int FTableOID;
    internal int FBufferSize;

    /// <summary>
    /// Returns false and leaves the fields unchanged when no type matches. Otherwise only the first
    /// matching record is read, and any further matches are ignored.
    /// </summary>
    internal bool InternalDescribe(TPgSQLConnection Connection, string Restrictions)
    {
      bool Result;
      TData A;
      int FNo;
      TStringList RestrictionsList;
      TPgSQLMetaData Meta;
      
      Result = true;
      Meta = new TPgSQLMetaData();
      try
      {
        RestrictionsList = new TStringList();
        try
        {
          // Restrictions holds newline-separated NAME=value entries; assigning it to Text splits
          // it into one list entry per line.
          RestrictionsList.Text = Restrictions;
          A = Meta.GetMetaData(Connection, Connection.GetInternalTransaction(), "DataTypes", RestrictionsList);
        }
        finally
        {
          RestrictionsList.Free();
        }
        
        // This early return still runs the outer finally, so Meta is freed; attributes are not
        // described in this case.
        if (A.RecordCount == 0)
        {
          Result = false;
          return Result;
        }
        IntPtr /*TRecordBuffer*/ Buffer;
        A.AllocRecBuf(out Buffer);
        try
        {
          A.GetNextRecord(Buffer);
          
          FNo = A.FieldByName("DATATYPE_OID").FieldNo;
          object RetEx = null;
          A.GetFieldAsVariant((ushort)FNo, Buffer, out RetEx);
          FTypeOID = Convert.ToInt32(RetEx);
          
          FNo = A.FieldByName("TABLE_OID").FieldNo;
          A.GetFieldAsVariant((ushort)FNo, Buffer, out RetEx);
          FTableOID = Convert.ToInt32(RetEx);
          
          FNo = A.FieldByName("DATATYPE_SCHEMA").FieldNo;
          A.GetFieldAsVariant((ushort)FNo, Buffer, out RetEx);
          string ValueEx = CRFunctions._VarToStr(RetEx);
          FNo = A.FieldByName("DATATYPE_NAME").FieldNo;
          A.GetFieldAsVariant((ushort)FNo, Buffer, out RetEx);
          string Value = CRFunctions._VarToStr(RetEx);
          
          // Each part is normalized and the two are joined with a dot, so schema public and type
          // point3 give public.point3.
          FName = PgClassesUni.PgSQLInfo.NormalizeName(ValueEx, false, false) + "." + PgClassesUni.PgSQLInfo.NormalizeName(Value, false, false);
        }
        finally
        {
          A.FreeRecBuf(Buffer);
        }
      }
      finally
      {
        Meta.Free();
      }
      
      // Runs after Meta is freed and uses a new metadata object keyed on the FTableOID just read.
      DescribeAttributes(Connection);
      
      return Result;
    }

    /// <summary>
    /// ClearAttributes and the FSize reset keep a repeated describe from adding attributes or size
    /// on top of earlier ones.
    /// </summary>
    internal void DescribeAttributes(TPgSQLConnection Connection)
    {
      ClearAttributes();
      
      FSize = 0;

      // Carries the connection to AddAttribute, which needs it to resolve each column's type.
      ConnectionContext Context = new ConnectionContext();
      Context.Connection = Connection;

      int FNo;
      TPgSQLMetaData Meta;
      Meta = new TPgSQLMetaData();
      try
      {
        TData A;
        TStringList RestrictionsList = new TStringList();
        try
        {
          RestrictionsList.Text = "TABLE_OID=" + SysUtils.IntToStr(FTableOID);
          A = Meta.GetMetaData(Context.Connection, Context.Connection.GetInternalTransaction(), "Columns", RestrictionsList);
        }
        finally
        {
          RestrictionsList.Free();
        }

        // With no columns this returns before FDataType and FBufferSize are set, so FSize stays 0
        // and FBufferSize keeps its previous value.
        if (A.RecordCount == 0)
          return;

        IntPtr /*TRecordBuffer*/ Buffer;

        // Field numbers are looked up once and reused for every record.
        FNo = A.FieldByName("COLUMN_NAME").FieldNo;
        int FTypeNo = A.FieldByName("DATA_TYPE").FieldNo;
        int FModifierNo = A.FieldByName("TYPE_MODIFIER").FieldNo;
        A.AllocRecBuf(out Buffer);
        try
        {
          // The first record is read before the loop test and each pass reads the next one, so the
          // loop stops after the read that sets Eof.
          A.GetNextRecord(Buffer);

          while (!A.Eof)
          {
            object RetEx;
            A.GetFieldAsVariant((ushort)FNo, Buffer, out RetEx);
            string ValueEx = CRFunctions._VarToStr(RetEx);
            int Value;
            A.GetFieldAsVariant((ushort)FTypeNo, Buffer, out RetEx);
            Value = Convert.ToInt32(RetEx);
            int Value2;
            A.GetFieldAsVariant((ushort)FModifierNo, Buffer, out RetEx);
            Value2 = Convert.ToInt32(RetEx);
            AddAttribute(ref Context, this, ValueEx, Value, Value2);

            A.GetNextRecord(Buffer);
          }
        }
        finally
        {
          A.FreeRecBuf(Buffer);
        }
      }
      finally
      {
        Meta.Free();
      }
      
      FDataType = 15;
      // Example: attributes of sizes 4, 8 and 4 give FSize 16 and FBufferSize 16 + 3 = 19.
      FBufferSize = FSize + AttributeCount;
    }

    /// <summary>
    /// Frame of DescribeAttributes shared with its nested AddAttribute.
    /// </summary>
    private struct ConnectionContext
    {
      public TPgSQLConnection Connection;
    }

    /// <summary>
    /// Numbers attributes from 1 in column order, because AttributeNo is the list count taken after
    /// Add. Each attribute is placed at the current FSize, so sizes 4 then 8 give offsets 0 and 4
    /// and leave FSize at 12.
    /// </summary>
    private static void AddAttribute(ref ConnectionContext Context, TPgRowType Self, string Name, int TypeOID, int TypeModifier)
    {
      TPgAttribute A = new TPgAttribute();
      Self.FAttributes.Add(A);
      A.Owner = Self;
      A.AttributeNo = (ushort)Self.FAttributes.Count;
      A.Name = Name;
      A.TypeOID = TypeOID;
      
      ushort DataType = 0;
      ushort SubDataType = 0;
      int Length = 0;
      int Scale = 0;
      // Turns the modifier into Length and Scale first, because DetectDataType takes both as ref
      // inputs.
      Context.Connection.GetTypes().DecodeTypeLength(TypeOID, TypeModifier, ref Length, ref Scale);
      int Size = 0;
      bool Fixed = false;
      TObjectType ObjectType = null;
      Context.Connection.GetTypes().DetectDataType(TypeOID, null, ref DataType, ref SubDataType, 
        ref Length, ref Scale, ref Size, ref Fixed, ref ObjectType, true, false, true, false, 
        false, false, false, false);
      
      A.DataType = DataType;
      A.SubDataType = SubDataType;
      A.Size = Size;
      A.Length = (ushort)Length;
      A.Scale = (ushort)Scale;
      A.Fixed = Fixed;
      A.ObjectType = ObjectType;
      A.Offset = Self.FSize;
      Self.FSize += Size;
    }

    /// <summary>
    /// Splits TypeName at the first dot. Pos is 1-based, so for public.point3 P is 7, Substring(0,
    /// 6) gives public and Substring(7) gives point3. Without a dot, the current schema is used as
    /// returned, with no NormalizeName.
    /// </summary>
    public bool Describe(TPgSQLConnection Connection, string TypeName)
    {
      bool Result;
      string Restrictions;
      int P;
      P = Borland.Delphi.Units.System.Pos(".", TypeName);
      string SchemaName, TypeName2;
      if (P > 0)
      {
        SchemaName = PgClassesUni.PgSQLInfo.NormalizeName(TypeName.Substring(0, P - 1), false, true);
        TypeName2 = PgClassesUni.PgSQLInfo.NormalizeName(TypeName.Substring(P), false, true);
      }
      else
      {
        SchemaName = Connection.GetCurrentSchema();
        TypeName2 = PgClassesUni.PgSQLInfo.NormalizeName(TypeName, false, true);
      }
      // Values are inserted as they are, one NAME=value per line, in the format InternalDescribe
      // splits into a list.
      Restrictions = "DATATYPE_SCHEMA=" + SchemaName + "\r\nDATATYPE_NAME=" + (TypeName2) + 
        "\r\nDATATYPE_TYPE=c";
      Result = InternalDescribe(Connection, Restrictions);
      
      return Result;
    }

    /// <summary>
    /// Looks the type up by OID alone, with the same DATATYPE_TYPE=c restriction as the name-based
    /// overload.
    /// </summary>
    public bool Describe(TPgSQLConnection Connection, int TypeOID)
    {
      bool Result;
      string Restrictions = "DATATYPE_OID=" + SysUtils.IntToStr(TypeOID) + 
        "\r\nDATATYPE_TYPE=c";
      Result = InternalDescribe(Connection, Restrictions);
      
      return Result;
    }

    [System.ComponentModel.Browsable(false)]
    public int TypeOID
    {
      get
      {
        int Result;
        
        Result = FTypeOID;
        
        return Result;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public int TableOID
    {
      get
      {
        int Result;
        
        Result = FTableOID;
        
        return Result;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public int BufferSize
    {
      get
      {
        int Result;
        
        Result = FBufferSize;
        
        return Result;
      }
    }

    /// <summary>
    /// Forces the PgObjectsUni class constructor to run before this type is first used.
    /// </summary>
    static TPgRowType()
    {
      RuntimeHelpers.RunClassConstructor(typeof(PgObjectsUni).TypeHandle);
    }
  }
}
