/*
 * Class info for TExecuteThread that links to the generic thread class info and creates threads
 * for a given owning wrapper.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Devart.Dac;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TExecuteThread : TCRThread
	{
		#region TExecuteThread.TCRThreadClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class ExecuteThreadClassInfo : TCRThread.CrThreadClassInfo
		{
			public static new ExecuteThreadClassInfo Instance;
			public ExecuteThreadClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TExecuteThread).TypeHandle;
				this.FClassParent = TCRThread.CrThreadClassInfo.Instance;
			}
			
			// Constructors
			static ExecuteThreadClassInfo()
			{
				Devart.Sdac.TExecuteThread.ExecuteThreadClassInfo.Instance = new Devart.Sdac.TExecuteThread.ExecuteThreadClassInfo();
				// Instance is assigned first, so TExecuteThread's static initialization can
				// already read it.
				RuntimeHelpers.RunClassConstructor((typeof(TExecuteThread)).TypeHandle);
			}
			
			/// <summary>
			/// Each call builds a new thread object bound to Owner; the class info keeps no list of
			/// the threads it has made.
			/// </summary>
			public override object CreateInstance(TCRThreadWrapper Owner)
			{
				object Result = new TExecuteThread(Owner);
				return Result;
			}
		}
		
		#endregion
	}
}
