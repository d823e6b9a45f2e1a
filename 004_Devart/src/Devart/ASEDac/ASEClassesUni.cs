/*
 * Declares the class-reference objects for the ASE connection, command, parameter description,
 * transaction, record set, loader and metadata types. Each nested Meta class keeps one shared
 * Instance built in its static constructor. It records the type it creates and points FClassParent
 * at the matching ODBC factory, so lookups that climb the parent chain reach the ODBC behaviour.
 * CreateInstance returns a fresh object of the outer type. The command and loader metas also hand
 * out the ASE SQL info, parser, map rules and record set classes, which ties these types together.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.ODBCDac;

namespace Devart.ASEDac
{
	[TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASEConnection: TODBCConnection
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ASEConnectionMeta:TODBCConnection.ODBCConnectionFactory
		{
			/// <summary>
			/// Hides the inherited Instance field, so code that names ASEConnectionMeta.Instance
			/// gets this ASE singleton rather than the ODBC one.
			/// </summary>
			public static new ASEConnectionMeta Instance;
			/// <summary>
			/// FInstanceTypeHandle identifies the type that CreateInstance builds, and FClassParent
			/// links this class reference to the ODBC connection factory as its parent.
			/// </summary>
			public ASEConnectionMeta()
			{
				FInstanceTypeHandle = typeof(TASEConnection).TypeHandle; 
				FClassParent = TODBCConnection.ODBCConnectionFactory.Instance; 
			}

			/// <summary>
			/// Instance is set before RunClassConstructor forces TASEConnection's static
			/// constructor, so that constructor already sees the singleton. The call does not rerun
			/// the constructor if the type is already initialized.
			/// </summary>
			static ASEConnectionMeta()
			{
				Instance = new TASEConnection.ASEConnectionMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASEConnection).TypeHandle);
			}

			public override object CreateInstance()
			{
				object la;
				la = new TASEConnection();
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASECommand: TODBCCommand
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ASECommandMeta:TODBCCommand.ODBCCommandFactory
		{
			public static new ASECommandMeta Instance;
			public ASECommandMeta()
			{
				FInstanceTypeHandle = typeof(TASECommand).TypeHandle; 
				FClassParent = TODBCCommand.ODBCCommandFactory.Instance; 
			}

			static ASECommandMeta()
			{
				Instance = new TASECommand.ASECommandMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASECommand).TypeHandle);
			}

			/// <summary>
			/// Commands built through this factory read their SQL dialect information from the ASE
			/// SQL info class instead of the ODBC one.
			/// </summary>
			public override TSQLInfo.SQLInfoFactory GetSQLInfoClass()
			{
				TSQLInfo.SQLInfoFactory la;
				la = TASESQLInfo.ASESQLInfoClass.SharedInstance;
				return la;
			}

			/// <summary>
			/// Returns the same ASE parser class reference that TASEScriptProcessor.GetParserClass
			/// returns, so commands and scripts parse SQL with one parser class.
			/// </summary>
			public override TSQLParser.SqlParserClass GetParserClass()
			{
				TSQLParser.SqlParserClass la;
				la = TASEParser.ASEParserMeta.Instance;
				return la;
			}

			/// <summary>
			/// Supplies the shared class reference of TASEMapRules as the command's map rules
			/// class.
			/// </summary>
			public override TCRMapRules.MapRulesClass GetMapRulesClass()
			{
				TCRMapRules.MapRulesClass la;
				la = TASEMapRules.ASEMapRulesClass.SharedInstance;
				return la;
			}

			public override object CreateInstance()
			{
				object la;
				la = new TASECommand();
				return la;
			}
		}

	}
	[TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASEParamDesc: TODBCParamDesc
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ASEParamDescMeta:TODBCParamDesc.ODBCParamDescFactory
		{
			public static new ASEParamDescMeta Instance;
			public ASEParamDescMeta()
			{
				FInstanceTypeHandle = typeof(TASEParamDesc).TypeHandle; 
				FClassParent = TODBCParamDesc.ODBCParamDescFactory.Instance; 
			}

			static ASEParamDescMeta()
			{
				Instance = new TASEParamDesc.ASEParamDescMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASEParamDesc).TypeHandle);
			}

			public override object CreateInstance()
			{
				object la;
				la = new TASEParamDesc();
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASETransaction: TODBCTransaction
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ASETransactionMeta:TODBCTransaction.ODBCTransactionFactory
		{
			public static new ASETransactionMeta Instance;
			public ASETransactionMeta()
			{
				FInstanceTypeHandle = typeof(TASETransaction).TypeHandle; 
				FClassParent = TODBCTransaction.ODBCTransactionFactory.Instance; 
			}

			static ASETransactionMeta()
			{
				Instance = new TASETransaction.ASETransactionMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASETransaction).TypeHandle);
			}

			public override object CreateInstance()
			{
				object la;
				la = new TASETransaction();
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASERecordSet: TODBCRecordSet
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ASERecordSetMeta:TODBCRecordSet.ODBCRecordSetClass
		{
			public static new ASERecordSetMeta Instance;
			public ASERecordSetMeta()
			{
				FInstanceTypeHandle = typeof(TASERecordSet).TypeHandle; 
				// This parent link uses SharedInstance of the ODBC record set class, whereas the
				// other metas in this file use an Instance field.
				FClassParent = TODBCRecordSet.ODBCRecordSetClass.SharedInstance; 
			}

			static ASERecordSetMeta()
			{
				Instance = new TASERecordSet.ASERecordSetMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASERecordSet).TypeHandle);
			}

			public override object CreateInstance()
			{
				object la;
				la = new TASERecordSet();
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASELoader: TODBCLoader
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ASELoaderMeta:TODBCLoader.ODBCLoaderFactory
		{
			public static new ASELoaderMeta Instance;
			public ASELoaderMeta()
			{
				FInstanceTypeHandle = typeof(TASELoader).TypeHandle; 
				FClassParent = TODBCLoader.ODBCLoaderFactory.Instance; 
			}

			static ASELoaderMeta()
			{
				Instance = new TASELoader.ASELoaderMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASELoader).TypeHandle);
			}

			/// <summary>
			/// Makes the loader build TASERecordSet objects through ASERecordSetMeta.Instance
			/// instead of through the ODBC record set class.
			/// </summary>
			protected internal override TCRRecordSet.RecordSetClass GetRecordSetClass()
			{
				TCRRecordSet.RecordSetClass la;
				la = TASERecordSet.ASERecordSetMeta.Instance;
				return la;
			}

			public override object CreateInstance()
			{
				object la;
				la = new TASELoader();
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASEMetaData: TODBCMetaData
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ASEMetaDataMeta:TODBCMetaData.ODBCMetaDataFactory
		{
			public static new ASEMetaDataMeta Instance;
			public ASEMetaDataMeta()
			{
				FInstanceTypeHandle = typeof(TASEMetaData).TypeHandle; 
				FClassParent = TODBCMetaData.ODBCMetaDataFactory.Instance; 
			}

			static ASEMetaDataMeta()
			{
				Instance = new TASEMetaData.ASEMetaDataMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASEMetaData).TypeHandle);
			}

			public override object CreateInstance()
			{
				object la;
				la = new TASEMetaData();
				return la;
			}
		}
	}
}
