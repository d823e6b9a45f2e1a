/*
 * Converts field values between in-memory buffer layouts: memo and wide memo values into ANSI or
 * wide strings, fixed-length and length-prefixed byte blocks into fixed-size values, strings or
 * other byte layouts, and GUID text into strings. Every converter has the same parameter list,
 * treats Source and Dest as raw addresses, and hands the copying to Internal helpers along with
 * ConverterContext.Default. Converters whose source name starts with Ext read a pointer stored at
 * Source and pass it, with every other argument unchanged, to the matching non-Ext converter.
 * Destinations named Ext are written by helpers that also receive StringHeap. String targets are
 * built in two steps: a reader fills a local AnsiString or string, then a writer stores it into
 * Dest within DestLen.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

namespace Devart.Dac
{
	public partial class TDataConverters
	{
		/// <summary>
		/// Source holds a pointer rather than the wide-string data. ReadIntPtr reads pointer-sized
		/// bytes at Source, 4 or 8 depending on the process. WStrToExtVarBytes then works on the
		/// pointed-to data with the same lengths, heap and error flag, so any change to it also
		/// changes this path.
		/// </summary>
		public static void ExtWStrToExtVarBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			WStrToExtVarBytes(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		/// <summary>
		/// Same one-level indirection as ExtWStrToExtVarBytes: the pointer stored at Source is
		/// followed once, and WStrToGuid parses the wide string it points to into Dest.
		/// </summary>
		public static void ExtWStrToGuid(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			WStrToGuid(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		/// <summary>
		/// The memo is read into a managed AnsiString first and only then written, so the reader
		/// never sees DestLen. Fitting the value into DestLen, and treating a value that does not
		/// fit according to IgnoreConvertErrors, is left to InternalWriteAStr.
		/// </summary>
		public static void MemoToAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			AnsiString Val;
			// SourceLen is not passed; the reader gets only Source, so only what lies at Source
			// determines how much memo text is read.
			InternalMemoToAStr(ConverterContext.Default, Source, out Val);
			InternalWriteAStr(ConverterContext.Default, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// Mirrors MemoToAStr with a .NET string in place of an AnsiString: InternalMemoToWStr
		/// produces the wide value and InternalWriteWStr stores it in Dest within DestLen.
		/// </summary>
		public static void MemoToWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			string Val;
			InternalMemoToWStr(ConverterContext.Default, Source, out Val);
			InternalWriteWStr(ConverterContext.Default, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// Same read as MemoToAStr, but the write goes through InternalWriteExtAStr, the ANSI
		/// writer that is also handed StringHeap for the Ext destination form.
		/// </summary>
		public static void MemoToExtAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			AnsiString Val;
			InternalMemoToAStr(ConverterContext.Default, Source, out Val);
			InternalWriteExtAStr(ConverterContext.Default, StringHeap, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// Wide counterpart of MemoToExtAStr: InternalMemoToWStr reads the memo into a string, and
		/// InternalWriteExtWStr writes it to the Ext wide destination using StringHeap.
		/// </summary>
		public static void MemoToExtWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			string Val;
			InternalMemoToWStr(ConverterContext.Default, Source, out Val);
			InternalWriteExtWStr(ConverterContext.Default, StringHeap, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// Calls InternalWideMemoToAStr rather than InternalMemoToAStr, so the source is read as a
		/// wide memo even though the result is an AnsiString. The write step is the same
		/// InternalWriteAStr that MemoToAStr uses.
		/// </summary>
		public static void WideMemoToAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			AnsiString Val;
			InternalWideMemoToAStr(ConverterContext.Default, Source, out Val);
			InternalWriteAStr(ConverterContext.Default, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// A wide memo is read here with InternalWideMemoToWStr, the same wide reader that
		/// WideMemoToExtWStr uses. Keep this in mind when changing either reader.
		/// </summary>
		public static void WideMemoToWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			string Val;
			InternalWideMemoToWStr(ConverterContext.Default, Source, out Val);
			// InternalWriteWStr is the same writer used by MemoToWStr, BytesToWStr and
			// VarBytesToWStr, so a change to it affects every non-Ext wide-string target in this
			// file.
			InternalWriteWStr(ConverterContext.Default, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// The wide memo is read into an AnsiString by InternalWideMemoToAStr, then written to an
		/// Ext ANSI destination by InternalWriteExtAStr with StringHeap.
		/// </summary>
		public static void WideMemoToExtAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			AnsiString Val;
			InternalWideMemoToAStr(ConverterContext.Default, Source, out Val);
			InternalWriteExtAStr(ConverterContext.Default, StringHeap, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// InternalWideMemoToWStr feeds InternalWriteExtWStr, which is also given StringHeap for
		/// the Ext wide destination.
		/// </summary>
		public static void WideMemoToExtWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			string Val;
			InternalWideMemoToWStr(ConverterContext.Default, Source, out Val);
			InternalWriteExtWStr(ConverterContext.Default, StringHeap, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// Copies a fixed-length byte block of SourceLen bytes into a fixed-size destination. The
		/// width is the constant argument, here 1 byte, not DestLen. InternalExactCopyFromBytes
		/// decides, together with IgnoreConvertErrors, how a SourceLen that differs from that width
		/// is handled.
		/// </summary>
		public static void BytesToInt8(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, 1, IgnoreConvertErrors);
		}

		/// <summary>
		/// Same call as BytesToInt8. Signed and unsigned 8-bit targets both take the same 1-byte
		/// raw copy, so no sign handling happens at this level.
		/// </summary>
		public static void BytesToUInt8(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, 1, IgnoreConvertErrors);
		}

		/// <summary>
		/// Width 2. BytesToUInt16 passes the same width, so the bytes land in Dest unchanged
		/// whatever sign they are later read with.
		/// </summary>
		public static void BytesToInt16(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, 2, IgnoreConvertErrors);
		}

		public static void BytesToUInt16(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, 2, IgnoreConvertErrors);
		}

		/// <summary>
		/// Width 4 for both Int32 and UInt32, again a raw copy.
		/// </summary>
		public static void BytesToInt32(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, 4, IgnoreConvertErrors);
		}

		public static void BytesToUInt32(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, 4, IgnoreConvertErrors);
		}

		/// <summary>
		/// Width 8 for the 64-bit integer target.
		/// </summary>
		public static void BytesToInt64(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, 8, IgnoreConvertErrors);
		}

		/// <summary>
		/// The float target also takes 8 raw bytes, so the block must already hold the value in its
		/// in-memory floating-point layout. Nothing is parsed or converted here.
		/// </summary>
		public static void BytesToFloat(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, 8, IgnoreConvertErrors);
		}

		/// <summary>
		/// Width 8, as for Float and Int64. The bytes are taken as the BCD value's storage as they
		/// stand.
		/// </summary>
		public static void BytesToBCD(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, 8, IgnoreConvertErrors);
		}

		/// <summary>
		/// The width is sizeof(TBcd), which is why the method is marked unsafe. If the TBcd layout
		/// changes, this width and the one in VarBytesToFMTBCD follow it without edits.
		/// </summary>
		public static unsafe void BytesToFMTBCD(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, sizeof(TBcd), IgnoreConvertErrors);
		}

		/// <summary>
		/// The Bool target is copied as 2 bytes, the same width as Int16 and as VarBytesToBool.
		/// </summary>
		public static void BytesToBool(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, 2, IgnoreConvertErrors);
		}

		/// <summary>
		/// Date and Time both take 4 bytes, while DateTime takes 8.
		/// </summary>
		public static void BytesToDate(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, 4, IgnoreConvertErrors);
		}

		public static void BytesToTime(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, 4, IgnoreConvertErrors);
		}

		public static void BytesToDateTime(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, 8, IgnoreConvertErrors);
		}

		/// <summary>
		/// The width comes from sizeof(TSQLTimeStamp), which needs unsafe just as BytesToFMTBCD
		/// does.
		/// </summary>
		public static unsafe void BytesToSQLTimeStamp(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromBytes(ConverterContext.Default, Source, SourceLen, Dest, sizeof(TSQLTimeStamp), IgnoreConvertErrors);
		}

		/// <summary>
		/// Unlike the memo readers, InternalBytesToAStr is given SourceLen, because the
		/// fixed-length block does not carry its own length. InternalWriteAStr then stores the
		/// resulting AnsiString within DestLen.
		/// </summary>
		public static void BytesToAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			AnsiString Val;
			InternalBytesToAStr(ConverterContext.Default, Source, SourceLen, out Val);
			InternalWriteAStr(ConverterContext.Default, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// Same SourceLen-bounded read as BytesToAStr, written to the Ext ANSI destination with
		/// StringHeap.
		/// </summary>
		public static void BytesToExtAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			AnsiString Val;
			InternalBytesToAStr(ConverterContext.Default, Source, SourceLen, out Val);
			InternalWriteExtAStr(ConverterContext.Default, StringHeap, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// InternalBytesToWStr turns SourceLen bytes into a string, then InternalWriteWStr stores
		/// it within DestLen.
		/// </summary>
		public static void BytesToWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			string Val;
			InternalBytesToWStr(ConverterContext.Default, Source, SourceLen, out Val);
			InternalWriteWStr(ConverterContext.Default, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// Ext wide destination form of BytesToWStr; StringHeap goes only to the writer, not to the
		/// reader.
		/// </summary>
		public static void BytesToExtWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			string Val;
			InternalBytesToWStr(ConverterContext.Default, Source, SourceLen, out Val);
			InternalWriteExtWStr(ConverterContext.Default, StringHeap, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// The copy is bounded by both SourceLen and DestLen. InternalCopyToBytes decides, with
		/// IgnoreConvertErrors, what happens when SourceLen exceeds DestLen.
		/// </summary>
		public static void BytesToBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalCopyToBytes(ConverterContext.Default, Source, SourceLen, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// VarBytesToVarBytes uses the same helper after stripping the source's 2-byte prefix. Both
		/// calls therefore hand it plain data plus a length.
		/// </summary>
		public static void BytesToVarBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalCopyToVarBytes(ConverterContext.Default, Source, SourceLen, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// InternalCopyToExtVarBytes is the only copy helper here that takes StringHeap. Like
		/// InternalCopyToVarBytes, it receives the raw data and its length.
		/// </summary>
		public static void BytesToExtVarBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalCopyToExtVarBytes(ConverterContext.Default, StringHeap, Source, SourceLen, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// This calls InternalCopyFromVarBytes, while every other VarBytes-to-fixed converter calls
		/// InternalExactCopyFromVarBytes. Neither call gets SourceLen, so only the block at Source
		/// determines how many bytes are read. ExtVarBytesToInt8 inherits this helper choice.
		/// </summary>
		public static void VarBytesToInt8(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalCopyFromVarBytes(ConverterContext.Default, Source, Dest, 1, IgnoreConvertErrors);
		}

		/// <summary>
		/// Width 1 with the exact-copy helper, unlike VarBytesToInt8 above.
		/// </summary>
		public static void VarBytesToUInt8(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromVarBytes(ConverterContext.Default, Source, Dest, 1, IgnoreConvertErrors);
		}

		/// <summary>
		/// The widths below match the Bytes converters: 2 for Int16, UInt16 and Bool; 4 for Int32,
		/// UInt32, Date and Time; 8 for Int64, Float, BCD and DateTime.
		/// </summary>
		public static void VarBytesToInt16(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromVarBytes(ConverterContext.Default, Source, Dest, 2, IgnoreConvertErrors);
		}

		public static void VarBytesToUInt16(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromVarBytes(ConverterContext.Default, Source, Dest, 2, IgnoreConvertErrors);
		}

		public static void VarBytesToInt32(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromVarBytes(ConverterContext.Default, Source, Dest, 4, IgnoreConvertErrors);
		}

		public static void VarBytesToUInt32(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromVarBytes(ConverterContext.Default, Source, Dest, 4, IgnoreConvertErrors);
		}

		public static void VarBytesToInt64(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromVarBytes(ConverterContext.Default, Source, Dest, 8, IgnoreConvertErrors);
		}

		/// <summary>
		/// Here too, 8 raw bytes are copied with no numeric conversion. The payload must already be
		/// in the in-memory float layout.
		/// </summary>
		public static void VarBytesToFloat(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromVarBytes(ConverterContext.Default, Source, Dest, 8, IgnoreConvertErrors);
		}

		public static void VarBytesToBCD(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromVarBytes(ConverterContext.Default, Source, Dest, 8, IgnoreConvertErrors);
		}

		/// <summary>
		/// sizeof(TBcd) again, the same width as BytesToFMTBCD, which is why unsafe is needed.
		/// </summary>
		public static unsafe void VarBytesToFMTBCD(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromVarBytes(ConverterContext.Default, Source, Dest, sizeof(TBcd), IgnoreConvertErrors);
		}

		public static void VarBytesToBool(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromVarBytes(ConverterContext.Default, Source, Dest, 2, IgnoreConvertErrors);
		}

		public static void VarBytesToDate(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromVarBytes(ConverterContext.Default, Source, Dest, 4, IgnoreConvertErrors);
		}

		public static void VarBytesToTime(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromVarBytes(ConverterContext.Default, Source, Dest, 4, IgnoreConvertErrors);
		}

		public static void VarBytesToDateTime(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromVarBytes(ConverterContext.Default, Source, Dest, 8, IgnoreConvertErrors);
		}

		/// <summary>
		/// sizeof(TSQLTimeStamp), matching BytesToSQLTimeStamp.
		/// </summary>
		public static unsafe void VarBytesToSQLTimeStamp(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			InternalExactCopyFromVarBytes(ConverterContext.Default, Source, Dest, sizeof(TSQLTimeStamp), IgnoreConvertErrors);
		}

		/// <summary>
		/// InternalVarBytesToAStr receives only Source, so the text length comes from the block
		/// itself rather than SourceLen. InternalWriteAStr then fits the result into DestLen.
		/// </summary>
		public static void VarBytesToAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			AnsiString Val;
			InternalVarBytesToAStr(ConverterContext.Default, Source, out Val);
			InternalWriteAStr(ConverterContext.Default, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// Same read as VarBytesToAStr, written to an Ext ANSI destination with StringHeap.
		/// </summary>
		public static void VarBytesToExtAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			AnsiString Val;
			InternalVarBytesToAStr(ConverterContext.Default, Source, out Val);
			InternalWriteExtAStr(ConverterContext.Default, StringHeap, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// Wide-string form: InternalVarBytesToWStr reads the block and InternalWriteWStr stores
		/// it.
		/// </summary>
		public static void VarBytesToWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			string Val;
			InternalVarBytesToWStr(ConverterContext.Default, Source, out Val);
			InternalWriteWStr(ConverterContext.Default, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// Ext wide destination form of VarBytesToWStr.
		/// </summary>
		public static void VarBytesToExtWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			string Val;
			InternalVarBytesToWStr(ConverterContext.Default, Source, out Val);
			InternalWriteExtWStr(ConverterContext.Default, StringHeap, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// A var-bytes block starts with a 16-bit length followed by the data. ReadInt16 takes that
		/// length, and the data starts 2 bytes past Source. For example, if Source is address 1000
		/// and its first two bytes hold 5, InternalCopyToBytes copies 5 bytes starting at 1002 into
		/// Dest, limited by DestLen.
		/// </summary>
		public static void VarBytesToBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			int Len = Marshal.ReadInt16(Source);
			// The address is read with ToInt32 in a 32-bit process and with ToInt64 otherwise. The
			// conditional expression widens both to long, and adding 2 skips the length prefix
			// before a new IntPtr is built.
			InternalCopyToBytes(ConverterContext.Default, new System.IntPtr((System.IntPtr.Size == 4 ? Source.ToInt32() : Source.ToInt64()) + 2), Len, Dest, DestLen, IgnoreConvertErrors);
		}

		public static void VarBytesToVarBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			int Len = Marshal.ReadInt16(Source);
			// Same prefix stripping as VarBytesToBytes. InternalCopyToVarBytes gets Len from the
			// prefix, not SourceLen, and re-emits the data into Dest within DestLen.
			InternalCopyToVarBytes(ConverterContext.Default, new System.IntPtr((System.IntPtr.Size == 4 ? Source.ToInt32() : Source.ToInt64()) + 2), Len, Dest, DestLen, IgnoreConvertErrors);
		}

		public static void VarBytesToExtVarBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			int Len = Marshal.ReadInt16(Source);
			// Same prefix stripping; the payload and Len go to InternalCopyToExtVarBytes, together
			// with StringHeap.
			InternalCopyToExtVarBytes(ConverterContext.Default, StringHeap, new System.IntPtr((System.IntPtr.Size == 4 ? Source.ToInt32() : Source.ToInt64()) + 2), Len, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// Source holds a pointer to a var-bytes block. After one ReadIntPtr, VarBytesToInt8
		/// handles the block, so this path also uses InternalCopyFromVarBytes rather than the exact
		/// helper.
		/// </summary>
		public static void ExtVarBytesToInt8(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToInt8(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		/// <summary>
		/// Each ExtVarBytesTo converter from here on follows one pattern: one ReadIntPtr on Source,
		/// then the VarBytesTo converter for the same target with all other arguments passed
		/// through. Any change to a VarBytesTo method therefore changes its Ext counterpart too.
		/// </summary>
		public static void ExtVarBytesToUInt8(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToUInt8(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToInt16(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToInt16(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToUInt16(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToUInt16(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToInt32(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToInt32(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToUInt32(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToUInt32(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToInt64(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToInt64(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToFloat(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToFloat(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToBCD(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToBCD(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		/// <summary>
		/// Passes through to VarBytesToFMTBCD, so the copy width is still sizeof(TBcd), even though
		/// this method itself is not marked unsafe.
		/// </summary>
		public static void ExtVarBytesToFMTBCD(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToFMTBCD(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToBool(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToBool(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToDate(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToDate(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToTime(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToTime(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToDateTime(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToDateTime(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		/// <summary>
		/// Passes through to VarBytesToSQLTimeStamp, whose width is sizeof(TSQLTimeStamp).
		/// </summary>
		public static void ExtVarBytesToSQLTimeStamp(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToSQLTimeStamp(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		/// <summary>
		/// Once the pointer is followed, the text length comes from the var-bytes block it points
		/// to, as in VarBytesToAStr.
		/// </summary>
		public static void ExtVarBytesToAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToAStr(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToExtAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToExtAStr(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToWStr(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToExtWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToExtWStr(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		/// <summary>
		/// Two levels of indirection: the pointer at Source is followed here, and VarBytesToBytes
		/// then skips the block's 2-byte length prefix before copying.
		/// </summary>
		public static void ExtVarBytesToBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToBytes(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		public static void ExtVarBytesToVarBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToVarBytes(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		/// <summary>
		/// The pointer is followed, the prefix is stripped in VarBytesToExtVarBytes, and the data
		/// is written by InternalCopyToExtVarBytes with StringHeap.
		/// </summary>
		public static void ExtVarBytesToExtVarBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			System.IntPtr P = Marshal.ReadIntPtr(Source);
			VarBytesToExtVarBytes(StringHeap, P, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
		}

		/// <summary>
		/// The GUID is read as zero-terminated ANSI text at Source. PtrToStringAnsi stops at the
		/// first zero byte, so SourceLen does not bound the read and the source must carry a
		/// terminator.
		/// </summary>
		public static void GuidToAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			AnsiString Val;
			// ToAnsiText converts the .NET string from PtrToStringAnsi into the form held by
			// AnsiString.Data, the value that InternalWriteAStr receives.
			Val.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(Source));
			InternalWriteAStr(ConverterContext.Default, Val, Dest, DestLen, IgnoreConvertErrors);
		}

		/// <summary>
		/// Uses the same ANSI read and AnsiString step as GuidToAStr. FromAnsiText then turns
		/// Val.Data back into a .NET string, so the text passes through the AnsiString form before
		/// InternalWriteWStr stores it within DestLen.
		/// </summary>
		public static void GuidToWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			AnsiString Val;
			Val.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(Source));
			InternalWriteWStr(ConverterContext.Default, Borland.Delphi.Units.System.FromAnsiText(Val.Data), Dest, DestLen, IgnoreConvertErrors);
		}
	}
}
