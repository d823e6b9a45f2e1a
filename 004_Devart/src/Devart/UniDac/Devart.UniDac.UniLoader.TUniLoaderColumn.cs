/*
 * Adds size, precision and scale, each defaulting to 0, to the loader column. AssignTo lets the
 * base copy name and field type first, then copies the three values when the destination is also a
 * TUniLoaderColumn. The nested __ClassType keeps one shared instance, records TUniLoaderColumn as
 * its instance type and TDAColumn.bha.fix as its parent, and creates new columns for a collection.
 */
namespace Devart.UniDac
{
    using System;
    using System.ComponentModel;
    using Borland.Vcl;
    using Devart.Dac;
    using Borland.Delphi;


    [TUnitName("Devart.UniDac.UniLoader")]

    public class TUniLoaderColumn : TDAColumn
    {

        internal int FSize;
        internal int FPrecision;
        internal int FScale;
        
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            // Runs first for every destination, so a plain TDAColumn destination still gets name
            // and field type, and a destination that is not a column goes on to the base class.
            base.AssignTo(Dest);
            if (Dest is TUniLoaderColumn)
            {
                ((TUniLoaderColumn)Dest).Size = Size;
                ((TUniLoaderColumn)Dest).Precision = Precision;
                ((TUniLoaderColumn)Dest).Scale = Scale;
            }
        }

        [DefaultValueAttribute(0)]
        [BrowsableAttribute(true)]
        
        public Int32 Size
        {
            get
            {
                return FSize;
            }
            set
            { FSize = value; }
        }

        [DefaultValueAttribute(0)]
        [BrowsableAttribute(true)]
        
        public Int32 Precision
        {
            get
            {
                return FPrecision;
            }
            set
            { FPrecision = value; }
        }

        [DefaultValueAttribute(0)]
        [BrowsableAttribute(true)]
        
        public Int32 Scale
        {
            get
            {
                return FScale;
            }
            set
            { FScale = value; }
        }

        static TUniLoaderColumn()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniLoader).TypeHandle);
        }
        
        public TUniLoaderColumn(TCollection Collection) : 
            base(Collection)
        {
        }        

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class __ClassType : TDAColumn.bha
        {
            /// <summary>
            /// Created once when __ClassType is initialized and shared by every user of ClassImage.
            /// </summary>
            public static __ClassType ClassImage = new __ClassType();

            public __ClassType()
            {
                FInstanceTypeHandle = typeof(TUniLoaderColumn).TypeHandle;
                FClassParent = TDAColumn.bha.fix;
            }

            public override object CreateInstance(TCollection Collection)
            {
                // Creates a column owned by the given collection; size, precision and scale start
                // at 0 because the constructor leaves them unset.
                return new TUniLoaderColumn(Collection);
            }
        }

    } /* TUniLoaderColumn */
    
}
