/*
 * Five static classes each force a list of other units' class constructors to run, then call an
 * init routine that fills their shared static state: a pool manager slot and its lock, three
 * service property codes, a type registry plus converter manager, array descriptor helpers, and a
 * keyword-to-lexeme table for the SQL parser. Three of them pass their Finalization to a System
 * routine, wrapped as a _FinalizeHandler, before initialising, and each Finalization frees the
 * objects its class holds. The pool class also compares name=value parameter lists
 * case-insensitively. The array class rewrites some descriptor type codes and maps codes to item
 * type and size.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Devart.Dac.Units;
namespace Devart.IbDac.Units {
public sealed class IBCConnectionPoolUni {
/// <summary>
/// Set to null by InitConnectionPool. Finalization frees it and then sets it back to null.
/// </summary>
internal static TIBCConnectionPoolManager ConnectionPoolManager;
/// <summary>
/// Created in InitConnectionPool when the class constructor runs, and freed in Finalization after
/// the pool manager.
/// </summary>
internal static TCriticalSection LockPoolManagerCreate;
public static void Finalization() {
try {
// The manager is freed before the lock, so the lock still exists while the manager is torn down.
Devart.IbDac.Units.IBCConnectionPoolUni.ConnectionPoolManager.Free();
Devart.IbDac.Units.IBCConnectionPoolUni.ConnectionPoolManager = null;
Devart.IbDac.Units.IBCConnectionPoolUni.LockPoolManagerCreate.Free();
} finally {}
}
public static void InitConnectionPool() {
Devart.IbDac.Units.IBCConnectionPoolUni.ConnectionPoolManager = null;
Devart.IbDac.Units.IBCConnectionPoolUni.LockPoolManagerCreate = new TCriticalSection();
}
/// <summary>
/// Sort comparer for CustomSort. It orders whole lines with AnsiCompareText, which ignores case, so
/// "user=a" and "USER=a" sort as equal.
/// </summary>
internal static int ListCompareFunction(TStringList List, int Index1, int Index2) {
int result;
result = Borland.Vcl.Units.SysUtils.AnsiCompareText(List.get_Strings(Index1), List.get_Strings(Index2));
return result;
}
/// <summary>
/// Index is the position that Pos returned for "=". When it is 0 (no "=" found), Str comes back
/// whole and untrimmed. Otherwise the helper gets Str, 1 and Index - 1, and its result is trimmed.
/// </summary>
internal static string NameBeforeEquals(string Str, int Index) {
string result;
result = Str;
if (Index > 0) {
result = Borland.Vcl.Units.SysUtils.Trim(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Str, 1, Index - 1));
}
return result;
}
/// <summary>
/// Companion to NameBeforeEquals with the same Index rule. For Index &gt; 0 the helper gets Index +
/// 1 and Str.Length - Index, and its result is trimmed.
/// </summary>
internal static string ValueAfterEquals(string Str, int Index) {
string result;
result = Str;
if (Index > 0) {
result = Borland.Vcl.Units.SysUtils.Trim(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Str, Index + 1, Str.Length - Index));
}
return result;
}
internal static bool ParamsMatch(string Item1, string Item2) {
bool result;
int p1;
int p2;
// Pos returns 0 when there is no "=". Both helpers then return the item unchanged, so "ROLE" and
// "role" still match through AnsiCompareText.
p1 = Borland.Delphi.Units.System.Pos("=", Item1);
p2 = Borland.Delphi.Units.System.Pos("=", Item2);
// Both the name parts and the value parts must compare equal ignoring case. A difference in either
// part gives false.
result = ((Borland.Vcl.Units.SysUtils.AnsiCompareText(Devart.IbDac.Units.IBCConnectionPoolUni.NameBeforeEquals(Item1, p1), Devart.IbDac.Units.IBCConnectionPoolUni.NameBeforeEquals(Item2, p2)) == 0) && (Borland.Vcl.Units.SysUtils.AnsiCompareText(Devart.IbDac.Units.IBCConnectionPoolUni.ValueAfterEquals(Item1, p1), Devart.IbDac.Units.IBCConnectionPoolUni.ValueAfterEquals(Item2, p2)) == 0)) ? true : false;
return result;
}
/// <summary>
/// Both lists are sorted in place, so callers see their lists reordered after the call. Lists of
/// different length fail before any sorting happens. Two empty lists give true, because last is -1
/// and the loop is skipped.
/// </summary>
internal static bool CompareParamLists(TStringList List1, TStringList List2) {
bool result;
int i;
int last;
if (List1.Count != List2.Count) {
result = false;
return result;
}
// Lines are paired by sorted position, so two lists with the same pairs in a different order still
// match. Example: {"B=2","a=1"} and {"A=1","b=2"} both sort as a, b and match pairwise.
List1.CustomSort(Devart.IbDac.Units.IBCConnectionPoolUni.ListCompareFunction);
List2.CustomSort(Devart.IbDac.Units.IBCConnectionPoolUni.ListCompareFunction);
i = 0;
last = List1.Count - 1;
if (last >= i) {
do {
if (!Devart.IbDac.Units.IBCConnectionPoolUni.ParamsMatch(List1.get_Strings(i), List2.get_Strings(i))) {
result = false;
return result;
}
} while (i++ != last);
}
result = true;
return result;
}
static IBCConnectionPoolUni() {
// Forcing these class constructors first makes sure the units used below are initialised before
// Finalization is registered and InitConnectionPool runs.
RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCClassesUni).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCCallUni).TypeHandle);
// Finalization is registered before InitConnectionPool creates the lock that Finalization later
// frees.
Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi._FinalizeHandler(Finalization));
Devart.IbDac.Units.IBCConnectionPoolUni.InitConnectionPool();
}
}
public sealed class IBCServicesUni {
/// <summary>
/// Codes 101 to 103 are public byte constants. This class only declares them and never reads them.
/// </summary>
public const byte prKeyGenerator = 101;
public const byte prGeneratorMode = 102;
public const byte prGeneratorStep = 103;
/// <summary>
/// Empty. The class constructor still calls it, after forcing the units listed there to initialise.
/// </summary>
public static void InitServices() {}
static IBCServicesUni() {
RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCCallUni).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCClassesUni).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCParserUni).TypeHandle);
Devart.IbDac.Units.IBCServicesUni.InitServices();
}
}
public sealed class IBCDataTypeMapUni {
/// <summary>
/// ibcBase itself is never registered. InitIBCTypes adds the seventeen codes from 401 to 417.
/// </summary>
public const ushort ibcBase = 400;
public const ushort ibcBoolean = 401;
public const ushort ibcSmallint = 402;
public const ushort ibcInteger = 403;
public const ushort ibcBigint = 404;
public const ushort ibcFloat = 405;
public const ushort ibcDouble = 406;
public const ushort ibcDecimal = 407;
public const ushort ibcNumeric = 408;
public const ushort ibcDate = 409;
public const ushort ibcTime = 410;
public const ushort ibcTimestamp = 411;
public const ushort ibcChar = 412;
public const ushort ibcVarchar = 413;
public const ushort ibcCharBin = 414;
public const ushort ibcVarcharBin = 415;
public const ushort ibcBlob = 416;
public const ushort ibcText = 417;
/// <summary>
/// Created by InitConverterManager and freed by Finalization.
/// </summary>
internal static TIBCConverterManager IBCConverterManager;
public static void Finalization() {
try {
Devart.IbDac.Units.IBCDataTypeMapUni.IBCConverterManager.Free();
} finally {}
}
/// <summary>
/// Each code is added to the shared CRDataTypeMap.DBTypeInfos with a display name and two flags.
/// Decimal and Numeric pass true,true. Char, Varchar, Binary and Varbinary pass true,false. All
/// others pass false,false.
/// </summary>
internal static void InitIBCTypes() {
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcBoolean, "Boolean", false, false);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcSmallint, "Smallint", false, false);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcInteger, "Integer", false, false);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcBigint, "Bigint", false, false);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcFloat, "Float", false, false);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcDouble, "Double", false, false);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcDecimal, "Decimal", true, true);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcNumeric, "Numeric", true, true);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcDate, "Date", false, false);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcTime, "Time", false, false);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcTimestamp, "Timestamp", false, false);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcChar, "Char", true, false);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcVarchar, "Varchar", true, false);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcCharBin, "Binary", true, false);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcVarcharBin, "Varbinary", true, false);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcBlob, "Blob", false, false);
Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ibcText, "Text", false, false);
}
/// <summary>
/// Registers the type codes before creating the converter manager. The class constructor calls this
/// once, right after registering Finalization.
/// </summary>
public static void InitConverterManager() {
Devart.IbDac.Units.IBCDataTypeMapUni.InitIBCTypes();
Devart.IbDac.Units.IBCDataTypeMapUni.IBCConverterManager = new TIBCConverterManager();
}
static IBCDataTypeMapUni() {
RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCCallUni).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCClassesUni).TypeHandle);
Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi._FinalizeHandler(Devart.IbDac.Units.IBCDataTypeMapUni.Finalization));
Devart.IbDac.Units.IBCDataTypeMapUni.InitConverterManager();
}
}
public sealed class IBCArrayUni {
/// <summary>
/// Returns one of two fixed byte counts: 212 for adGDS7 and 136 for any other descriptor kind.
/// </summary>
internal static int ARRAYDESC_LENGTH(TARRAYDESCType ArrayDescType) {
int result;
if (ArrayDescType == TARRAYDESCType.adGDS7) {
result = 212;
} else {
result = 136;
}
return result;
}
/// <summary>
/// Fills all three ref outputs from DescAccessor.DataType. Any code not listed, and the codes
/// listed in the last group, get VariantType 12, InternalType 0 and size 0. unsafe is needed for
/// sizeof on TDateTime.
/// </summary>
internal static unsafe void GetItemType(TDescAccessor DescAccessor, ref int VariantType, ref ushort InternalType, ref int InternalSize) {
switch (DescAccessor.DataType) {
case 10:
case 11:
case 16:
case 27:
VariantType = 5;
InternalType = 5;
InternalSize = 8;
break;
case 8:
VariantType = 3;
InternalType = 4;
InternalSize = 4;
break;
case 7:
VariantType = 2;
InternalType = 3;
InternalSize = 2;
break;
case 17:
VariantType = 11;
InternalType = 10;
InternalSize = 2;
break;
case 12:
VariantType = 7;
InternalType = 6;
// Codes 12, 13 and 35 share VariantType 7 and the TDateTime size, and differ only in InternalType
// (6, 7 and 8).
InternalSize = sizeof(Borland.Delphi.TDateTime);
break;
case 13:
VariantType = 7;
InternalType = 7;
InternalSize = sizeof(Borland.Delphi.TDateTime);
break;
case 35:
VariantType = 7;
InternalType = 8;
InternalSize = sizeof(Borland.Delphi.TDateTime);
break;
case 14:
case 15:
case 37:
case 38:
case 40:
case 41:
VariantType = 12;
InternalType = 1;
// One byte beyond the descriptor length. A descriptor Length of 10 gives an InternalSize of 11.
InternalSize = DescAccessor.Length + 1;
break;
case 9:
case 18:
case 20:
case 21:
case 22:
case 23:
case 24:
case 25:
case 26:
case 28:
case 30:
case 31:
case 32:
case 33:
case 34:
case 36:
case 39:
default:
VariantType = 12;
InternalType = 0;
InternalSize = 0;
break;
}
}
/// <summary>
/// Rewrites the descriptor in place so that GetItemType later maps it to the code-27 group
/// (VariantType 5, size 8). Codes 10 and 16 are always rewritten. Codes 7 and 8 are rewritten only
/// when Scale is nonzero, so 7 with Scale 0 stays a 2-byte item.
/// </summary>
internal static void AdaptArrayDesc(TDescAccessor DescAccessor) {
if ((((DescAccessor.DataType == 10) || (DescAccessor.DataType == 16)))) {
DescAccessor.DataType = 27;
DescAccessor.Length = 8;
} else {
if ((((DescAccessor.DataType >= 7) && (DescAccessor.DataType < 9)) && (DescAccessor.Scale != 0))) {
DescAccessor.DataType = 27;
DescAccessor.Length = 8;
}
}
}
/// <summary>
/// Empty. The class constructor calls it only after forcing the listed units to initialise.
/// </summary>
public static void InitArrays() {}
static IBCArrayUni() {
RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCCallUni).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCClassesUni).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCParserUni).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCErrorUni).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCConstsUni).TypeHandle);
Devart.IbDac.Units.IBCArrayUni.InitArrays();
}
}
public sealed class IBCParserUni {
/// <summary>
/// Built by InitKeywordLexems and freed by Finalization. Each entry pairs a keyword with its lexeme
/// code stored as the line's object.
/// </summary>
public static TStringList IBCKeywordLexems;
/// <summary>
/// Starts at 1000, and the lexeme codes below run to 1026. Each code must match the value passed
/// for its word in InitKeywordLexems.
/// </summary>
public const ushort lxIBCFirst = 1000;
public const ushort lxALTER = 1000;
public const ushort lxAUTODDL = 1001;
public const ushort lxBATCH = 1002;
public const ushort lxBLOCK = 1003;
public const ushort lxCONNECT = 1004;
public const ushort lxCREATE = 1005;
public const ushort lxDATABASE = 1006;
public const ushort lxDECLARE = 1007;
public const ushort lxDIALECT = 1008;
public const ushort lxDROP = 1009;
public const ushort lxFUNCTION = 1010;
public const ushort lxGENERATOR = 1011;
public const ushort lxGRANT = 1012;
public const ushort lxNAMES = 1013;
public const ushort lxPLAN = 1014;
public const ushort lxPROCEDURE = 1015;
public const ushort lxRECONNECT = 1016;
public const ushort lxRETAIN = 1017;
public const ushort lxREVOKE = 1018;
public const ushort lxROWS = 1019;
public const ushort lxSCHEMA = 1020;
public const ushort lxSQL = 1021;
public const ushort lxSTART = 1022;
public const ushort lxTERM = 1023;
public const ushort lxTRIGGER = 1024;
public const ushort lxTYPE = 1025;
public const ushort lxRECREATE = 1026;
public static void Finalization() {
try {
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.Free();
} finally {}
}
public static void InitKeywordLexems() {
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems = new TStringList();
// Starts from a copy of the shared CRParser.SQLKeywordLexems, so the base SQL keywords stay in the
// table next to the 27 added below.
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.Assign(Devart.Dac.Units.CRParser.SQLKeywordLexems);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("ALTER", 1000);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("AUTODDL", 1001);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("BATCH", 1002);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("BLOCK", 1003);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("CONNECT", 1004);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("CREATE", 1005);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("DATABASE", 1006);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("DECLARE", 1007);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("DIALECT", 1008);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("DROP", 1009);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("FUNCTION", 1010);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("GENERATOR", 1011);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("GRANT", 1012);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("NAMES", 1013);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("PLAN", 1014);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("PROCEDURE", 1015);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("RECONNECT", 1016);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("RETAIN", 1017);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("REVOKE", 1018);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("ROWS", 1019);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("SCHEMA", 1020);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("SQL", 1021);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("START", 1022);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("TERM", 1023);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("TRIGGER", 1024);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("TYPE", 1025);
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.AddObject("RECREATE", 1026);
// The new words are appended after the copied base entries, so the whole list is sorted again with
// CRCmpStrings.
Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems.CustomSort(Devart.Dac.Units.CRParser.CRCmpStrings);
}
static IBCParserUni() {
RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
// Finalization is registered before the table exists. The table is then built by InitKeywordLexems
// right after, so any later finalization finds it filled.
Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi._FinalizeHandler(Finalization));
Devart.IbDac.Units.IBCParserUni.InitKeywordLexems();
}
}
}
