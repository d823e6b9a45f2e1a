/*
 * Implements a connection component whose behaviour comes from a provider looked up by name. The
 * provider supplies the classes for the internal connection, commands, record sets, metadata and
 * the SQL formatter. ProviderName, Port and Database update their fields and also push the new
 * value into the internal connection when one exists. CreateIConnection builds that internal
 * connection, either from a connection pool or directly, and then applies the general and
 * provider-specific options. Named macros with optional conditions are resolved into parallel
 * active name/value lists, and the formatter uses those lists to expand SQL text; a dirty flag
 * controls when the lists are rebuilt.
 */
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Devart.UniDac
{
	[TUnitName("Devart.UniDac.Uni")]
	public partial class TUniConnection : TCustomDAConnection
	{
		/// <summary>
		/// Resolved provider, or null while ProviderName is blank or unresolved. Most
		/// provider-dependent methods call CheckProvider before dereferencing it.
		/// </summary>
		internal TUniProvider FProvider;
		/// <summary>
		/// Holds the trimmed provider name and starts empty, so a new connection has no provider
		/// until a name is assigned.
		/// </summary>
		internal string FProviderName = "";
		/// <summary>
		/// Provider-specific option values. Its IsModified flag tells CreateIConnection whether the
		/// values must be pushed again to an existing internal connection.
		/// </summary>
		internal TUniConnectionSpecificOptions FSpecificOptions;
		internal TUniMacros FMacros;
		/// <summary>
		/// FMacroNames and FMacroValues are parallel lists with one entry per index, and the names
		/// are uppercased. The same two list objects are passed once to the formatter in
		/// CheckSqlFormatter and are later cleared and refilled in place by DetectActiveMacros.
		/// </summary>
		internal Borland.Vcl.TStringList FMacroNames;
		internal Borland.Vcl.TStringList FMacroValues;
		/// <summary>
		/// Set to true by SetProviderName and cleared at the end of DetectActiveMacros.
		/// ExpandMacros and ActiveMacroValueByName rebuild the active macro lists only while it is
		/// true.
		/// </summary>
		internal bool FMacrosChanged;
		/// <summary>
		/// Created lazily by CheckSqlFormatter and replaced when the provider's formatter class
		/// differs from the current instance. Freed in Dispose.
		/// </summary>
		internal TUniSqlFormatter FSQLFormatter;
		[ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class TClass : Devart.Dac.TCustomDAConnection.TClass
		{
			/// <summary>
			/// Class-reference object for TUniConnection. It records the instance type and chains
			/// to the parent class reference so that instances can be created through the
			/// metaclass.
			/// </summary>
			public TClass()
			{
				FInstanceTypeHandle = typeof(TUniConnection).TypeHandle;
				FClassParent = Devart.Dac.TCustomDAConnection.TClass.ClassInstance;
			}
			/// <summary>
			/// Creates the single ClassInstance and forces the static constructor of TUniConnection
			/// to run, which in turn initializes the Uni unit type.
			/// </summary>
			static TClass()
			{
				ClassInstance = new Devart.UniDac.TUniConnection.TClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniConnection).TypeHandle);
			}
			/// <summary>
			/// Factory used through the class reference. It builds a connection owned by AOwner.
			/// </summary>
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object Instance = new Devart.UniDac.TUniConnection(AOwner);
				return Instance;
			}
		}
		internal string GetProviderName()
		{
			string __result = FProviderName;
			return __result;
		}
		/// <summary>
		/// Changes only when the trimmed value differs case-insensitively from the stored name. For
		/// example, " Abc " against a stored "abc" compares equal and nothing happens. A real
		/// change on an open connection raises an error before any state is touched.
		/// </summary>
		internal void SetProviderName(string Value)
		{
			if (Borland.Vcl.Units.SysUtils.AnsiCompareText(Borland.Vcl.Units.SysUtils.Trim(Value), FProviderName) != 0)
			{
				if (Connected)
				{
					Borland.Vcl.Units.Db.DatabaseError("This operation is not allowed on active connection", null);
				}
				// A blank name clears the provider. Any other name is resolved through the
				// provider registry.
				if (Borland.Delphi.Units.System.WStrCmp(Borland.Vcl.Units.SysUtils.Trim(Value), "") == 0)
				{
					FProvider = null;
				}
				else
				{
					FProvider = Devart.UniDac.Units.UniProvider.UniProviders.GetProvider(Value);
				}
				// The internal connection was built from the old provider's class, so it is
				// dropped and the next connect rebuilds it.
				FreeIConnection();
				FProviderName = Borland.Vcl.Units.SysUtils.Trim(Value);
				Devart.Dac.Units.CRFunctions.UniqueString(FProviderName);
				// The active macro lists depend on the formatter's conditions, which belong to the
				// provider, so they must be recomputed.
				FMacrosChanged = true;
			}
		}
		/// <summary>
		/// A change always drops the current session first; assigning the same port is a no-op. The
		/// value then goes to an existing internal connection under the same property id that
		/// CreateIConnection uses for Port.
		/// </summary>
		internal void SetPort(int Value)
		{
			if (FPort != Value)
			{
				Disconnect();
				FPort = Value;
				if (FIConnection != null)
				{
					FIConnection.SetProp(39, Borland.Vcl.VariantHelper.op_Implicit(Value));
				}
			}
		}
		/// <summary>
		/// The comparison uses the trimmed value. An open connection is closed only when its
		/// internal connection reports that it cannot switch database in place; otherwise it stays
		/// connected and only the property is updated.
		/// </summary>
		internal void SetDatabase([In] string Value)
		{
			if (Borland.Delphi.Units.System.WStrCmp(FDatabase, Borland.Vcl.Units.SysUtils.Trim(Value)) != 0)
			{
				if (Connected && !FIConnection.CanChangeDatabase())
				{
					Disconnect();
				}
				FDatabase = Borland.Vcl.Units.SysUtils.Trim(Value);
				Devart.Dac.Units.CRFunctions.UniqueString(FDatabase);
				if (FIConnection != null)
				{
					FIConnection.SetProp(38, Borland.Vcl.VariantHelper.op_Implicit(Value));
				}
			}
		}
		/// <summary>
		/// Returns null when the base default transaction is not a TUniTransaction.
		/// </summary>
		internal Devart.UniDac.TUniTransaction GetDefaultTransaction()
		{
			Devart.UniDac.TUniTransaction __result = base.DefaultTransaction as Devart.UniDac.TUniTransaction;
			return __result;
		}
		internal void SetDefaultTransaction([In] Devart.UniDac.TUniTransaction Value)
		{
			base.DefaultTransaction = Value;
		}
		/// <summary>
		/// Returns the live option list, so edits made through it reach FSpecificOptions directly.
		/// </summary>
		internal TSpecificOptionsList GetSpecificOptions()
		{
			TSpecificOptionsList __result = FSpecificOptions.Values;
			return __result;
		}
		/// <summary>
		/// Copies the contents of Value into the existing list instead of replacing the reference,
		/// so the list stays owned by FSpecificOptions.
		/// </summary>
		internal void SetSpecificOptions(TSpecificOptionsList Value)
		{
			FSpecificOptions.Values.Assign(Value);
		}
		internal Devart.UniDac.TUniTransaction GetTransaction(int Index)
		{
			Devart.UniDac.TUniTransaction __result = base[Index] as Devart.UniDac.TUniTransaction;
			return __result;
		}
		internal Devart.UniDac.TUniConnectionOptions GetOptions()
		{
			Devart.UniDac.TUniConnectionOptions __result = base.Options as Devart.UniDac.TUniConnectionOptions;
			return __result;
		}
		internal void SetOptions(Devart.UniDac.TUniConnectionOptions Value)
		{
			base.Options.Assign(Value);
		}
		internal void SetMacros(TUniMacros Value)
		{
			FMacros.Assign(Value);
		}
		/// <summary>
		/// Backs stored_Macros, so the macro collection is persisted only when it has at least one
		/// entry.
		/// </summary>
		internal bool IsMacrosStored()
		{
			bool __result = (FMacros.Count > 0);
			return __result;
		}
		/// <summary>
		/// When no provider is resolved, passes the current name to CheckProviderName. Callers read
		/// FProvider only after this returns.
		/// </summary>
		protected internal void CheckProvider()
		{
			if (FProvider == null)
			{
				Devart.UniDac.Units.Uni.CheckProviderName(ProviderName);
			}
		}
		/// <summary>
		/// Unlike CheckProvider this never reports an error. The macro paths use it to skip
		/// expansion silently when no provider is set.
		/// </summary>
		protected internal bool CanGetProvider()
		{
			bool __result = (FProvider != null);
			return __result;
		}
		protected internal TUniProvider GetProvider()
		{
			CheckProvider();
			TUniProvider __result = FProvider;
			return __result;
		}
		/// <summary>
		/// Unlike its siblings this does not call CheckProvider. CreateIConnection calls
		/// CheckProvider before any path that reaches it.
		/// </summary>
		protected internal override Devart.Dac.TCRConnection.ConnectionClass GetIConnectionClass()
		{
			Devart.Dac.TCRConnection.ConnectionClass __result = FProvider.GetConnectionClass();
			return __result;
		}
		protected internal override Devart.Dac.TCRCommand.CommandClass GetICommandClass()
		{
			CheckProvider();
			Devart.Dac.TCRCommand.CommandClass __result = FProvider.GetCommandClass();
			return __result;
		}
		protected internal override Devart.Dac.TCRRecordSet.RecordSetClass GetIRecordSetClass()
		{
			CheckProvider();
			Devart.Dac.TCRRecordSet.RecordSetClass __result = FProvider.GetRecordSetClass();
			return __result;
		}
		protected internal override Devart.Dac.TCRMetaData.MetaDataFactory GetIMetaDataClass()
		{
			CheckProvider();
			Devart.Dac.TCRMetaData.MetaDataFactory __result = FProvider.GetMetaDataClass();
			return __result;
		}
		/// <summary>
		/// Carries the connection being built so that SetSpecificProps can reach it by reference.
		/// </summary>
		public struct CreateIConnectionFrame
		{
			public Devart.Dac.TCRConnection Connection;
		}

		/// <summary>
		/// Pushes the specific option values into the connection; SetAllProps is passed through to
		/// the provider. IsModified is cleared afterwards, so the check at the end of
		/// CreateIConnection skips reapplying values that were just written.
		/// </summary>
		private static void SetSpecificProps([In] ref Devart.UniDac.TUniConnection.CreateIConnectionFrame Frame, [In] Devart.UniDac.TUniConnection Self, bool SetAllProps)
		{
			Self.FProvider.SetObjectProps(Frame.Connection, Self.FSpecificOptions.Values, SetAllProps);
			Self.FSpecificOptions.IsModified = false;
		}
		/// <summary>
		/// Reuses FIConnection when it exists. Otherwise it builds a new one, applies the general
		/// and specific options, and installs it with SetIConnection.
		/// </summary>
		protected internal override void CreateIConnection()
		{
			CheckProvider();
			Devart.UniDac.TUniConnection.CreateIConnectionFrame Frame = new Devart.UniDac.TUniConnection.CreateIConnectionFrame();
			Frame.Connection = FIConnection;
			if (Frame.Connection == null)
			{
				// Pooled path, taken only when Pooling is on and the provider supports pooling. A
				// parameters object collects the pool limits, credentials, server, I/O handler,
				// error callback, optional database and port, and all specific options. The pool
				// manager then returns a matching connection.
				if ((Pooling) && FProvider.IsPoolingSupported())
				{
					Devart.Dac.TCRConnectionParameters ConnectionParameters = FProvider.GetConnectionParametersClass().Create() as Devart.Dac.TCRConnectionParameters;
					try
					{
						ConnectionParameters.MinPoolSize = PoolingOptions.MinPoolSize;
						ConnectionParameters.MaxPoolSize = PoolingOptions.MaxPoolSize;
						ConnectionParameters.ConnectionLifeTime = PoolingOptions.ConnectionLifetime;
						ConnectionParameters.Validate = PoolingOptions.Validate;
						ConnectionParameters.Username = Username;
						ConnectionParameters.Password = Password;
						ConnectionParameters.Server = Server;
						ConnectionParameters.IOHandler = FIOHandler;
						// Pool errors are routed through DoError, so they get the same EUniError
						// wrapping as other errors.
						ConnectionParameters.OnError = new TErrorProc(this.DoError);
						if (FProvider.IsDatabaseSupported())
						{
							ConnectionParameters.SetProp(38, Borland.Vcl.VariantHelper.op_Implicit(FDatabase));
						}
						if (FProvider.IsPortSupported())
						{
							ConnectionParameters.SetProp(39, Borland.Vcl.VariantHelper.op_Implicit(Port));
						}
						FProvider.SetObjectProps(ConnectionParameters, SpecificOptions, true);
						// The parameters object is freed in the finally block whether or not
						// GetConnection throws. The object returned by GetConnection is the one
						// kept.
						Frame.Connection = FProvider.GetConnectionPoolingManagerClass().GetConnection(ConnectionParameters, TUniSQLMonitor.TUniSQLMonitorClassType.FTypeInfo);
					}
					finally
					{
						ConnectionParameters.Free();
					}
				}
				else
				{
					// Direct path: an instance of the provider's connection class, with database
					// and port set only when the provider supports them.
					Frame.Connection = GetIConnectionClass().Create() as Devart.Dac.TCRConnection;
					Frame.Connection.IOHandler = FIOHandler;
					if (FProvider.IsDatabaseSupported())
					{
						Frame.Connection.SetProp(38, Borland.Vcl.VariantHelper.op_Implicit(FDatabase));
					}
					if (FProvider.IsPortSupported())
					{
						Frame.Connection.SetProp(39, Borland.Vcl.VariantHelper.op_Implicit(Port));
					}
				}
				// These general options are applied on both paths after the connection exists.
				Frame.Connection.SetProp(31, Borland.Vcl.VariantHelper.op_Implicit(Options.DisconnectedMode));
				Frame.Connection.SetProp(41, Borland.Vcl.VariantHelper.op_Implicit(Options.EnableBCD));
				Frame.Connection.SetProp(42, Borland.Vcl.VariantHelper.op_Implicit(Options.EnableFMTBCD));
				Frame.Connection.SetProp(48, Options.DefaultSortType);
				// A new connection gets every specific option (SetAllProps true) and is then
				// installed, which also pushes AutoCommit.
				Devart.UniDac.TUniConnection.SetSpecificProps(ref Frame, this, true);
				SetIConnection(Frame.Connection);
			}
			// For a reused connection, option values are reapplied only when they were edited
			// since the last push. After a fresh build this is false, because SetSpecificProps has
			// just cleared it.
			if (FSpecificOptions.IsModified)
			{
				Devart.UniDac.TUniConnection.SetSpecificProps(ref Frame, this, false);
			}
		}
		/// <summary>
		/// Keeps FIConnection in step with the base class and pushes the current AutoCommit value
		/// into every non-null connection installed here.
		/// </summary>
		protected internal override void SetIConnection(Devart.Dac.TCRConnection Value)
		{
			base.SetIConnection(Value);
			FIConnection = Value;
			if (FIConnection != null)
			{
				FIConnection.SetProp(6, Borland.Vcl.VariantHelper.op_Implicit(AutoCommit));
			}
		}
		/// <summary>
		/// Exceptions from the base connect go to HandleInternalError, with EAcquireException
		/// holding the exception during that call.
		/// </summary>
		protected internal override void DoConnect()
		{
			try
			{
				base.DoConnect();
			}
			catch (System.Exception Ex)
			{
				Borland.Delphi.Units.System.EAcquireException = Ex;
				System.Exception e = Ex;
				Devart.UniDac.Units.Uni.HandleInternalError(e);
				Borland.Delphi.Units.System.EAcquireException = null;
			}
			// When no database was configured, the value the connection actually ended up with is
			// read back, so Database reports it afterwards.
			if (FProvider.IsDatabaseSupported() && Borland.Delphi.Units.System.WStrCmp(FDatabase, "") == 0)
			{
				object DatabaseValue;
				FIConnection.GetProp(38, out DatabaseValue);
				FDatabase = Borland.Vcl.VariantHelper.op_Implicit(DatabaseValue);
			}
		}
		/// <summary>
		/// Uses the same exception routing as DoConnect.
		/// </summary>
		protected internal override void DoDisconnect()
		{
			try
			{
				base.DoDisconnect();
			}
			catch (System.Exception Ex)
			{
				Borland.Delphi.Units.System.EAcquireException = Ex;
				System.Exception e = Ex;
				Devart.UniDac.Units.Uni.HandleInternalError(e);
				Borland.Delphi.Units.System.EAcquireException = null;
			}
		}
		/// <summary>
		/// ProviderName is copied first because the destination's setter rejects the change while
		/// the destination is connected and drops its internal connection. Database, Port, macros
		/// and specific options follow, and the collections are copied with Assign.
		/// </summary>
		protected internal override void AssignTo(System.MarshalByRefObject Dest)
		{
			base.AssignTo(Dest);
			if (Dest is Devart.UniDac.TUniConnection)
			{
				(Dest as Devart.UniDac.TUniConnection).ProviderName = ProviderName;
				(Dest as Devart.UniDac.TUniConnection).Database = Database;
				(Dest as Devart.UniDac.TUniConnection).Port = Port;
				(Dest as Devart.UniDac.TUniConnection).get_Macros().Assign(get_Macros());
				(Dest as Devart.UniDac.TUniConnection).SpecificOptions.Assign(SpecificOptions);
			}
		}
		/// <summary>
		/// Monitor class passed to the base, and also handed to the pool manager in
		/// CreateIConnection.
		/// </summary>
		protected internal override Borland.Delphi.TClass SQLMonitorClass()
		{
			Borland.Delphi.TClass __result = TUniSQLMonitor.TUniSQLMonitorClassType.FTypeInfo;
			return __result;
		}
		/// <summary>
		/// Returns null when no global connect-dialog factory has been registered.
		/// </summary>
		protected internal override Devart.Dac.TCustomConnectDialog.MetaClass ConnectDialogClass()
		{
			Devart.Dac.TCustomConnectDialog.MetaClass __result;
			if (Devart.UniDac.Units.Uni.DefConnectDialogClassProc != null)
			{
				__result = Devart.UniDac.Units.Uni.DefConnectDialogClassProc.Invoke() as Devart.Dac.TCustomConnectDialog.MetaClass;
			}
			else
			{
				__result = null;
			}
			return __result;
		}
		protected internal override Devart.Dac.TDAConnectionOptions CreateOptions()
		{
			Devart.Dac.TDAConnectionOptions __result = new Devart.UniDac.TUniConnectionOptions(this);
			return __result;
		}
		protected internal override Devart.Dac.TDAConnectStringBuilder CreateConnectStringBuilder()
		{
			Devart.Dac.TDAConnectStringBuilder __result = new Devart.UniDac.TUniConnectStringBuilder(this);
			return __result;
		}
		/// <summary>
		/// GetProvider calls CheckProvider first. The base answer is used only if FProvider is
		/// still null after CheckProviderName returns.
		/// </summary>
		protected internal override bool IsMultipleTransactionsSupported()
		{
			TUniProvider Provider = GetProvider();
			bool __result;
			if (Provider != null)
			{
				__result = Provider.IsDataSetNeedTransaction();
			}
			else
			{
				__result = base.IsMultipleTransactionsSupported();
			}
			return __result;
		}
		/// <summary>
		/// When multiple transactions are supported and the default transaction is not active, work
		/// runs on the internal default transaction instead of the base choice.
		/// </summary>
		protected internal override Devart.Dac.TDATransaction UsedTransaction()
		{
			Devart.Dac.TDATransaction __result;
			if ((IsMultipleTransactionsSupported()) && (!DefaultTransaction.Active))
			{
				__result = FInternalDefTransaction;
			}
			else
			{
				__result = base.UsedTransaction();
			}
			return __result;
		}
		/// <summary>
		/// Reports only the state of the default transaction; other transactions in the list are
		/// ignored.
		/// </summary>
		protected internal override bool GetInTransaction()
		{
			bool __result = DefaultTransaction.Active;
			return __result;
		}
		protected internal Devart.UniDac.TUniTransaction GetInternalDefTransaction()
		{
			Devart.UniDac.TUniTransaction __result = FInternalDefTransaction as Devart.UniDac.TUniTransaction;
			return __result;
		}
		/// <summary>
		/// EDAError values are wrapped in an EUniError before the base handler and its events see
		/// them. FInnerError is cleared before the wrapper is freed, so the wrapper no longer
		/// references E when Free runs. Other exceptions pass through unchanged.
		/// </summary>
		protected internal override void DoError(System.Exception E, ref bool Fail, ref bool Reconnect, ref bool Reexecute, int ReconnectAttempt, ref Devart.Dac.TConnLostCause ConnLostCause)
		{
			if (E is Devart.Dac.EDAError)
			{
				Devart.UniDac.EUniError EE = new Devart.UniDac.EUniError(E as Devart.Dac.EDAError);
				try
				{
					base.DoError(EE, ref Fail, ref Reconnect, ref Reexecute, ReconnectAttempt, ref ConnLostCause);
				}
				finally
				{
					EE.FInnerError = null;
					EE.Free();
				}
			}
			else
			{
				base.DoError(E, ref Fail, ref Reconnect, ref Reexecute, ReconnectAttempt, ref ConnLostCause);
			}
		}
		/// <summary>
		/// Source is read as a TUniConnection. Provider, database and port go through their
		/// setters, then the specific options are cleared and refilled entry by entry.
		/// </summary>
		protected internal override void AssignConnectOptions(Devart.Dac.TCustomDAConnection Source)
		{
			base.AssignConnectOptions(Source);
			ProviderName = (Source as Devart.UniDac.TUniConnection).ProviderName;
			Database = (Source as Devart.UniDac.TUniConnection).Database;
			Port = (Source as Devart.UniDac.TUniConnection).Port;
			SpecificOptions.Clear();
			int First = 0;
			// Last is Count-1, raised to Count for the do-while end test. With Count 3 the loop
			// copies indices 0, 1 and 2; with Count 0 Last is -1 and the loop is skipped.
			int Last = ((Source as Devart.UniDac.TUniConnection).SpecificOptions.Count - 1);
			int i = First;
			if (Last >= i)
			{
				Last = (Last + 1);
				do
				{
					SpecificOptions.Add((Source as Devart.UniDac.TUniConnection).SpecificOptions[i]);
					i = (i + 1);
				}
				while (!(i == Last));
			}
		}
		/// <summary>
		/// Requires FProvider to be set; both callers check CanGetProvider first. A null
		/// FSQLFormatter fails IsInstanceOfType, so the first call always creates one. A formatter
		/// of another provider's class is freed and replaced.
		/// </summary>
		protected internal void CheckSqlFormatter()
		{
			TUniSqlFormatter.UniSqlFormatterClass SqlFormatterClass = FProvider.GetSqlFormatterClass();
			if (!SqlFormatterClass.InstanceType().IsInstanceOfType(FSQLFormatter))
			{
				if (FSQLFormatter != null) FSQLFormatter.Free();
				FSQLFormatter = SqlFormatterClass.Create() as TUniSqlFormatter;
				// A new formatter is bound to the shared macro lists and to the provider's parser
				// class.
				FSQLFormatter.SetUserMacros(FMacroNames, FMacroValues);
				FSQLFormatter.SetParserClass(FProvider.GetParserClass());
			}
		}
		/// <summary>
		/// Rebuilds the active macro lists from Macros in collection order. A macro takes part when
		/// its condition is empty or IsConditionActive accepts it.
		/// </summary>
		protected internal void DetectActiveMacros()
		{
			FMacroNames.Clear();
			FMacroValues.Clear();
			TUniMacro Macro;
			int MacroCount;
			int MacroIndex;
			int i;
			int ActiveIndex;
			Borland.Vcl.TStringList ActiveMacros = new Borland.Vcl.TStringList();
			try
			{
				int First = 0;
				MacroCount = (get_Macros().Count - 1);
				MacroIndex = First;
				if (MacroCount >= MacroIndex)
				{
					MacroCount = (MacroCount + 1);
					do
					{
						Macro = get_Macros()[MacroIndex];
						string Condition;
						string CurMacroName;
						// Both the condition and the macro name are uppercased, so matching is
						// case-insensitive. The condition is also trimmed.
						Condition = Borland.Vcl.Units.SysUtils.Trim(Borland.Vcl.Units.SysUtils.AnsiUpperCase(Macro.Condition));
						if (Borland.Delphi.Units.System.WStrCmp(Condition, "") == 0 || Devart.UniDac.TUniConnection.IsConditionActive(this, 1, Condition))
						{
							CurMacroName = Borland.Vcl.Units.SysUtils.AnsiUpperCase(Macro.Name);
							// For a name already listed, a conditional macro overrides the value
							// only while that name is still marked in ActiveMacros as coming from
							// an unconditional macro. The mark is then removed, so later
							// conditional macros do not override again. Example: A="x" with no
							// condition, then A="y" and A="z" both with active conditions, gives
							// y. With A="y" conditional first and A="x" unconditional after it,
							// the result is also y.
							i = FMacroNames.IndexOf(CurMacroName);
							if (i >= 0)
							{
								ActiveIndex = ActiveMacros.IndexOf(CurMacroName);
								if ((Borland.Delphi.Units.System.WStrCmp(Condition, "") != 0) && (ActiveIndex >= 0))
								{
									FMacroValues[i] = Macro.Value;
									ActiveMacros.Delete(ActiveIndex);
								}
							}
							else
							{
								FMacroNames.Add(CurMacroName);
								FMacroValues.Add(Macro.Value);
							}
							// Only unconditional entries mark the name as overridable.
							if (Borland.Delphi.Units.System.WStrCmp(Condition, "") == 0)
							{
								ActiveMacros.Add(CurMacroName);
							}
						}
						MacroIndex = (MacroIndex + 1);
					}
					while (!(MacroIndex == MacroCount));
				}
			}
			finally
			{
				// The helper list is freed even if IsConditionActive throws. In that case
				// FMacrosChanged stays true, so the next call retries.
				ActiveMacros.Free();
			}
			FMacrosChanged = false;
		}
		/// <summary>
		/// Without a provider the SQL is left unchanged.
		/// </summary>
		protected internal void ExpandMacros(ref string SQL)
		{
			if (CanGetProvider())
			{
				CheckSqlFormatter();
				if (FMacrosChanged)
				{
					DetectActiveMacros();
				}
				FSQLFormatter.Expand(ref SQL);
			}
		}
		/// <summary>
		/// MacroName holds an uppercased condition. It is active when the formatter recognizes it,
		/// or when a macro with that name exists whose own condition is empty or recursively
		/// active; the first such macro ends the search. Depth is raised on each nested call, and
		/// exceeding the number of macros raises the cyclic-conditions error. Example: two macros,
		/// X with condition "Y" and Y with condition "X". Calls at depths 1 and 2 recurse, and
		/// depth 3 &gt; 2 throws unless the formatter recognizes one of the names.
		/// </summary>
		private static bool IsConditionActive([In] Devart.UniDac.TUniConnection Self, int Depth, [In] string MacroName)
		{
			if (Depth > Self.get_Macros().Count)
			{
				throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SCyclicConditions"));
			}
			TUniMacro Macro;
			int MacroCount;
			int i;
			// Reads FSQLFormatter, so CheckSqlFormatter must have run first; both paths into
			// DetectActiveMacros call it beforehand.
			bool Found = Self.FSQLFormatter.CheckIfCondition(MacroName);
			if (!Found)
			{
				int First = 0;
				MacroCount = (Self.get_Macros().Count - 1);
				i = First;
				if (MacroCount >= i)
				{
					MacroCount = (MacroCount + 1);
					do
					{
						Macro = Self.get_Macros()[i];
						string CurMacroName = Borland.Vcl.Units.SysUtils.AnsiUpperCase(Macro.Name);
						if (Borland.Delphi.Units.System.WStrCmp(CurMacroName, MacroName) == 0)
						{
							string Condition = Borland.Vcl.Units.SysUtils.Trim(Borland.Vcl.Units.SysUtils.AnsiUpperCase(Macro.Condition));
							if (Borland.Delphi.Units.System.WStrCmp(Condition, "") == 0 || Devart.UniDac.TUniConnection.IsConditionActive(Self, (Depth + 1), Condition))
							{
								Found = true;
								break;
							}
						}
						i = (i + 1);
					}
					while (!(i == MacroCount));
				}
			}
			return Found;
		}
		/// <summary>
		/// Looks the provider up again by name instead of using FProvider. A blank name raises the
		/// "provider not defined" error.
		/// </summary>
		protected internal override string DefaultTableSchema()
		{
			if (Borland.Delphi.Units.System.WStrCmp(ProviderName, "") == 0)
			{
				Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SProviderNotDefined"), null);
			}
			TUniProvider P = Devart.UniDac.Units.UniProvider.UniProviders.GetProvider(ProviderName);
			if (P == null)
			{
				Devart.UniDac.Units.Uni.CheckProviderName(ProviderName);
			}
			string __result = P.DefaultTableSchema();
			return __result;
		}
		/// <summary>
		/// GetServerVersion, GetServerVersionFull and GetClientVersion raise an exception when not
		/// connected and otherwise read the value from the internal connection.
		/// </summary>
		protected internal string GetServerVersion()
		{
			if (!(Connected))
			{
				throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotConnected"));
			}
			string __result = FIConnection.GetServerVersion();
			return __result;
		}
		protected internal string GetServerVersionFull()
		{
			if (!(Connected))
			{
				throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotConnected"));
			}
			string __result = FIConnection.GetServerVersionFull();
			return __result;
		}
		protected internal string GetClientVersion()
		{
			if (!(Connected))
			{
				throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotConnected"));
			}
			string __result = FIConnection.GetClientVersion();
			return __result;
		}
		/// <summary>
		/// The specific options receive GetProvider as a callback, so they query the provider only
		/// when they need it rather than capturing it at construction.
		/// </summary>
		public TUniConnection(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FSpecificOptions = new TUniConnectionSpecificOptions(this, new TGetUniProviderFunc(GetProvider));
			FMacros = new TUniMacros(this);
			FMacroNames = new Borland.Vcl.TStringList();
			FMacroValues = new Borland.Vcl.TStringList();
		}
		/// <summary>
		/// Disposed_ makes repeated calls do nothing. The owned helpers are freed before the base
		/// dispose runs.
		/// </summary>
		public override void Dispose()
		{
			if (!(Disposed_))
			{
				FSpecificOptions.Free();
				FMacros.Free();
				FMacroNames.Free();
				FMacroValues.Free();
				if (FSQLFormatter != null) FSQLFormatter.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// The factory methods create objects with no owner and bind them to this connection, so
		/// the caller must free them.
		/// </summary>
		public override Devart.Dac.TCustomDADataSet CreateDataSet()
		{
			Devart.Dac.TCustomDADataSet __result = new Devart.UniDac.TCustomUniDataSet(null);
			__result.Connection = this;
			return __result;
		}
		public override Devart.Dac.TCustomDASQL CreateSQL()
		{
			Devart.Dac.TCustomDASQL __result = new Devart.UniDac.TUniSQL(null);
			__result.Connection = this;
			__result.SQL.Text = "";
			// A SQL object created here starts with empty text and AutoCommit on.
			Devart.Dac.TDBAccessUtils.SetAutoCommit(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, __result, true);
			return __result;
		}
		public override Devart.Dac.TDATransaction CreateTransaction()
		{
			Devart.Dac.TDATransaction __result = new Devart.UniDac.TUniTransaction(null);
			__result.DefaultConnection = this;
			return __result;
		}
		public override Devart.Dac.TDAMetaData CreateMetaData()
		{
			Devart.Dac.TDAMetaData __result = new Devart.UniDac.TUniMetaData(null);
			__result.Connection = this;
			return __result;
		}
		public void AssignConnect(TUniConnection Source)
		{
			base.AssignConnect(Source);
		}
		public TUniParam ParamByName([In] string Name)
		{
			TUniParam __result = base.ParamByName(Name) as Devart.UniDac.TUniParam;
			return __result;
		}
		public TUniMacro MacroByName([In] string Name)
		{
			TUniMacro __result = FMacros.MacroByName(Name);
			return __result;
		}
		/// <summary>
		/// Returns Null when no provider is set or the name is not among the active macros. Stored
		/// names are uppercased, so the lookup matches against those forms.
		/// </summary>
		[return: Variant]
		public object ActiveMacroValueByName([In] string Name)
		{
			int I;
			object __result = Borland.Vcl.Units.Variants.Null();
			if (CanGetProvider())
			{
				CheckSqlFormatter();
				if (FMacrosChanged)
				{
					DetectActiveMacros();
				}
				I = FMacroNames.IndexOf(Name);
				if (I >= 0)
				{
					__result = Borland.Vcl.VariantHelper.op_Implicit(FMacroValues[I]);
				}
			}
			return __result;
		}
		public void EncryptTable([In] string TableName, TUniEncryptor Encryptor, [In] string Fields)
		{
			base.EncryptTable(TableName, Encryptor, Fields);
		}
		public override void StartTransaction()
		{
			base.StartTransaction();
		}
		/// <summary>
		/// IsolationLevel and ReadOnly are applied only while the default transaction is idle. When
		/// it is already active they are ignored and the base start call is still made.
		/// </summary>
		public void StartTransaction(Devart.Dac.TCRIsolationLevel IsolationLevel, [DefaultParameterValue(false)] bool ReadOnly)
		{
			if (!DefaultTransaction.Active)
			{
				DefaultTransaction.IsolationLevel = IsolationLevel;
				DefaultTransaction.ReadOnly = ReadOnly;
			}
			base.StartTransaction();
		}
		public void CommitRetaining()
		{
			DoCommitRetaining();
		}
		public void RollbackRetaining()
		{
			DoRollbackRetaining();
		}
		public void Savepoint([In] string Name)
		{
			DoSavepoint(Name);
		}
		public void RollbackToSavepoint([In] string Name)
		{
			DoRollbackToSavepoint(Name);
		}
		public void ReleaseSavepoint([In] string Name)
		{
			DoReleaseSavepoint(Name);
		}
		[Browsable(false)]
		public int TransactionCount
		{
			get
			{
				int __result = base.TransactionCount;
				return __result;
			}
		}
		[System.Runtime.CompilerServices.IndexerName("Transactions")]
		[Browsable(false)]
		public Devart.UniDac.TUniTransaction this[int Index]
		{
			get
			{
				Devart.UniDac.TUniTransaction __result = GetTransaction(Index);
				return __result;
			}
		}
		[Browsable(false)]
		public string ServerVersion
		{
			get
			{
				string __result = GetServerVersion();
				return __result;
			}
		}
		[Browsable(false)]
		public string ServerVersionFull
		{
			get
			{
				string __result = GetServerVersionFull();
				return __result;
			}
		}
		[Browsable(false)]
		public string ClientVersion
		{
			get
			{
				string __result = GetClientVersion();
				return __result;
			}
		}
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool AutoCommit
		{
			get
			{
				bool __result = base.AutoCommit;
				return __result;
			}
			set
			{
				base.AutoCommit = value;
			}
		}
		[SpecialName]
		public Devart.Dac.TDAMapRules get_DataTypeMap()
		{
			Devart.Dac.TDAMapRules __result = base.DataTypeMap;
			return __result;
		}
		[SpecialName]
		public void set_DataTypeMap(Devart.Dac.TDAMapRules Value)
		{
			base.DataTypeMap = Value;
		}
		/// <summary>
		/// Like the other stored_ methods, this decides whether the value is persisted by deferring
		/// to the base rule.
		/// </summary>
		public bool stored_DataTypeMap()
		{
			bool __result = base.stored_DataTypeMap();
			return __result;
		}
		[Browsable(true)]
		public string ProviderName
		{
			get
			{
				string __result = GetProviderName();
				return __result;
			}
			set
			{
				SetProviderName(value);
			}
		}
		[Browsable(true)]
		[DefaultValue(0)]
		public int Port
		{
			get
			{
				int __result = FPort;
				return __result;
			}
			set
			{
				SetPort(value);
			}
		}
		[Browsable(true)]
		public string Database
		{
			get
			{
				string __result = FDatabase;
				return __result;
			}
			[param: In]
			set
			{
				SetDatabase(value);
			}
		}
		[Browsable(true)]
		public TSpecificOptionsList SpecificOptions
		{
			get
			{
				TSpecificOptionsList __result = GetSpecificOptions();
				return __result;
			}
			set
			{
				SetSpecificOptions(value);
			}
		}
		[Browsable(true)]
		public Devart.UniDac.TUniTransaction DefaultTransaction
		{
			get
			{
				Devart.UniDac.TUniTransaction __result = GetDefaultTransaction();
				return __result;
			}
			[param: In]
			set
			{
				SetDefaultTransaction(value);
			}
		}
		[Browsable(true)]
		public Devart.UniDac.TUniConnectionOptions Options
		{
			get
			{
				Devart.UniDac.TUniConnectionOptions __result = GetOptions();
				return __result;
			}
			set
			{
				SetOptions(value);
			}
		}
		[SpecialName]
		public Devart.UniDac.TUniMacros get_Macros()
		{
			Devart.UniDac.TUniMacros __result = FMacros;
			return __result;
		}
		[SpecialName]
		public void set_Macros(Devart.UniDac.TUniMacros Value)
		{
			SetMacros(Value);
		}
		public bool stored_Macros()
		{
			bool __result = IsMacrosStored();
			return __result;
		}
		[Browsable(true)]
		public Devart.Dac.TCRIOHandler IOHandler
		{
			get
			{
				Devart.Dac.TCRIOHandler __result = base.IOHandler;
				return __result;
			}
			set
			{
				base.IOHandler = value;
			}
		}
		[Browsable(true)]
		public Devart.Dac.TPoolingOptions PoolingOptions
		{
			get
			{
				Devart.Dac.TPoolingOptions __result = base.PoolingOptions;
				return __result;
			}
			set
			{
				base.PoolingOptions.Assign(value);
			}
		}
		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool Pooling
		{
			get
			{
				bool __result = base.Pooling;
				return __result;
			}
			set
			{
				base.Pooling = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool Debug
		{
			get
			{
				bool __result = base.Debug;
				return __result;
			}
			set
			{
				base.Debug = value;
			}
		}
		[Browsable(true)]
		public string Username
		{
			get
			{
				string __result = base.Username;
				return __result;
			}
			[param: In]
			set
			{
				base.Username = value;
			}
		}
		[SpecialName]
		public string get_Password()
		{
			string __result = base.Password;
			return __result;
		}
		[SpecialName]
		public void set_Password([In] string Value)
		{
			base.Password = Value;
		}
		public bool stored_Password()
		{
			bool __result = base.stored_Password();
			return __result;
		}
		[Browsable(true)]
		public string Server
		{
			get
			{
				string __result = base.Server;
				return __result;
			}
			[param: In]
			set
			{
				base.Server = value;
			}
		}
		[SpecialName]
		public bool get_Connected()
		{
			bool __result = base.Connected;
			return __result;
		}
		[SpecialName]
		public void set_Connected(bool Value)
		{
			base.Connected = Value;
		}
		public bool stored_Connected()
		{
			bool __result = IsConnectedStored();
			return __result;
		}
		[Browsable(true)]
		public Devart.Dac.TCustomConnectDialog ConnectDialog
		{
			get
			{
				Devart.Dac.TCustomConnectDialog __result = base.ConnectDialog;
				return __result;
			}
			set
			{
				base.ConnectDialog = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool LoginPrompt
		{
			get
			{
				bool __result = base.LoginPrompt;
				return __result;
			}
			set
			{
				base.LoginPrompt = value;
			}
		}
		/// <summary>
		/// Synchronized accessors lock on this instance, so concurrent changes to event handlers
		/// are serialized.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_AfterConnect()
		{
			Borland.Vcl.TNotifyEvent __result = base.get_AfterConnect();
			return __result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterConnect(Borland.Vcl.TNotifyEvent Value)
		{
			base.set_AfterConnect(Value);
		}
		public event Borland.Vcl.TNotifyEvent AfterConnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.AfterConnect += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.AfterConnect -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_BeforeConnect()
		{
			Borland.Vcl.TNotifyEvent __result = base.get_BeforeConnect();
			return __result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeConnect(Borland.Vcl.TNotifyEvent Value)
		{
			base.set_BeforeConnect(Value);
		}
		public event Borland.Vcl.TNotifyEvent BeforeConnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeConnect += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeConnect -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_AfterDisconnect()
		{
			Borland.Vcl.TNotifyEvent __result = base.get_AfterDisconnect();
			return __result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterDisconnect(Borland.Vcl.TNotifyEvent Value)
		{
			base.set_AfterDisconnect(Value);
		}
		public event Borland.Vcl.TNotifyEvent AfterDisconnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.AfterDisconnect += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.AfterDisconnect -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_BeforeDisconnect()
		{
			Borland.Vcl.TNotifyEvent __result = base.get_BeforeDisconnect();
			return __result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeDisconnect(Borland.Vcl.TNotifyEvent Value)
		{
			base.set_BeforeDisconnect(Value);
		}
		public event Borland.Vcl.TNotifyEvent BeforeDisconnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeDisconnect += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeDisconnect -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Devart.Dac.TDAConnectionLoginEvent get_OnLogin()
		{
			Devart.Dac.TDAConnectionLoginEvent __result = base.get_OnLogin();
			return __result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnLogin(Devart.Dac.TDAConnectionLoginEvent Value)
		{
			base.set_OnLogin(Value);
		}
		public event Devart.Dac.TDAConnectionLoginEvent OnLogin
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnLogin += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnLogin -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Devart.Dac.TDAConnectionErrorEvent get_OnError()
		{
			Devart.Dac.TDAConnectionErrorEvent __result = base.OnError;
			return __result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnError(Devart.Dac.TDAConnectionErrorEvent Value)
		{
			base.OnError = Value;
		}
		public event Devart.Dac.TDAConnectionErrorEvent OnError
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnError += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnError -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Devart.Dac.TConnectionLostEvent get_OnConnectionLost()
		{
			Devart.Dac.TConnectionLostEvent __result = base.get_OnConnectionLost();
			return __result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnConnectionLost(Devart.Dac.TConnectionLostEvent Value)
		{
			base.set_OnConnectionLost(Value);
		}
		public event Devart.Dac.TConnectionLostEvent OnConnectionLost
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnConnectionLost += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnConnectionLost -= value;
			}
		}
		/// <summary>
		/// Forces the static initialization of the Uni unit type before any member of this class is
		/// used, so its globals such as DefConnectDialogClassProc are initialized first.
		/// </summary>
		static TUniConnection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
		}
	}
}
