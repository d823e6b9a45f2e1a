/*
 * Wraps a TIBQuery and a private TIBTransaction, both bound to the owning TmrIBConnection's
 * database, behind the TmrQuery interface. SetSQL stores text after TraiterTexteSQL processing.
 * Executer runs it, but starting and committing the transaction is left to callers, who use
 * IBTransaction as TmrIBConnection does. Close closes the query and deactivates the transaction,
 * and QueryFactory produces instances.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using mrChamp;
using mrChampBI;
using mrCommun;
using mrConnection;
using mrModele;
using mrResourceString;
using mrTable;

namespace mrIBConnection
{
	[TUnitName("mrIBConnection")]
	public partial class TmrIBQuery : mrConnection.TmrQuery
	{
		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal global::Borland.Vcl.TIBQuery FIBQuery;
		protected internal global::Borland.Vcl.TIBTransaction FIBTransaction;

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class QueryFactory : mrConnection.TmrQuery.MetaClass
		{
			public static QueryFactory fyr;
			public QueryFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(mrIBConnection.TmrIBQuery).TypeHandle;
				this.FClassParent = mrConnection.TmrQuery.MetaClass.fye;
			}
			
			static QueryFactory()
			{
				QueryFactory.fyr = new mrIBConnection.TmrIBQuery.QueryFactory();
				RuntimeHelpers.RunClassConstructor(typeof(mrIBConnection.TmrIBQuery).TypeHandle);
			}
			
			public virtual object CreateInstance(System.ComponentModel.Component aOwner, mrConnection.TmrConnection aConnection)
			{
				object Result;
				Result = new mrIBConnection.TmrIBQuery(aOwner, aConnection);
				return Result;
			}
		}
		
		/// <summary>
		/// aConnection must be a TmrIBConnection, since the cast to reach its FIBDatabase throws
		/// otherwise.
		/// </summary>
		public TmrIBQuery(Component aOwner, TmrConnection aConnection) : base(aOwner)
		{
			FIBQuery = new Borland.Vcl.TIBQuery(this);
			FIBQuery.Database = ((TmrIBConnection) aConnection).FIBDatabase;
			
			FIBTransaction = new Borland.Vcl.TIBTransaction(this);
			FIBTransaction.DefaultDatabase = ((TmrIBConnection) aConnection).FIBDatabase;
			
			FIBQuery.Transaction = FIBTransaction;
		}
		
		/// <summary>
		/// Frees the query before its transaction, then runs the base cleanup.
		/// </summary>
		public override void Liberer()
		{
			FIBQuery.Free();
			FIBTransaction.Free();
			base.Liberer();
		}
		
		[BrowsableAttribute(true)]
		public Borland.Vcl.TIBQuery IBQuery
		{get{ return FIBQuery; }}
		
		[BrowsableAttribute(true)]
		public Borland.Vcl.TIBTransaction IBTransaction
		{get{ return FIBTransaction; }}
		
		/// <summary>
		/// The text is stored after TraiterTexteSQL processing, so GetSQL returns the processed
		/// text rather than the input.
		/// </summary>
		public override void SetSQL(string aTexte)
		{
			FIBQuery.SQL.Text = TraiterTexteSQL(aTexte);
		}
		
		public override string GetSQL()
		{
			string Result;
			Result = FIBQuery.SQL.Text;
			return Result;
		}
		
		public override TDataSet DataSet()
		{
			TDataSet Result;
			Result = FIBQuery;
			return Result;
		}
		
		/// <summary>
		/// Executes without starting or committing a transaction; callers handle that through
		/// IBTransaction.
		/// </summary>
		public override void Executer()
		{
			FIBQuery.ExecSQL();
		}
		
		public override void Close()
		{
			FIBQuery.Close();
			// Deactivating the transaction ends any work still open on it after the query is
			// closed.
			FIBTransaction.Active = false;
		}
	}
}
