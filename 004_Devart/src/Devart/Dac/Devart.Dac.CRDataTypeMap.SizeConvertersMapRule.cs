/*
 * Holds parts of a data conversion layer: GUID converters that read an ANSI string from unmanaged
 * memory and hand it to shared write helpers, float/int bit reinterpretation, size converters that
 * turn a source size into a destination size, and a map rule that carries a data type code. Each
 * of the three converter classes repeats Delphi-style object methods that forward to
 * TObjectHelper, with the class-level ones static and taking a Self instance of a nested type.
 * TCRMapRule copies its data type whenever it is assigned to another TCRMapRule.
 */
namespace Devart.Dac
{
    public partial class TDataConverters
    {
        /// <summary>
        /// Marshal.PtrToStringAnsi reads the ANSI text at Source up to its null terminator, so
        /// SourceLen, SourceScale and DestScale play no part here. The text becomes an AnsiString
        /// and goes to InternalWriteExtAStr with the shared ConverterContext.Instance, the string
        /// heap, the destination, its length and the error flag.
        /// </summary>
        public static void GuidToExtAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { Borland.Delphi.AnsiString Text = default(Borland.Delphi.AnsiString); Text.Data = Borland.Delphi.Units.System.ToAnsiText(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Source)); InternalWriteExtAStr(TDataConverters.ConverterContext.Instance, StringHeap, Text, Dest, DestLen, IgnoreConvertErrors); }
        
        /// <summary>
        /// Reads Source the same way as GuidToExtAStr, so the text is first built as ANSI. It is
        /// then widened with ToWideText before InternalWriteExtWStr gets it. SourceLen and both
        /// scale arguments go unused.
        /// </summary>
        public static void GuidToExtWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { Borland.Delphi.AnsiString Text = default(Borland.Delphi.AnsiString); Text.Data = Borland.Delphi.Units.System.ToAnsiText(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Source)); InternalWriteExtWStr(TDataConverters.ConverterContext.Instance, StringHeap, Borland.Delphi.Units.System.ToWideText(Text.Data), Dest, DestLen, IgnoreConvertErrors); }
        
        /// <summary>
        /// Forwards to TObjectHelper.Free, as do the other instance methods here with this as the
        /// target.
        /// </summary>
        public void Free() { Borland.Delphi.TObjectHelper.Free(this); }
        
        public Borland.Delphi.DelphiClassRef ClassType() { return Borland.Delphi.TObjectHelper.ClassType(this); }
        
        /// <summary>
        /// These static class-level methods take a nested ConverterContext as Self in place of this
        /// and pass it unchanged to the matching TObjectHelper method.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TDataConverters.ConverterContext Self) { return Borland.Delphi.TObjectHelper.ClassName(Self); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TDataConverters.ConverterContext Self, [System.Runtime.InteropServices.In()] string Name) { return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static Borland.Delphi.DelphiClassRef ClassParent(TDataConverters.ConverterContext Self) { return Borland.Delphi.TObjectHelper.ClassParent(Self); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(TDataConverters.ConverterContext Self) { return Borland.Delphi.TObjectHelper.ClassInfo(Self); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TDataConverters.ConverterContext Self, Borland.Delphi.DelphiClassRef AClass) { return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TDataConverters.ConverterContext Self, [System.Runtime.InteropServices.In()] string AName) { return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TDataConverters.ConverterContext Self, System.Reflection.MemberInfo ACode) { return Borland.Delphi.TObjectHelper.MethodName(Self, ACode); }
        
        /// <summary>
        /// Looks up a field by name through TObjectHelper.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In()] string AName) { return Borland.Delphi.TObjectHelper.FieldAddress(this, AName); }
        
        /// <summary>
        /// Passes Message by ref, so any change TObjectHelper.Dispatch makes is seen by the caller.
        /// </summary>
        public void Dispatch(ref object Message) { Borland.Delphi.TObjectHelper.Dispatch(this, ref Message); }
        
        public TDataConverters() { }
    }
    
    public partial class CRBitConverter
    {
        /// <summary>
        /// Reinterprets the four bytes of Value as a float without converting the number, for
        /// example 0x3F800000 gives 1.0f. Both calls use the machine byte order, so the pair with
        /// SingleToInt32Bits round-trips. Self is not read.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static float Int32BitsToSingle(CRBitConverter.FloatBitsBase Self, int Value) { float Result = System.BitConverter.ToSingle(System.BitConverter.GetBytes(Value), 0); return Result; }
        
        /// <summary>
        /// Inverse of Int32BitsToSingle: 1.0f yields 1065353216 (0x3F800000). The result is the raw
        /// bit pattern, not a rounded value.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static int SingleToInt32Bits(CRBitConverter.FloatBitsBase Self, float Value) { int Result = System.BitConverter.ToInt32(System.BitConverter.GetBytes(Value), 0); return Result; }
        
        public void Free() { Borland.Delphi.TObjectHelper.Free(this); }
        
        public Borland.Delphi.DelphiClassRef ClassType() { return Borland.Delphi.TObjectHelper.ClassType(this); }
        
        /// <summary>
        /// Same forwarding pattern as the converter context, with a nested FloatBitsBase as Self.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string ClassName(CRBitConverter.FloatBitsBase Self) { return Borland.Delphi.TObjectHelper.ClassName(Self); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(CRBitConverter.FloatBitsBase Self, [System.Runtime.InteropServices.In()] string Name) { return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static Borland.Delphi.DelphiClassRef ClassParent(CRBitConverter.FloatBitsBase Self) { return Borland.Delphi.TObjectHelper.ClassParent(Self); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(CRBitConverter.FloatBitsBase Self) { return Borland.Delphi.TObjectHelper.ClassInfo(Self); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(CRBitConverter.FloatBitsBase Self, Borland.Delphi.DelphiClassRef AClass) { return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(CRBitConverter.FloatBitsBase Self, [System.Runtime.InteropServices.In()] string AName) { return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(CRBitConverter.FloatBitsBase Self, System.Reflection.MemberInfo ACode) { return Borland.Delphi.TObjectHelper.MethodName(Self, ACode); }
        
        public object FieldAddress([System.Runtime.InteropServices.In()] string AName) { return Borland.Delphi.TObjectHelper.FieldAddress(this, AName); }
        
        public void Dispatch(ref object Message) { Borland.Delphi.TObjectHelper.Dispatch(this, ref Message); }
        
        public CRBitConverter() { }
    }
    
    public partial class TSizeConverters
    {
        /// <summary>
        /// The identity mapping: the destination size equals the source size.
        /// </summary>
        public static int CopySize(int Value) { int Result = Value; return Result; }
        
        /// <summary>
        /// Doubles by a left shift, so 10 gives 20 and -3 gives -6. There is no overflow check:
        /// 0x40000000 shifts to int.MinValue.
        /// </summary>
        public static int SizeX2(int Value) { int Result = Value << 1; return Result; }
        
        /// <summary>
        /// Integer division truncates toward zero, so 7 gives 3 and -7 gives -3, unlike an
        /// arithmetic right shift, which would give -4.
        /// </summary>
        public static int SizeDiv2(int Value) { int Result = Value / 2; return Result; }
        
        /// <summary>
        /// Ignores Value and always yields zero.
        /// </summary>
        public static int Size0(int Value) { int Result = 0; return Result; }
        
        /// <summary>
        /// Ignores Value and always yields 20.
        /// </summary>
        public static int Size20(int Value) { int Result = 20; return Result; }
        
        /// <summary>
        /// Ignores Value and always returns 32.
        /// </summary>
        public static int Size32(int Value) { int Result = 32; return Result; }
        
        /// <summary>
        /// Ignores Value and always yields 38.
        /// </summary>
        public static int GuidSize(int Value) { int Result = 38; return Result; }
        
        public void Free() { Borland.Delphi.TObjectHelper.Free(this); }
        
        public Borland.Delphi.DelphiClassRef ClassType() { return Borland.Delphi.TObjectHelper.ClassType(this); }
        
        /// <summary>
        /// Same forwarding pattern, with a nested SizeBase as Self.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TSizeConverters.SizeBase Self) { return Borland.Delphi.TObjectHelper.ClassName(Self); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TSizeConverters.SizeBase Self, [System.Runtime.InteropServices.In()] string Name) { return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static Borland.Delphi.DelphiClassRef ClassParent(TSizeConverters.SizeBase Self) { return Borland.Delphi.TObjectHelper.ClassParent(Self); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(TSizeConverters.SizeBase Self) { return Borland.Delphi.TObjectHelper.ClassInfo(Self); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TSizeConverters.SizeBase Self, Borland.Delphi.DelphiClassRef AClass) { return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TSizeConverters.SizeBase Self, [System.Runtime.InteropServices.In()] string AName) { return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName); }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TSizeConverters.SizeBase Self, System.Reflection.MemberInfo ACode) { return Borland.Delphi.TObjectHelper.MethodName(Self, ACode); }
        
        public object FieldAddress([System.Runtime.InteropServices.In()] string AName) { return Borland.Delphi.TObjectHelper.FieldAddress(this, AName); }
        
        public void Dispatch(ref object Message) { Borland.Delphi.TObjectHelper.Dispatch(this, ref Message); }
        
        public TSizeConverters() { }
    }
    
    public partial class TCRMapRule : TMapRule
    {
        /// <summary>
        /// Backing store for DataType. The constructor sets it to 0 and AssignTo copies it.
        /// </summary>
        internal ushort FDataType;
        
        /// <summary>
        /// The base copy runs first, then FDataType is copied only when Dest is a TCRMapRule. Other
        /// destinations receive just what base.AssignTo copies.
        /// </summary>
        protected internal override void AssignTo(System.MarshalByRefObject Dest) { base.AssignTo(Dest); if (Dest is TCRMapRule) { (Dest as TCRMapRule).FDataType = FDataType; } }
        
        /// <summary>
        /// Passes the owning collection to the base rule and starts with data type 0.
        /// </summary>
        public TCRMapRule(Borland.Vcl.TCollection Owner) : base(Owner) { FDataType = 0; }
        
        /// <summary>
        /// Reads and writes FDataType directly with no range check. BrowsableAttribute(false) keeps
        /// it out of property browsers.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public ushort DataType { get { ushort Result = FDataType; return Result; } set { FDataType = value; } }
    }
}
