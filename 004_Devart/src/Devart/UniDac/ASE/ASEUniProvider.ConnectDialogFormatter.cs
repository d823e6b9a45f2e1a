/*
 * Declares class references for the ASE connect dialog service and the ASE SQL formatter. Each is
 * a singleton created in its static constructor and chained to its base class reference through
 * that base's _instance field. CreateInstance returns a new object of the outer type.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.UniDac.ASE
{
	[TUnitNameAttribute("Devart.UniDac.ASE.ASEUniProvider")]
	public partial class TASEConnectDialogService: TConnectDialogService
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ASEConnectDialogServiceMeta:TConnectDialogService.ConnectDialogServiceClass
		{
			/// <summary>
			/// Declared without new, so this field is separate from any Instance that the base
			/// class reference may have.
			/// </summary>
			public static ASEConnectDialogServiceMeta Instance;

			public ASEConnectDialogServiceMeta()
			{
				FInstanceTypeHandle = typeof(TASEConnectDialogService).TypeHandle; 
				FClassParent = TConnectDialogService.ConnectDialogServiceClass._instance; 
			}

			static ASEConnectDialogServiceMeta()
			{
				Instance = new TASEConnectDialogService.ASEConnectDialogServiceMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASEConnectDialogService).TypeHandle);
			}

			public override object CreateInstance()
			{
				object la;
				la = new TASEConnectDialogService();
				return la;
			}
		}

	}
	[TUnitNameAttribute("Devart.UniDac.ASE.ASEUniProvider")]
	public partial class TASEFormatter: TUniSqlFormatter
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ASEFormatterMeta:TUniSqlFormatter.UniSqlFormatterClass
		{
			public static ASEFormatterMeta Instance;

			public ASEFormatterMeta()
			{
				FInstanceTypeHandle = typeof(TASEFormatter).TypeHandle; 
				// The formatter's parent is UniSqlFormatterClass._instance, the same base that the
				// DB2 and DBF formatters in this document chain to.
				FClassParent = TUniSqlFormatter.UniSqlFormatterClass._instance; 
			}

			static ASEFormatterMeta()
			{
				Instance = new TASEFormatter.ASEFormatterMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASEFormatter).TypeHandle);
			}

			public override object CreateInstance()
			{
				object la;
				la = new TASEFormatter();
				return la;
			}
		}

	}
}
