using System.ComponentModel;

namespace Devart.Dac
{
	using Devart.Dac.Units;

	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using System.Runtime.InteropServices;
	using System;

	/// <summary>
	/// Parameter description class
	/// </summary>
	[TUnitName("Devart.Dac.CRAccess")]
	public partial class TParamDesc : IDisposable
	{
	protected internal string FName;
	protected internal ushort FDataType;
	protected internal ushort FSubDataType;
	protected internal TParamDirection FParamType;
	protected internal int FSize;
	protected internal object FData;
	protected internal bool FIsNull;
	protected internal bool FIsBound;
	protected internal bool FConvertEOL;
	protected internal bool FNational;
	protected internal TEncryptionMethod FEncryptor;
	protected internal TBlob FEncryptedBlob;
	protected internal bool Disposed_;

	protected internal string Name
	{
			get
			{
				string Result = FName;
				return Result;
			}
			set
			{
				FName = value;
			}
	}

	protected internal ushort DataType
	{
			get
			{
				ushort Result = FDataType;
				return Result;
			}
			set
			{
				FDataType = value;
			}
	}

	protected internal ushort SubDataType
	{
			get
			{
				ushort Result = FSubDataType;
				return Result;
			}
			set
			{
				FSubDataType = value;
			}
	}

	protected internal TParamDirection ParamType
	{
			get
			{
				TParamDirection Result = FParamType;
				return Result;
			}
			set
			{
				FParamType = value;
			}
	}

	protected internal int Size
	{
			get
			{
				int Result = FSize;
				return Result;
			}
			set
			{
				FSize = value;
			}
	}

	[return: Variant]
	protected internal object EncryptValue(ushort DataType, [In] [Variant] object Value)
	{
		// Every encryption path requires an encryption method to be assigned first; callers reach
		// this only through SetValue, which checks FEncryptor before calling.
		if (FEncryptor == null)
			Borland.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 3691);

		// Empty and null values are returned unchanged, so the null flag set by SetValue still
		// reflects them.
		object Result;
		// do not encrypt empty or null values
		if (!Variants.VarIsEmpty(Value) && !Variants.VarIsNull(Value))
		{
			byte[] Buffer;
			ushort DBDataType;
			uint Size;
			AnsiString s;
			// Several data type codes share one encoding, and DBDataType tells the encryption
			// method which of three forms the buffer holds: codes 1, 20 and 14 (memo) as code 1,
			// codes 25, 26 and 30 (wide memo) as code 25, and codes 21, 22, 23 and 13 (blob) as
			// code 21. Memos are stored as text (hex), as the record set decrypts them.
			switch (DataType)
			{
				// internally we need to encode the value to be exactly as in the database column
				case 1:
				case 14:
				case 20:
				{
					DBDataType = 1;
					s.Data = Borland.Delphi.Units.System.ToAnsiText(Variants.VarToStr(Value));
					// the text's ANSI bytes, as the record set holds them (Size counts them)
					Buffer = s.Data;
					Size = (uint)((s.Data != null) ? s.Data.Length : 0);
					break;
				}
				case 25:
				case 26:
				case 30:
				{
					DBDataType = 25;
					string ws = Variants.VarToWideStr(Value);
					Buffer = System.Text.Encoding.Unicode.GetBytes(ws);
					// Size is in bytes, two per UTF-16 character; for example a five-character
					// string gives Size 10.
					Size = (uint)(((ws != null) ? ws.Length : 0) * 2);
					break;
				}
				case 13:
				case 21:
				case 22:
				case 23:
				{
					DBDataType = 21;
					// Variant type 8209 holds a byte array, which is used as is; any other variant
					// is converted to ANSI text first.
					if (Variants.VarType(Value) == 8209)
					{
						Buffer = (byte[])Value;
						Size = (uint)((Buffer != null) ? Buffer.Length : 0);
					}
					else
					{
						s.Data = Borland.Delphi.Units.System.ToAnsiText(Variants.VarToStr(Value));
						Size = (uint)((s.Data != null) ? s.Data.Length : 0);
						// the ANSI bytes that Size counts
						Buffer = s.Data;
					}
					break;
				}
				// do not encrypt values in other data types
				default:
					// Any other data type code raises an exception instead of being sent
					// unencrypted.
					throw ExceptionHelper.CreateFmt(Borland.Delphi.Units.System.ClassRefOf(typeof(Exception).TypeHandle), Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SEncryptionNotSupported"), new object[] { SysUtils.IntToStr(DataType) });
			}

			// encrypt
			Result = FEncryptor(Buffer, DBDataType, ref Size);
			if (Size == 0)
				Result = Value;
		}
		else
			Result = Value;
		return Result;
	}

	protected internal TSharedObject EncryptObject(ushort DataType, [In] TSharedObject Value)
	{
		// Like EncryptValue, this requires an encryption method to be assigned.
		if (FEncryptor == null)
			Borland.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 3776);

		TSharedObject Result;
		object v;
		byte[] buf = null;
		if (Value != null)
		{
			// detach copies to avoid disconnecting from the real value
			FEncryptedBlob.Free();
			// The encrypted data goes into a clone, so the caller's blob keeps its plain content.
			FEncryptedBlob = (Value as TBlob).Clone(false, false);

			// Code 13 is encrypted as binary (21), and codes 14 and 30 as wide (25) or ANSI (1)
			// text, depending on the blob's Unicode flag.
			switch (DataType)
			{
				// internally we need to encode the value to be exactly as in the database column
				case 13:
				{
					buf = (Value as TBlob).AsBytes;
					uint BufferLength = (uint)((buf != null) ? buf.Length : 0);
					v = FEncryptor(buf, 21, ref BufferLength);
					// When the reported length is zero, the clone keeps the unencrypted content.
					if (BufferLength > 0)
					{
						buf = (byte[])v;
						FEncryptedBlob.AsBytes = buf;
					}
					break;
				}
				case 14:
				case 30:
				{
					if ((Value as TBlob).IsUnicode)
					{
						string s = (Value as TBlob).AsWideString;
						uint Size = (uint)(((s != null) ? s.Length : 0) * 2);
						byte[] Buffer = System.Text.Encoding.Unicode.GetBytes(s);
						v = FEncryptor(Buffer, 25, ref Size);
						if (Size > 0)
						{
							s = Variants.VarToWideStr(v);
							FEncryptedBlob.AsWideString = s;
						}
					}
					else
					{
						AnsiString s = (Value as TBlob).AsAnsiString;
						uint Size = (uint)((s.Data != null) ? s.Data.Length : 0);
						byte[] Buffer = System.Text.Encoding.ASCII.GetBytes(Borland.Delphi.Units.System.FromAnsiText(s.Data));
						v = FEncryptor(Buffer, 1, ref Size);
						if (Size > 0)
						{
							s.Data = Borland.Delphi.Units.System.ToAnsiText(Variants.VarToStr(v));
							FEncryptedBlob.AsAnsiString = s;
						}
					}
					break;
				}
				default:
					throw ExceptionHelper.CreateFmt(Borland.Delphi.Units.System.ClassRefOf(typeof(Exception).TypeHandle), Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SEncryptionNotSupported"), new object[] { SysUtils.IntToStr(DataType) });
			}
			// The clone is returned and still belongs to this parameter; it is freed in Dispose or
			// on the next EncryptObject call.
			Result = FEncryptedBlob;
		}
		else
			Result = null;
		return Result;
	}

		/// <summary>
		/// Creates a parameter description object
		/// </summary>
		public TParamDesc()
		{
			FDataType = 0;
			// A new parameter counts as bound until SetIsBound changes it.
			FIsBound = true;
		}


	/// <summary>
	/// This function overrides Dispose procedure
	/// </summary>
	public virtual void Dispose()
	{
		// Guards against freeing the encrypted blob twice when Dispose is called again.
		if (!Disposed_)
		{
			FEncryptedBlob?.Free();
			Disposed_ = true;
		}
	}

	/// <summary>
	/// This function clears the parameter
	/// </summary>
	public void Clear()
	{
		// Only the data type is reset; name, value and flags stay as they were.
		FDataType = 0;
	}

	/// <summary>
	/// This procedure returns the parameter name
	/// </summary>
	public string GetName()
	{
		string Result = FName;
		return Result;
	}

	/// <summary>
	/// This procedure sets the parameter name
	/// </summary>
	public void SetName(string Value)
	{
		FName = Value;
	}

	/// <summary>
	/// This procedure returns the parameter data type
	/// </summary>
	public ushort GetDataType()
	{
		ushort Result = FDataType;
		return Result;
	}

	/// <summary>
	/// This procedure sets the parameter data type
	/// </summary>
	public virtual void SetDataType(ushort Value)
	{
		FDataType = Value;
	}

	/// <summary>
	/// This procedure returns the parameter subdata type
	/// </summary>
	public ushort GetSubDataType()
	{
		ushort Result = FSubDataType;
		return Result;
	}

	/// <summary>
	/// This procedure sets the parameter subdata type
	/// </summary>
	public virtual void SetSubDataType(ushort Value)
	{
		FSubDataType = Value;
	}

	/// <summary>
	/// This procedure returns the parameter direction
	/// </summary>
	public TParamDirection GetParamType()
	{
		TParamDirection Result = FParamType;
		return Result;
	}

	/// <summary>
	/// This procedure sets the parameter direction
	/// </summary>
	public virtual void SetParamType(TParamDirection Value)
	{
		FParamType = Value;
	}

	/// <summary>
	/// This procedure returns the parameter max length
	/// </summary>
	public int GetSize()
	{
		int Result = FSize;
		return Result;
	}

	/// <summary>
	/// This procedure sets the parameter max length
	/// </summary>
	public virtual void SetSize(int Value)
	{
		FSize = Value;
	}


	/// <summary>
	/// This procedure returns the parameter value
	/// </summary>
	[return: Variant]
	public virtual object GetValue()
	{
		object Result = FData;
		return Result;
	}

	/// <summary>
	/// This procedure sets the parameter value
	/// </summary>
	public virtual void SetValue([In] [Variant] object Value)
	{
		// With an encryption method set, FData holds the encrypted value, so GetValue and Value
		// return ciphertext.
		if (FEncryptor != null)
			FData = EncryptValue(FDataType, Value);
		else
			FData = Value;
		// The null flag is derived from the stored value, so an encryption result that is empty or
		// null also marks the parameter null.
		FIsNull = Variants.VarIsEmpty(FData) || Variants.VarIsNull(FData);
	}

	/// <summary>
	/// This procedure returns the parameter object
	/// </summary>
	public virtual TSharedObject GetObject()
	{
		TSharedObject Result;
		// An empty or null value gives null; any other value must be a shared object.
		if (Variants.VarIsEmpty(FData) || Variants.VarIsNull(FData))
			Result = null;
		else
		{
			if (!(FData is TSharedObject))
				Borland.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 3912);
			Result = FData as TSharedObject;
		}
		return Result;
	}

	/// <summary>
	/// This procedure sets the parameter object
	/// </summary>
	public virtual void SetObject(TSharedObject Value)
	{
		// Unlike SetValue, this leaves FIsNull unchanged.
		if (FEncryptor != null)
			FData = EncryptObject(FDataType, Value);
		else
			FData = Value;
	}

	/// <summary>
	/// This procedure returns the parameter null flag
	/// </summary>
	public virtual bool GetNull()
	{
		bool Result = FIsNull;
		return Result;
	}

	/// <summary>
	/// This procedure sets the parameter null flag
	/// </summary>
	public virtual void SetNull([In] bool Value)
	{
		FIsNull = Value;
		// A shared object stays stored when the null flag changes; any other value is cleared
		// when the parameter is set null.
		if (Value && !(FData is TSharedObject))
			FData = Variants.Unassigned();
	}

	/// <summary>
	/// This procedure returns the IsParamBound value
	/// </summary>
	public bool GetIsBound()
	{
		bool Result = FIsBound;
		return Result;
	}

	/// <summary>
	/// This procedure sets the IsParamBound value
	/// </summary>
	public virtual void SetIsBound(bool Value)
	{
		FIsBound = Value;
	}

	/// <summary>
	/// This procedure returns the parameter "National" value
	/// </summary>
	public virtual bool GetNational()
	{
		bool Result = FNational;
		return Result;
	}

	/// <summary>
	/// This procedure sets the parameter "National" value
	/// </summary>
	public virtual void SetNational(bool Value)
	{
		FNational = Value;
	}

	/// <summary>
	/// This procedure sets the EOL conversion flag
	/// </summary>
	public void SetConvertEOL([In] bool Value)
	{
		FConvertEOL = Value;
	}

	/// <summary>
	/// This procedure sets the encryption method
	/// </summary>
	public void SetEncryptor([In] TEncryptionMethod Value)
	{
		FEncryptor = Value;
	}

	[Browsable(false)]
	public object Value
	{
		[return: Variant]
		get
		{
			object Result = FData;
			return Result;
		}
		[param: In]
		[param: Variant]
		set
		{
			// Assigning through this property goes through SetValue, so encryption and the null
			// flag apply; reading returns the stored value directly.
			SetValue(value);
		}
	}

	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(DelphiClassRef))]
	public DelphiClassRef ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	[TMethod(4u)]
	public static string ClassName(SelfClass Self)
	{
		return TObjectHelper.ClassName(Self);
	}

	[TMethod(4u)]
	public static bool ClassNameIs(SelfClass Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}

	[TMethod(4u)]
	[return: TAliasType(typeof(DelphiClassRef))]
	public static DelphiClassRef ClassParent(SelfClass Self)
	{
		return TObjectHelper.ClassParent(Self);
	}

	[TMethod(4u)]
	public static Type ClassInfo(SelfClass Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}

	[TMethod(4u)]
	public static bool InheritsFrom(SelfClass Self, DelphiClassRef AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}

	[TMethod(4u)]
	public static System.Reflection.MemberInfo MethodAddress(SelfClass Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}

	[TMethod(4u)]
	public static string MethodName(SelfClass Self, System.Reflection.MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}
	}
}
