/*
 * Describes SQL syntax traits for this provider. The only trait it overrides is identifier case,
 * which it reports as upper. Its factory builds instances for a given parser class and names the
 * base SQL-info factory as parent.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.Dac.IbDacProvider;
namespace Devart.IbDac
{
	// -------------------------
	// TIBCSQLInfo
	// -------------------------
	[TUnitNameAttribute("Devart.IbDac.IBCClassesUni")]
	public partial class TIBCSQLInfo : Devart.Dac.TSQLInfo
	{
		/// <summary>
		/// Returns icUpper with no check of state or settings.
		/// </summary>
		public override Devart.Dac.TIdentCase IdentCase()
		{
			Devart.Dac.TIdentCase IdentCase_result;
			IdentCase_result = Devart.Dac.TIdentCase.icUpper;
			return IdentCase_result;
		}

		static TIBCSQLInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCClassesUni).TypeHandle);
		}

		public TIBCSQLInfo(Devart.Dac.TSQLParser.SqlParserClass ParserClass) : base(ParserClass)
		{
		}

		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class SqlInfoFactory : Devart.Dac.TSQLInfo.SQLInfoFactory
		{
		    public static new SqlInfoFactory Prototype;

			static SqlInfoFactory()
			{
				// Creates the shared Prototype, then forces TIBCSQLInfo's initializer, which runs
				// IBCClassesUni's.
				Prototype = new TIBCSQLInfo.SqlInfoFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIBCSQLInfo).TypeHandle);
			}

			public SqlInfoFactory() : base()
			{
				FInstanceTypeHandle = typeof(TIBCSQLInfo).TypeHandle;
				FClassParent = Devart.Dac.TSQLInfo.SQLInfoFactory.Prototype;
			}

			public override object CreateInstance(Devart.Dac.TSQLParser.SqlParserClass ParserClass)
			{
				object CreateInstance_result;
				// The given parser class goes straight to the new object's base constructor.
				CreateInstance_result = new TIBCSQLInfo(ParserClass);
				return CreateInstance_result;
			}
		}

	}

}
