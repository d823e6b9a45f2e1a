/*
 * Supplies the class-reference factory for TIBXSQLDA. The static constructor stores a single
 * factory in era and then runs TIBXSQLDA's static constructor, and CreateInstance builds a
 * TIBXSQLDA for a given TIBSQL query.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	/// <summary>
	/// Description résumée de TIBXSQLDA.
	/// </summary>
	[TUnitNameAttribute("Borland.Vcl.IBSQL")]
	public partial class TIBXSQLDA : System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class XsqldaFactory : Borland.Delphi.DelphiClassRef
		{
			static XsqldaFactory()
			{
				era = new XsqldaFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIBXSQLDA).TypeHandle);
			}

			public XsqldaFactory()
			{
				FInstanceTypeHandle = typeof(TIBXSQLDA).TypeHandle;
			}

			/// <summary>
			/// The query passes to the constructor without any check, so a null value reaches
			/// TIBXSQLDA unchanged.
			/// </summary>
			public virtual object CreateInstance(
				TIBSQL Query)
			{
				object result = new TIBXSQLDA(Query);
				return result;
			}
		}

	}
}
