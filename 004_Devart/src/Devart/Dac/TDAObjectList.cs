/*
 * A TDAList that owns its items: Clear and Delete free each affected object through
 * TObjectHelper.Free before the base list drops it.
 */
using System;
using Borland.Delphi;
using Devart.Dac.Units;

namespace Devart.Dac
{
	[TUnitNameAttribute("Devart.Dac.MemUtils")]
	public class TDAObjectList : TDAList
	{
		public TDAObjectList()
		{
		}
		
		public override void Clear()
		{
			for (int I = 0, stop = Count - 1; I <= stop; I++)
				TObjectHelper.Free(this[I]);
			base.Clear();
		}
		
		public override void Delete(int Index)
		{
			// Freed before removal because the item can only be read while it is still at Index.
			TObjectHelper.Free(this[Index]);
			base.Delete(Index);
		}
		
		static TDAObjectList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
		}
	}
}
