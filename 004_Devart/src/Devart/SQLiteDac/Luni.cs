/*
 * Declares three string-comparison delegates that return an int, and two structs of pointers and
 * small fields. Each struct's static constructor forces LiteCallUni's type initializer.
 */
namespace Devart.SQLiteDac {
    using System;
    using System.Data.Common;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    /// <summary>
    /// Takes AnsiString arguments, while the other two delegates take string.
    /// </summary>
    public delegate int TLiteAnsiCollationMethod(Borland.Delphi.AnsiString Str1, Borland.Delphi.AnsiString Str2);
    
    public delegate int TLiteCollationMethod(string Str1, string Str2);
    
    public delegate int TLiteWideCollationMethod(string Str1, string Str2);
    
    /// <summary>
    /// LayoutKind.Auto lets the runtime reorder fields, so the declared order is not the memory
    /// order and the struct cannot be marshaled to native code by layout.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TFuncDef {
        
        public short nArg;
        
        public byte iPrefEnc;
        
        public byte flags;
        
        public System.IntPtr pUserData;
        
        public System.IntPtr pNext;
        
        public System.IntPtr xFunc;
        
        public System.IntPtr xStep;
        
        public System.IntPtr xFinalize;
        
        public System.IntPtr zName;
        
        public System.IntPtr pHash;
        
        public System.IntPtr pDestructor;
        
        static TFuncDef() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteCallUni).TypeHandle);
        }
    }
    
    [StructLayout(LayoutKind.Auto)]
    public struct TSQLite3Context {
        
        public System.IntPtr pFunc;
        
        public System.IntPtr pVdbeFunc;
        
        static TSQLite3Context() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteCallUni).TypeHandle);
        }
    }
}
