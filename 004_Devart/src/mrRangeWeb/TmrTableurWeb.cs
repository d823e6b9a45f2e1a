/*
 * Declares the web spreadsheet and its range as subclasses of TmrTableur and TmrRange whose
 * constructors only pass on to the base. Each has a nested class-reference type. Its constructor
 * points FInstanceTypeHandle at the derived class, and its static constructor creates the instance
 * kept in gkg or gji.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrRangeWeb
{
    /// <summary>The web spreadsheet: the sheets of a report kept in memory for the web pages.</summary>
    [TUnitName("mrRangeWeb")]
    public partial class TmrTableurWeb : mrFormatCellule.TmrTableur
    {
        public TmrTableurWeb(Component aOwner) : base(aOwner) { }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class cim : mrFormatCellule.TmrTableur.TmrTableurClassRef
        {
            public static cim gkg;

            public cim()
            {
                FInstanceTypeHandle = typeof(TmrTableurWeb).TypeHandle;
            }

            static cim()
            {
                // The static constructor runs once, before the first use of cim, so gkg is set
                // before any code reads it through cim.
                gkg = new TmrTableurWeb.cim();
            }
        }
    }

    /// <summary>A range of the web spreadsheet.</summary>
    [TUnitName("mrRangeWeb")]
    public partial class TmrRangeWeb : mrFormatCellule.TmrRange
    {
        public TmrRangeWeb() : base() { }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TmrRangeWebFactory : mrFormatCellule.TmrRange.TmrRangeFactory
        {
            public static TmrRangeWebFactory gji;

            public TmrRangeWebFactory()
            {
                FInstanceTypeHandle = typeof(TmrRangeWeb).TypeHandle;
            }

            static TmrRangeWebFactory()
            {
                gji = new TmrRangeWeb.TmrRangeWebFactory();
            }
        }
    }
}
