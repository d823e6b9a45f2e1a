/*
 * Provides an Oracle-specific data source component derived from TCRDataSource, plus a nested
 * factory. The factory has a single static Instance, and its CreateInstance builds TOraDataSource
 * objects for a given owner.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Devart.Dac;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Devart.Odac
{
	[TUnitNameAttribute("Devart.Odac.Ora")]
	public partial class TOraDataSource : TCRDataSource
	{
		static TOraDataSource()
		{
			// Runs the Ora unit's static initialization before this type is used.
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
		}

		public TOraDataSource(Component Owner) : base(Owner)
		{
		}

		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class OraDataSourceFactory : TCRDataSource.DataSourceClass
		{
		    public static new OraDataSourceFactory Instance;
			public OraDataSourceFactory()
			{
				this.FInstanceTypeHandle = typeof(TOraDataSource).TypeHandle;
				// Links this factory to the base data source factory as its parent.
				this.FClassParent = TCRDataSource.DataSourceClass.DataSourceClassInstance;
			}

			public override object CreateInstance(Component Owner)
			{
				object obj = new TOraDataSource(Owner);
				return obj;
			}

			static OraDataSourceFactory()
			{
				Instance = new TOraDataSource.OraDataSourceFactory();
				// Instance is assigned first, and TOraDataSource's static constructor then runs
				// the Ora unit's initialization.
				RuntimeHelpers.RunClassConstructor(typeof(TOraDataSource).TypeHandle);
			}
		}
	}
}
