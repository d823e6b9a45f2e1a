// The items of the translation suite's collections and the dispatcher's link event, which the
// converted files use but do not hold: TsiStringsCollectionItem (a text identifier and its
// translation in each language) and TsiExtendedItem (a translated property path).
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace raltaLia
{
    /// <summary>Called when the dispatcher links a translation component to itself.</summary>
    public delegate void TLinkToDispatcherEvent(object Sender, TsiCustomLang siComp);

    public class TsiStringsCollectionItem : TCollectionItem
    {
        internal new string FID = "";
        private readonly TStringList FValues = new TStringList();

        public TsiStringsCollectionItem(TCollection Collection) : base(Collection) { }

        /// <summary>The text identifier.</summary>
        public new string ID { get { return FID; } set { FID = value ?? ""; } }

        /// <summary>The translations, one line per language (line 0 is language 1).</summary>
        public TStrings Values { get { return FValues; } }

        public class StringsCollectionItemClassRef : TCollectionItem.CollectionItemClassRef
        {
            public static new StringsCollectionItemClassRef Instance = new StringsCollectionItemClassRef();
            public StringsCollectionItemClassRef() { FInstanceTypeHandle = typeof(TsiStringsCollectionItem).TypeHandle; }
        }
    }

    public class TsiExtendedItem : TCollectionItem
    {
        public TsiExtendedItem(TCollection Collection) : base(Collection) { }

        /// <summary>The property path, "Component.Property[.SubProperty]".</summary>
        public string Identifier = "";
        /// <summary>The translations, each ended by the language delimiter.</summary>
        public string Values = "";
        public TTypeKind PropertyType;

        public class ExtendedItemClassRef : TCollectionItem.CollectionItemClassRef
        {
            public static new ExtendedItemClassRef Instance = new ExtendedItemClassRef();
            public ExtendedItemClassRef() { FInstanceTypeHandle = typeof(TsiExtendedItem).TypeHandle; }
        }
    }
}
