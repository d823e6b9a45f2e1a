/*
 * Gives TDASQLGenerator a DelphiClassRef factory with no parent link, whose CreateInstance builds
 * a generator for a given dataset service.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDASQLGenerator : IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class SQLGeneratorFactory : Borland.Delphi.DelphiClassRef
		{ 
			public SQLGeneratorFactory() 
			{
				FInstanceTypeHandle = typeof(TDASQLGenerator).TypeHandle;
			}

			static SQLGeneratorFactory()
			{
				// Created before the generator's static constructor is forced.
				Prototype = new Devart.Dac.TDASQLGenerator.SQLGeneratorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDASQLGenerator).TypeHandle);
			}
			
			/// <summary>
			/// Requires the TDADataSetService owner, which is forwarded unchanged; there is no
			/// parameterless overload.
			/// </summary>
			public virtual object CreateInstance(TDADataSetService AOwner)
			{
				object Result = new TDASQLGenerator(AOwner);
				return Result;
			}
		}
	}
}
