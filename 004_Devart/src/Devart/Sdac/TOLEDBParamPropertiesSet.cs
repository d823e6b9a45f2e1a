/*
 * Lays out up to 20 parameter properties in unmanaged memory in the shape taken by
 * ISSCommandWithParameters.SetParameterProperties. Init allocates three 20-entry arrays and chains
 * entry i of each: parameter record i points at property set i, which points at DBPROP i. The base
 * class's property count is mapped onto FSSParamsCount. AddProp fills a property through the
 * base's InitProp and stamps its parameter ordinal. SetParameterProperties passes the count and
 * the first array to the command. Init must run before AddProp, and Clear releases all three
 * blocks.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using Borland.Vcl;
using Borland.Delphi;
using DBAccess=Devart.Dac;
using MemUtils=Devart.Dac.Units.MemUtils;
using CRFunctions=Devart.Dac.Units.CRFunctions;
using OLEDBIntfUni=Devart.Sdac.Units.OLEDBIntfUni;
using static Devart.Sdac.Units.OLEDBCUni;
using static Devart.Sdac.Units.OLEDBAccessUni;
namespace Devart.Sdac
{
    using System.Runtime.InteropServices;
    [Borland.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
    public class TOLEDBParamPropertiesSet : TOLEDBPropertiesSet
    {
        /// <summary>
        /// FDBProp, FSSParamProp and the inherited FPropSet are the 20-entry unmanaged arrays
        /// created by Init, and entry i of each belongs to the same parameter property.
        /// </summary>
        protected internal IntPtr FDBProp;
        protected internal IntPtr FSSParamProp;
        protected internal uint FSSParamsCount;
        /// <summary>
        /// The base's PropCount reads and writes this one field, which is the same count AddProp,
        /// Clear and SetParameterProperties use.
        /// </summary>
        protected internal override uint GetPropCount()
        {
            uint result = default;
            result = FSSParamsCount;
            return result;
        }
        
        protected internal override void SetPropCount(uint Value)
        {
            FSSParamsCount = Value;
        }
        
        /// <summary>
        /// Returns the address of DBPROP number Index; for example, Index 2 is 2 * SizeOf_DBProp
        /// bytes past FDBProp. The asserts keep the count within the 20 allocated entries and keep
        /// Index no greater than the count.
        /// </summary>
        protected internal override PDBProp GetDBPropPtr(uint Index)
        {
            PDBProp result = default(PDBProp);
            if ( PropCount > 20 )
                Borland.Delphi.Units.System.Assert(false);
            if ( Index > PropCount )
                Borland.Delphi.Units.System.Assert(false);
            result = (PDBProp)(CRFunctions.PtrOffset(FDBProp, (int)( Index * (uint)OLEDBIntfUni.SizeOf_DBProp )));
            return result;
        }
        
        protected internal unsafe override void Init([In] Guid GuidPropertySet)
        {
            FSSParamsCount = 0;
            // Only the DBPROP block is zero-filled. The loop below writes the linking fields of
            // each property set and each parameter record.
            FSSParamProp = Marshal.AllocHGlobal(20 * sizeof(SSPARAMPROPS));
            FPropSet = Marshal.AllocHGlobal(20 * sizeof(DBPROPSET));
            FDBProp = Marshal.AllocHGlobal(( int )( 20 * (uint)OLEDBIntfUni.SizeOf_DBProp ));
            MemUtils.FillChar(FDBProp, ( int )( 20 * (uint)OLEDBIntfUni.SizeOf_DBProp ), (byte)0);
            int i = 0;
            while ( true )
                {
                    // Property set i names exactly one property, DBPROP i, under the GUID given to
                    // Init.
                    PDBPropSet m = (PDBPropSet)(CRFunctions.PtrOffset((IntPtr)FPropSet, ( int )( i * sizeof(DBPROPSET)) ));
                    m.rgProperties = (IntPtr)(CRFunctions.PtrOffset(FDBProp, ( int )( i * (uint)OLEDBIntfUni.SizeOf_DBProp ) ));
                    m.cProperties = 1;
                    m.guidPropertySet = GuidPropertySet;
                    // Parameter record i carries exactly one property set, set i, with ordinal 0
                    // until AddProp writes the real ordinal.
                    PSSParamProps st = (PSSParamProps)(CRFunctions.PtrOffset(FSSParamProp, i*sizeof(SSPARAMPROPS)));
                    st.iOrdinal = 0;
                    st.cPropertySets = 1;
                    st.rgPropertySets = (IntPtr)m;
                    i++;
                    // All 20 entries are linked up front, however many properties are added later.
                    if ( i == 20 )
                        break;
                }
        }
        
        protected internal override void Clear()
        {
            if ( FDBProp != IntPtr.Zero )
                {
                    // With FSSParamsCount 0, the bound is (int)(0u - 1). That wraps to
                    // uint.MaxValue and casts to -1, so the loop body does not run.
                    for (int i = 0, loopTo = ( int )( FSSParamsCount - 1 ); i <= loopTo; i++)
                        {
                            PDBProp p = GetDBPropPtr((uint)(i));
                            // Each counted DBPROP value is reset to Unassigned before the blocks
                            // holding it are freed.
                            p.vValue = Borland.Vcl.OleVariantHelper.op_Implicit(Borland.Vcl.Units.Variants.Unassigned());
                        }
                    Marshal.FreeHGlobal(FSSParamProp);
                    Marshal.FreeHGlobal((IntPtr)FPropSet);
                    Marshal.FreeHGlobal(FDBProp);
                }
        }
        
        /// <summary>
        /// Stores Value in the DBPROP returned by InitProp, then writes Ordinal into parameter
        /// record FSSParamsCount - 1, the last counted one. Each added property therefore describes
        /// its own parameter.
        /// </summary>
        public unsafe void AddProp([In] uint dwPropertyID, [In] [Borland.Vcl.OleVariant] object Value, [In] uint Ordinal)
        {
            PDBProp p = InitProp(dwPropertyID, true);
            p.vValue = Value;
            PSSParamProps st = (PSSParamProps)(CRFunctions.PtrOffset(FSSParamProp, ( int )( FSSParamsCount - 1 ) * sizeof(SSPARAMPROPS)));
            st.iOrdinal = Ordinal;
        }
        
        [return: Borland.Vcl.HRESULT]
        public int SetParameterProperties(ISSCommandWithParameters Obj)
        {
            int result = default(int);
            if ( Obj == null )
                Borland.Delphi.Units.System.Assert(false);
            // Passes the count and the address of the first parameter record. The linked property
            // sets and DBPROPs are reached through the pointers Init wrote, and the HRESULT is
            // returned unchanged.
            result = Obj.SetParameterProperties(FSSParamsCount, FSSParamProp);
            return result;
        }
        
        public TOLEDBParamPropertiesSet(TOLEDBConnection Connection, [In] Guid GuidPropertySet) : base(Connection, GuidPropertySet)
        {
        }
    }
}
