/*
 * Wraps a user-defined SQLite scalar function so that .NET code can be registered with a
 * connection through sqlite3_create_function. A subclass supplies DoFunction. RegisterFunction
 * installs the unit's shared callback pointer, with a GCHandle to this object as user data.
 * UnregisterFunction removes the function by registering the same name and arity with null
 * pointers. During a call, GetInParams turns the native argument array into .NET values, and
 * SetResult hands a variant result back through the SQLite context. The connection must be a
 * TSQLiteConnection, because every native call casts to it, and its Unicode settings choose the
 * text encoding in both directions.
 */
using Borland.Delphi;
using Devart.Dac;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.SQLiteDac
{
  /// <summary>
  /// Holds one callback delegate; the layout attributes place its field at the start of the struct
  /// with no padding.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal struct CallBackHolder
  {
    public TCallBackLiteFunction Ptr;

    /// <summary>
    /// Forces the LiteFunctionUni unit initializer to run before this type is first used.
    /// </summary>
    static CallBackHolder()
    {
      RuntimeHelpers.RunClassConstructor(typeof (Units.LiteFunctionUni).TypeHandle);
    }
  }

  [TUnitName("Devart.SQLiteDac.LiteFunctionUni")]
  public abstract partial class TCustomLiteFunctionDesc : IDisposable
  {
    /// <summary>
    /// Held as the base connection type but cast to TSQLiteConnection before every native call.
    /// </summary>
    internal TCRConnection FConnection;
    internal string FName;
    internal int FParamCount;
    internal int FTextRepresentation;
    /// <summary>
    /// Set once by Dispose so that later calls return early.
    /// </summary>
    protected internal bool Disposed_;

    /// <summary>
    /// Subclasses implement the function body here; the arguments mirror the native callback, so an
    /// implementation can pass them to GetInParams and reply through SetResult.
    /// </summary>
    protected internal abstract void DoFunction(nint Context, int ParamCount, nint pData);

    static TCustomLiteFunctionDesc()
    {
      RuntimeHelpers.RunClassConstructor(typeof (Units.LiteFunctionUni).TypeHandle);
    }

    /// <summary>
    /// The connection is queried at once, so it must already be a TSQLiteConnection that can report
    /// whether the database is Unicode.
    /// </summary>
    public TCustomLiteFunctionDesc(TCRConnection Connection, string Name, int ParamCount)
    {
      this.FConnection = Connection;
      this.FName = Name;
      this.FParamCount = ParamCount;
      // The encoding flag follows SQLite: 4 (SQLITE_UTF16) for a Unicode database, otherwise 1
      // (SQLITE_UTF8).
      if ((this.FConnection as TSQLiteConnection).IsUnicodeDataBase())
        this.FTextRepresentation = 4;
      else
        this.FTextRepresentation = 1;
    }

    protected internal void RegisterFunction()
    {
      // The name is encoded by the connection and then marshaled to a zero-terminated ANSI buffer,
      // which is freed after the SQLite call.
      nint name = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.AnsiBytesToString(((this.FConnection as TSQLiteConnection).EncodeString(this.Name)).Data));
      // A Normal GCHandle keeps this object alive while SQLite holds its handle as the function's
      // user-data pointer.
      nint self = (nint) GCHandle.Alloc((object) this, GCHandleType.Normal);
      (this.FConnection as TSQLiteConnection).API.sqlite3_create_function.Invoke((this.FConnection as TSQLiteConnection).API.SQLite, name, this.ParamCount, this.TextRepresentation, self, Units.LiteFunctionUni.CallBackLiteFunctionPtr, IntPtr.Zero, IntPtr.Zero);
      Marshal.FreeHGlobal(name);
    }

    protected internal void UnregisterFunction()
    {
      // Without an open connection there is nothing to remove, so unregistering is skipped.
      if (!this.FConnection.GetConnected())
        return;
      // Passing null user data and null callbacks makes sqlite3_create_function delete the
      // function with this name, arity and encoding.
      nint name = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.AnsiBytesToString(Borland.Delphi.Units.System.ToAnsiText(this.Name)));
      (this.FConnection as TSQLiteConnection).API.sqlite3_create_function.Invoke((this.FConnection as TSQLiteConnection).API.SQLite, name, this.ParamCount, this.TextRepresentation, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
      Marshal.FreeHGlobal(name);
    }

    protected internal unsafe object[] GetInParams(nint Context, int ParamCount, nint pData)
    {
      // A negative count gives an empty array, and the loop below then does nothing.
      object[] result = new object[ParamCount < 0 ? 0 : ParamCount];
      TSQLiteConnection connection = this.FConnection as TSQLiteConnection;
      for (int index = 0; index < ParamCount; index++)
      {
        // pData points to an array of sqlite3_value pointers; argument i sits at byte offset i
        // times the pointer size, so the third argument is at offset 16 in a 64-bit process.
        nint value = Marshal.ReadIntPtr(pData, index * sizeof (nint));
        // Type codes follow SQLite: 1 integer, 2 float, 3 text, 4 blob, 5 null.
        switch (connection.API.sqlite3_value_type.Invoke(value))
        {
          case 1:
            result[index] = (object) connection.API.sqlite3_value_int64.Invoke(value);
            break;
          case 2:
            result[index] = (object) connection.API.sqlite3_value_double.Invoke(value);
            break;
          case 3:
            if (connection.IsUnicodeDataBase())
            {
              int size = connection.API.sqlite3_value_bytes16.Invoke(value);
              // The UTF-16 byte count is halved to get a character count, so 10 bytes are read as
              // 5 chars.
              string text = Marshal.PtrToStringUni(connection.API.sqlite3_value_text16.Invoke(value), size >> 1);
              // UseUnicode decides whether the text is returned as a .NET string or as an
              // AnsiString converted from it.
              if (connection.UseUnicode)
              {
                result[index] = (object) text;
              }
              else
              {
                AnsiString ansiText = new AnsiString();
                ansiText.Data = Borland.Delphi.Units.System.ToAnsiText(text);
                result[index] = (object) ansiText;
              }
            }
            else
            {
              int size = connection.API.sqlite3_value_bytes.Invoke(value);
              AnsiString ansiText = new AnsiString();
              // For non-Unicode databases the text bytes are read with the ANSI marshaler, limited
              // to the byte count, and wrapped as an AnsiString.
              ansiText.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(connection.API.sqlite3_value_text.Invoke(value), size));
              result[index] = (object) ansiText;
            }
            break;
          case 4:
          {
            int size = connection.API.sqlite3_value_bytes.Invoke(value);
            byte[] blob = new byte[size < 0 ? 0 : size];
            // A zero-length blob skips the copy and yields an empty array; SQLite may return a
            // null pointer for such a blob.
            if (size > 0)
              Marshal.Copy(connection.API.sqlite3_value_blob.Invoke(value), blob, 0, size);
            result[index] = (object) blob;
            break;
          }
          case 5:
            // SQL NULL becomes a Delphi Null variant.
            result[index] = Borland.Vcl.Units.Variants.Null();
            break;
          default:
            // Any other type code aborts the whole call with the unknown-data-type message.
            throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof (Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
        }
      }
      return result;
    }

    protected internal void SetResult(nint Context, [Borland.Vcl.Variant] object Value)
    {
      // GetSQLiteType sets this when the value must be sent as text instead of in its native form.
      bool convertToText = false;
      // Destructor argument for sqlite3_result_blob; it stays 0 (SQLITE_STATIC) unless ConvertBlob
      // sets it.
      nint blobDestructor = 0;
      TSQLiteConnection connection = this.FConnection as TSQLiteConnection;
      // VarType 1 is the Delphi varNull code, which is answered as SQL NULL before any type
      // mapping.
      if (Borland.Vcl.Units.Variants.VarType(Value) == 1)
      {
        connection.API.sqlite3_result_null.Invoke(Context);
        return;
      }
      // The variant type is mapped first to an internal field type and then to one of the SQLite
      // storage-class codes used in the switch.
      int sqliteType = connection.GetTypes().GetSQLiteType(connection.GetTypes().GetVarType(Borland.Vcl.Units.Variants.VarType(Value)), ref convertToText);
      switch (sqliteType)
      {
        case 1:
          long intValue = Convert.ToInt64(Value);
          connection.API.sqlite3_result_int64.Invoke(Context, intValue);
          break;
        case 2:
          double doubleValue = Convert.ToDouble(Value);
          connection.API.sqlite3_result_double.Invoke(Context, doubleValue);
          break;
        case 3:
        {
          AnsiString text;
          // Types flagged for text conversion are formatted by ConvertToText; all others go
          // through ConvertMemo.
          if (convertToText)
            text = connection.GetTypes().ConvertToText(connection.GetTypes().GetVarType(Borland.Vcl.Units.Variants.VarType(Value)), Value);
          else
            text = connection.GetTypes().ConvertMemo(Value);
          nint textPtr = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.AnsiBytesToString(text.Data));
          try
          {
            // The length is the AnsiString byte count, and a null Data gives 0, so "abc" passes 3
            // and an empty string passes 0.
            int textLength = text.Data == null ? 0 : text.Data.Length;
            // SQLITE_TRANSIENT makes SQLite copy the text before returning, which is why the
            // buffer can be freed in the finally block.
            connection.API.sqlite3_result_text.Invoke(Context, textPtr, textLength, Devart.SQLiteDac.Units.LiteCallUni.SQLITE_TRANSIENT);
          }
          finally
          {
            Devart.Dac.Units.MemUtils.FreeString(textPtr);
          }
          break;
        }
        case 4:
        {
          byte[] blob = connection.GetTypes().ConvertBlob(Value, ref blobDestructor);
          int blobLength = blob == null ? 0 : blob.Length;
          // This unmanaged copy of the blob is given to SQLite and released once the call returns.
          nint blobPtr = Marshal.AllocHGlobal(blobLength);
          Marshal.Copy(blob, 0, blobPtr, blobLength);
          try
          {
            connection.API.sqlite3_result_blob.Invoke(Context, blobPtr, blobLength, blobDestructor);
          }
          finally
          {
            Marshal.FreeHGlobal(blobPtr);
          }
          break;
        }
        case 5:
          connection.API.sqlite3_result_null.Invoke(Context);
          break;
        default:
          // Unmapped types raise the same unknown-data-type error as GetInParams.
          throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof (Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
      }
    }

    [Browsable(false)]
    public string Name
    {
      get
      {
        return this.FName;
      }
    }

    [Browsable(false)]
    public int ParamCount
    {
      get
      {
        return this.FParamCount;
      }
    }

    [Browsable(false)]
    public int TextRepresentation
    {
      get
      {
        return this.FTextRepresentation;
      }
    }

    /// <summary>
    /// This and the members below give the class the Delphi TObject surface by forwarding to
    /// TObjectHelper.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free((object) this);
    }

    [return: TAliasType(typeof (DelphiClassRef))]
    public DelphiClassRef ClassType()
    {
      return TObjectHelper.ClassType((object) this);
    }

    /// <summary>
    /// These static methods take the class reference Self and forward it, cast to DelphiClassRef,
    /// to TObjectHelper.
    /// </summary>
    [TMethod(4u)]
    public static string ClassName(TCustomLiteFunctionDesc.DelphiSelf Self)
    {
      return TObjectHelper.ClassName((DelphiClassRef) Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(TCustomLiteFunctionDesc.DelphiSelf Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs((DelphiClassRef) Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof (DelphiClassRef))]
    public static DelphiClassRef ClassParent(TCustomLiteFunctionDesc.DelphiSelf Self)
    {
      return TObjectHelper.ClassParent((DelphiClassRef) Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(TCustomLiteFunctionDesc.DelphiSelf Self)
    {
      return TObjectHelper.ClassInfo((DelphiClassRef) Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(TCustomLiteFunctionDesc.DelphiSelf Self, DelphiClassRef AClass)
    {
      return TObjectHelper.InheritsFrom((DelphiClassRef) Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(TCustomLiteFunctionDesc.DelphiSelf Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress((DelphiClassRef) Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(TCustomLiteFunctionDesc.DelphiSelf Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName((DelphiClassRef) Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress((object) this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch((object) this, ref Message);
    }

    /// <summary>
    /// Only marks the object as disposed; a second call returns at once.
    /// </summary>
    public virtual void Dispose()
    {
      if (this.Disposed_)
        return;
      this.Disposed_ = true;
    }
  }
}
