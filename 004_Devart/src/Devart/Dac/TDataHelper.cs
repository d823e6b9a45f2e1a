/*
 * Provides the factory for TDataHelper, which builds a helper around a supplied TData object.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.CRAccess")]
	public partial class TDataHelper : IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class DataHelperFactory : Borland.Delphi.DelphiClassRef
		{ 
			public DataHelperFactory() 
			{
				FInstanceTypeHandle = typeof(TDataHelper).TypeHandle;
			}

			static DataHelperFactory()
			{
				Prototype = new Devart.Dac.TDataHelper.DataHelperFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDataHelper).TypeHandle);
			}
			
			/// <summary>
			/// The TData argument goes straight to the constructor; each call yields a new helper,
			/// even for the same data.
			/// </summary>
			public virtual object CreateInstance(TData Data)
			{
				object Result = new TDataHelper(Data);
				return Result;
			}
		}
	}
}
