/*
 * Turns an ADO dataset into a stored-procedure component. The constructor sets the command to run
 * a stored procedure and exposes its command text under the name "ProcedureName", which the
 * ProcedureName property then reads and writes. ExecProc sets up master fields and then executes
 * the command. The other properties pass straight through to the base class and only add designer
 * visibility and defaults. The static constructor runs the ADODB unit's initialization before the
 * class is used, and a nested factory builds instances from an owner.
 */
using Borland.Vcl.Units;
using Borland.Vcl;

namespace Borland.Vcl
{
    [global::Borland.Delphi.TUnitNameAttribute("Borland.Vcl.ADODB")]
    public class TADOStoredProc : TCustomADODataSet
    {
        /*constructor TADOStoredProc.Create(AOwner: TComponent);*/
        public TADOStoredProc(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // Marks the command as a stored-procedure call, so its command text is treated as a
            // procedure name rather than a SQL statement.
            Command.CommandType = TCommandType.cmdStoredProc;
            // The alias matches the ProcedureName property below, which stores its value in this
            // same command text.
            Command.CommandTextAlias = "ProcedureName";
        }
        /*procedure TADOStoredProc.ExecProc;*/
        public void ExecProc()
        {
            // Runs before Command.Execute, so whatever InitializeMasterFields sets up on this
            // dataset is already in place when the procedure executes.
            Borland.Vcl.Units.ADODB.InitializeMasterFields(this);
            Command.Execute();
        }
        /*property TADOStoredProc.CommandTimeout: Integer read GetCommandTimeout write SetCommandTimeout default 30;*/
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(30)]
        public new int CommandTimeout
        {
            // A pure pass-through to the base property; redeclaring it only makes it browsable
            // with a designer default of 30.
            get
            {
                int result = base.CommandTimeout;
                return result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.CommandTimeout = value;
            }
        }
        /*property TADOStoredProc.DataSource: TDataSource read GetDataSource write SetDataSource;*/
        [System.ComponentModel.BrowsableAttribute(true)]
        public new TDataSource DataSource
        {
            // A pass-through that exists only to make DataSource browsable on this component.
            get
            {
                TDataSource result = base.DataSource;
                return result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.DataSource = value;
            }
        }
        /*property TADOStoredProc.EnableBCD: WordBool read GetEnableBCD write SetEnableBCD default True;*/
        [System.ComponentModel.DefaultValueAttribute((short)(-1))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public new bool EnableBCD
        {
            // The default is written as the short -1, the WordBool form of True, which matches the
            // declared default True.
            get
            {
                bool result = base.EnableBCD;
                return result;
            }
            set
            {
                base.EnableBCD = value;
            }
        }
        /*property TADOStoredProc.ProcedureName: WideString read GetCommandText write SetCommandText;*/
        [System.ComponentModel.BrowsableAttribute(true)]
        public System.String ProcedureName
        {
            get
            {
                // Reads the command text, which the constructor aliased as "ProcedureName".
                System.String result = GetCommandText();
                return result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                SetCommandText(value);
            }
        }
        /*property TADOStoredProc.Parameters: TParameters read GetParameters write SetParameters stored False;*/
        [System.ComponentModel.BrowsableAttribute(true)]
        public new TParameters Parameters
        {
            // A pass-through; the declaration marks Parameters as not stored, so the designer does
            // not stream it.
            get
            {
                TParameters result = base.Parameters;
                return result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.Parameters = value;
            }
        }
        /*property TADOStoredProc.Prepared: WordBool read GetPrepared write SetPrepared default False;*/
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public new bool Prepared
        {
            // A pass-through with a designer default of short 0, which is False.
            get
            {
                bool result = base.Prepared;
                return result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.Prepared = value;
            }
        }
        static TADOStoredProc()
        {
            // Forces the ADODB unit's class constructor to run before this type's statics or
            // instances are used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ADODB).TypeHandle);
        }
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public new class StoredProcFactory : TCustomADODataSet.bxh
        {
            /// <summary>
            /// Records which type this factory builds and which factory is its parent.
            /// </summary>
            public StoredProcFactory()
            {
                FInstanceTypeHandle = typeof(TADOStoredProc).TypeHandle;
                FClassParent = global::Borland.Vcl.TCustomADODataSet.bxh.fzb;
            }
            static StoredProcFactory()
            {
                // Keeps a single factory instance in ggo, then makes sure TADOStoredProc's own
                // static initialization has run.
                ggo = new TADOStoredProc.StoredProcFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADOStoredProc).TypeHandle);
            }
            public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
            {
                // Builds the component with its owner through the public constructor.
                System.Object result = new TADOStoredProc(AOwner);
                return result;
            }
        }
    }
}
