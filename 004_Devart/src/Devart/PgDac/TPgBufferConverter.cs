/*
 * Converts Variant parameter values into PostgreSQL value objects and copies raw column data from
 * a TPgSQLNet stream into record buffers. The VarTo* methods share one contract: they clear the
 * out object and NeedFree, accept an existing object of the right class as is, or build a new one
 * from a date, SQL timestamp or string value, and raise SCannotConvertType for anything else. When
 * an object is built, NeedFree is set as soon as it exists, so the catch block can free it if
 * conversion fails and the caller owns it on success. The Read* methods take a buffer address; for
 * memo and cursor fields that address holds a GC handle to the target object rather than the data
 * itself.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;

using Devart.Dac;

namespace Devart.PgDac {
using PgDac;

  [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
  public partial class TPgBufferConverter {
    static TPgBufferConverter() {
      // Forces the PgClassesUni unit's class constructor to run before any member of this class is
      // used, so state that unit sets up exists first.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgClassesUni).TypeHandle);
    }
    
    /// <exclude/>
    public void      Free() { Borland.Delphi.TObjectHelper.Free(this); }

    /// <exclude/>
    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.DelphiClassRef))]
    public Borland.Delphi.DelphiClassRef      ClassType() { return Borland.Delphi.TObjectHelper.ClassType(this); }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static          string      ClassName( TPgBufferConverter.BufferConverterFactory Self ) { return Borland.Delphi.TObjectHelper.ClassName( (Borland.Delphi.DelphiClassRef) Self ); }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static           bool      ClassNameIs( TPgBufferConverter.BufferConverterFactory Self, [In] string Name ) { return Borland.Delphi.TObjectHelper.ClassNameIs( (Borland.Delphi.DelphiClassRef) Self, Name ); }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.DelphiClassRef))]
    public static Borland.Delphi.DelphiClassRef     ClassParent( TPgBufferConverter.BufferConverterFactory Self ) { return Borland.Delphi.TObjectHelper.ClassParent( (Borland.Delphi.DelphiClassRef) Self ); }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static          Type      ClassInfo( TPgBufferConverter.BufferConverterFactory Self ) { return Borland.Delphi.TObjectHelper.ClassInfo( (Borland.Delphi.DelphiClassRef) Self ); }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static           bool      InheritsFrom( TPgBufferConverter.BufferConverterFactory Self, Borland.Delphi.DelphiClassRef AClass ) { return Borland.Delphi.TObjectHelper.InheritsFrom( (Borland.Delphi.DelphiClassRef) Self, AClass ); }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static     MemberInfo      MethodAddress( TPgBufferConverter.BufferConverterFactory Self, [In] string AName ) { return Borland.Delphi.TObjectHelper.MethodAddress( (Borland.Delphi.DelphiClassRef) Self, AName ); }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static          string      MethodName( TPgBufferConverter.BufferConverterFactory Self, MemberInfo ACode ) { return Borland.Delphi.TObjectHelper.MethodName( (Borland.Delphi.DelphiClassRef) Self, ACode ); }

    /// <exclude/>
    public object     FieldAddress([In] string AName) { return Borland.Delphi.TObjectHelper.FieldAddress(this, AName); }

    /// <exclude/>
    public void     Dispatch(ref object Message) { Borland.Delphi.TObjectHelper.Dispatch(this, ref Message); }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static void      VarToPgDate( TPgBufferConverter.BufferConverterFactory Self, [In][Borland.Vcl.Variant] object Value, ref TSharedObject PgDate, ref bool NeedFree ) {
      // Both outputs are reset first, so on an early throw the caller sees null and false rather
      // than stale values; NeedFree ends true only when this method created the object, and then
      // the caller must free it.
      PgDate = null;
      NeedFree = false;
      
      try {
        // Codes 5 and 7 are converted through an implicit TDateTime conversion, 12 is handled as
        // an object reference, and all other codes fall through to the default tests.
        switch (Borland.Vcl.Units.Variants.VarType(Value)) {
          case 5:
          case 7: {
            TCustomPgTimeStamp NewPgDate = null;
            int Days = 0;
            
            NewPgDate = new TPgDate();
            // The new object is published and NeedFree set before the conversion call, so if
            // FromDateTime throws, the catch block still finds and frees it.
            PgDate = (TSharedObject) NewPgDate;
            NeedFree = true;
            {
              // FromDateTime returns the day count only through the ref argument; it is copied
              // onto the object on the next statement.
              Borland.Delphi.TDateTime DateTimeValue = Borland.Vcl.VariantHelper.op_Implicit(Value); TPgDate.FromDateTime( TPgDate.DateFactory.Instance, DateTimeValue, ref Days );
            }
            NewPgDate.Days = Days;
            break;
          }
            
          case 12: {
            object Obj = Value;
            // The check accepts any object IsClass reports as a TCustomPgTimeStamp, not only a
            // TPgDate, and the object is returned without a copy, so NeedFree stays false and the
            // caller must not free it.
            if (!(Devart.Dac.Units.CRFunctions.IsClass(Obj, TCustomPgTimeStamp.CustomTimeStampFactory.Instance))) 
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            PgDate = Obj as TCustomPgTimeStamp;
            break;
          }
            
          default: {
            // VarSQLTimeStamp is a method call, not a constant, so this type test cannot be a case
            // label and is made here in the default branch.
            if ((Borland.Vcl.Units.Variants.VarType(Value) == Borland.Vcl.Units.SqlTimSt.VarSQLTimeStamp())) {
              TCustomPgTimeStamp NewPgDate = null;
              int Days = 0;
              
              NewPgDate = new TPgDate();
              PgDate = (TSharedObject) NewPgDate;
              NeedFree = true;
              {
                Borland.Vcl.TSQLTimeStamp SQLTimeStamp = Borland.Vcl.Units.SqlTimSt.VarToSQLTimeStamp(Value); TPgDate.FromSQLTimeStamp( TPgDate.DateFactory.Instance, SQLTimeStamp, ref Days );
              }
              NewPgDate.Days = Days;
            }
            else if (Borland.Vcl.Units.Variants.VarIsStr(Value)) {
              TCustomPgTimeStamp NewPgDate = null;
              int Days = 0;
              
              NewPgDate = new TPgDate();
              PgDate = (TSharedObject) NewPgDate;
              NeedFree = true;
              // A string is parsed straight into a day count; a parse error leaves the half-built
              // object to be freed by the catch block.
              TPgDate.FromString( TPgDate.DateFactory.Instance, Borland.Vcl.Units.Variants.VarToStr(Value), ref Days, false );
              NewPgDate.Days = Days;
            }
            else
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            break;
          }
        }

      }
      catch (Exception E) {
        // A non-Exception object thrown from other code reaches here wrapped by the runtime; it is
        // unwrapped so LastError holds the thrown object, while the bare throw below rethrows the
        // original exception unchanged.
        var Wrapped = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
        Borland.Delphi.Units.System.LastError = Wrapped;
        // NeedFree is true only when a new object was assigned to PgDate, so an object passed in
        // by the caller is never freed here.
        if (NeedFree)
          PgDate.Free();
        throw;
      }
    }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static void      VarToPgTime( TPgBufferConverter.BufferConverterFactory Self, [In][Borland.Vcl.Variant] object Value, bool WithTimeZone, ref TSharedObject PgTime, ref bool NeedFree ) {
      // Follows the same ownership rules as VarToPgDate, but produces a TPgTime holding ticks and
      // an optional time zone offset instead of days.
      PgTime = null;
      NeedFree = false;
      
      try {
        switch (Borland.Vcl.Units.Variants.VarType(Value)) {
          case 5:
          case 7: {
            TPgTime NewPgTime = null;
            long Ticks = 0L;
            
            NewPgTime = new TPgTime();
            PgTime = (TSharedObject) NewPgTime;
            NeedFree = true;
            {
              Borland.Delphi.TDateTime DateTimeValue = Borland.Vcl.VariantHelper.op_Implicit(Value); TPgTime.FromDateTime( TPgTime.TimeFactory.Instance, DateTimeValue, ref Ticks );
            }
            NewPgTime.Ticks = Ticks;

            // The offset comes from GetUTCOffset for the current moment, not for the date in
            // Value, so a value that lies across a daylight-saving change gets today's offset.
            if (WithTimeZone)
              NewPgTime.TimeZoneOffset = Devart.PgDac.Units.PgObjectsUni.GetUTCOffset( Borland.Vcl.Units.SysUtils.Now() );
            break;
          }
            
          case 12: {
            object Obj = Value;
            if (!(Devart.Dac.Units.CRFunctions.IsClass(Obj, TCustomPgTimeStamp.CustomTimeStampFactory.Instance))) 
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            // An existing object is handed back as is, so WithTimeZone has no effect on this path.
            PgTime = Obj as TCustomPgTimeStamp;
            break;
          }
            
          default: {
            if ((Borland.Vcl.Units.Variants.VarType(Value) == Borland.Vcl.Units.SqlTimSt.VarSQLTimeStamp())) {
              TPgTime NewPgTime = null;
              long Ticks = 0L;
              
              NewPgTime = new TPgTime();
              PgTime = (TSharedObject) NewPgTime;
              NeedFree = true;
              {
                Borland.Vcl.TSQLTimeStamp SQLTimeStamp = Borland.Vcl.Units.SqlTimSt.VarToSQLTimeStamp(Value); TPgTime.FromSQLTimeStamp( TPgTime.TimeFactory.Instance, SQLTimeStamp, ref Ticks );
              }
              NewPgTime.Ticks = Ticks;

              if (WithTimeZone)
                NewPgTime.TimeZoneOffset = Devart.PgDac.Units.PgObjectsUni.GetUTCOffset( Borland.Vcl.Units.SysUtils.Now() );
            }
            else if (Borland.Vcl.Units.Variants.VarIsStr(Value)) {
              TPgTime NewPgTime = null;
              long Ticks = 0L;
              // For strings the offset is whatever FromString parses from the text and is stored
              // even when WithTimeZone is false.
              int TimeZoneOffset = 0;
              
              NewPgTime = new TPgTime();
              PgTime = (TSharedObject) NewPgTime;
              NeedFree = true;
              TPgTime.FromString( TPgTime.TimeFactory.Instance, Borland.Vcl.Units.Variants.VarToStr(Value), ref Ticks, ref TimeZoneOffset, false );
              NewPgTime.Ticks = Ticks;
              // Unlike the date and SQL timestamp branches, this one always overwrites
              // TimeZoneOffset, with zero if FromString leaves it at its initial value.
              NewPgTime.TimeZoneOffset = TimeZoneOffset;
            }
            else
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            break;
          }
        }

      }
      catch (Exception E) {
        var Wrapped = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
        Borland.Delphi.Units.System.LastError = Wrapped;
        if (NeedFree)
          PgTime.Free();
        throw;
      }
    }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static void      VarToPgTimeStamp( TPgBufferConverter.BufferConverterFactory Self, [In][Borland.Vcl.Variant] object Value, ref TSharedObject PgTimeStamp, ref bool NeedFree ) {
      // Same contract as VarToPgDate, except the built object is a TPgTimeStamp, and every
      // conversion fills both a day count and a tick count.
      PgTimeStamp = null;
      NeedFree = false;
      
      try {
        switch (Borland.Vcl.Units.Variants.VarType(Value)) {
          case 5:
          case 7: {
            TCustomPgTimeStamp NewPgTimeStamp = null;
            int Days = 0;
            long Ticks = 0L;
            
            NewPgTimeStamp = new TPgTimeStamp();
            PgTimeStamp = (TSharedObject) NewPgTimeStamp;
            NeedFree = true;
            {
              Borland.Delphi.TDateTime DateTimeValue = Borland.Vcl.VariantHelper.op_Implicit(Value); TPgTimeStamp.FromDateTime( TPgTimeStamp.TimeStampFactory.Instance, DateTimeValue, ref Days, ref Ticks );
            }
            // Both parts must be copied; leaving Ticks unset would keep only the date part of the
            // value.
            NewPgTimeStamp.Days = Days;
            NewPgTimeStamp.Ticks = Ticks;
            break;
          }
            
          case 12: {
            object Obj = Value;
            if (!(Devart.Dac.Units.CRFunctions.IsClass(Obj, TCustomPgTimeStamp.CustomTimeStampFactory.Instance))) 
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            PgTimeStamp = Obj as TCustomPgTimeStamp;
            break;
          }
            
          default: {
            if ((Borland.Vcl.Units.Variants.VarType(Value) == Borland.Vcl.Units.SqlTimSt.VarSQLTimeStamp())) {
              TCustomPgTimeStamp NewPgTimeStamp = null;
              int Days = 0;
              long Ticks = 0L;
              
              NewPgTimeStamp = new TPgTimeStamp();
              PgTimeStamp = (TSharedObject) NewPgTimeStamp;
              NeedFree = true;
              {
                Borland.Vcl.TSQLTimeStamp SQLTimeStamp = Borland.Vcl.Units.SqlTimSt.VarToSQLTimeStamp(Value); TPgTimeStamp.FromSQLTimeStamp( TPgTimeStamp.TimeStampFactory.Instance, SQLTimeStamp, ref Days, ref Ticks );
              }
              // The SQL timestamp branch splits the value into days and ticks just like the
              // TDateTime branch.
              NewPgTimeStamp.Days = Days;
              NewPgTimeStamp.Ticks = Ticks;
            }
            else if (Borland.Vcl.Units.Variants.VarIsStr(Value)) {
              TCustomPgTimeStamp NewPgTimeStamp = null;
              int Days = 0;
              long Ticks = 0L;
              
              NewPgTimeStamp = new TPgTimeStamp();
              PgTimeStamp = (TSharedObject) NewPgTimeStamp;
              NeedFree = true;
              // The trailing false is passed as in the date and time conversions, so string
              // parsing here matches those methods.
              TPgTimeStamp.FromString( TPgTimeStamp.TimeStampFactory.Instance, Borland.Vcl.Units.Variants.VarToStr(Value), ref Days, ref Ticks, false );
              NewPgTimeStamp.Days = Days;
              NewPgTimeStamp.Ticks = Ticks;
            }
            else
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            break;
          }
        }

      }
      catch (Exception E) {
        var Wrapped = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
        Borland.Delphi.Units.System.LastError = Wrapped;
        if (NeedFree)
          PgTimeStamp.Free();
        throw;
      }
    }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static void      VarToPgInterval( TPgBufferConverter.BufferConverterFactory Self, [In][Borland.Vcl.Variant] object Value, ref TSharedObject PgInterval, ref bool NeedFree ) {
      // Intervals have no date or number form here: only an existing interval object or a string
      // is accepted, and any other Variant type raises SCannotConvertType.
      PgInterval = null;
      NeedFree = false;
      
      try {
        switch (Borland.Vcl.Units.Variants.VarType(Value)) {
          case 12: {
            object Obj = Value;
            if (!(Devart.Dac.Units.CRFunctions.IsClass(Obj, TPgInterval.IntervalFactory.Instance))) 
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            PgInterval = Obj as TPgInterval;
            break;
          }
            
          default: {
            if (Borland.Vcl.Units.Variants.VarIsStr(Value)) {
              TPgInterval NewPgInterval = null;
              int MonthsFull = 0;
              int Days = 0;
              double SecondsFull = 0.0;
              
              NewPgInterval = new TPgInterval();
              PgInterval = (TSharedObject) NewPgInterval;
              NeedFree = true;
              // The string is split into three parts: months, days and seconds, with seconds held
              // as a double so fractional seconds are kept.
              TPgInterval.FromString( TPgInterval.IntervalFactory.Instance, Borland.Vcl.Units.Variants.VarToStr(Value), ref MonthsFull, ref Days, ref SecondsFull );
              NewPgInterval.MonthsFull = MonthsFull;
              NewPgInterval.Days = Days;
              NewPgInterval.SecondsFull = SecondsFull;
            }
            else
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            break;
          }
        }

      }
      catch (Exception E) {
        var Wrapped = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
        Borland.Delphi.Units.System.LastError = Wrapped;
        if (NeedFree)
          PgInterval.Free();
        throw;
      }
    }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static void      VarToOID( TPgBufferConverter.BufferConverterFactory Self, [In][Borland.Vcl.Variant] object Value, ref int OID ) {
        // Unlike the other VarTo methods this one builds no object, so it has no NeedFree output
        // and no cleanup block; errors propagate directly.
        switch (Borland.Vcl.Units.Variants.VarType(Value)) {
          case 12: {
            object Obj = Value;
            if (!(Devart.Dac.Units.CRFunctions.IsClass(Obj, TPgSQLLargeObject.LargeObjectFactory.Instance))) 
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            TPgSQLLargeObject PgSQLLargeObject = Obj as TPgSQLLargeObject;
            // For a large object the OID is read from the object itself rather than from the
            // Variant.
            OID = PgSQLLargeObject.OID;
            break;
          }
            
          default: {
            // Any other Variant is converted to int by implicit conversion, so strings and numbers
            // both pass through here and a value that cannot convert raises from that conversion.
            OID = Borland.Vcl.VariantHelper.op_Implicit(Value);
            break;
          }
        }
    }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static void      VarToPgGeometric( TPgBufferConverter.BufferConverterFactory Self, [In][Borland.Vcl.Variant] object Value, ushort DataType, ref TSharedObject PgGeometric, ref bool NeedFree ) {
      // Same ownership contract as the timestamp methods; DataType is only consulted for string
      // input, where it picks which geometric class to create.
      PgGeometric = null;
      NeedFree = false;
      
      try {
        switch (Borland.Vcl.Units.Variants.VarType(Value)) {
          case 12: {
            object Obj = Value;
            // An existing object is accepted as long as it is any TPgGeometric, whatever DataType
            // says.
            if (!(Devart.Dac.Units.CRFunctions.IsClass(Obj, TPgGeometric.GeometricFactory.Instance))) 
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            PgGeometric = Obj as TPgGeometric;
            break;
          }
            
          default: {
            if (Borland.Vcl.Units.Variants.VarIsStr(Value)) {
              // The mapping follows the case labels: 115 creates TPgPoint, 116 TPgLSeg, 117
              // TPgBox, 118 TPgPath, 119 TPgPolygon and 120 TPgCircle.
              switch (DataType) {
                case 115: PgGeometric = new TPgPoint(); break;
                case 116: PgGeometric = new TPgLSeg(); break;
                case 117: PgGeometric = new TPgBox(); break;
                case 118: PgGeometric = new TPgPath(); break;
                case 119: PgGeometric = new TPgPolygon(); break;
                case 120: PgGeometric = new TPgCircle(); break;
                default:
                  Borland.Delphi.Units.System.AssertFailed("Assertion failure", @"D:\Projects\Delphi\Dac\PostgreSql\Source\PgClasses.pas", 1304);
                  break;
              }
              
              // NeedFree is set before AsString parses the text, so a parse failure frees the new
              // object in the catch block.
              NeedFree = true;
              ((object) PgGeometric as TPgGeometric).AsString = Borland.Vcl.VariantHelper.op_Implicit(Value);
            }
            else
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            break;
          }
        }

      }
      catch (Exception E) {
        var Wrapped = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
        Borland.Delphi.Units.System.LastError = Wrapped;
        if (NeedFree)
          PgGeometric.Free();
        throw;
      }
    }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static void      VarToPgRow( TPgBufferConverter.BufferConverterFactory Self, [In][Borland.Vcl.Variant] object Value, TObjectType ObjectType, ref TDBObject PgRow, ref bool NeedFree ) {
      // Rows are checked against ObjectType: an existing row must carry an equal object type
      // unless ObjectType is null, and a string can only be parsed when ObjectType is given.
      PgRow = null;
      NeedFree = false;
      
      try {
        switch (Borland.Vcl.Units.Variants.VarType(Value)) {
          case 12: {
            object Obj = Value;
            if (!(Devart.Dac.Units.CRFunctions.IsClass(Obj, TPgRow.RowFactory.Instance))) 
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            PgRow = Obj as TPgRow;
            // A null ObjectType skips the check, so any TPgRow is accepted; otherwise
            // object.Equals decides the match.
            if (!(ObjectType == null) && !(object.Equals(((TPgRow) PgRow).ObjectType, ObjectType))) 
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            break;
          }
            
          default: {
            if (Borland.Vcl.Units.Variants.VarIsStr(Value)) {
              if (ObjectType == null)
                Borland.Delphi.Units.System.AssertFailed("Assertion failure", @"D:\Projects\Delphi\Dac\PostgreSql\Source\PgClasses.pas", 1343);
              // The new row is built from ObjectType seen as a TPgRowType, and its fields are then
              // filled from the string through AsString.
              PgRow = new TPgRow((object) ObjectType as TPgRowType);
              
              NeedFree = true;
              ((object) PgRow as TPgRow).AsString = Borland.Vcl.VariantHelper.op_Implicit(Value);
            }
            else
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            break;
          }
        }

      }
      catch (Exception E) {
        var Wrapped = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
        Borland.Delphi.Units.System.LastError = Wrapped;
        if (NeedFree)
          PgRow.Free();
        throw;
      }
    }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static void      VarToCursor( TPgBufferConverter.BufferConverterFactory Self, [In][Borland.Vcl.Variant] object Value, ref string CursorName ) {
        // Produces only a cursor name: an existing ref cursor object gives its CursorName, and any
        // other Variant is turned into a string by _VarToStr.
        switch (Borland.Vcl.Units.Variants.VarType(Value)) {
          case 12: {
            object Obj = Value;
            if (!(Devart.Dac.Units.CRFunctions.IsClass(Obj, TPgRefCursor.RefCursorFactory.Instance))) 
              throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            TPgRefCursor PgRefCursor = Obj as TPgRefCursor;
            CursorName = PgRefCursor.CursorName;
            break;
          }
            
          default: {
            CursorName = Devart.Dac.Units.CRFunctions._VarToStr(Value);
            break;
          }
        }
    }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static void      ReadString( TPgBufferConverter.BufferConverterFactory Self, TPgSQLNet Source, int Size, IntPtr Dest, bool Trim ) {
      // Copies Size bytes into Dest; with Trim set, trailing spaces are cut by writing a zero byte
      // after the last non-space byte.
      Source.ReadString(Dest, Size, true);
      
      if (Trim) {
        // The scan starts at the last byte. For example, with Size 5 and the bytes "ab   ", Ptr
        // stops at Dest+1 on 'b' and the zero goes to Dest+2. If every byte is a space, Ptr ends
        // one byte before Dest and the zero lands at Dest, giving an empty string.
        IntPtr Ptr = Devart.Dac.Units.CRFunctions.PtrOffset(Dest, Size - 1);
        while ((Devart.Dac.Units.CRFunctions.PtrCompare(Ptr, Dest) >= 0) && (Marshal.ReadByte(Ptr) == (byte)' '))
          Ptr = Devart.Dac.Units.CRFunctions.PtrOffset(Ptr, -1);
        
        // With no trailing spaces, Ptr stays at Dest+Size-1 and the zero is written at Dest+Size,
        // so Dest must have room for Size+1 bytes when Trim is set.
        Marshal.WriteByte(Ptr, 1, 0);
      }
    }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static void      ReadWideString( TPgBufferConverter.BufferConverterFactory Self, TPgSQLNet Source, int Size, IntPtr Dest, bool Trim ) {
      // Size is replaced by the count ReadWideString returns; the trim below treats that count as
      // bytes, stepping two bytes per character.
      Size = Source.ReadWideString(Dest, Size, true);
      
      if (Trim) {
        // For example, a returned count of 6 holding "a" and two spaces starts the scan at Dest+4,
        // stops at Dest on 'a', and writes a two-byte zero at Dest+2.
        IntPtr Ptr = Devart.Dac.Units.CRFunctions.PtrOffset(Dest, Size - 2);
        while ((Devart.Dac.Units.CRFunctions.PtrCompare(Ptr, Dest) >= 0) && (Marshal.ReadInt16(Ptr) == (ushort)' '))
          Ptr = Devart.Dac.Units.CRFunctions.PtrOffset(Ptr, -2);
        
        // The zero character goes two bytes after the last non-space one, or at Dest when every
        // character was a space.
        Marshal.WriteInt16(Ptr, 2, 0);
      }
    }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static unsafe void      ReadMemo( TPgBufferConverter.BufferConverterFactory Self, TPgSQLNet Source, int Size, IntPtr Dest ) {
      // A zero Size adds nothing, leaving the blob untouched.
      if (Size != 0) {
        // Dest holds a GC handle, not data; its target is the TBlob that receives the text.
        TBlob Blob = Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob;
        TBlob.TBlobClass BlobClass = Borland.Delphi.Units.System.GetClassRef(Blob) as TBlob.TBlobClass;
        Devart.Dac.PPieceHeader Piece = default(Devart.Dac.PPieceHeader);
        // The piece is allocated through the blob's class reference so it matches that blob's
        // kind, with Size bytes of room after the header.
        TBlob.AllocPiece(BlobClass, ref Piece, Size);
        try {
          // Text is written just past the TPieceHeader, because the piece's data area starts after
          // the header.
          IntPtr Buffer = Devart.Dac.Units.CRFunctions.PtrOffset((IntPtr) Piece, sizeof(TPieceHeader));
          Source.ReadString(Buffer, Size, false);
          // Used marks how many bytes are valid; it is set before AppendPiece so the blob takes in
          // the whole read.
          Piece.Used = Size;
          Blob.AppendPiece(Piece);
        }
        catch (Exception E) {
          var Wrapped = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
          Borland.Delphi.Units.System.LastError = Wrapped;
          // The piece is not yet owned by the blob when reading or appending fails, so it is freed
          // here before the rethrow.
          Blob.FreePiece(Piece);
          throw;
        }
      }
    }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static unsafe void      ReadWideMemo( TPgBufferConverter.BufferConverterFactory Self, TPgSQLNet Source, int Size, IntPtr Dest ) {
      if (Size != 0) {
        TBlob Blob = Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob;
        TBlob.TBlobClass BlobClass = Borland.Delphi.Units.System.GetClassRef(Blob) as TBlob.TBlobClass;
        Devart.Dac.PPieceHeader Piece = default(Devart.Dac.PPieceHeader);
        // Room is two bytes per character, so a Size of 10 allocates 20 bytes of data area.
        TBlob.AllocPiece(BlobClass, ref Piece, Size << 1);
        try {
          IntPtr Buffer = Devart.Dac.Units.CRFunctions.PtrOffset((IntPtr) Piece, sizeof(TPieceHeader));
          // Used takes the count ReadWideString returns, which can be less than the allocated
          // room.
          Piece.Used = Source.ReadWideString(Buffer, Size, false);
          // CompressPiece gets the piece by reference, so it may hand back a different piece, and
          // the result of that call is what is appended.
          Blob.CompressPiece(ref Piece);
          Blob.AppendPiece(Piece);
        }
        catch (Exception E) {
          var Wrapped = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
          Borland.Delphi.Units.System.LastError = Wrapped;
          Blob.FreePiece(Piece);
          throw;
        }
      }
    }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static void      ReadPgCursor( TPgBufferConverter.BufferConverterFactory Self, TPgSQLNet Source, int Size, IntPtr Dest, TPgSQLConnection Connection ) {
      // Dest holds a GC handle to the TPgRefCursor that receives the name; no bytes are written
      // into Dest itself.
      TPgRefCursor PgSQLCursor = Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TPgRefCursor;
      
      string CursorName;
      
      // With FUseUnicode the name bytes are decoded as UTF-8; otherwise they are turned into a
      // string as ANSI bytes.
      if (Connection.FUseUnicode)
        CursorName = Devart.Dac.Units.CRFunctions.Utf8Decode(Source.ReadString(Size));
      else
        CursorName = Borland.Delphi.Units.System.AnsiBytesToString(Source.ReadString(Size).Data);
      // Assign binds the cursor object to both this connection and the name read from the stream.
      PgSQLCursor.Assign(Connection, CursorName);
    }

    /// <exclude/>
    [Borland.Delphi.TMethodAttribute(4)]
    public static void      ReadGuid( TPgBufferConverter.BufferConverterFactory Self, TPgSQLNet Source, int Size, IntPtr Dest ) {
      // Reads Size bytes into Dest the same way ReadString does, with no trimming.
      Source.ReadString(Dest, Size, true);
    }
  }
}
