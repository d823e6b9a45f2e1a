/*
 * Keyed collection whose items supply their own key through IMyKeyedItem, so no key selector is
 * passed in.
 */
using System.Collections.ObjectModel;
using GalroVik.FW.Interface;

namespace GalroVik.FW.Classe
{
	public class MyKeyedCollection<TKey, TItem> : KeyedCollection<TKey, TItem> where TItem : IMyKeyedItem<TKey>
	{
		public MyKeyedCollection()
		{
		}

		/// <summary>
		/// The key is read when an item is added, so a duplicate key makes the add throw.
		/// </summary>
		protected override TKey GetKeyForItem(TItem item)
		{
			return item.GetKey();
		}
	}
}
