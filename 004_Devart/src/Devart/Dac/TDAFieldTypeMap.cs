/*
 * Adds a TDAFieldTypeMap factory that hides and extends the TFieldTypeMap factory, building
 * TDAFieldTypeMap instances and exposing the field-type table.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDAFieldTypeMap : TFieldTypeMap
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class FieldTypeMapFactory : Devart.Dac.TFieldTypeMap.FieldTypeMapFactory
		{ 
			public FieldTypeMapFactory() 
			{
				FInstanceTypeHandle = typeof(TDAFieldTypeMap).TypeHandle;
				FClassParent = Devart.Dac.TFieldTypeMap.FieldTypeMapFactory.Prototype;
			}

			static FieldTypeMapFactory()
			{
				Prototype = new Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDAFieldTypeMap).TypeHandle);
			}
			
			/// <summary>
			/// Returns whatever Devart.Dac.Units.DBAccess.FieldTypeInfos holds at call time; no new
			/// TFieldTypeInfos is built here.
			/// </summary>
			public virtual Devart.Dac.TFieldTypeInfos GetFieldTypeInfos()
			{
				Devart.Dac.TFieldTypeInfos Result = Devart.Dac.Units.DBAccess.FieldTypeInfos;
				return Result;
			}
			
			/// <summary>
			/// Declared as an override, so a call through the TFieldTypeMap factory type builds a
			/// TDAFieldTypeMap.
			/// </summary>
			public override object CreateInstance()
			{
				object Result = new TDAFieldTypeMap();
				return Result;
			}
		}
	}
}
