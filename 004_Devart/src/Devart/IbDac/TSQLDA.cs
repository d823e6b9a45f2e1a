/*
 * Manages one unmanaged descriptor block. The block holds a fixed header followed by n variable
 * slots. AllocSQLDA allocates and zeroes the block, writes the header version and counts, and
 * creates one TSQLVARAccessor for each slot, pointed at its slot inside the block. The header
 * properties read and write FXSQLDA at fixed byte offsets, so they need a block from AllocSQLDA
 * first. FreeSQLDA releases the accessors and then the block, and Dispose runs it once.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using System.ComponentModel;
using Devart.Dac.Units;
using Devart.Dac;
using Devart.IbDac.Units;

namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TSQLDA : IDisposable
	{
		internal TGDSConnection FConnection;
		/// <summary>
		/// IntPtr.Zero means no block is allocated. AllocSQLDA and FreeSQLDA test it.
		/// </summary>
		internal IntPtr FXSQLDA;
		internal TXSQLVARType FXSQLVARType;
		/// <summary>
		/// After AllocSQLDA(n) this holds n accessors, one for each slot. FreeSQLDA empties it.
		/// </summary>
		internal TSQLVARAccessor[] FXSQLVARs;
		protected internal bool Disposed_;

		internal short GetVersion()
		{
			short Result = 0;

			// Version is the 16-bit value at byte offset 0 of the block.
			Result = Marshal.ReadInt16(FXSQLDA);

			return Result;
		}

		internal void SetVersion([In] short Value)
		{
			Marshal.WriteInt16(FXSQLDA, Value);
		}

		internal string GetSqldaid()
		{
			string Result = null;

			return Result;
		}

		internal void SetSqldaid([In] string Value)
		{
		}

		internal int GetSqldabc()
		{
			int Result = 0;

			// 32-bit field at byte offset 12.
			Result = Marshal.ReadInt32(FXSQLDA, 12);

			return Result;
		}

		internal void SetSqldabc([In] int Value)
		{
			Marshal.WriteInt32(FXSQLDA, 12, Value);
		}

		internal short GetSqln()
		{
			short Result = 0;

			// Sqln is at offset 16 and Sqld at offset 18. AllocSQLDA sets both to n.
			Result = Marshal.ReadInt16(FXSQLDA, 16);

			return Result;
		}

		internal void SetSqln([In] short Value)
		{
			Marshal.WriteInt16(FXSQLDA, 16, Value);
		}

		internal short GetSqld()
		{
			short Result = 0;

			Result = Marshal.ReadInt16(FXSQLDA, 18);

			return Result;
		}

		internal void SetSqld([In] short Value)
		{
			Marshal.WriteInt16(FXSQLDA, 18, Value);
		}

		internal IntPtr GetSqlvar()
		{
			IntPtr Result = new IntPtr();

			// Pointer-sized field at byte offset 20.
			Result = Marshal.ReadIntPtr(FXSQLDA, 20);

			return Result;
		}

		internal void SetSqlvar([In] IntPtr Value)
		{
			Marshal.WriteIntPtr(FXSQLDA, 20, Value);
		}

		internal TSQLVARAccessor GetSQLVars(int Index)
		{
			TSQLVARAccessor Result = default(TSQLVARAccessor);
			// Returns the managed accessor without touching the block. An index outside 0..n-1
			// throws IndexOutOfRangeException.
			Result = FXSQLVARs[Index];
			return Result;
		}

		public TSQLDA(TGDSConnection Connection, TXSQLVARType SQLVARType)
		{
			FConnection = Connection;
			FXSQLVARType = SQLVARType;
		}

		public virtual void Dispose()
		{
			// Disposed_ makes every call after the first a no-op.
			if (!Disposed_)
			{
				FreeSQLDA();
				Disposed_ = true;
			}
		}

		public void AllocSQLDA(int n)
		{
			// The || short-circuits, so Sqln is never read through a zero pointer. A negative n
			// does nothing. Calling again with the same n keeps the existing block and its
			// contents, while a different n, say 3 then 5, frees the block and allocates
			// XSQLDA_LENGTH(5, type) bytes.
			if (((FXSQLDA == IntPtr.Zero) || (Sqln != n)) && (n >= 0))
			{
				FreeSQLDA();
				FXSQLDA = Marshal.AllocHGlobal(IBCClassesUni.XSQLDA_LENGTH(n, FXSQLVARType));
				// Zeroing means every header field and slot not written below starts as 0.
				MemUtils.FillChar(FXSQLDA, IBCClassesUni.XSQLDA_LENGTH(n, FXSQLVARType), 0);
				if (FXSQLVARType == TXSQLVARType.vtGDS)
				{
					// The header version follows the slot layout chosen by FXSQLVARType (vtGDS: version 1,
					// vtGDS7: version 2); TSQLVARAccessor.XSQLVAR_LENGTH gives each layout's slot size.
					Version = 1;
				}
				else
				{
					Version = 2;
				}
				Array.Resize(ref FXSQLVARs, (n < 0) ? 0 : n);
				for (int i = 0; i <= (n - 1); i++)
				{
					FXSQLVARs[i] = new TSQLVARAccessor(this);
					if (FXSQLVARType == TXSQLVARType.vtGDS)
					{
						// Slot i starts after the bare header (length for zero slots) plus i
						// fixed-size slots.
						FXSQLVARs[i].SetXSQLVAR(CRFunctions.PtrOffset(FXSQLDA, IBCClassesUni.XSQLDA_LENGTH(0, FXSQLVARType) + i * TSQLVARAccessor.XSQLVAR_LENGTH(FXSQLVARType)), FXSQLVARType);
					}
					else
					{
						FXSQLVARs[i].SetXSQLVAR(CRFunctions.PtrOffset(FXSQLDA, IBCClassesUni.XSQLDA_LENGTH(0, FXSQLVARType) + i * TSQLVARAccessor.XSQLVAR_LENGTH(FXSQLVARType)), FXSQLVARType);
					}
				}
				// Both counts start equal to the capacity n.
				Sqln = (short)n;
				Sqld = (short)n;
			}
		}

		public void FreeSQLDA()
		{
			if (FXSQLDA != IntPtr.Zero)
			{
				int i = 0;
				// When FXSQLVARs is null the upper bound is -1, so the loop does not run.
				for (i = 0; i <= ((FXSQLVARs != null ? FXSQLVARs.Length - 1 : 0 - 1)); i++)
				{
					// The accessors point into the block, so they are freed before the block
					// itself is released.
					FXSQLVARs[i].Free();
				}
				Array.Resize(ref FXSQLVARs, 0);
				Marshal.FreeHGlobal(FXSQLDA);
				// Resetting to zero makes a repeated FreeSQLDA a no-op and lets AllocSQLDA see
				// that no block exists.
				FXSQLDA = IntPtr.Zero;
			}
		}

		[Browsable(false)]
		public short Version
		{
			get
			{
				return GetVersion();
			}
			[param: In]
			set
			{
				SetVersion(value);
			}
		}
		
		[Browsable(false)]
		public string SqldaID
		{
			get
			{
				return GetSqldaid();
			}
			[param: In]
			set
			{
				SetSqldaid(value);
			}
		}
		
		[Browsable(false)]
		public int ByteCount
		{
			get
			{
				return GetSqldabc();
			}
			[param: In]
			set
			{
				SetSqldabc(value);
			}
		}
		
		[Browsable(false)]
		public short Sqln
		{
			get
			{
				return GetSqln();
			}
			[param: In]
			set
			{
				SetSqln(value);
			}
		}
		
		[Browsable(false)]
		public short Sqld
		{
			get
			{
				return GetSqld();
			}
			[param: In]
			set
			{
				SetSqld(value);
			}
		}
		
		[Browsable(false)]
		public IntPtr SqlVar
		{
			get
			{
				return GetSqlvar();
			}
			[param: In]
			set
			{
				SetSqlvar(value);
			}
		}
		
		/// <summary>
		/// IndexerName exposes this indexer as Vars to languages that use named indexers.
		/// </summary>
		[Browsable(false), IndexerName("Vars")]
		public TSQLVARAccessor this[int Index]
		{
			get
			{
				return GetSQLVars(Index);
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

		/// <summary>
		/// The static class-level members cast Self to DelphiClassRef and delegate to
		/// TObjectHelper.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(SqlDaClassInfo Self)
		{
			return TObjectHelper.ClassName((DelphiClassRef)Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(SqlDaClassInfo Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((DelphiClassRef)Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(SqlDaClassInfo Self)
		{
			return TObjectHelper.ClassParent((DelphiClassRef)Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(SqlDaClassInfo Self)
		{
			return TObjectHelper.ClassInfo((DelphiClassRef)Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(SqlDaClassInfo Self, DelphiClassRef AClass)
		{
			return TObjectHelper.InheritsFrom((DelphiClassRef)Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(SqlDaClassInfo Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((DelphiClassRef)Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(SqlDaClassInfo Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((DelphiClassRef)Self, ACode);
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
