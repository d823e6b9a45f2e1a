/*
 * Adapts an ADO query component to the TmrQuery interface. The constructor binds a new TADOQuery
 * to the ADO connection of the given connection, and each override forwards to that query.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using mrConnection;

namespace mrADOConnection
{
    /// <summary>A query of the ADO driver: an ADO query on the connexion's ADO connection.</summary>
    [TUnitName("mrADOConnection")]
    public partial class TmrADOQuery : TmrQuery
    {
        protected internal TADOQuery FADOQuery;

        public TmrADOQuery(Component aOwner, TmrConnection aConnection) : base(aOwner)
        {
            FADOQuery = new TADOQuery(this);
            // The cast throws if aConnection is not a TmrADOConnection, and reading FADOConnection
            // throws if aConnection is null.
            FADOQuery.Connection = ((TmrADOConnection)aConnection).FADOConnection;
        }

        public override void Liberer() { FADOQuery.Free(); base.Liberer(); }
        /// <summary>
        /// GetSQL returns this processed text, so it can differ from the string given to SetSQL.
        /// </summary>
        public override void SetSQL(string aTexte) { FADOQuery.SQL.Text = TraiterTexteSQL(aTexte); }
        public override string GetSQL() { return FADOQuery.SQL.Text; }
        public override TDataSet DataSet() { return FADOQuery; }
        public override void Executer() { FADOQuery.ExecSQL(); }
        public override void Close() { FADOQuery.Close(); }

        [Browsable(true)] public TADOQuery ADOQuery { get { return FADOQuery; } }
    }
}
