using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;
using Devart.Dac.Units;
using Devart.Dac;

namespace Devart.Odac.Units
{
	//
	// CLASSES, INTERFACES, RECORDS
	//

    public sealed class OraObjectsUni
    {

    	//
    	//  PROPERTIES
    	//

        public static OraObjectTypeList ObjectTypes;

    	//
		//  MANAGEMENT
		//

        static OraObjectsUni()
        {
            Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi._FinalizeHandler(Finalization));
            InitNullIndicators();
        }

    	//
		//  PUBLIC METHODS
		//

        /// <summary>
        ///    Get the﻿ maximum size in bytes of the object cache
        /// </summary>
        /// <returns>an integer value for the cache size</returns>
		public static int GetObjectCacheMaxSize()
		{
			int _GetObjectCacheMaxSize_result = default(int);
			OraCall.Check(OraCall.OCIAttrGet2(OraCall.hOCIEnv, 1/*OCI_HTYPE_ENV*/, ref _GetObjectCacheMaxSize_result, IntPtr.Zero, 35/*OCI_ATTR_CACHE_MAX_SIZE*/, OraCall.hOCIError), OraCall.OCIUnicode, IntPtr.Zero);
			return _GetObjectCacheMaxSize_result;
		}

        /// <summary>
        /// Set the﻿ maximum size in bytes of the object cache
        /// </summary>
        /// <param name="Value">The size in bytes of the object cache</param>
		public static void SetObjectCacheMaxSize(int Value)
		{
			int Value_local = Value;
			OraCall.Check(OraCall.OCIAttrSet2(OraCall.hOCIEnv, 1/*OCI_HTYPE_ENV*/, ref Value_local, 0, 35/*OCI_ATTR_CACHE_MAX_SIZE*/, OraCall.hOCIError), OraCall.OCIUnicode, IntPtr.Zero);
		}

        /// <summary>
        /// Get the optimal size in bytes of the object cache
        /// </summary>
        /// <returns>an integer value for the optimal cache size</returns>
		public static int GetObjectCacheOptSize()
		{
			int _GetObjectCacheOptSize_result = default(int);
			OraCall.Check(OraCall.OCIAttrGet2(OraCall.hOCIEnv, 1/*OCI_HTYPE_ENV*/, ref _GetObjectCacheOptSize_result, IntPtr.Zero, 34/*OCI_ATTR_CACHE_OPT_SIZE*/, OraCall.hOCIError), OraCall.OCIUnicode, IntPtr.Zero);
			return _GetObjectCacheOptSize_result;
		}

        /// <summary>
        /// Set the optimal size in bytes of the object cache
        /// </summary>
        /// <param name="Value">The optimal size in bytes of the object cache</param>
		public static void SetObjectCacheOptSize(int Value)
		{
			int Value_local = Value;
			OraCall.Check(OraCall.OCIAttrSet2(OraCall.hOCIEnv, 1/*OCI_HTYPE_ENV*/, ref Value_local, 0, 34/*OCI_ATTR_CACHE_OPT_SIZE*/, OraCall.hOCIError), OraCall.OCIUnicode, IntPtr.Zero);
		}

        public static TObjectType GetOraType(IntPtr SvcCtx, string Name)
		{
			TObjectType _GetOraType_result = default(TObjectType);
			TObjectType TempType = ObjectTypes == null ? null : ObjectTypes.FindType(SvcCtx, Name);
			_GetOraType_result = TempType == null ? new OraObjectType(SvcCtx, Name) : TempType;
			return _GetOraType_result;
		}

        //
        // ---  GC
        //

        public static void Finalization()
		{
			
				if (ObjectTypes!=null)
				{
					ObjectTypes.Free();
					ObjectTypes = null;
				}
				Marshal.FreeHGlobal(NotNullInd);
				Marshal.FreeHGlobal(NullIndStruct);
				Marshal.FreeHGlobal(NullOCINumber);
				Marshal.FreeHGlobal(NullOCIDate);
				Marshal.FreeHGlobal(NullOCIString);
		}

        //
        // ---  SET INIT
        //

        internal static IntPtr NotNullInd;

		internal static IntPtr NullIndStruct;

		internal static IntPtr NullOCINumber;

		internal static IntPtr NullOCIDate;

		internal static IntPtr NullOCIString;

        public static unsafe void InitNullIndicators()
		{
			ObjectTypes = null;
			NotNullInd = Marshal.AllocHGlobal(2);
			Marshal.WriteInt16(NotNullInd, 0);
			NullIndStruct = Marshal.AllocHGlobal(50*2);
			for (int _I = 0; _I <= 49; _I ++)
				Marshal.WriteInt16(NullIndStruct, _I*2, (short)-1);
			NullOCINumber = Marshal.AllocHGlobal(22);
			NullOCIDate = Marshal.AllocHGlobal(sizeof(OCIDate));
			NullOCIString = Marshal.AllocHGlobal(IntPtr.Size);
			Marshal.WriteIntPtr(NullOCIString, IntPtr.Zero);
		}
    }
}
