/*
 * Declares class-reference objects for the dBase connection, command, record set and loader. Each
 * is a singleton built in its static constructor that names the type it creates and chains to the
 * matching ODBC factory as its parent. The command meta hands out the DBF SQL info and map rules
 * classes, and the loader meta hands out the DBF record set class. Objects created through these
 * references therefore work with their DBF counterparts rather than the ODBC ones.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.ODBCDac;

namespace Devart.DBFDac
{
	[TUnitNameAttribute("Devart.DBFDac.DBFClassesUni")]
	public partial class TDBFConnection: TODBCConnection
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class DBFConnectionMeta:TODBCConnection.ODBCConnectionFactory
		{
			/// <summary>
			/// Hides the inherited Instance field, so DBFConnectionMeta.Instance yields this DBF
			/// singleton rather than the ODBC one.
			/// </summary>
			public static new DBFConnectionMeta Instance;
			public DBFConnectionMeta()
			{
				FInstanceTypeHandle = typeof(TDBFConnection).TypeHandle; 
				FClassParent = TODBCConnection.ODBCConnectionFactory.Instance; 
			}

			static DBFConnectionMeta()
			{
				Instance = new TDBFConnection.DBFConnectionMeta();
				// Instance is already set when RunClassConstructor forces TDBFConnection's static
				// constructor, so that constructor can read it.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBFConnection).TypeHandle);
			}

			public override object CreateInstance()
			{
				object la;
				la = new TDBFConnection();
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.DBFDac.DBFClassesUni")]
	public partial class TDBFCommand: TODBCCommand
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class DBFCommandMeta:TODBCCommand.ODBCCommandFactory
		{
			public static new DBFCommandMeta Instance;
			public DBFCommandMeta()
			{
				FInstanceTypeHandle = typeof(TDBFCommand).TypeHandle; 
				FClassParent = TODBCCommand.ODBCCommandFactory.Instance; 
			}

			static DBFCommandMeta()
			{
				Instance = new TDBFCommand.DBFCommandMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBFCommand).TypeHandle);
			}

			/// <summary>
			/// Reads Instance2 of the DBF SQL info class, not an Instance field.
			/// </summary>
			public override TSQLInfo.SQLInfoFactory GetSQLInfoClass()
			{
				TSQLInfo.SQLInfoFactory la;
				la = TDBFSQLInfo.DBFSQLInfoClass.Instance2;
				return la;
			}

			/// <summary>
			/// The map rules class likewise comes from Instance2 of the DBF map rules class.
			/// </summary>
			public override TCRMapRules.MapRulesClass GetMapRulesClass()
			{
				TCRMapRules.MapRulesClass la;
				la = TDBFMapRules.DBFMapRulesClass.Instance2;
				return la;
			}

			public override object CreateInstance()
			{
				object la;
				la = new TDBFCommand();
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.DBFDac.DBFClassesUni")]
	public partial class TDBFRecordSet: TODBCRecordSet
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DBFRecordSetMeta:TODBCRecordSet.ODBCRecordSetClass
		{
			public static new DBFRecordSetMeta Instance;
			public DBFRecordSetMeta()
			{
				FInstanceTypeHandle = typeof(TDBFRecordSet).TypeHandle; 
				// Unlike the other metas in this file, the record set meta chains to the ODBC
				// record set class's SharedInstance.
				FClassParent = TODBCRecordSet.ODBCRecordSetClass.SharedInstance; 
			}

			static DBFRecordSetMeta()
			{
				Instance = new TDBFRecordSet.DBFRecordSetMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBFRecordSet).TypeHandle);
			}

			public override object CreateInstance()
			{
				object la;
				la = new TDBFRecordSet();
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.DBFDac.DBFClassesUni")]
	public partial class TDBFLoader: TODBCLoader
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DBFLoaderMeta:TODBCLoader.ODBCLoaderFactory
		{
			public static new DBFLoaderMeta Instance;
			public DBFLoaderMeta()
			{
				FInstanceTypeHandle = typeof(TDBFLoader).TypeHandle; 
				FClassParent = TODBCLoader.ODBCLoaderFactory.Instance; 
			}

			static DBFLoaderMeta()
			{
				Instance = new TDBFLoader.DBFLoaderMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBFLoader).TypeHandle);
			}

			/// <summary>
			/// The loader builds its record sets through DBFRecordSetMeta.Instance.
			/// </summary>
			protected internal override TCRRecordSet.RecordSetClass GetRecordSetClass()
			{
				TCRRecordSet.RecordSetClass la;
				la = TDBFRecordSet.DBFRecordSetMeta.Instance;
				return la;
			}

			public override object CreateInstance()
			{
				object la;
				la = new TDBFLoader();
				return la;
			}
		}
	}
}
