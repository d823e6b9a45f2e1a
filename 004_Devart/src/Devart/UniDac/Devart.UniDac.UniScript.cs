/*
 * Wraps the shared script component for the universal connection layer. It narrows Connection,
 * Transaction and DataSet to their universal types and adds a SpecificOptions string list. The
 * processor class comes from the provider of the connection in use, and when a processor is set,
 * the same provider applies SpecificOptions to it. Commands are TUniSQL objects. The script owns
 * FSpecificOptions: the constructor creates it, setters and AssignTo copy into it, and Dispose
 * frees it.
 */
namespace Devart.UniDac
{
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Devart.Dac;
    using Devart.UniDac;
    using Devart.Dac.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Devart.UniDac.UniScript")]
    public class TUniScript : TDAScript
    {
        /// <summary>
        /// Owned list: assigning SpecificOptions copies entries into it and never replaces the list
        /// object.
        /// </summary>
        internal Borland.Vcl.TStringList FSpecificOptions;
        [Browsable(true)] [DefaultValue((short)0)] 
        public new bool AutoCommit
        {
            get
            {
                bool result = base.AutoCommit;
                return result;
            }
            set
            {
                base.AutoCommit = value;
            }
        }

        [Browsable(true)] [DefaultValue((short)(-1))] 
        public new bool ScanParams
        {
            get
            {
                bool result = base.ScanParams;
                return result;
            }
            set
            {
                base.ScanParams = value;
            }
        }

        [Browsable(true)] 
        public TUniConnection Connection
        {
            get
            {
                TUniConnection result = GetConnection();
                return result;
            }
            set
            {
                SetConnection(value);
            }
        }
        internal TUniConnection GetConnection()
        {
            // The as cast returns null when the base connection is not a TUniConnection.
            TUniConnection result = base.Connection as TUniConnection;
            return result;
        }
        internal void SetConnection(TUniConnection Value)
        {
            base.SetConnection(Value);
        }
        /// <summary>
        /// Transaction is exposed through SpecialName get_ and set_ methods rather than a C#
        /// property, with stored_Transaction reporting whether it should be stored.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName] 
        public TUniTransaction get_Transaction()
        {
            TUniTransaction result = GetTransaction();
            return result;
        }
        [System.Runtime.CompilerServices.SpecialName] 
        public void set_Transaction(TUniTransaction Value)
        {
            SetTransaction(Value);
        }
        public bool stored_Transaction()
        {
            bool result = IsTransactionStored();
            return result;
        }
        internal TUniTransaction GetTransaction()
        {
            TUniTransaction result = base.Transaction as TUniTransaction;
            return result;
        }
        internal void SetTransaction(TUniTransaction Value)
        {
            base.Transaction = Value;
        }

        [Browsable(true)] 
        public TCustomUniDataSet DataSet
        {
            get
            {
                TCustomUniDataSet result = GetDataSet();
                return result;
            }
            set
            {
                SetDataSet(value);
            }
        }
        internal TCustomUniDataSet GetDataSet()
        {
            TCustomUniDataSet result = base.DataSet as TCustomUniDataSet;
            return result;
        }
        internal void SetDataSet(TCustomUniDataSet Value)
        {
            base.DataSet = Value;
        }

        [Browsable(true)] 
        public TStrings SpecificOptions
        {
            get
            {
                TStrings result = FSpecificOptions;
                return result;
            }
            set
            {
                SetSpecificOptions(value);
            }
        }
        internal void SetSpecificOptions(TStrings Value)
        {
            // Assign copies Value's lines into the existing list, so the script keeps ownership of
            // FSpecificOptions.
            FSpecificOptions.Assign(Value);
        }
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            // Base state is copied first, and SpecificOptions is copied only when Dest is also a
            // TUniScript.
            base.AssignTo(Dest);
            if (Dest is TUniScript) {
                (Dest as TUniScript).SpecificOptions.Assign(SpecificOptions);
            }
        }

        protected internal override TDAScriptProcessor.ScriptProcessorClass GetProcessorClass()
        {
            // Without a connection there is no provider to ask, so an exception with the
            // SConnectionNotDefined message is raised.
            if (UsedConnection() == null) {
                throw new System.Exception(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"));
            }
            // UsedConnection is cast with as, so a connection that is not a TUniConnection reaches
            // GetProvider as null.
            TDAScriptProcessor.ScriptProcessorClass result = TUniUtils.GetProvider(TUniUtils.UniUtilsClassInfo.Instance, (UsedConnection() as TUniConnection)).GetScriptProcessorClass();
            return result;
        }

        protected internal override void SetProcessor(TDAScriptProcessor Value)
        {
            base.SetProcessor(Value);
            // Applies SpecificOptions to the new processor through the provider; this is skipped
            // when the processor was cleared to null.
            if (FProcessor != null) {
                TUniUtils.GetProvider(TUniUtils.UniUtilsClassInfo.Instance, (UsedConnection() as TUniConnection)).SetObjectProps(FProcessor, FSpecificOptions, true);
            }
        }

        protected internal override TCustomDASQL CreateCommand()
        {
            // The command is created with a null owner.
            TCustomDASQL result = new TUniSQL(null);
            return result;
        }

    static TUniScript()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniScript).TypeHandle);
    }

    public TUniScript(System.ComponentModel.Component Owner) : 
            base(Owner)
        {
              // Created in the constructor, so SpecificOptions is not null from construction until
              // Dispose.
              FSpecificOptions = new Borland.Vcl.TStringList();
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
              // Frees the options list before base disposal, and the Disposed_ guard keeps a
              // second call from freeing it again.
              FSpecificOptions.Free();
              base.Dispose();
              Disposed_ = true;
            }
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public new class bhl : Borland.Delphi.DelphiClassRef
        {
            /// <summary>
            /// The shared instance, set by the static constructor.
            /// </summary>
            public static bhl fji;

            public bhl()
                : base()
            {
                FInstanceTypeHandle = typeof(Devart.UniDac.TUniScript).TypeHandle;
            }

            static bhl()
            {
                fji = new Devart.UniDac.TUniScript.bhl();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.TUniScript).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component Owner)
            {
                object result;

                result = new Devart.UniDac.TUniScript(Owner);
                return result;
            }
        }
    }
}
