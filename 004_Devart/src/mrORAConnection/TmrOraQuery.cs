/*
 * Wraps a Devart ODAC TOraQuery bound to a TmrOraConnection's session and exposes SQL text,
 * execution, closing and dataset access through the TmrQuery base. A nested factory links to the
 * base query factory and creates instances.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Odac;
using mrConnection;

namespace mrORAConnection
{
	[TUnitName("mrORAConnection")]
	public class TmrOraQuery : TmrQuery
	{
		internal TOraQuery FOraQuery;

		static TmrOraQuery()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrORAConnection.Units.mrORAConnection).TypeHandle);
		}

		/// <summary>
		/// aConnection must be a TmrOraConnection, or the cast throws. The query is forward-only,
		/// fetches on demand with a one-row prefetch and does not cache LOBs.
		/// </summary>
		public TmrOraQuery(Component aOwner, TmrConnection aConnection)
			: base(aOwner)
		{
			this.FOraQuery = new TOraQuery(this);
			this.FOraQuery.Connection = ((TmrOraConnection)aConnection).FOraConnection;
			this.FOraQuery.FetchAll = false;
			this.FOraQuery.UniDirectional = true;
			this.FOraQuery.Options.PrefetchRows = 1;
			this.FOraQuery.Options.FlatBuffers = true;
			this.FOraQuery.Options.CacheLobs = false;
		}

		public override void Liberer()
		{
			this.FOraQuery.Free();
			base.Liberer();
		}

		/// <summary>
		/// Text passes through TraiterTexteSQL before it is stored, so GetSQL returns the processed
		/// text and not the argument.
		/// </summary>
		public override void SetSQL(string aTexte)
		{
			this.FOraQuery.SQL.Text = this.TraiterTexteSQL(aTexte);
		}

		public override string GetSQL()
		{
			return this.FOraQuery.SQL.Text;
		}

		public override TDataSet DataSet()
		{
			return this.FOraQuery;
		}

		public override void Executer()
		{
			this.FOraQuery.ExecSQL();
		}

		public override void Close()
		{
			this.FOraQuery.Close();
		}

		[Browsable(true)]
		public TOraQuery OraQuery
		{
			get
			{
				return this.FOraQuery;
			}
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class QueryFactory : TmrQuery.MetaClass
		{
			internal static QueryFactory Instance;

			public QueryFactory()
			{
				this.FInstanceTypeHandle = typeof(TmrOraQuery).TypeHandle;
				this.FClassParent = TmrQuery.MetaClass.Instance;
			}

			static QueryFactory()
			{
				Instance = new TmrOraQuery.QueryFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TmrOraQuery).TypeHandle);
			}

			public virtual object CreateInstance(Component aOwner, TmrConnection aConnection)
			{
				return new TmrOraQuery(aOwner, aConnection);
			}
		}
	}
}
