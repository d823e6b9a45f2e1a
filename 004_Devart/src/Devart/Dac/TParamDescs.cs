/*
 * Keeps a list of parameter descriptors that it frees itself: Clear and Dispose free each non-null
 * item before emptying the base list, and FindParam and ParamByName look items up by comparing
 * names with _SameText.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using Borland.Delphi;


namespace Devart.Dac
{
[TUnitNameAttribute("Devart.Dac.CRAccess")]
	public class TParamDescs : TDAList
	{
		/// <summary>
		/// The as-cast yields null when the stored item is not a TParamDesc.
		/// </summary>
		internal TParamDesc GetItems(int Index)
{
	TParamDesc Result = null;
	Result = base[Index] as TParamDesc;
	return Result;
}

		public override void Dispose()
{
	// Disposed_ stops a second Dispose from clearing and freeing items again.
	if (!Disposed_)
	{
		Clear();
		base.Dispose();
		Disposed_ = true;

	}
}

		public override void Clear()
{
	{
		int first = 0;
		int i;
		int last = Count - 1;
		i = first;
		if (last >= i)
		{
			last++;
			do 
			{
			// Items are freed before base.Clear drops the references, and null slots are skipped.
			if (this[i] != null) this[i].Free();
			i++;
			}
			while (last != i);

		}
	}

	base.Clear();

}

		public TParamDesc FindParam(string Name)
{
	int i, last;
	TParamDesc Result = null;
	int first = 0;
	last = Count - 1;
	i = first;
	if (last >= i)
	{
		last++;
		do 
		{
		// The first match wins, so later duplicates are never returned, and an empty list or no
		// match gives null.
		if (this[i] != null && Devart.Dac.Units.CRFunctions._SameText(this[i].FName, Name))
		{
			Result = this[i];
			break;
		}
		i++;
		}
		while (last != i);

	}
	return Result;
}

		public TParamDesc ParamByName(string Name)
{
	TParamDesc Result = null;
	Result = FindParam(Name);
	// A missing name triggers the assertion-failure call, passing the source path and number.
	if (Result == null)
		Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 4018);
	return Result;
}

	
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TParamDesc this[int Index]
		{
			get { return GetItems(Index); }
		}
	}
	}
