/*
 * Runs SQL Server statements through an OLE DB command object created from the connection's
 * session. QueryInterfaces creates that object on demand. Prepare or Execute then set its text and
 * timeout. BindParams writes the parameter values into one unmanaged buffer, which is bound
 * through a parameter accessor. Execute keeps the result rowset in FIUnknown, or keeps the batch's
 * results in FIMultipleResults with the first result already taken, and drops the command object
 * unless it is prepared or a rowset still waits on it. RequestParamsIfPossible reads output
 * parameters back only once no rowset or pending results remain, and then frees the buffer and
 * accessor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Sdac.Units;
using static Devart.Sdac.Units.OLEDBCUni;

namespace Devart.Sdac
{
	/// <summary>
	/// SQL Server statement over OLE DB: a command object of the connection's session
	/// (ICommandText) that runs the SQL text with its parameters bound through an accessor, and
	/// hands its result (a rowset, or the results of a batch) to the record set.
	/// </summary>
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBCommand : TCRCommand
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class CommandFactory : TCRCommand.CommandClass
		{
			/// <summary>
			/// Single shared factory, made by the static constructor below. The parser, SQL info,
			/// map rules and table info classes it returns are the SQL Server and OLE DB ones.
			/// </summary>
			public static new CommandFactory Instance;

			public CommandFactory()
			{
				FInstanceTypeHandle = typeof(TOLEDBCommand).TypeHandle;
				FClassParent = TCRCommand.CommandClass.Instance;
			}

			/// <summary>
			/// Also runs TOLEDBCommand's static constructor, which in turn runs OLEDBAccessUni's,
			/// so both are initialized before the factory hands anything out.
			/// </summary>
			static CommandFactory()
			{
				Instance = new CommandFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBCommand).TypeHandle);
			}

			public override object CreateInstance()
			{
				return new TOLEDBCommand();
			}

			public override TSQLParser.SqlParserClass GetParserClass()
			{
				return TMSParser.MsParserClassInfo.Instance;
			}

			public override TSQLInfo.SQLInfoFactory GetSQLInfoClass()
			{
				return TOLEDBSQLInfo.OLEDBSQLInfoFactory.Instance;
			}

			public override TCRMapRules.MapRulesClass GetMapRulesClass()
			{
				return TMSMapRules.MSMapRulesFactory.Instance;
			}

			public override TCRTableInfo.TableInfoClassBase GetTableInfoClass()
			{
				return TOLEDBTableInfo.OledbTableInfoClassInfo.Instance;
			}
		}

		/// <summary>
		/// Hides the base field with the OLE DB type. SetConnection fills both, and this one is
		/// null when the connection is of another type.
		/// </summary>
		protected internal new TOLEDBConnection FConnection;
		protected internal ICommandText FICommandText;
		protected internal ICommandPrepare FICommandPrepare;
		protected internal ICommandProperties FICommandProperties;
		protected internal IMultipleResults FIMultipleResults;
		protected internal IRowsetChange FIRowsetUpdate;
		/// <summary>The result of the last execution (a rowset), until the record set takes it.</summary>
		protected internal object FIUnknown;
		/// <summary>The next result of a batch, when one was asked for.</summary>
		protected internal object FIUnknownNext;
		/// <summary>
		/// These two flags choose what Execute asks the provider for. FRequestMultipleResults wins
		/// over FRequestIUnknown, and with neither set no result object is requested.
		/// </summary>
		protected internal bool FRequestIUnknown;
		protected internal bool FRequestMultipleResults;
		protected internal bool FNextResultRequested;
		protected internal bool FLastExecWarning;
		protected internal bool FIsSProc;
		protected internal bool FRPCCall;
		protected internal bool FNonBlocking;
		protected internal bool FNotification;
		protected internal bool FDelayedSubsciption;
		protected internal bool FSensibleBCDMapping;
		protected internal bool FDescribeParams;
		protected internal int FCommandTimeout;
		protected internal bool FPrepared;
		/// <summary>The bound parameters of the last execution: buffer, accessor and bindings.</summary>
		protected internal IntPtr FParamsBuffer;
		protected internal uint FParamsAccessor;
		protected internal OLEDBCUni.DBBINDING[] FParamBindings;

		static TOLEDBCommand()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OLEDBAccessUni).TypeHandle);
		}

		public TOLEDBCommand()
		{
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				ClearIMultipleResults();
				// The parameter accessor must be released before FICommandText is cleared, because
				// FreeParamsBuffer reaches the accessor through that command object.
				FreeParamsBuffer();
				FICommandText = null;
				FICommandPrepare = null;
				FICommandProperties = null;
				base.Dispose();
			}
		}

		public override void SetConnection(TCRConnection Value)
		{
			base.SetConnection(Value);
			FConnection = Value as TOLEDBConnection;
		}

		public override TParamDesc.SelfClass GetParamDescType()
		{
			return TOLEDBParamDesc.OledbParamDescClassInfo.Instance;
		}

		public bool GetWideMemos()
		{
			return FConnection != null && FConnection.FWideMemos;
		}

		public bool CalcEnableBCD()
		{
			return FEnableBCD || (FConnection != null && FConnection.EnableBCD);
		}

		public bool CalcEnableFMTBCD()
		{
			return FEnableFMTBCD || (FConnection != null && FConnection.EnableFMTBCD);
		}

		public bool IUnknownNextIsNull()
		{
			return FIUnknownNext == null;
		}

		/// <summary>
		/// Creates the command object of the connection's session (when there is none yet) and
		/// asks it for the interfaces used to run it.
		/// </summary>
		public void QueryInterfaces([System.Runtime.InteropServices.In] bool QueryPrepare)
		{
			if (FConnection == null)
				Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), DAConsts.SConnectionNotDefined), null);
			// The command object is created once and reused by later calls until ReleaseInterfaces
			// drops it.
			if (FICommandText == null)
			{
				object IFace;
				OLEDBAccessUni.QueryIntf(FConnection.SessionProperties, typeof(IDBCreateCommand).TypeHandle, out IFace);
				object Command;
				FConnection.Check((IFace as IDBCreateCommand).CreateCommand(null, IID_ICommandText, out Command), Component, null, IntPtr.Zero);
				FICommandText = Command as ICommandText;
				// These are as casts: FICommandProperties stays null if the command lacks
				// ICommandProperties, and SetCommandText then skips the timeout.
				FICommandProperties = Command as ICommandProperties;
			}
			// ICommandPrepare is asked for only when preparing. Execute passes false, so an
			// unprepared command may have none.
			if (QueryPrepare && FICommandPrepare == null)
				FICommandPrepare = FICommandText as ICommandPrepare;
		}

		/// <summary>Drops the command object unless the statement stays prepared.</summary>
		public void ReleaseInterfaces()
		{
			// A prepared statement keeps its command object across executions. Unprepare clears
			// FPrepared first so that this check does not keep the interfaces.
			if (FPrepared)
				return;
			FICommandPrepare = null;
			FICommandProperties = null;
			FICommandText = null;
		}

		public void ClearIMultipleResults()
		{
			// Only a runtime callable wrapper is released explicitly; the field is cleared either
			// way.
			if (FIMultipleResults != null && Marshal.IsComObject(FIMultipleResults))
				Marshal.ReleaseComObject(FIMultipleResults);
			FIMultipleResults = null;
		}

		/// <summary>Moves to the next result of a batch: a rowset (or null) and the rows it affected.</summary>
		public void GetNextResult(out object Result, out int RowsAffected, object Reserved)
		{
			Result = null;
			RowsAffected = -1;
			// After the last result FIMultipleResults is null, so further calls give a null result
			// and -1 rows.
			if (FIMultipleResults == null)
				return;
			int Status = FIMultipleResults.GetResult(null, 0, IID_IRowset, out RowsAffected, out Result);
			// DB_S_NORESULT means the batch has no more results. The multiple-results object is
			// released, which also lets RequestParamsIfPossible read output parameters.
			if (Status == DB_S_NORESULT)
			{
				Result = null;
				ClearIMultipleResults();
			}
			else
				FConnection.Check(Status, Component, null, IntPtr.Zero);
		}

		public override void Prepare()
		{
			if (FPrepared)
				return;
			// Passes true so that ICommandPrepare is fetched. A command without that interface
			// still counts as prepared once its text is set.
			QueryInterfaces(true);
			try
			{
				SetCommandText();
				if (FICommandPrepare != null)
					FConnection.Check(FICommandPrepare.Prepare(0), Component, null, IntPtr.Zero);
				FPrepared = true;
			}
			catch
			{
				// FPrepared is still false here, so ReleaseInterfaces really drops the command
				// object and a later call starts fresh.
				ReleaseInterfaces();
				throw;
			}
		}

		public override void Unprepare()
		{
			if (!FPrepared)
				return;
			// Cleared before ReleaseInterfaces, which returns early while FPrepared is true.
			FPrepared = false;
			if (FICommandPrepare != null)
				FICommandPrepare.Unprepare();
			ReleaseInterfaces();
		}

		public override bool GetPrepared()
		{
			return FPrepared;
		}

		protected internal void SetCommandText()
		{
			FConnection.Check(FICommandText.SetCommandText(DBGUID_DEFAULT, FSQL), Component, null, IntPtr.Zero);
			// The timeout is set only when it is positive and the command has ICommandProperties.
			// For example, 30 becomes one required DBPROP_COMMANDTIMEOUT of 30 in a
			// DBPROPSET_ROWSET set, built and freed on each call.
			if (FCommandTimeout > 0 && FICommandProperties != null)
			{
				TOLEDBPropertiesSet Properties = new TOLEDBPropertiesSet(FConnection, DBPROPSET_ROWSET);
				try
				{
					Properties.AddPropInt(DBPROP_COMMANDTIMEOUT, FCommandTimeout);
					Properties.SetProperties(FICommandProperties);
				}
				finally
				{
					Properties.Free();
				}
			}
		}

		/// <summary>
		/// Runs the SQL. A record set's command asks for the rowset (or for all the results of a
		/// batch); the result waits in FIUnknown (FIMultipleResults) for the record set.
		/// </summary>
		public override void Execute(int Iters = 1)
		{
			// True when this call creates the command object. Only then is the object dropped at
			// the end, and only if no rowset waits on it.
			bool OwnInterfaces = FICommandText == null;
			FExecuting = true;
			try
			{
				QueryInterfaces(false);
				// A prepared command already holds its text.
				if (!FPrepared)
					SetCommandText();
				OLEDBCUni.DBPARAMS Params = default(OLEDBCUni.DBPARAMS);
				IntPtr pParams = IntPtr.Zero;
				// With no parameters pParams stays zero and no DBPARAMS is passed. Otherwise one
				// parameter set is sent per execution.
				if (FParams != null && FParams.Count > 0)
				{
					BindParams();
					Params.pData = FParamsBuffer;
					Params.cParamSets = 1;
					Params.hAccessor = FParamsAccessor;
					// The DBPARAMS is marshaled into unmanaged memory for the call and freed in
					// the finally below.
					pParams = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(OLEDBCUni.DBPARAMS)));
					Marshal.StructureToPtr(Params, pParams, false);
				}
				try
				{
					// Batch results win over a single rowset. Guid.Empty asks for no result
					// object, as for a statement run only for its effect.
					Guid Riid = FRequestMultipleResults ? IID_IMultipleResults : FRequestIUnknown ? IID_IRowset : Guid.Empty;
					object Result;
					int RowsAffected;
					int Status = FICommandText.Execute(null, Riid, pParams, out RowsAffected, out Result);
					// Recorded before Check, so the warning flag reflects this execution whatever
					// Check does with the status.
					FLastExecWarning = Status == DB_S_ERRORSOCCURRED;
					FConnection.Check(Status, Component, null, IntPtr.Zero);
					FRowsAffected = RowsAffected;
					if (FRequestMultipleResults)
					{
						FIMultipleResults = Result as IMultipleResults;
						// Takes the first result at once: FIUnknown gets its rowset, and
						// FRowsAffected is overwritten with that result's count, replacing the
						// count Execute returned.
						GetNextResult(out FIUnknown, out FRowsAffected, null);
					}
					else
						FIUnknown = Result;
				}
				finally
				{
					if (pParams != IntPtr.Zero)
						Marshal.FreeHGlobal(pParams);
				}
				// With no rowset waiting, the output parameters are read now. Otherwise they stay
				// in the buffer until RequestParamsIfPossible finds no rowset open.
				FCursorState = FIUnknown != null ? TCursorState.csExecuted : TCursorState.csInactive;
				if (FIUnknown == null)
					RequestParamsIfPossible();
				if (FAfterExecute != null)
					FAfterExecute(this, true);
			}
			catch
			{
				// FAfterExecute is told of the failure with false before the exception goes on.
				if (FAfterExecute != null)
					FAfterExecute(this, false);
				throw;
			}
			finally
			{
				FExecuting = false;
				// A command object this call created is kept while FIUnknown holds a rowset from
				// it. ReleaseInterfaces also keeps it if the statement is prepared.
				if (OwnInterfaces && FIUnknown == null)
					ReleaseInterfaces();
			}
		}

		/// <summary>Binds the parameters: one binding a parameter in one buffer, the input values written into it.</summary>
		protected internal void BindParams()
		{
			// Frees the previous execution's accessor and buffer first, so running the statement
			// again does not leave them behind.
			FreeParamsBuffer();
			int Count = FParams.Count;
			FParamBindings = new OLEDBCUni.DBBINDING[Count];
			uint BufferSize = 0;
			// First pass: parameter i gets binding ordinal i + 1 and grows BufferSize by what it
			// needs. The last but one argument says whether the parameter has a value.
			for (int i = 0; i < Count; i++)
			{
				TOLEDBParamDesc Param = (TOLEDBParamDesc)FParams[i];
				OLEDBAccessUni.FillBindingForParam(i + 1, Param, FConnection, ref FParamBindings[i], ref BufferSize, !Param.GetNull(), false);
			}
			// Second pass: the values are written into the zero-filled buffer where their bindings
			// place them.
			FParamsBuffer = Marshal.AllocHGlobal((int)BufferSize);
			MemUtils.FillChar(FParamsBuffer, (int)BufferSize, (byte)0);
			for (int i = 0; i < Count; i++)
				OLEDBAccessUni.WriteParamValue((TOLEDBParamDesc)FParams[i], ref FParamBindings[i], FParamsBuffer);
			int Size = Marshal.SizeOf(typeof(OLEDBCUni.DBBINDING));
			// The bindings are copied into a temporary unmanaged array only for CreateAccessor and
			// freed right after. FParamBindings stays for reading the output values.
			IntPtr pBindings = Marshal.AllocHGlobal(Size * Count);
			try
			{
				for (int i = 0; i < Count; i++)
					Marshal.StructureToPtr(FParamBindings[i], CRFunctions.PtrOffset(pBindings, i * Size), false);
				object IFace;
				OLEDBAccessUni.QueryIntf(FICommandText, typeof(IAccessor).TypeHandle, out IFace);
				// The accessor handle goes to FParamsAccessor, which FreeParamsBuffer releases.
				FConnection.Check((IFace as IAccessor).CreateAccessor(DBACCESSOR_PARAMETERDATA, (uint)Count, pBindings, BufferSize, out FParamsAccessor, IntPtr.Zero), Component, null, IntPtr.Zero);
			}
			finally
			{
				Marshal.FreeHGlobal(pBindings);
			}
		}

		protected internal void FreeParamsBuffer()
		{
			// The accessor is released only while the command object is still there and supports
			// IAccessor; the handle and buffer fields are zeroed either way.
			if (FParamsAccessor != 0 && FICommandText is IAccessor)
				((IAccessor)FICommandText).ReleaseAccessor(FParamsAccessor, IntPtr.Zero);
			FParamsAccessor = 0;
			if (FParamsBuffer != IntPtr.Zero)
				Marshal.FreeHGlobal(FParamsBuffer);
			FParamsBuffer = IntPtr.Zero;
		}

		/// <summary>
		/// Reads the output parameters back. The provider fills them once the results are done
		/// with, so this waits until no rowset of the command is open.
		/// </summary>
		public void RequestParamsIfPossible()
		{
			// Returns while a rowset or batch results are open, or when nothing is bound (no
			// parameters, or the values were already read).
			if (FIUnknown != null || FIMultipleResults != null || FParamsBuffer == IntPtr.Zero || FParamBindings == null)
				return;
			for (int i = 0; i < FParamBindings.Length; i++)
			{
				TOLEDBParamDesc Param = (TOLEDBParamDesc)FParams[i];
				// Only bindings with the output bit are read back into their TOLEDBParamDesc;
				// input-output parameters carry that bit too.
				if ((FParamBindings[i].eParamIO & DBPARAMIO_OUTPUT) != 0)
					OLEDBAccessUni.ReadParamValue(Param, ref FParamBindings[i], FParamsBuffer);
			}
			// Freeing the buffer makes a second call return at once.
			FreeParamsBuffer();
		}

		public override bool SetProp(int Prop, object Value)
		{
			// Property ids not handled here go to the base class. Id 54 can be set here, but
			// GetProp leaves it to the base class.
			switch (Prop)
			{
				case 54:
					FDescribeParams = Convert.ToBoolean(Value);
					return true;
				case 1015:
					FCommandTimeout = Convert.ToInt32(Value);
					return true;
				case 1037:
					FNonBlocking = Convert.ToBoolean(Value);
					return true;
				case 1057:
					FSensibleBCDMapping = Convert.ToBoolean(Value);
					return true;
				default:
					return base.SetProp(Prop, Value);
			}
		}

		public override bool GetProp(int Prop, out object Value)
		{
			switch (Prop)
			{
				case 1015:
					Value = FCommandTimeout;
					return true;
				case 1037:
					Value = FNonBlocking;
					return true;
				default:
					return base.GetProp(Prop, out Value);
			}
		}
	}
}
