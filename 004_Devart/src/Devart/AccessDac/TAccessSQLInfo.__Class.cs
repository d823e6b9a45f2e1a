/*
 * Supplies Access-specific SQL syntax facts to the ODBC layer. Identifiers are wrapped in
 * backticks on both sides and reported with mixed case, and everything else is inherited from
 * TODBCSQLInfo. The nested metaclass singleton builds instances for a given parser class.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Devart.Dac;
using Devart.ODBCDac;
using Devart.AccessDac.Units;

namespace Devart.AccessDac {

	[Borland.Delphi.TUnitName("Devart.AccessDac.AccessClassesUni")]
	public class TAccessSQLInfo : TODBCSQLInfo
	{
		[global::System.Runtime.InteropServices.ComVisible(false)]
		[global::System.CLSCompliant(false)]
		public class __Class : TODBCSQLInfo.__Class
		{
			public static new __Class Instance;

			public __Class()
			{
				FInstanceTypeHandle = typeof(TAccessSQLInfo).TypeHandle;
				FClassParent = TODBCSQLInfo.__Class.Instance;
			}

			static __Class()
			{
				Instance = new TAccessSQLInfo.__Class();
				RuntimeHelpers.RunClassConstructor(typeof(TAccessSQLInfo).TypeHandle);
			}

			/// <summary>
			/// The parser class goes straight to the base constructor, which this type does not
			/// extend.
			/// </summary>
			public override object __Create(TSQLParser.__Class ParserClass)
			{
				object Result = new TAccessSQLInfo(ParserClass);
				return Result;
			}
		}

		static TAccessSQLInfo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(AccessClassesUni).TypeHandle);
		}
		public TAccessSQLInfo(TSQLParser.__Class ParserClass) : base(ParserClass)
		{
		}

		/// <summary>
		/// The left and right quotes are the same character, so Order Details becomes `Order
		/// Details`.
		/// </summary>
		public override char LeftQuote()
		{
			char Result = '`';
			return Result;
		}

		public override char RightQuote()
		{
			char Result = '`';
			return Result;
		}

		public override TIdentCase IdentCase()
		{
			TIdentCase Result = TIdentCase.icMixed;
			return Result;
		}
	}
}
