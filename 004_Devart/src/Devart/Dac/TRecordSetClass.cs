/*
 * Class reference for TData whose GetOriginalType returns the type of TData.MetaClass.
 */
using System;
using System.Data.Common;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Devart.Dac
{
	[TClassRefAttribute(typeof(TData))]
	public class TRecordSetClass : TAliasTypeBase
	{

		public TRecordSetClass()
		{
		}
		
		public Type GetOriginalType()
		{
			Type result = typeof(TData.MetaClass);
			return result;
		}
	}
}
