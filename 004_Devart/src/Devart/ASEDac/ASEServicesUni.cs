/*
 * Supplies the ASE data set services: class references for the server enumerator, data set
 * service, script processor and data set updater, plus the ASE behaviour of those types. The data
 * set service creates its updater and finds the identity field among the record set's fields. It
 * also moves metadata queries to the service connection while a transaction is open. The updater
 * reads new identity values with SELECT @@IDENTITY. The script processor remembers the previous
 * lexem code between CheckLexem calls, reset by each ExecuteNext, to decide the statement type.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.ODBCDac;

namespace Devart.ASEDac
{
	[TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
	public partial class TASEServerEnumerator: TCRServerEnumerator
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ASEServerEnumeratorMeta:TCRServerEnumerator.ServerEnumeratorFactory
		{
			/// <summary>
			/// Declared without new, unlike the other metas here, and its parent is
			/// ServerEnumeratorFactory.Prototype rather than an Instance field.
			/// </summary>
			public static ASEServerEnumeratorMeta Instance;

			public ASEServerEnumeratorMeta()
			{
				FInstanceTypeHandle = typeof(TASEServerEnumerator).TypeHandle; 
				FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.Prototype; 
			}

			static ASEServerEnumeratorMeta()
			{
				Instance = new TASEServerEnumerator.ASEServerEnumeratorMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASEServerEnumerator).TypeHandle);
			}

			public override object CreateInstance()
			{
				object la;
				la = new TASEServerEnumerator();
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
	public partial class TCustomASEDataSetService: TCustomODBCDataSetService
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class CustomASEDataSetServiceMeta:TCustomODBCDataSetService.ODBCDataSetServiceFactory
		{
			public static new CustomASEDataSetServiceMeta Instance;
			public CustomASEDataSetServiceMeta()
			{
				FInstanceTypeHandle = typeof(TCustomASEDataSetService).TypeHandle; 
				FClassParent = TCustomODBCDataSetService.ODBCDataSetServiceFactory.Instance; 
			}

			static CustomASEDataSetServiceMeta()
			{
				Instance = new TCustomASEDataSetService.CustomASEDataSetServiceMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomASEDataSetService).TypeHandle);
			}

			public override object CreateInstance(TMemDataSet AOwner)
			{
				object la;
				la = new TCustomASEDataSetService(AOwner);
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
	public partial class TASEScriptProcessor: TODBCScriptProcessor
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ASEScriptProcessorMeta:TODBCScriptProcessor.ODBCScriptProcessorFactory
		{
			public static new ASEScriptProcessorMeta Instance;
			public ASEScriptProcessorMeta()
			{
				FInstanceTypeHandle = typeof(TASEScriptProcessor).TypeHandle; 
				FClassParent = TODBCScriptProcessor.ODBCScriptProcessorFactory.Instance; 
			}

			static ASEScriptProcessorMeta()
			{
				Instance = new TASEScriptProcessor.ASEScriptProcessorMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASEScriptProcessor).TypeHandle);
			}

			public override object CreateInstance(TDAScript Owner)
			{
				object la;
				la = new TASEScriptProcessor(Owner);
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
	public partial class TCustomASEDataSetUpdater: TCustomODBCDataSetUpdater
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class CustomASEDataSetUpdaterMeta:TCustomODBCDataSetUpdater.ODBCDataSetUpdaterFactory
		{
			public static new CustomASEDataSetUpdaterMeta Instance;
			public CustomASEDataSetUpdaterMeta()
			{
				FInstanceTypeHandle = typeof(TCustomASEDataSetUpdater).TypeHandle; 
				FClassParent = TCustomODBCDataSetUpdater.ODBCDataSetUpdaterFactory.Instance; 
			}

			static CustomASEDataSetUpdaterMeta()
			{
				Instance = new TCustomASEDataSetUpdater.CustomASEDataSetUpdaterMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomASEDataSetUpdater).TypeHandle);
			}

			public override object CreateInstance(TDataSetService AOwner)
			{
				object la;
				la = new TCustomASEDataSetUpdater(AOwner);
				return la;
			}
		}
	}
}

namespace Devart.ASEDac {
    using Borland.Delphi;
    using Borland.Vcl;
    using Devart.Dac;
    using Devart.ODBCDac;
    using System;
    using System.Data;
    using System.Runtime.InteropServices;
    using System.Text;
    using DAConsts = Devart.Dac.Units.DAConsts;
    using CRFunctions = Devart.Dac.Units.CRFunctions;
    using SysUtils = Borland.Vcl.Units.SysUtils;

	[Borland.Delphi.TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
	public partial class TCustomASEDataSetService : TCustomODBCDataSetService
	{
		protected internal override void CreateDataSetUpdater()
		{
			// Pairs this service with a TCustomASEDataSetUpdater that is given this service as its
			// owner.
			this.SetDataSetUpdater(new TCustomASEDataSetUpdater(this));
		}

		protected internal override bool KeysFromSpecialColumns()
		{
			bool Result = default(bool);
			Result = true;
			return Result;
		}

		protected internal override TCRFieldDesc DetectIdentityField()
		{
			TCRFieldDesc Result = default(TCRFieldDesc);
			TCRFieldDesc LField = default(TCRFieldDesc);
			int i = default(int);
			int LLast = default(int);
			TCRRecordSet LRecordSet = this.GetIRecordSet();
			int TempBounds = 0;
			// Scans the fields from index 0 upwards and returns the first auto-increment field
			// whose TableInfo equals UpdatingTableInfo. With no fields, LLast is -1 and the loop
			// body never runs. Example: for fields id (auto-increment, another table) and row_id
			// (auto-increment, the updating table), the method returns row_id.
			LLast = LRecordSet.FieldCount - 1;
			for (i = TempBounds; i <= LLast; i += 1)
			{
				LField = LRecordSet.Fields[i] as TCRFieldDesc;
				// Object.Equals treats two null references as equal, so a field with no TableInfo
				// matches when UpdatingTableInfo is also null.
				if (LField.IsAutoIncrement && System.Object.Equals(LField.TableInfo, this.UpdatingTableInfo))
				{
					Result = LField;
					return Result;
				}
			}
			// Null tells the caller that no auto-increment field of the updating table is among
			// the record set's fields.
			Result = null;
			return Result;
		}

		protected internal override bool IdentityFieldIsData()
		{
			bool Result = default(bool);
			Result = true;
			return Result;
		}

		protected internal override TCRRecordSet GetMetaDataRecordSet()
		{
			TCRRecordSet Result = default(TCRRecordSet);
			Result = base.GetMetaDataRecordSet();
			// Each link is checked for null before the next call, so a service with no command or
			// no transaction keeps the base record set unchanged.
			if (this.GetICommand() != null && this.GetICommand().GetTransaction() != null && this.GetICommand().GetTransaction().GetInTransaction())
			{
				// While a transaction is open, the metadata record set is switched to the ASE
				// connection's service connection, so its queries go there rather than through the
				// transaction's connection.
				Result.SetConnection((this.GetIConnection() as TASEConnection).GetServiceConnection());
			}
			return Result;
		}

		public TCustomASEDataSetService(TMemDataSet AOwner) : base(AOwner)
		{
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
	public partial class TCustomASEDataSetUpdater : TCustomODBCDataSetUpdater
	{
		protected internal override bool GetIdentityFieldValue([Borland.Vcl.Variant] out object Value)
		{
			bool Result = default(bool);
			// @@IDENTITY yields the last identity value generated on the session. The method
			// reports true whenever SelectDbValue returns.
			Value = this.SelectDbValue("Get identity value", "SELECT @@IDENTITY");
			Result = true;
			return Result;
		}

		public TCustomASEDataSetUpdater(TDataSetService AOwner) : base(AOwner)
		{
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
	public partial class TASEScriptProcessor : TODBCScriptProcessor
	{
		/// <summary>
		/// Holds the code of the lexem before the current one in CheckLexem; 0 means no lexem has
		/// been seen yet in this statement.
		/// </summary>
		internal int FPrevLexem;

		protected internal override bool ExecuteNext()
		{
			bool Result = default(bool);
			// Clearing the previous code first keeps the last lexem of one statement from
			// affecting the type of the next.
			this.FPrevLexem = 0;
			Result = base.ExecuteNext();
			return Result;
		}

		protected internal override TSQLParser.SqlParserClass GetParserClass()
		{
			TSQLParser.SqlParserClass Result = default(TSQLParser.SqlParserClass);
			Result = TASEParser.ASEParserMeta.Instance;
			return Result;
		}

		protected internal override void CheckLexem(int Code, ref int StatementType, ref bool Omit)
		{
			// When code 103 is followed by any code except 141, the statement type becomes 32768.
			// For example, the sequence 103, 50 sets it, while 103, 141 leaves it as it was. Omit
			// is never changed here.
			if (this.FPrevLexem == 103 && Code != 141)
			{
				StatementType = 32768;
			}
			// The code is stored after the check, so each call compares against the code from the
			// call before.
			this.FPrevLexem = Code;
		}

		protected internal override bool GetReady(int Code)
		{
			bool Result = default(bool);
			// Only lexem code 1000 marks the statement as ready; every other code returns false.
			Result = Code == 1000;
			return Result;
		}

		public TASEScriptProcessor(TDAScript Owner) : base(Owner)
		{
		}
	}

}
