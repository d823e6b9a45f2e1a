/*
 * Provides DelphiClassRef factories for TDBAccessUtils and the abstract TCRMetaData. Each instance
 * constructor records the target type handle, and each static constructor creates one factory
 * object and then forces the target class's static constructor to run.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDBAccessUtils
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class DBAccessUtilsFactory : Borland.Delphi.DelphiClassRef
		{ 
			public DBAccessUtilsFactory() 
			{
				FInstanceTypeHandle = typeof(TDBAccessUtils).TypeHandle;
			}

			static DBAccessUtilsFactory()
			{
				// The new factory is stored in Ibc rather than Prototype, so code that reads this
				// factory's singleton must use that member.
				Ibc = new Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDBAccessUtils).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				object Result = new TDBAccessUtils();
				return Result;
			}
		}
	}
	
	[TUnitName("Devart.Dac.CRAccess")]
	public abstract partial class TCRMetaData : IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class MetaDataFactory : Borland.Delphi.DelphiClassRef
		{ 
			public MetaDataFactory() 
			{
				FInstanceTypeHandle = typeof(TCRMetaData).TypeHandle;
			}

			static MetaDataFactory()
			{
				// Stored before TCRMetaData's static constructor is forced to run.
				Prototype = new Devart.Dac.TCRMetaData.MetaDataFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRMetaData).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				object Result = Activator.CreateInstance(typeof(TCRMetaData), true);
				return Result;
			}
		}
	}
}
