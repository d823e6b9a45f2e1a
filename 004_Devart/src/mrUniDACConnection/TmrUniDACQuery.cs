/*
 * Wraps a UniDAC query behind the base query interface, so callers set SQL text, execute, close
 * and read results through a generic dataset. The constructor builds one query on the given UniDAC
 * connection and sets it up for forward-only, batched fetching. Every other method hands off to
 * that query, which this object owns until Liberer frees it. A nested metaclass lets the base
 * layer create instances through its shared object.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using Devart.UniDac;

namespace mrUniDACConnection
{
    [TUnitName("mrUniDACConnection")]
    public partial class TmrUniDACQuery : mrConnection.TmrQuery
    {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal global::Devart.UniDac.TUniQuery FUniDACQuery;

        public TmrUniDACQuery(Component aOwner, mrConnection.TmrConnection aConnection)
            : base(aOwner)
        {
            FUniDACQuery = new TUniQuery(this);

            // The connection must be a TmrUniDACConnection, because any other type makes the
            // as-cast yield null and this line throw.
            FUniDACQuery.Connection = (aConnection as TmrUniDACConnection).FUniDACConnection;
            // Rows are not all fetched when the query opens, UniDirectional makes the cursor move
            // only forward, and FetchRows from the connection sets the batch size.
            FUniDACQuery.SpecificOptions["FetchAll"] = "False";
            FUniDACQuery.Options.FlatBuffers = true;
            FUniDACQuery.UniDirectional = true;
            FUniDACQuery.FetchRows = (aConnection as TmrUniDACConnection).FFetchRows;
        }

        public override void Liberer()
        {
            // Frees the wrapped query before the base teardown runs.
            FUniDACQuery.Free();

            base.Liberer();
        }

        public override void SetSQL(String aTexte)
        {
            // The text goes through the base TraiterTexteSQL before it is stored, so GetSQL
            // returns the processed text, not what the caller passed.
            FUniDACQuery.SQL.Text = TraiterTexteSQL(aTexte);
        }

        public override String GetSQL()
        {
            String Result = FUniDACQuery.SQL.Text;

            return Result;
        }

        public override Borland.Vcl.TDataSet DataSet()
        {
            TDataSet Result = FUniDACQuery;

            return Result;
        }

        public override void Executer()
        {
            FUniDACQuery.ExecSQL();
        }

        public override void Close()
        {
            FUniDACQuery.Close();
        }

        [Browsable(true)]
        public TUniQuery UniDACQuery
        {
            get
            {
                TUniQuery Result = FUniDACQuery;

                return Result;
            }
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class QueryMetaClass : mrConnection.TmrQuery.MetaClass
        {
            public static QueryMetaClass Shared;
            public QueryMetaClass()
            {
                FInstanceTypeHandle = typeof(TmrUniDACQuery).TypeHandle;
                FClassParent = mrConnection.TmrQuery.MetaClass.fye;
            }

            static QueryMetaClass()
            {
                // Runs once for the type, so Shared is set before any use of it.
                Shared = new QueryMetaClass();
            }

            public virtual object CreateInstance(Component aOwner, mrConnection.TmrConnection aConnection)
            {
                object Result;
                Result = new TmrUniDACQuery((Component)aOwner, (mrConnection.TmrConnection)aConnection);
                return Result;
            }
        }
    }
}
