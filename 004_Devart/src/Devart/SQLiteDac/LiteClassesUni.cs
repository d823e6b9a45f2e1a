/*
 * Implements the SQLite command object. It compiles SQL text into a native statement handle, binds
 * parameter values to it, runs one step, and records the last insert row id and change count on
 * the connection. ParseSQL finds parameters by scanning the SQL for colon-prefixed names.
 * BindParams binds them as integer, double, text or blob according to each parameter's data type
 * code. Date and time parameters become text, using separators and formats that InitFormatSettings
 * takes from the connection. A small table info class that only stores a full table name is also
 * defined.
 */
namespace Devart.SQLiteDac
{
	using System;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using Devart.Dac;
	using Devart.Dac.Units;
	using Devart.SQLiteDac.Units;
	
	[TUnitName("Devart.SQLiteDac.LiteClassesUni")]
	public partial class TSQLiteCommand : Devart.Dac.TCRCommand
	{
		internal new TSQLiteConnection FConnection;
		/// <summary>
		/// Native statement handle; zero means not prepared, which both GetPrepared and Prepare
		/// test.
		/// </summary>
		internal IntPtr FStmt;
		internal TCursorState FCursorState;
		internal int FExecResult;
		internal bool FLockAfterExecute;
		internal char FDateSeparator;
		/// <summary>
		/// The short formats keep '-' and ':' as placeholders; BindParams swaps them for the stored
		/// separator characters at bind time.
		/// </summary>
		internal string FShortDateFormat;
		internal char FTimeSeparator;
		internal string FShortTimeFormat;

		/// <summary>
		/// Binds every parameter in Params, by position, to the prepared statement. Null values are
		/// bound as SQL NULL, and the data type code chooses the binding for all others.
		/// </summary>
		internal void BindParams()
		{
			TParamDesc ParamDesc = null;
			int ParamCount = FConnection.FAPI.sqlite3_bind_parameter_count(FStmt);
			// The statement's placeholder count must equal the number of parameters; otherwise an
			// exception reports both counts.
			if (ParamCount != this.Params.Count)
				throw ExceptionHelper.CreateFmt(Borland.Delphi.Units.System.ClassRefOf(typeof(System.Exception).TypeHandle), Borland.Delphi.Units.System.LoadResString(typeof(LiteConstsUni), "Devart.SQLiteDac.LiteConstsUni:SIncorrectParamCount"), new object[] { ParamCount, this.Params.Count });
			for (int i = 0; i < ParamCount; i++)
			{
				ParamDesc = Params[i];
				if (ParamDesc.GetNull())
					Check(FConnection.FAPI.sqlite3_bind_null(FStmt, i + 1));
				else
					switch (ParamDesc.GetDataType())
					{
						case 2:
						case 3:
						case 4:
						case 9:
						case 10:
						case 11:
						case 24:
						  {
							long Val = (long)VariantHelper.op_Implicit(ParamDesc.Value);
							Check(FConnection.FAPI.sqlite3_bind_int64(FStmt, i + 1, Val));
						  }

						  break;
						case 5:
						case 12:
						case 27:
						case 28:
						  {
							double Val = (double)VariantHelper.op_Implicit(ParamDesc.Value);
							Check(FConnection.FAPI.sqlite3_bind_double(FStmt, i + 1, Val));
						  }

						  break;
						case 6:
						  {
							AnsiString S = default(AnsiString);
							// For example, with FShortDateFormat "dd-mm-yyyy" and FDateSeparator
							// '/', the format becomes "dd/mm/yyyy" before the date is rendered.
							S.Data = Borland.Delphi.Units.System.ToAnsiText(SysUtils.FormatDateTime(SysUtils.StringReplace(FShortDateFormat, "-", System.Char.ToString(FDateSeparator), TReplaceFlags.rfReplaceAll), (DateTime)VariantHelper.op_Implicit(ParamDesc.Value)));
							IntPtr pS = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.FromAnsiText(S.Data));
							// SQLITE_TRANSIENT makes SQLite copy the text, so the buffer can be
							// freed right after the call.
							Check(FConnection.FAPI.sqlite3_bind_text(FStmt, i + 1, pS, S.Data != null ? S.Data.Length : 0, LiteCallUni.SQLITE_TRANSIENT));
							Marshal.FreeHGlobal(pS);
						  }

						  break;
						case 7:
						  {
							AnsiString S = default(AnsiString);
							S.Data = Borland.Delphi.Units.System.ToAnsiText(SysUtils.FormatDateTime(SysUtils.StringReplace(FShortTimeFormat, ":", System.Char.ToString(FTimeSeparator), TReplaceFlags.rfReplaceAll), (DateTime)VariantHelper.op_Implicit(ParamDesc.Value)));
							IntPtr pS = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.FromAnsiText(S.Data));
							Check(FConnection.FAPI.sqlite3_bind_text(FStmt, i + 1, pS, S.Data != null ? S.Data.Length : 0, LiteCallUni.SQLITE_TRANSIENT));
							Marshal.FreeHGlobal(pS);
						  }

						  break;
						case 8:
						case 31:
						  {
							AnsiString S = default(AnsiString);
							// Date and time formats are joined with a single space, giving for
							// example "yyyy-mm-dd hh:nn:ss" with the default settings.
							S.Data = Borland.Delphi.Units.System.ToAnsiText(SysUtils.FormatDateTime(SysUtils.StringReplace(FShortDateFormat, "-", System.Char.ToString(FDateSeparator), TReplaceFlags.rfReplaceAll) + " " + SysUtils.StringReplace(FShortTimeFormat, ":", System.Char.ToString(FTimeSeparator), TReplaceFlags.rfReplaceAll), (DateTime)VariantHelper.op_Implicit(ParamDesc.Value)));
							IntPtr pS = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.FromAnsiText(S.Data));
							Check(FConnection.FAPI.sqlite3_bind_text(FStmt, i + 1, pS, S.Data != null ? S.Data.Length : 0, LiteCallUni.SQLITE_TRANSIENT));
							Marshal.FreeHGlobal(pS);
						  }

						  break;
						case 13:
						case 21:
						case 22:
						  {
							BindBlob(i, ParamDesc.Value);
						  }

						  break;
						default:
						  {
							// Any type code not listed above is bound as text.
							BindMemo(i, ParamDesc.Value);
						  }

						  break;

					}
			}

		}
		
		/// <summary>
		/// Binds a value as binary data; a variant of type 12 must hold a TBlob, a byte array is
		/// bound as its bytes, otherwise the value is bound as the byte form of its string.
		/// </summary>
		internal void BindBlob(int Index, [In] [Variant] object Value)
		{
			TBlob	V = null;
			AnsiString	Str = default(AnsiString);
			IntPtr	pStr = IntPtr.Zero;
			Devart.Dac.PPieceHeader P;
			
			if (Borland.Vcl.Units.Variants.VarType(Value) == 12) {
				object v = Value; if (!(v is TBlob)) throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType")); V = v as TBlob;
				// Defrag leaves the blob's content in its first piece, so the pointer just past
				// the piece header covers all Used bytes. With SQLITE_STATIC, SQLite does not copy
				// them, so the blob must stay unchanged while the statement uses it.
				V.Defrag();
				
				pStr = CRFunctions.PtrOffset((IntPtr)(V.FirstPiece()), Marshal.SizeOf(typeof(TPieceHeader)));
				P = V.FirstPiece();
				Check(FConnection.FAPI.sqlite3_bind_blob(FStmt, Index + 1, pStr, P.Used, LiteCallUni.SQLITE_STATIC));
			}
			else {
				Str.Data = Value is byte[] ? (byte[])Value : Borland.Delphi.Units.System.ToAnsiText(Borland.Vcl.Units.Variants.VarToStr(Value));
				pStr = Marshal.AllocHGlobal(Str.Data != null ? Str.Data.Length : 0);
				Marshal.Copy(Str.Data, 0,pStr, Str.Data != null ? Str.Data.Length : 0);
				
				try {
					// A transient bind lets SQLite copy the bytes, which is why the buffer can be
					// freed in the finally block.
					Check(FConnection.FAPI.sqlite3_bind_blob(FStmt, Index + 1, pStr, Str.Data != null ? Str.Data.Length : 0, LiteCallUni.SQLITE_TRANSIENT));
				}
				finally {
					Marshal.FreeHGlobal(pStr);
				}
				
			}
			
		}		
		
		/// <summary>
		/// Binds a value as text. A TBlob held in variant type 12 is read as a wide string, and any
		/// other value is converted with VarToWideStr.
		/// </summary>
		internal void BindMemo(int Index, [In] [Variant] object Value)
		{
			TBlob	V = null;
			String	S = null;
			AnsiString	Str = default(AnsiString);
			IntPtr	pStr = IntPtr.Zero;
			
			if (Borland.Vcl.Units.Variants.VarType(Value) == 12) {
				object v = Value; if (!(v is TBlob)) throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType")); V = v as TBlob;
				S = V.AsWideString;
			}
			else
				S = Borland.Vcl.Units.Variants.VarToWideStr(Value);
			
			// The connection's EncodeString decides the byte encoding sent to SQLite; the length
			// passed is the encoded byte count, not the character count.
			Str = FConnection.EncodeString(S);
			pStr = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.FromAnsiText(Str.Data));
			Check(FConnection.FAPI.sqlite3_bind_text(FStmt, Index + 1, pStr, Str.Data != null ? Str.Data.Length : 0, LiteCallUni.SQLITE_TRANSIENT));
			Marshal.FreeHGlobal(pStr);
		}
		
		
		protected internal void Check(int ErrorCode)
		{
			FConnection.Check(ErrorCode);
		}
		
		protected internal bool EnableBCD
		{
			get
			{
				return base.EnableBCD;
			}
			set
			{
				base.EnableBCD = value;
			}
		}

		protected internal bool EnableFMTBCD
		{
			get
			{
				return base.EnableFMTBCD;
			}
			set
			{
				base.EnableFMTBCD = value;
			}
		}

		/// <summary>
		/// Resets to the defaults first, so a missing connection or an empty format string leaves
		/// the default in place.
		/// </summary>
		protected internal void InitFormatSettings()
		{
			this.ResetFormatSettings();
			if (FConnection != null)
			{
				if (!string.IsNullOrEmpty(FConnection.FDateFormat))
				{
					string DateFormat = this.FConnection.FDateFormat;
					// The connection format is rewritten with '-' as its separator, and the
					// original separator is kept in FDateSeparator.
					this.FDateSeparator = TSQLiteCommand.ExtractSeparator(ref DateFormat, '-');
					this.FShortDateFormat = DateFormat;
				}
				if (!string.IsNullOrEmpty(FConnection.FTimeFormat))
				{
					string TimeFormat = this.FConnection.FTimeFormat;
					this.FTimeSeparator = TSQLiteCommand.ExtractSeparator(ref TimeFormat, ':');
					this.FShortTimeFormat = TimeFormat;
				}
			}
		}

		/// <summary>
		/// Finds the first separator character in Format and replaces every occurrence of it with
		/// DefaultSeparator. It returns that separator, or DefaultSeparator when none is found. For
		/// example, "dd.mm.yyyy" with '-' becomes "dd-mm-yyyy" and returns '.'.
		/// </summary>
		static char ExtractSeparator(ref string Format, char DefaultSeparator)
		{
			int i, imax;
			char result = (char)(0);
			for (i = 1, imax = Format != null ? Format.Length : 0; i <= imax; i++)
			{
				// Only the low byte is tested, and the accepted characters are '-', '.', '/', ':'
				// and '\\'.
				char Ch = (char)(Format[i - 1] & 0xFF);
				if ((Ch >= '-') && ((Ch < '0') || (Ch == ':') || (Ch == '\\')))
				{
					// Only the first separator found is replaced; a second, different separator
					// character stays in the format.
					if(result == (char)(0))
						result = Format[i - 1];
					if(Format[i - 1] == result)
						Format = Format.Substring(0, i - 1) + DefaultSeparator + Format.Substring(i);
				}
			}
			
			if(result != (char)(0))
				return result;
			else
				return DefaultSeparator;
		}


		/// <summary>
		/// With these defaults, the separator substitution in BindParams leaves the formats
		/// unchanged.
		/// </summary>
		protected internal void ResetFormatSettings()
		{
			this.FDateSeparator = '-';
			this.FShortDateFormat = "yyyy-mm-dd";
			this.FTimeSeparator = ':';
			this.FShortTimeFormat = "hh:nn:ss";
		}

		public TSQLiteCommand() : base()
		{
			this.ResetFormatSettings();
		}

		public override void Dispose()
		{
			// The flag makes repeated Dispose calls run the base disposal only once.
			if (!this.Disposed_)
			{
				base.Dispose();
				this.Disposed_ = true;
			}
		}

		public override bool SetProp(int Prop, [In] [Variant] object Value)
		{
			bool result = base.SetProp(Prop, Value);
			return result;
		}

		public override bool GetProp(int Prop, [Variant] out object Value)
		{
			bool result = true;
			// Property 13 is answered from FRowsAffected, which Execute sets; all other properties
			// go to the base class.
			if (Prop == 13)
				Value = FRowsAffected;
			else
				result = base.GetProp(Prop, out Value);
			return result;
		}

		public override void SetConnection(TCRConnection Value)
		{
			// Nothing changes when the same connection is set again.
			if (!Object.Equals(Value, FConnection))
			{
				base.SetConnection(Value);
				// The typed field becomes null when the value is not a TSQLiteConnection.
				FConnection = Value as TSQLiteConnection;
			}
		}

		public override void Prepare()
		{
			// Does nothing when a statement is already held.
			if (FStmt == IntPtr.Zero)
			{
				if (FConnection == null)
					throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"));
				else
					if (!string.IsNullOrEmpty(SysUtils.Trim(this.FSQL)))
					{
						AnsiString S = FConnection.EncodeString(FSQL);
						IntPtr pS = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.FromAnsiText(S.Data));
						// The encoded SQL is compiled with sqlite3_prepare_v2, and any text after
						// the first statement is not kept.
						Check(FConnection.FAPI.sqlite3_prepare_v2(FConnection.FAPI.SQLite, pS, S.Data != null ? S.Data.Length : 0, out FStmt, IntPtr.Zero));
						Marshal.FreeHGlobal(pS);
						// The state is set only after a successful compile, because Check throws
						// before this line on error.
						FCursorState = TCursorState.csPrepared;
					}
					else
						throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SEmptySQLStatement"));
					
			}

		}

		public override void Unprepare()
		{
			if (FStmt != IntPtr.Zero)
			{
				// The result of sqlite3_finalize is ignored; the handle and the state are cleared
				// regardless.
				FConnection.FAPI.sqlite3_finalize(FStmt);
				FStmt = IntPtr.Zero;
				FCursorState = TCursorState.csInactive;
			}
		}

		public override bool GetPrepared()
		{
			bool result = FStmt != IntPtr.Zero;
			return result;
		}

		public override void Execute([DefaultParameterValue(1)] int Iters)
		{
			// Runs only when the cursor state is at most csPrepared, so an open cursor is not
			// executed again.
			if (GetCursorState() <= TCursorState.csPrepared)
			{
				try
				{
					// The flag is true when no statement is held. Execute then prepares one just
					// for this call and finalizes it in the finally block.
					bool bPrepared = !GetPrepared();
					if (bPrepared)
						Prepare();
					try
					{
						// Resetting first allows a statement that was already stepped to be bound
						// and run again.
						FConnection.FAPI.sqlite3_reset(FStmt);
						BindParams();
						FExecResult = FConnection.FAPI.sqlite3_step(FStmt);
						// SQLITE_ROW (100) and SQLITE_DONE (101) are the success results of a
						// step; any other code goes to Check.
						if (FExecResult != 100 && FExecResult != 101)
							Check(FExecResult);
						
						// The row id and the change count are read from the connection handle, so
						// they describe the most recent change on that connection.
						FConnection.FLastInsertId = FConnection.FAPI.sqlite3_last_insert_rowid(FConnection.FAPI.SQLite);
						FRowsAffected = FConnection.FAPI.sqlite3_changes(FConnection.FAPI.SQLite);
					}
					finally
					{
						if (bPrepared)
							Unprepare();
					}
				}
				catch (System.Exception E)
				{
					// The caught exception, unwrapped when it wraps a non-Exception object, is
					// stored in LastError before the handler is notified with false and the
					// exception is rethrown.
					object X = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
					Borland.Delphi.Units.System.LastError = X;
					if (!FLockAfterExecute && FAfterExecute != null)
						FAfterExecute(this, false);
					
					throw;
				}
				if (!FLockAfterExecute && FAfterExecute != null)
					FAfterExecute(this, true);
			}
			
		}

		public override string ParseSQL([In] string SQL, TParamDescs Params, [DefaultParameterValue(true)] bool ReplaceAll, [In] [DefaultParameterValue("")] string RenamePrefix)
		{
			string result = SQL;
			// When FScanParams is false, the SQL is returned and Params is left untouched.
			if (FScanParams)
			{
				if (Params == null)
					Borland.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SQLite\\Source\\LiteClasses.pas", 1678);
				
				// Params is rebuilt from scratch on every scan.
				Params.Clear();
				TLiteParser Parser = new TLiteParser(SQL);
				Parser.DecSeparator = '.';
				Parser.OmitBlank = true;
				Parser.OmitComment = true;
				TStringList ParamNames = new TStringList();
				ParamNames.Sorted = true;
				try
				{
					Parser.ToBegin();
					string S = null;
					int Term = 0;
					do
					{
						Term = Parser.GetNext(out S);
						// Skips tokens until a colon or the end of the text.
						while (Term != 0 && S != ":")
							Term = Parser.GetNext(out S);
						
						if (S == ":")
						{
							Term = Parser.GetNext(out S);
							// Only a token of one of these kinds after the colon is taken as a
							// parameter name.
							if (Term == -103 || Term == -105 || Term >= 100)
							{
								TParamDesc ParamDesc = null;
								// Surrounding double quotes are removed, so :"a" and :a give the
								// same name.
								if (S[0] == '"')
								{
									S = S.Remove(0, 1);
									if (S[S.Length - 1] == '"')
										S = S.Substring(0, S.Length - 1);
								}
								
								// The sorted list drops repeated names, so a name used twice
								// yields a single parameter.
								if (ParamNames.IndexOf(S) < 0)
								{
									ParamDesc = new TParamDesc();
									ParamDesc.SetName(S);
									Params.Add(ParamDesc);
									ParamNames.Add(S);
								}
							}
						}
					}
					while (Term != 0);
				}
				finally
				{
					ParamNames.Free();
					Parser.Free();
				}
			}
			
			// The SQL text itself is never rewritten.
			return result;
		}

		public void InitProcParams([In] string Name, int Overload)
		{
			throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.SQLiteDac.Units.LiteConstsUni), "Devart.SQLiteDac.LiteConstsUni:SStoredProcNotSupported"));
		}

		public override string CreateProcCall([In] string Name, bool NeedDescribe, bool IsQuery)
		{
			throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.SQLiteDac.Units.LiteConstsUni), "Devart.SQLiteDac.LiteConstsUni:SStoredProcNotSupported"));
		}

		public override TCursorState GetCursorState()
		{
			TCursorState result = FCursorState;
			return result;
		}

		public override void SetCursorState(TCursorState Value)
		{
			FCursorState = Value;
		}
		/// <summary>
		/// Forces the unit's class constructor to run before this type is used.
		/// </summary>
		static TSQLiteCommand()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteClassesUni).TypeHandle);
		}
	}

	[TUnitName("Devart.SQLiteDac.LiteClassesUni")]
	public partial class TSQLiteTableInfo : Devart.Dac.TCRTableInfo
	{
		/// <summary>
		/// Holds the full table name as set through SetTableNameFull, without any change.
		/// </summary>
		protected internal string FTableNameFull;

		public override string GetTableNameFull()
		{
			string result = FTableNameFull;
			return result;
		}

		public override void SetTableNameFull([In] string Value)
		{
			FTableNameFull = Value;
		}
		static TSQLiteTableInfo()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteClassesUni).TypeHandle);
		}

		public TSQLiteTableInfo(TCRTablesInfo Owner) : base(Owner)
		{
		}

	}

}
