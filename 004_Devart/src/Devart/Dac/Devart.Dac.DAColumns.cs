/*
 * Provides a typed collection of TDAColumn items. The indexer reads items through a cast and
 * writes by copying into the item already in place. Notify records whether an item was added
 * outside creation: every add while FInCreation is false sets the ChangedByUser flag, so adds made
 * during creation leave it alone. The nested bhb class reference builds TDAColumns instances for a
 * given owner and item class.
 */
namespace Devart.Dac
{
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Devart.Dac;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [TUnitName("Devart.Dac.DALoader")]    
    public partial class TDAColumns : TOwnedCollection
    {        
        [IndexerName("Items")] [Browsable(false)] 
        public TDAColumn this[int Index]
        {
            get
            {
                TDAColumn result = GetColumn(Index);
                return result;
            }
            set
            {
                SetColumn(Index, value);
            }
        }
        
        internal TDAColumn GetColumn(int Index)
        {
            // The as cast yields null instead of throwing when the stored item is not a TDAColumn.
            TDAColumn result = base.get_Items(Index) as TDAColumn;
            return result;
        }
        internal void SetColumn(int Index, TDAColumn Value)
        {
            // Copies Value's state into the item already at Index through Assign, so the
            // collection keeps its own item object and Value itself is not stored.
            this[Index].Assign(Value);
        }
        protected internal override void Notify(TCollectionItem Item, TCollectionNotification Action)
        {
            // Only additions count: other notifications never set the flag, and nothing here
            // clears it once set.
            if (Action == TCollectionNotification.cnAdded && !FInCreation) {
                FChangedByUser = true;
            }
            base.Notify(Item, Action);
        }
        protected internal bool ChangedByUser
        {
            get
            {
                bool result = FChangedByUser;
                return result;
            }
        }

    		static TDAColumns()
    		{
    		  // Forces the DALoader unit's static constructor to run before this class is used.
    		  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DALoader).TypeHandle);
        }

    public TDAColumns(System.MarshalByRefObject AOwner, [TAliasType(typeof(Borland.Vcl.TCollectionItem.__n60825413b35711fca7359582))] Borland.Vcl.TCollectionItem.__n60825413b35711fca7359582 ItemClass)
        : base (AOwner, ItemClass)
      {
      }

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public new partial class bhb : Borland.Vcl.TOwnedCollection.__n8a68af197ef94bce945cea73
    {
      public bhb()
        : base()
      {
        // The type handle names TDAColumns as the class this reference creates, and FClassParent
        // links it to the owned-collection reference it inherits from.
        FInstanceTypeHandle = typeof(Devart.Dac.TDAColumns).TypeHandle;
        FClassParent = Borland.Vcl.TOwnedCollection.__n8a68af197ef94bce945cea73.__nb235c1e93c71e7796b98d39c;
      }

      static bhb()
      {
        // The shared instance is stored in fiy before TDAColumns' own static constructor is run.
        fiy = new Devart.Dac.TDAColumns.bhb();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDAColumns).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307(System.MarshalByRefObject AOwner, [TAliasType(typeof(Borland.Vcl.TCollectionItem.__n60825413b35711fca7359582))] Borland.Vcl.TCollectionItem.__n60825413b35711fca7359582 ItemClass)
        {
          object result;

          // Each call builds a new collection for the given owner and item class.
          result = new Devart.Dac.TDAColumns(AOwner, ItemClass);
          return result;
        }
      }
    }
}
