/*
 * Wraps a dbExpress TSQLQuery bound to a TmrSQLConnection's connection and forwards each TmrQuery
 * operation to it; SetSQL passes the text through TraiterTexteSQL before storing it.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using mrConnection;

namespace mrSQLConnection
{
    /// <summary>A query of the dbExpress driver: a dbExpress query on the connexion's connection.</summary>
    [TUnitName("mrSQLConnection")]
    public partial class TmrSQLQuery : TmrQuery
    {
        protected internal TSQLQuery FSQLQuery;

        public TmrSQLQuery(Component aOwner, TmrConnection aConnection) : base(aOwner)
        {
            FSQLQuery = new TSQLQuery(this);
            // The cast throws InvalidCastException when aConnection is any other TmrConnection
            // type.
            FSQLQuery.SQLConnection = ((TmrSQLConnection)aConnection).FSQLConnection;
        }

        public override void Liberer() { FSQLQuery.Free(); base.Liberer(); }
        public override void SetSQL(string aTexte) { FSQLQuery.SQL.Text = TraiterTexteSQL(aTexte); }
        /// <summary>
        /// Returns the text as TraiterTexteSQL left it, which may differ from what SetSQL received.
        /// </summary>
        public override string GetSQL() { return FSQLQuery.SQL.Text; }
        public override TDataSet DataSet() { return FSQLQuery; }
        public override void Executer() { FSQLQuery.ExecSQL(); }
        public override void Close() { FSQLQuery.Close(); }
    }
}
