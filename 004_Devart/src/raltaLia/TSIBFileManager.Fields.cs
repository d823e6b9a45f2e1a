// The fields of TSIBFileManager and of the collections and test-mode settings of the unit (the
// Delphi class declarations), which the converted files lack.
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace raltaLia
{
    public partial class TSIBFileManager
    {
        internal TList siList;
        internal TStringList Owners;
        internal AnsiString FSibHeader;
        internal string CommentsFileName;
        internal TStrings FFixedLanguages;
    }

    public partial class TTestModeInfo
    {
        internal bool FActive;
        internal TTestModeKind FKind;
        internal int FExpandWidthPercent;
        internal int FExpandCharsPercent;
        internal char FPaddingChar;

        public partial class TestModeInfoFactory
        {
            public static TestModeInfoFactory testModeInfoFactory;
        }
    }

    public partial class TsiExtendedItems
    {
        internal Component FOwner;

        public partial class ExtendedItemsFactory
        {
            public static ExtendedItemsFactory extendedItemsFactory;
        }
    }

    public partial class TsiStringsCollection
    {
        internal Component FOwner;
        internal bool FSorted;
        /// <summary>The 1-based language by which SortByLang orders the items; 0 leaves them unordered.</summary>
        public int SortID;

        public partial class StringsCollectionFactory
        {
            public static StringsCollectionFactory stringsCollectionFactory;
        }
    }
}

namespace raltaLia
{
    public partial class TsiSortCollection
    {
        public partial class SortCollectionFactory
        {
            public static SortCollectionFactory sortCollectionFactory;
        }
    }
}
