/*
 * Class info for TOLEDBTransaction that holds the shared Instance, links to the generic
 * transaction class info and creates transactions.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Devart.Dac;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBTransaction : Devart.Dac.TCRTransaction
	{
		#region TOLEDBTransaction.TCRTransactionClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class OledbTransactionClassInfo : Devart.Dac.TCRTransaction.TransactionClass
		{
			/// <summary>
			/// Hides the base Instance field, so reads through TransactionClass return the base
			/// object rather than this one.
			/// </summary>
			public static new OledbTransactionClassInfo Instance;
			public OledbTransactionClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TOLEDBTransaction).TypeHandle;
				this.FClassParent = Devart.Dac.TCRTransaction.TransactionClass.Instance;
			}
			
			// Constructors
			static OledbTransactionClassInfo()
			{
				Devart.Sdac.TOLEDBTransaction.OledbTransactionClassInfo.Instance = new Devart.Sdac.TOLEDBTransaction.OledbTransactionClassInfo();
				// Instance is already set when TOLEDBTransaction's class constructor runs here, so
				// its static initialization can read it.
				RuntimeHelpers.RunClassConstructor((typeof(TOLEDBTransaction)).TypeHandle);
			}
			
			/// <summary>
			/// Each call returns a new transaction object; none is shared or reused.
			/// </summary>
			public override object CreateInstance()
			{
				object Result = new TOLEDBTransaction();
				return Result;
			}
		}
		
		#endregion
	}
}
