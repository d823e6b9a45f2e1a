/*
 * Keeps the shared state for database sessions and provides helpers that rewrite SQL text.
 * Sessions sit in a locked session list with an optional default session, and can be looked up by
 * name or all disconnected at once. Field type codes are mapped to field class factories, and
 * clauses of a statement are replaced either through DBAccess with the TOraParser factory or by
 * walking TOraParser lexems directly. The static constructor first runs the type initializers of
 * the units it depends on. It then hands Finalization to __na72c6c8fc57917a5275fac75 and calls
 * Initialize, which creates the session list and the type info object that later methods read and
 * Finalization frees.
 */
namespace Devart.Odac.Units
{
	using global::Borland.Delphi;
	using global::Borland.Delphi.Units;
	using global::Borland.Vcl;
	using global::Borland.Vcl.Units;
	using global::Devart.Dac.Units;
	using global::OraNet.Units;
	using global::System;
	using global::System.Runtime.CompilerServices;
	
	
	public sealed partial class Ora
	{
		public const string DACVersion = "8.6.11";
		
		public const string ODACVersion = "8.6.11";
		
		/// <summary>
		/// ftObject and ftTable are aliases for existing TFieldType members, not new codes.
		/// </summary>
		public const TFieldType ftObject = TFieldType.ftADT;
		
		public const TFieldType ftTable = TFieldType.ftDataSet;
		
		/// <summary>
		/// GetODACFieldClass tests the literals 100 to 108 rather than these names, so changing one
		/// of these values needs the same change there.
		/// </summary>
		public const byte ftBFile = 100;
		
		public const byte ftLabel = 101;
		
		public const byte ftOraTimeStamp = 102;
		
		public const byte ftIntervalYM = 103;
		
		public const byte ftIntervalDS = 104;
		
		public const byte ftOraTimeStampTZ = 105;
		
		public const byte ftOraTimeStampLTZ = 106;
		
		public const byte ftNumber = 107;
		
		public const byte ftXML = 108;
		
		public const byte DEFAULT_TRACE_FILE_SIZE = 0;
		
		public const sbyte UNLIMITED_TRACE_FILE_SIZE = -1;
		
		public static bool UseDefSession;

		/// <summary>
		/// Initialize sets this to null, so DefaultSession returns null until other code assigns a
		/// session.
		/// </summary>
		public static TOraSession DefSession;

		public static global::Devart.UniDac.TConnectDialogClassProc DefConnectDialogClassProc;
		
		/// <summary>
		/// Initialize creates this and Finalization sets it to null; each reader here checks it for
		/// null and walks it only between LockList and UnlockList.
		/// </summary>
		public static TSessionList Sessions;
		
		public static bool ShowRefId;
		
		public static bool OraQueryCompatibilityMode;
		
		public static bool UseLockInTransaction;
		
		/// <summary>
		/// Returns DefSession as it is, which may be null.
		/// </summary>
		public static TOraSession DefaultSession()
		{
			TOraSession result = default(TOraSession);
			result = Ora.DefSession;
			return result;
		}
		
		/// <summary>
		/// Matches Name case-insensitively with CompareText, and the loop never stops early, so the
		/// last match in the list wins: sessions named Main and MAIN searched with main return the
		/// second. A null Sessions or an empty list gives null.
		/// </summary>
		public static TOraSession SessionByName(string Name)
		{
			TOraSession result = default(TOraSession);
			int i = 0;
			int d = 0;
			TList SL = default(TList);
			result = null;
			if ((Ora.Sessions) != null)
			{
				SL = Ora.Sessions.LockList();
				try
				{
					int _a1 = 0;
					// This is a Delphi-style for loop: d is raised from Count - 1 to Count and the
					// do/while ends when ++i reaches it. Count 3 visits i = 0, 1, 2, and Count 0
					// skips the body because d starts at -1.
					d = SL.Count - 1;
					i = _a1;
					if (d >= i)
					{
						d += 1;
						do
						{
							if ((int)global::Borland.Vcl.Units.SysUtils.CompareText(((TOraSession)(SL.get_Items(i))).Name, Name) == 0)
							{
								result = ((TOraSession)(SL.get_Items(i)));
							}
						} while (++i != d);
					}
				}
				finally
				{
					// The unlock sits in finally so that a failed cast or an exception from
					// CompareText cannot leave the list locked.
					Ora.Sessions.UnlockList();
				}
			}
			return result;
		}
		
		/// <summary>
		/// Disconnects each listed session while holding the list lock, then clears
		/// TOraConnectionPoolManager. Each Disconnect and the pool clear have their own try/catch,
		/// so one failing session does not stop the rest or skip the pool clear, and their
		/// exceptions never leave this method.
		/// </summary>
		internal static void DisconnectSessions()
		{
			int i = 0;
			int d = 0;
			if ((Ora.Sessions) != null)
			{
				TList SL = Ora.Sessions.LockList();
				try
				{
					int _a2 = 0;
					d = SL.Count - 1;
					i = _a2;
					if (d >= i)
					{
						d += 1;
						do
						{
							try
							{
								((TOraSession)(SL.get_Items(i))).Disconnect();
							}
							catch (global::System.Exception E)
							{
								// Non-CLS exceptions arrive wrapped in RuntimeWrappedException and
								// are unwrapped before going into LastError, which is then cleared
								// again, so the error is dropped.
								object ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
								global::Borland.Delphi.Units.System.LastError = ExceptObject;
								global::Borland.Delphi.Units.System.LastError = null;
							}
						} while (++i != d);
					}
				}
				finally
				{
					Ora.Sessions.UnlockList();
				}
			}
			try
			{
				TOraConnectionPoolManager.Clear();
			}
			catch (global::System.Exception E)
			{
				object ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
				global::Borland.Delphi.Units.System.LastError = ExceptObject;
				global::Borland.Delphi.Units.System.LastError = null;
			}
		}
		
		/// <summary>
		/// The extra byte codes and two specific types get their own factories, and every other
		/// code indexes ODACFieldClasses. Codes 102, 105 and 106 share one timestamp factory, and
		/// 103 and 104 share the interval factory. DataType plays no part in the choice.
		/// </summary>
		internal static TField.FieldClass GetODACFieldClass(TFieldType FieldType, ushort DataType)
		{
			TField.FieldClass result = default(TField.FieldClass);
			if ((byte)FieldType == 100)
			{
				result = TBFileField.BFileFieldFactory.Instance;
			}
			else
			{
				if ((byte)FieldType == 101)
				{
					result = TLabelField.LabelFieldFactory.Instance;
				}
				else
				{
					if (FieldType == TFieldType.ftTimeStamp)
					{
						result = TSQLTimeStampField.aid.ejz;
					}
					else
					{
						if ((byte)FieldType == 102 || (byte)FieldType == 105 || (byte)FieldType == 106)
						{
							result = TOraTimeStampField.TimeStampFieldClassFactory.Prototype;
						}
						else
						{
							if ((byte)FieldType == 103 || (byte)FieldType == 104)
							{
								result = TOraIntervalField.IntervalFieldFactory.Instance;
							}
							else
							{
								if ((byte)FieldType == 107)
								{
									result = TOraNumberField.NumberFieldFactory.Instance;
								}
								else
								{
									if ((byte)FieldType == 52)
									{
										result = TWideStringField.ahx.ejt;
									}
									else
									{
										if ((byte)FieldType == 108)
										{
											result = TOraXMLField.XmlFieldFactory.Instance;
										}
										else
										{
											// The table has 38 entries, so the code must lie
											// between 0 and 37. Entries 0 and 32 to 34 are null,
											// so those codes give a null class.
											result = Ora.ODACFieldClasses[(byte)FieldType];
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// AddWhere and SetWhere both delegate to DBAccess with the TOraParser factory; they differ
		/// only in the last flag, which is false here and true in SetWhere.
		/// </summary>
		public static string AddWhere(string SQL, string Condition)
		{
			string result = default(string);
			result = DBAccess._AddWhere(SQL, Condition, TOraParser.OraParserFactory.Instance, false);
			return result;
		}
		
		public static string SetWhere(string SQL, string Condition)
		{
			string result = default(string);
			result = DBAccess._SetWhere(SQL, Condition, TOraParser.OraParserFactory.Instance, true);
			return result;
		}
		
		public static string DeleteWhere(string SQL)
		{
			string result = default(string);
			result = Ora.SetWhere(SQL, "");
			return result;
		}
		
		public static string SetOrderBy(string SQL, string Fields)
		{
			string result = default(string);
			result = DBAccess._SetOrderBy(SQL, Fields, TOraParser.OraParserFactory.Instance);
			return result;
		}
		
		public static string GetOrderBy(string SQL)
		{
			string result = default(string);
			result = DBAccess._GetOrderBy(SQL, TOraParser.OraParserFactory.Instance);
			return result;
		}
		
		/// <summary>
		/// Finds a span of SQL with TOraParser and hands Fields to it, or appends Fields with a
		/// GROUP BY prefix when no span is found. If ToLexem never reaches lexem 138, SQL comes
		/// back unchanged. Positions the parser reports are used as 1-based offsets into result.
		/// </summary>
		public static string SetGroupBy(string SQL, string Fields)
		{
			string result = default(string);
			int i = 0;
			int d = 0;
			int b = 0;
			TOraParser Parser = default(TOraParser);
			// Walks Fields by 1-based position i, reading index i - 1, and passes each ';'
			// position together with ',' to __ncafe2d68e7e29d260da0ace1. A null or empty Fields
			// gives b = 0, so the loop is skipped.
			d = 1;
			b = ((int)(((Fields) != null) ? ((uint)((Fields).Length)) : 0u));
			i = d;
			if (b >= i)
			{
				b += 1;
				do
				{
					if ((int)((Fields)[(i) - 1]) == (int)((char)59))
					{
						global::Borland.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref Fields, i - 1, (char)44);
					}
				} while (++i != b);
			}
			result = SQL;
			Parser = new TOraParser(result);
			Parser.OmitBlank = false;
			Parser.OmitComment = true;
			try
			{
				// The scan below continues from wherever ToLexem leaves the parser.
				if ((int)(Parser.ToLexem(138, false)) != 0)
				{
					int i1 = 0;
					int i2 = 0;
					string Str = default(string);
					int i3 = 0;
					int l = 0;
					l = Parser.GetNext(out Str);
					do
					{
						// i2 holds the PrevPos of the first lexem in a run of consecutive -107
						// lexems, and any other lexem resets it to 0. After the loop, a nonzero i2
						// marks where the trailing run before the stop lexem began.
						if ((int)(l) == -107)
						{
							if (i2 == 0)
							{
								i2 = (int)(Parser.PrevPos);
							}
						}
						else
						{
							i2 = 0;
							if ((int)(l) != -102)
							{
								// Lexem 114 counts only at depth 0. When Fields compares equal to
								// "", i1 starts before it at PrevPrevPos() + 1. Otherwise, one
								// lexem is skipped, and if the next is 104, the lexem after that
								// is also skipped and i1 = CurrPos + 1. If the next lexem is not
								// 104, i1 falls back to 0.
								if ((((int)(l) == 114) && (i3 == 0)))
								{
									if ((int)global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Fields, "") == 0)
									{
										i1 = (int)(Parser.PrevPrevPos() + 1L);
									}
									Parser.GetNext(out Str);
									if ((int)(Parser.GetNext(out Str)) == 104)
									{
										if ((int)global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Fields, "") != 0)
										{
											Parser.GetNext(out Str);
											i1 = (int)(Parser.CurrPos + 1L);
										}
									}
									else
									{
										i1 = 0;
									}
								}
							}
							else
							{
								// A -102 lexem only changes the depth i3, up for "(" and down for
								// ")", going by whether __n5c13c701d68c16d38d30a747 returns 0 for
								// Str.
								if ((int)global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Str, "(") == 0)
								{
									i3++;
								}
								else
								{
									if ((int)global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Str, ")") == 0)
									{
										i3--;
									}
								}
							}
						}
						l = Parser.GetNext(out Str);
					} while (!(((l) == 0) || ((((l) == 131) || ((l) == 142))) || ((int)(l) == 111)));
					if (i2 == 0)
					{
						// No trailing run was seen, so the span ends at the last character of
						// result.
						i2 = (int)(((result) != null) ? ((uint)((result).Length)) : 0u);
					}
					if (i1 > 0)
					{
						// The count passed includes both ends: i1 = 20 and i2 = 35 give 16.
						global::Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref result, i1, (int)(i2 - i1 + 1));
					}
					if ((int)global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Fields, "") != 0)
					{
						// With no span found, i1 moves just past i2 and Fields gets the GROUP BY
						// prefix. If Pos finds '\r' in __n96faef23f3f411bd0cf79c45(result, 1, i1),
						// "\r\n " is put in front as well.
						if ((int)(i1) == 0)
						{
							i1 = (int)(i2 + 1);
							Fields = " GROUP BY " + Fields;
							if ((int)global::Borland.Delphi.Units.System.Pos("\r", global::Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(result, 1, i1)) > 0)
							{
								Fields = "\r\n " + Fields;
							}
						}
						global::Borland.Delphi.Units.System.__n82cadd7a30a501b551c24b94(Fields, ref result, i1);
					}
				}
			}
			finally
			{
				// The parser is freed in finally, so it is released even when a lexem step throws.
				Parser.Free();
			}
			return result;
		}
		
		/// <summary>
		/// Works like SetGroupBy, but i1 is fixed right after lexem 138: one lexem is skipped and
		/// i1 = CurrPos + 1. Once 138 is found, the span always goes to
		/// __n69a0037439630d3c9fbaef53, and Fields is inserted only when it does not compare equal
		/// to "".
		/// </summary>
		public static string SetFieldList(string SQL, string Fields)
		{
			string result = default(string);
			int i = 0;
			int d = 0;
			int b = 0;
			TOraParser Parser = default(TOraParser);
			d = 1;
			b = ((int)(((Fields) != null) ? ((uint)((Fields).Length)) : 0u));
			i = d;
			if (b >= i)
			{
				b += 1;
				do
				{
					if ((int)((Fields)[(i) - 1]) == (int)((char)59))
					{
						global::Borland.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref Fields, i - 1, (char)44);
					}
				} while (++i != b);
			}
			result = SQL;
			Parser = new TOraParser(result);
			Parser.OmitBlank = false;
			Parser.OmitComment = true;
			try
			{
				if ((int)(Parser.ToLexem(138, false)) != 0)
				{
					int i1 = 0;
					int i2 = 0;
					string Str = default(string);
					int i3 = 0;
					int l = 0;
					Parser.GetNext(out Str);
					i1 = (int)(Parser.CurrPos + 1L);
					i2 = 0;
					i3 = 0;
					l = Parser.GetNext(out Str);
					do
					{
						if ((int)(l) == -107)
						{
							if (i2 == 0)
							{
								i2 = (int)(Parser.PrevPos);
							}
						}
						else
						{
							// Unlike SetGroupBy, a -102 lexem leaves i2 as it is, so a parenthesis
							// after a -107 run does not end that run.
							if ((int)(l) == -102)
							{
								if ((int)global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Str, "(") == 0)
								{
									i3++;
								}
								else
								{
									if ((int)global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Str, ")") == 0)
									{
										i3--;
									}
								}
							}
							else
							{
								i2 = 0;
							}
						}
						l = Parser.GetNext(out Str);
					} while ((!((l) == 0) && (!((((l) == 112) || ((l) == 119))) || ((int)(i3) != 0))));
					if (i2 == 0)
					{
						i2 = (int)(((result) != null) ? ((uint)((result).Length)) : 0u);
					}
					global::Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref result, i1, (int)(i2 - i1 + 1));
					if ((int)global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Fields, "") != 0)
					{
						global::Borland.Delphi.Units.System.__n82cadd7a30a501b551c24b94(Fields, ref result, i1);
					}
				}
			}
			finally
			{
				Parser.Free();
			}
			return result;
		}
		
		/// <summary>
		/// Uses the same scan as SetGroupBy, ending at lexem 0 or at any lexem that
		/// Parser.IsClauseLexem accepts. If no 112 appears at depth 0, i1 stays 0 and the result
		/// equals SQL.
		/// </summary>
		public static string SetTableList(string SQL, string Tables)
		{
			string result = default(string);
			int i = 0;
			int d = 0;
			int b = 0;
			TOraParser Parser = default(TOraParser);
			d = 1;
			b = ((int)(((Tables) != null) ? ((uint)((Tables).Length)) : 0u));
			i = d;
			if (b >= i)
			{
				b += 1;
				do
				{
					if ((int)((Tables)[(i) - 1]) == (int)((char)59))
					{
						global::Borland.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref Tables, i - 1, (char)44);
					}
				} while (++i != b);
			}
			result = SQL;
			Parser = new TOraParser(result);
			Parser.OmitBlank = false;
			Parser.OmitComment = true;
			try
			{
				if ((int)(Parser.ToLexem(138, false)) != 0)
				{
					int i1 = 0;
					int i2 = 0;
					string Str = default(string);
					int i3 = 0;
					int l = 0;
					l = Parser.GetNext(out Str);
					do
					{
						if ((int)(l) == -107)
						{
							if (i2 == 0)
							{
								i2 = (int)(Parser.PrevPos);
							}
						}
						else
						{
							i2 = 0;
							if ((int)(l) != -102)
							{
								if ((((int)(l) == 112) && (i3 == 0)))
								{
									Parser.GetNext(out Str);
									// Each later 112 at depth 0 moves i1 again, so the last one
									// counts.
									i1 = (int)(Parser.CurrPos + 1L);
								}
							}
							else
							{
								if ((int)global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Str, "(") == 0)
								{
									i3++;
								}
								else
								{
									if ((int)global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Str, ")") == 0)
									{
										i3--;
									}
								}
							}
						}
						l = Parser.GetNext(out Str);
					} while (!(((l) == 0) || ((bool)Parser.IsClauseLexem(l))));
					if ((int)(i1) != 0)
					{
						if ((int)(i2) == 0)
						{
							i2 = (int)(((result) != null) ? ((uint)((result).Length)) : 0u);
						}
						global::Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref result, i1, (int)(i2 - i1 + 1));
						if ((int)global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Tables, "") != 0)
						{
							global::Borland.Delphi.Units.System.__n82cadd7a30a501b551c24b94(Tables, ref result, i1);
						}
					}
				}
			}
			finally
			{
				Parser.Free();
			}
			return result;
		}
		
		public static string GetTableList(string SQL)
		{
			string result = default(string);
			result = "";
			return result;
		}
		
		public static int GetSubscriptionPort()
		{
			int result = default(int);
			result = OraCall.GetSubscriptionPort();
			return result;
		}
		
		/// <summary>
		/// Every session is disconnected and OraCall.FreeOCI runs before the new port is stored, so
		/// changing the port takes down all open sessions.
		/// </summary>
		public static void SetSubscriptionPort(int Value)
		{
			Ora.DisconnectSessions();
			OraCall.FreeOCI();
			OraCall.SubscriptionPort = Value;
		}
		
		/// <summary>
		/// Registers eight field class factories, each only when Classes.GetClass finds nothing
		/// under its name, so a second call adds no duplicates.
		/// </summary>
		public static void RegisterFieldClasses()
		{
			if ((object)(global::Borland.Vcl.Units.Classes.GetClass("TCursorField")) == null)
			{
				global::Borland.Vcl.Units.Classes.RegisterClass((global::Borland.Delphi.DelphiClassRef)TCursorField.CursorFieldFactory.Instance);
			}
			if ((object)(global::Borland.Vcl.Units.Classes.GetClass("TBFileField")) == null)
			{
				global::Borland.Vcl.Units.Classes.RegisterClass((global::Borland.Delphi.DelphiClassRef)TBFileField.BFileFieldFactory.Instance);
			}
			if ((object)(global::Borland.Vcl.Units.Classes.GetClass("TOraDataSetField")) == null)
			{
				global::Borland.Vcl.Units.Classes.RegisterClass((global::Borland.Delphi.DelphiClassRef)TOraDataSetField.DataSetFieldFactory.dataSetFieldFactory);
			}
			if ((object)(global::Borland.Vcl.Units.Classes.GetClass("TOraReferenceField")) == null)
			{
				global::Borland.Vcl.Units.Classes.RegisterClass((global::Borland.Delphi.DelphiClassRef)TOraReferenceField.ReferenceFieldFactory.referenceFieldFactory);
			}
			if ((object)(global::Borland.Vcl.Units.Classes.GetClass("TOraTimeStampField")) == null)
			{
				global::Borland.Vcl.Units.Classes.RegisterClass((global::Borland.Delphi.DelphiClassRef)TOraTimeStampField.TimeStampFieldClassFactory.Prototype);
			}
			if ((object)(global::Borland.Vcl.Units.Classes.GetClass("TOraIntervalField")) == null)
			{
				global::Borland.Vcl.Units.Classes.RegisterClass((global::Borland.Delphi.DelphiClassRef)TOraIntervalField.IntervalFieldFactory.Instance);
			}
			if ((object)(global::Borland.Vcl.Units.Classes.GetClass("TOraNumberField")) == null)
			{
				global::Borland.Vcl.Units.Classes.RegisterClass((global::Borland.Delphi.DelphiClassRef)TOraNumberField.NumberFieldFactory.Instance);
			}
			if ((object)(global::Borland.Vcl.Units.Classes.GetClass("TOraXMLField")) == null)
			{
				global::Borland.Vcl.Units.Classes.RegisterClass((global::Borland.Delphi.DelphiClassRef)TOraXMLField.XmlFieldFactory.Instance);
			}
		}
		
		/// <summary>
		/// Nulling Sessions makes SessionByName and DisconnectSessions return early afterwards;
		/// OraFieldTypeInfos is freed whether or not Sessions was set.
		/// </summary>
		public static void Finalization()
		{
			try
			{
				if ((Ora.Sessions) != null)
				{
					Ora.DisconnectSessions();
					Ora.Sessions.Free();
					Ora.Sessions = null;
				}
				Ora.OraFieldTypeInfos.Free();
			}
			finally
			{
				// No-op.
			}
		}
		
		internal static global::Devart.Odac.TOraFieldTypeInfos OraFieldTypeInfos;
		
		/// <summary>
		/// Fallback table for GetODACFieldClass, indexed by the byte value of the field type;
		/// several entries repeat the blob and memo factories.
		/// </summary>
		internal static TField.FieldClass[] ODACFieldClasses = new TField.FieldClass[] {null, TStringField.agk.eig, TSmallintField.ahl.ejh, TIntegerField.ahm.eji, TWordField.ahn.ejj, TBooleanField.aho.ejk, TFloatField.ahp.ejl, TCurrencyField.ahq.ejm, TBCDField.ahf.ejb, TDateField.ahr.ejn, TTimeField.aht.ejp, TDateTimeField.ahs.ejo, TBytesField.ahd.eiz, TVarBytesField.ahc.eiy, TAutoIncField.ahu.ejq, TBlobField.ahk.ejg, TMemoField.ahv.ejr, TGraphicField.ahw.ejs, TBlobField.ahk.ejg, TBlobField.ahk.ejg, TBlobField.ahk.ejg, TBlobField.ahk.ejg, TCursorField.CursorFieldFactory.Instance, TStringField.agk.eig, TWideStringField.ahx.ejt, TLargeintField.ahy.eju, TADTField.ahz.ejv, TArrayField.aia.ejw, TOraReferenceField.ReferenceFieldFactory.referenceFieldFactory, TOraDataSetField.DataSetFieldFactory.dataSetFieldFactory, TBlobField.ahk.ejg, TMemoField.ahv.ejr, null, null, null, TGuidField.aic.ejy, TOraTimeStampField.TimeStampFieldClassFactory.Prototype, TFMTBCDField.ahh.ejd};
		
		internal static string CondStop = "CONDSTOP";
		
		/// <summary>
		/// Field initializers such as ODACFieldClasses run before this body. The listed type
		/// initializers then run in this order, and Initialize comes last, so the session list and
		/// type info object exist before any static method of Ora runs.
		/// </summary>
		static Ora()
		{
			Ora.DefConnectDialogClassProc = null;
			Ora.OraQueryCompatibilityMode = false;
			Ora.UseLockInTransaction = false;
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SqlTimSt).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRConnectionPool).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRDataTypeMap).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CREncryption).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MemDS).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraCall).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraError).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraObjects).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraConnectionPoolUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraServices).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBCommon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::OraNet.Units.OraNet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRParser).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DASQLMonitor).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraParser).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraSQLMonitor).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraTransaction).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraDataTypeMap).TypeHandle);
			global::Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new global::Borland.Delphi._FinalizeHandler(Finalization));
			Ora.Initialize();
		}
		
		/// <summary>
		/// Each call replaces Sessions and OraFieldTypeInfos with new objects. Field classes are
		/// registered only when the calling assembly's short name matches the literal here,
		/// compared case-insensitively.
		/// </summary>
		public static void Initialize()
		{
			Ora.OraFieldTypeInfos = new TOraFieldTypeInfos();
			Ora.DefSession = null;
			Ora.UseDefSession = true;
			Ora.Sessions = new TSessionList();
			Ora.ShowRefId = false;
			if ((0 == (int)(global::Borland.Vcl.Units.SysUtils.CompareText(global::System.Reflection.Assembly.GetCallingAssembly().GetName().Name, "Devart.Odac"))))
			{
				global::Devart.Odac.Units.Ora.RegisterFieldClasses();
			}
		}
		
		static class UnitTypeRefs
		{
			public static TSubFieldType TSubFieldType;
			
			public static TCharLength TCharLength;
			
			public static TConnectChangeEvent TConnectChangeEvent;
			
			public static TInfoMessageEvent TInfoMessageEvent;
			
			public static TFailoverState TFailoverState;
			
			public static TFailoverType TFailoverType;
			
			public static TFailoverEvent TFailoverEvent;
			
			public static TOraIsolationLevel TOraIsolationLevel;
			
			public static TSequenceMode TSequenceMode;
			
			public static TCheckMode TCheckMode;
			
			public static TSqlTraceMode TSqlTraceMode;
			
			public static TPlSqlTraceMode TPlSqlTraceMode;
			
			public static TTraceState TTraceState;
			
			public static TSessionList TSessionList;
			
			public static TOraParam TOraParam;
			
			public static TOraParams TOraParams;
			
			public static TLockMode TLockMode;
			
			public static TRefreshMode TRefreshMode;
			
			public static TOraSQLGenerator TOraSQLGenerator;
			
			public static TOraDataSetUpdater TOraDataSetUpdater;
			
			public static TOraDataSetService TOraDataSetService;
			
			public static TOraChangeNotificationEvent TOraChangeNotificationEvent;
			
			public static TBFileStream TBFileStream;
			
			public static TOraFieldTypeInfos TOraFieldTypeInfos;
			
			public static TOraFieldTypeMap TOraFieldTypeMap;
			
			public static TOraUtils TOraUtils;
		}
	}

}
