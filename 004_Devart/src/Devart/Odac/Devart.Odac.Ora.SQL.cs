/*
 * Wraps a command component that runs SQL text and stored procedure calls through a TOraSession.
 * Three flags (NonBlocking, StatementCache, TemporaryLobUpdate) are kept in fields and pushed to
 * the TOCICommand both when the flag changes and whenever a command is attached, so values set
 * before a command exists still reach it. Before execution, parameters are copied into
 * TOraParamDesc objects by AssignParam and AssignParamValue; afterwards AssignParamDesc copies
 * results back. Errors raised during execution are stored in the runtime's LastError before being
 * rethrown.
 */
namespace Devart.Odac
{
	using Borland.Delphi;
	using Borland.Vcl;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Devart.Dac;

	[TUnitName("Devart.Odac.Ora")]
    public partial class TOraSQL : TCustomDASQL
	{
        /// <summary>
        /// Compared with a parameter's DataType in AssignParamDesc; on a match, the descriptor's
        /// object is moved into AsXML.
        /// </summary>
        private const TFieldType FieldTypeOraXml = (TFieldType)108;

        /// <summary>
        /// Prefers the component's own Connection. Only when that is not a TOraSession and a
        /// dataset is attached does it use the dataset's connection, so the result can still be
        /// null.
        /// </summary>
        internal TOraSession GetSession()
        {
            var Result = Connection as TOraSession;
            if ((FDataSet != null) && (Result == null))
                Result = FDataSet.Connection as TOraSession;
            return Result;
        }

        internal void SetSession(TOraSession Value)
        {
            Connection = Value;
        }

        /// <summary>
        /// The field is written first so that SetICommand can replay it on a command created later.
        /// The command is only updated when one already exists.
        /// </summary>
        internal void SetNonBlocking(bool Value)
        {
            FNonBlocking = Value;
            if (FICommand != null)
                FICommand.SetProp(1001, Value);
        }

        /// <summary>
        /// Reads command property 13 and converts it to int. Returns 0 when no command exists yet.
        /// </summary>
        internal int GetRowsProcessed()
        {
            int Result;
            if (FICommand != null)
            {
                object vd;
                FICommand.GetProp(13, out vd);
                Result = Convert.ToInt32(vd);
            }
            else
                Result = 0;
            return Result;
        }

        internal string GetText()
        {
            var Result = SQL.Text;
            return Result;
        }

        internal void SetText(string Value)
        {
            SQL.Text = Value;
        }

        internal int GetSQLType()
        {
            int Result;
            if (FICommand != null)
                Result = FICommand.GetSQLType();
            else
                Result = 0;
            return Result;
        }

        /// <summary>
        /// Writes the same Length to every parameter; for example, 10 gives each parameter Length
        /// 10. With no parameters it does nothing.
        /// </summary>
        internal void SetArrayLength(int Value)
        {
            for (var I = 0; I <= Params.Count - 1; I++)
                Params[I].Length = Value;
        }

        /// <summary>
        /// Follows the same pattern as SetNonBlocking: keeps the field for later replay and updates
        /// the command only if one exists.
        /// </summary>
        internal void SetStatementCache(bool Value)
        {
            FStatementCache = Value;
            if (FICommand != null)
                FICommand.SetProp(1033, Value);
        }

        internal void SetTemporaryLobUpdate(bool Value)
        {
            FTemporaryLobUpdate = Value;
            if (FICommand != null)
                FICommand.SetProp(1026, Value);
        }

        /// <summary>
        /// The `as` cast yields null if the base holds a parameter collection of another type.
        /// </summary>
        internal TOraParams GetParams()
        {
            var Result = base.Params as TOraParams;
            return Result;
        }

        internal void SetParams(TOraParams Value)
        {
            base.Params = Value;
        }

        /// <summary>
        /// The base may already attach a command through SetICommand. A TOCICommand is created only
        /// when FICommand is still null afterwards.
        /// </summary>
        protected internal override void CreateICommand()
        {
            base.CreateICommand();
            if (FICommand == null)
                SetICommand(new TOCICommand());
        }

        /// <summary>
        /// FICommand is set through `as`, so any command that is not a TOCICommand leaves it null
        /// and skips the property replay below.
        /// </summary>
        protected internal override void SetICommand(TCRCommand Value)
        {
            FICommand = Value as TOCICommand;
            base.SetICommand(Value);

            // Replays the three cached flags onto the newly attached command, so it matches what
            // the user set before it existed.
            if (FICommand != null)
            {
                // set ora command props
                FICommand.SetProp(1001, FNonBlocking);
                FICommand.SetProp(1033, FStatementCache);
                FICommand.SetProp(1026, FTemporaryLobUpdate);
            }
        }

        protected internal override TDAParams CreateParamsObject()
        {
            TDAParams Result = new TOraParams(this);
            return Result;
        }

        protected internal override TDAFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass()
        {
            var Result = TOraFieldTypeMap.FieldTypeMapFactory.Instance;
            return Result;
        }

        /// <summary>
        /// When the base finds no connection and the unit's UseDefSession switch is on, the
        /// unit-wide default session is used instead.
        /// </summary>
        protected internal override TCustomDAConnection UsedConnection()
        {
            var Result = base.UsedConnection();
            
            if (Result == null && Units.Ora.UseDefSession)
                Result = Units.Ora.DefSession;
            
            return Result;
        }

        /// <summary>
        /// Runs after the base copies the common fields and adds the fields that only exist on the
        /// Ora types.
        /// </summary>
        protected internal override void AssignParam(TParamDesc ParamDesc, TDAParam Param)
        {
            base.AssignParam(ParamDesc, Param);
            TOraParamDesc OraParamDesc = ParamDesc as TOraParamDesc;
            TOraParam OraParam = Param as TOraParam;
            OraParamDesc.SetTable(OraParam.Table);
            OraParamDesc.SetLength(OraParam.Length);
            OraParamDesc.SetHasDefault(OraParam.FHasDefault);
            OraParamDesc.SetIsResult(OraParam.FIsResult);
            // A nonzero Size marks the value for truncation; Size 0 leaves it untouched.
            OraParamDesc.SetNeedTruncateString(Param.Size != 0);
        }

        /// <summary>
        /// Stores a back-reference from the parameter to its descriptor. Object-typed parameters
        /// with Length above 1 pass their whole Value straight to the descriptor; everything else
        /// goes through the base conversion.
        /// </summary>
        protected internal override void AssignParamValue(TParamDesc ParamDesc, TDAParam Param)
        {
            TOraParamDesc OraParamDesc = ParamDesc as TOraParamDesc;
            TOraParam OraParam = Param as TOraParam;
            OraParam.FParamDescRef = OraParamDesc;
            if (OraParam.IsObjectDataType() && (OraParam.Length > 1))
                OraParamDesc.SetValue(OraParam.Value);
            else
                base.AssignParamValue(ParamDesc, Param);
        }

        /// <summary>
        /// Inverse of AssignParam. After the base copy, it pulls Table, National, Length, default
        /// and result flags from the descriptor back into the parameter.
        /// </summary>
        protected internal override void AssignParamDesc(TDAParam Param, TParamDesc ParamDesc)
        {
            base.AssignParamDesc(Param, ParamDesc);
            TOraParam OraParam = Param as TOraParam;
            TOraParamDesc OraParamDesc = ParamDesc as TOraParamDesc;
            OraParam.Table = OraParamDesc.GetTable();
            OraParam.National = OraParamDesc.GetNational();
            OraParam.Length = OraParamDesc.GetLength();
            OraParam.FHasDefault = OraParamDesc.GetHasDefault();
            OraParam.FIsResult = OraParamDesc.GetIsResult();

            switch (OraParam.DataType)
            {
                case TFieldType.ftADT:
                    // The object is moved, not shared: after the parameter takes it, the
                    // descriptor's reference is cleared.
                    if (OraParamDesc.GetObject() != null)
                    {
                        OraParam.AsObject = OraParamDesc.GetObject() as TOraObject;
                        OraParamDesc.SetObject(null);
                    }

                    break;
                case TFieldType.ftOraClob:
                    // Takes the Unicode setting for the CLOB from the session options of
                    // UsedConnection, which may be the default session.
                    OraParam.AsOraClob.IsUnicode = (UsedConnection() as TOraSession).Options.UseUnicode;
                    break;

            }

            // Checked apart from the switch because the XML type is a cast constant. Like ftADT,
            // it moves ownership of the object and clears the descriptor.
            if ((OraParam.DataType == FieldTypeOraXml) && (OraParamDesc.GetObject() != null))
            {
                OraParam.AsXML = OraParamDesc.GetObject() as TOraXML;
                OraParamDesc.SetObject(null);
            }
        }

        /// <summary>
        /// The function result of a procedure call is found by the parameter name "Result"; null if
        /// there is none.
        /// </summary>
        protected internal override TDAParam FindResultParam()
        {
            var Result = Params.FindParam("Result");
            return Result;
        }

        /// <summary>
        /// Always reports that the procedure call must be rebuilt.
        /// </summary>
        protected internal override bool NeedRecreateProcCall()
        {
            var Result = true;
            return Result;
        }

        /// <summary>
        /// When a new, non-empty name differs from the current one, SQL.Text is cleared first.
        /// FLockAssembleSQL stays raised during the clear and is reset in finally, even if clearing
        /// throws.
        /// </summary>
        protected internal override void SetStoredProcName(string StoredProcName)
        {
            if (!string.IsNullOrEmpty(StoredProcName) && (FStoredProcName != StoredProcName) && !string.IsNullOrEmpty(StoredProcName))
            {
                FLockAssembleSQL = true;
                try
                {
                    SQL.Text = "";
                }
                finally
                {
                    FLockAssembleSQL = false;
                }
            }

            base.SetStoredProcName(StoredProcName);
        }

        /// <summary>
        /// Copies NonBlocking as well, but only when the target is another TOraSQL.
        /// </summary>
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            base.AssignTo(Dest);
            if (Dest is TOraSQL)
                (Dest as TOraSQL).NonBlocking = NonBlocking;
        }

        /// <summary>
        /// EOraError is caught first so that the general handler below never sees it.
        /// </summary>
        protected internal override void InternalExecute(int Iters)
        {
            try
            {
                base.InternalExecute(Iters);
            }
            catch (EOraError E)
            {
                Borland.Delphi.Units.System.LastError = E;
                // For error code 24344, the session's compilation error text for the current SQL
                // is appended to the message. Other codes are rethrown with the same code, message
                // and component.
                if (E.ErrorCode == 24344)
                    throw new EOraError(E.ErrorCode, E.Message + (UsedConnection() as TOraSession).GetCompilationError(SQL.Text), E.Component);
                else
                    throw new EOraError(E.ErrorCode, E.Message, E.Component);
            }
            catch (Exception E)
            {
                // Non-CLS exceptions arrive wrapped. LastError gets the inner object, and the bare
                // throw keeps the original exception and stack.
                var Wrapped = E as RuntimeWrappedException;
                Borland.Delphi.Units.System.LastError = Wrapped != null ? Wrapped.WrappedException : E;
                throw;
            }
        }

        [ComVisible(false), CLSCompliant(false)]
        public partial class TOraSQLFactory : TCustomDASQL.SqlClassId
        {
            /// <summary>
            /// Registers TOraSQL as the type this factory creates, with the base SQL class id as
            /// its parent.
            /// </summary>
            public TOraSQLFactory()
            {
                FInstanceTypeHandle = typeof(TOraSQL).TypeHandle;
                FClassParent = TCustomDASQL.SqlClassId.Instance;
            }

            /// <summary>
            /// Publishes the singleton and forces TOraSQL's static constructor to run, which in
            /// turn runs Units.Ora's.
            /// </summary>
            static TOraSQLFactory()
            {
                Instance = new TOraSQL.TOraSQLFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TOraSQL).TypeHandle);
            }

            public override object CreateInstance(Component Owner)
            {
                return new TOraSQL(Owner);
            }
        }

        /// <summary>
        /// Makes sure Units.Ora is initialised (for example DefSession and UseDefSession, read in
        /// UsedConnection) before any instance is used.
        /// </summary>
        static TOraSQL()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Ora).TypeHandle);
        }

        /// <summary>
        /// Macros are parsed with the Ora-specific parser rather than the base one.
        /// </summary>
        public TOraSQL(Component Owner) : base(Owner)
        {
            Macros.SetParserClass(TOraParser.OraParserFactory.Instance);
        }

        /// <summary>
        /// Has no effect when no command has been created.
        /// </summary>
        public void BreakExec()
        {
            if (FICommand != null)
                FICommand.BreakExec();
        }

        /// <summary>
        /// Reads command property 1004 as an int. Returns 0 when no command exists.
        /// </summary>
        public int ErrorOffset()
        {
            int Result;
            if (FICommand != null)
            {
                object vd;
                FICommand.GetProp(1004, out vd);
                Result = Convert.ToInt32(vd);
            }
            else
                Result = 0;
            return Result;
        }

        public TOraParam FindParam(string Value)
        {
            var Result = Params.FindParam(Value);
            return Result;
        }

        public TOraParam ParamByName(string Value)
        {
            var Result = Params.ParamByName(Value);
            return Result;
        }

        /// <summary>
        /// Builds a "name:overload" key. For example, "P" with overload 2 gives "P:2", and the
        /// default gives "P:0".
        /// </summary>
        public void CreateProcCall(string Name, [Optional, DefaultParameterValue(0)] int Overload)
        {
            InternalCreateProcCall(Name + ":" + Borland.Vcl.Units.SysUtils.IntToStr(Overload), true, false);
        }

        [Browsable(false)]
        public int RowsProcessed
        {
            get
            {
                int Result = GetRowsProcessed();
                return Result;
            }
        }

        [Browsable(false)]
        public int SQLType
        {
            get
            {
                int Result = GetSQLType();
                return Result;
            }
        }

        [Browsable(false)]
        public int ArrayLength
        {
            // Write-only: assigning it sets Length on every current parameter; there is no getter.
            set
            {
                SetArrayLength(value);
            }
        }

        [Browsable(false)]
        public string Text
        {
            get
            {
                var Result = GetText();
                return Result;
            }
            set
            {
                SetText(value);
            }
        }

        [Browsable(true)]
        public TOraSession Session
        {
            get
            {
                var Result = GetSession();
                return Result;
            }
            set
            {
                SetSession(value);
            }
        }

        public TOraParams Params
        {
            get
            {
                var Result = GetParams();
                return Result;
            }
            set
            {
                SetParams(value);
            }
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool stored_Params()
        {
            var Result = false;
            return Result;
        }

        [Browsable(true), DefaultValue(false)]
        public bool NonBlocking
        {
            get
            {
                var Result = FNonBlocking;
                return Result;
            }
            set
            {
                SetNonBlocking(value);
            }
        }

        [Browsable(true), DefaultValue(false)]
        public bool StatementCache
        {
            get
            {
                var Result = FStatementCache;
                return Result;
            }
            set
            {
                SetStatementCache(value);
            }
        }

        [Browsable(true), DefaultValue(false)]
        public bool TemporaryLobUpdate
        {
            get
            {
                var Result = FTemporaryLobUpdate;
                return Result;
            }
            set
            {
                SetTemporaryLobUpdate(value);
            }
        }

        /// <summary>
        /// The members marked `new` below restate base members with their own attributes; their
        /// values still live in the base.
        /// </summary>
        [Browsable(true), DefaultValue(true)]
        public new bool ParamCheck
        {
            get
            {
                var Result = base.ParamCheck;
                return Result;
            }
            set
            {
                base.ParamCheck = value;
            }
        }

        [Browsable(true)]
        public new TStrings SQL
        {
            get
            {
                var Result = base.SQL;
                return Result;
            }
            set
            {
                base.SQL = value;
            }
        }

        public new TMacros Macros
        {
            get
            {
                var Result = base.Macros;
                return Result;
            }
            set
            {
                base.Macros = value;
            }
        }

        public new bool stored_Macros()
        {
            var Result = base.stored_Macros();
            return Result;
        }

        [Browsable(true), DefaultValue(false)]
        public new bool AutoCommit
        {
            get
            {
                var Result = base.AutoCommit;
                return Result;
            }
            set
            {
                base.AutoCommit = value;
            }
        }

        [Browsable(true), DefaultValue(false)]
        public new bool Debug
        {
            get
            {
                var Result = base.Debug;
                return Result;
            }
            set
            {
                base.Debug = value;
            }
        }

        /// <summary>
        /// Synchronized takes a lock on this instance for the call, so handler reads and writes are
        /// serialised.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TBeforeExecuteEvent get_BeforeExecute()
        {
            var Result = base.get_BeforeExecute();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_BeforeExecute(TBeforeExecuteEvent Value)
        {
            base.set_BeforeExecute(Value);
        }

        /// <summary>
        /// The add and remove accessors are synchronized on the instance like the get/set pair and
        /// forward to the base event.
        /// </summary>
        public new event TBeforeExecuteEvent BeforeExecute
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeExecute += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeExecute -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TAfterExecuteEvent get_AfterExecute()
        {
            var Result = base.get_AfterExecute();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_AfterExecute(TAfterExecuteEvent Value)
        {
            base.set_AfterExecute(Value);
        }

        /// <summary>
        /// Forwards to the base AfterExecute event under the same instance lock as BeforeExecute.
        /// </summary>
        public new event TAfterExecuteEvent AfterExecute
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterExecute += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterExecute -= value;
            }
        }
    }
}
