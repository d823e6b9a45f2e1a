/*
 * Maps numeric column type codes to internal data type codes, and supplies the connection pool
 * manager's pool factory and a static clear. The TMSConverterManager constructor passes fixed code
 * pairs and triples to the inherited AddFetchConverter. The static GetDBType picks a code from an
 * SQL type code, column flag bits and a length, using HasFlagBit for the bit tests.
 * TMSConnectionPoolManager returns a new TMSLocalConnectionPool from its factory override, and
 * Clear acts on the shared manager only when it exists.
 */
using System;

#pragma warning disable 628, 1574, 1584

namespace Devart.Sdac
{

    [Borland.Delphi.TUnitNameAttribute(@"Devart.Sdac.MSDataTypeMapUni")]
    public partial class TMSConverterManager :Devart.Dac.TConverterManager
    {

    /// <summary>
    /// Each call starts with a type code. Two-argument calls add one more code, and five-argument
    /// calls add two more codes and two nulls, so 306 is paired with 5 and 28 directly and with 27
    /// plus 5.
    /// </summary>
    public TMSConverterManager()
    {
        AddFetchConverter(306, 5);
        AddFetchConverter(306, 27, 5, null, null);
        AddFetchConverter(306, 28);
        AddFetchConverter(302, 3, 34, null, null);
        AddFetchConverter(302, 9, 34, null, null);
        AddFetchConverter(302, 4, 34, null, null);
        AddFetchConverter(302, 24, 34, null, null);
        AddFetchConverter(302, 11, 34, null, null);
        AddFetchConverter(302, 1, 34, null, null);
        AddFetchConverter(302, 25, 34, null, null);
        AddFetchConverter(317, 1);
        AddFetchConverter(317, 25);
        AddFetchConverter(318, 1);
        AddFetchConverter(318, 25);
        AddFetchConverter(320, 1);
        AddFetchConverter(320, 25);
        AddFetchConverter(321, 1);
        AddFetchConverter(321, 25);
        AddFetchConverter(319, 14);
        AddFetchConverter(319, 30);
        AddFetchConverter(319, 1, 14, null, null);
        AddFetchConverter(319, 25, 30, null, null);
        AddFetchConverter(322, 14);
        AddFetchConverter(322, 30);
        AddFetchConverter(322, 1, 14, null, null);
        AddFetchConverter(322, 25, 30, null, null);
        AddFetchConverter(329, 14);
        AddFetchConverter(329, 30);
        AddFetchConverter(329, 1, 14, null, null);
        AddFetchConverter(329, 25, 30, null, null);
    }

    /// <summary>
    /// Any SQLType not listed falls to the default and yields 0, so 0 marks an unmapped type.
    /// </summary>
    [Borland.Delphi.TMethodAttribute(4)]
    public static System.UInt16 GetDBType(TMSConverterManager.ConverterOwner Self, System.UInt16 SQLType, [System.Runtime.InteropServices.In]
        System.UInt32 Flags, [System.Runtime.InteropServices.In]
        System.Int32 Length)
    {
        
        Devart.Sdac.ColumnFlags MSDataType;
        // Flags are wrapped in a ColumnFlags value so HasFlagBit can test single bits; only the
        // 128, 129 and 130 cases read them.
        MSDataType.Flags = Flags;
        
        System.UInt16 Result;
        switch (SQLType)
        {
            case 11 : 
                Result = 301;
                break;
            
            case 17 : 
                Result = 302;
                break;
            
            case 2 : case 18 : 
                Result = 303;
                break;
            
            case 3 : case 19 : 
                Result = 304;
                break;
            
            case 20 : case 21 : 
                Result = 305;
                break;
            
            case 131 : 
                Result = 306;
                break;
            
            case 4 : 
                Result = 310;
                break;
            
            case 5 : 
                Result = 309;
                break;
            
            case 6 : 
                // Length 10 or less gives 307 and anything longer gives 308, so Length 10 maps to
                // 307 and 11 to 308.
                if (Length <= 10)
                    Result = 307;
                else
                    Result = 308;
                break;
            
            case 7 : case 135 : 
                // Three bands by Length: up to 16 gives 312, 17 to 23 gives 311 and above 23 gives
                // 315, so Length 20 yields 311.
                if (Length <= 16)
                    Result = 312;
                else if (Length <= 23)
                    Result = 311;
                else
                    Result = 315;
                break;
            
            case 133 : 
                Result = 313;
                break;
            
            case 145 : 
                Result = 314;
                break;
            
            case 146 : 
                Result = 316;
                break;
            
            case 129 : 
                // Bit 128 is tested before bit 16, so Flags 144 with both bits yields 319, and
                // neither bit yields 318. Case 130 keeps the same order with 322, 320 and 321.
                if (HasFlagBit(ref MSDataType, 128u))
                    Result = 319;
                else if (HasFlagBit(ref MSDataType, 16u))
                    Result = 317;
                else
                    Result = 318;
                break;
            
            case 130 : 
                if (HasFlagBit(ref MSDataType, 128u))
                    Result = 322;
                else if (HasFlagBit(ref MSDataType, 16u))
                    Result = 320;
                else
                    Result = 321;
                break;
            
            case 128 : 
                // Bit 512 outranks 128 and 16: Flags 640 yields 326, 144 yields 325, 16 yields 323
                // and 0 yields 324.
                if (HasFlagBit(ref MSDataType, 512u))
                    Result = 326;
                else if (HasFlagBit(ref MSDataType, 128u))
                    Result = 325;
                else if (HasFlagBit(ref MSDataType, 16u))
                    Result = 323;
                else
                    Result = 324;
                break;
            
            case 72 : 
                Result = 327;
                break;
            
            case 12 : 
                Result = 328;
                break;
            
            case 141 : 
                Result = 329;
                break;
            
            default: 
                Result = 0;
                break;
        }
        return Result;
    }

    private static bool HasFlagBit([System.Runtime.InteropServices.In] ref Devart.Sdac.ColumnFlags Value, [System.Runtime.InteropServices.In]
        System.UInt32 Flag)
    {
        // True when any bit of Flag is set in Value.Flags. Every caller here passes a single bit,
        // so this is a plain bit test.
        bool Result = (Value.Flags & Flag) != 0u;
        return Result;
    }
    
    }

    [Borland.Delphi.TUnitNameAttribute(@"Devart.Sdac.MSConnectionPoolUni")]
    public partial class TMSConnectionPoolManager :Devart.Dac.TCRConnectionPoolManager
    {
    
    /// <summary>
    /// The new TMSLocalConnectionPool gets this manager and the given parameters and is returned as
    /// the base pool type.
    /// </summary>
    protected internal override Devart.Dac.TCRConnectionPool CreateCRConnectionPool(Devart.Dac.TCRConnectionParameters ConnectionParameters)
    {
        
        Devart.Dac.TCRConnectionPool Result = new Devart.Sdac.TMSLocalConnectionPool(this, ConnectionParameters);
        return Result;}
    
    public static void Clear()
    {
        // The null check makes Clear do nothing, rather than throw, when the shared manager in
        // MSConnectionPoolUni is not set.
        if (Devart.Sdac.Units.MSConnectionPoolUni.ConnectionPoolManager != null)
            Devart.Sdac.Units.MSConnectionPoolUni.ConnectionPoolManager.InternalClear();
    }
    
    }

}
