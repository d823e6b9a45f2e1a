/*
 * Converts one field value from string storage in unmanaged memory into another storage type,
 * writing the result through the Dest pointer. Every method takes the same eight parameters, so
 * callers can invoke any converter in one uniform way. The WStr methods read null-terminated
 * UTF-16 text from Source. They then pass it, with ConverterContext.Default and
 * IgnoreConvertErrors, to an Internal routine picked by target type. Memo targets instead assign
 * the text to a TBlob found through a handle stored at Dest. The ExtAStr and ExtWStr methods read
 * one pointer stored at Source and forward everything else unchanged to the matching direct
 * converter.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac.Units;

namespace Devart.Dac
{
    public partial class TDataConverters
    {
        /// <summary>
        /// Reads the source as ANSI text ending in a zero byte, keeps it in an AnsiString, and
        /// gives the GUID parser the UTF-8 character pointer form of that data. The text must be
        /// null-terminated, because the read stops only at the terminator.
        /// </summary>
        public static void AStrToGuid(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            // The AnsiString wrapper is needed because RawByteStringPCharUTF8 works on its Data
            // rather than on a .NET string.
            Borland.Delphi.AnsiString sourStr = new Borland.Delphi.AnsiString();
            // Marshal.PtrToStringAnsi decodes the bytes up to the first zero byte into a .NET
            // string, and ToAnsiText then turns that string back into the byte form held in Data.
            sourStr.Data = Borland.Delphi.Units.System.ToAnsiText((Marshal.PtrToStringAnsi(Source)));
            // The GUID parser here receives the UTF-8 pointer form of the data, whereas WStrToGuid
            // passes its decoded string directly. Both use ConverterContext.Default and forward
            // IgnoreConvertErrors unchanged.
            InternalStrToGUID(ConverterContext.Default, Borland.Delphi.Units.System.RawByteStringPCharUTF8(sourStr.Data), Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// Decodes UTF-16 text from Source and leaves the parsing and range handling to
        /// InternalStrToInt8. This wrapper only supplies the decoded string, the default context,
        /// Dest and the error flag.
        /// </summary>
        public static void WStrToInt8(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            // PtrToStringUni reads two-byte code units until it meets a zero unit. For example,
            // the bytes 34 00 32 00 00 00 yield the two-character string "42", which is all the
            // parser sees.
            string sourStr = Marshal.PtrToStringUni(Source);
            // ConverterContext.Default is the same object for every converter in this group, so no
            // per-call context reaches the parser.
            InternalStrToInt8(ConverterContext.Default, sourStr, Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// Same shape as WStrToInt8. Which text is accepted, and what happens to invalid text given
        /// IgnoreConvertErrors, is decided in InternalStrToUInt8.
        /// </summary>
        public static void WStrToUInt8(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalStrToUInt8(ConverterContext.Default, sourStr, Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// Only the Internal target differs from the other WStr integer converters. DestLen and
        /// DestScale are not forwarded, so the integer parser gets only the string, Dest and the
        /// error flag.
        /// </summary>
        public static void WStrToInt16(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalStrToInt16(ConverterContext.Default, sourStr, Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// Decodes the UTF-16 text and forwards it unchanged; no trimming or validation happens
        /// before the parser is called.
        /// </summary>
        public static void WStrToUInt16(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalStrToUInt16(ConverterContext.Default, sourStr, Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// Follows the same decode-then-parse pattern as the narrower integer converters, differing
        /// only in the Internal routine it calls.
        /// </summary>
        public static void WStrToInt32(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalStrToInt32(ConverterContext.Default, sourStr, Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// Identical to WStrToInt32 apart from the target routine. A leading minus sign reaches
        /// InternalStrToUInt32 unchanged, and that routine decides its outcome.
        /// </summary>
        public static void WStrToUInt32(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalStrToUInt32(ConverterContext.Default, sourStr, Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// For text such as "-9000000000", only a 64-bit target can hold the value. Whether a
        /// narrower converter rejects or alters such text is decided in its Internal routine, not
        /// in these wrappers.
        /// </summary>
        public static void WStrToInt64(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalStrToInt64(ConverterContext.Default, sourStr, Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// Parsing rules for the text, such as the decimal separator, are not applied here. The
        /// wrapper forwards the decoded string as it is.
        /// </summary>
        public static void WStrToFloat(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalStrToFloat(ConverterContext.Default, sourStr, Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// Unlike the integer and float converters, the decimal converters also forward DestLen and
        /// DestScale, so the destination's size and scale reach the parser.
        /// </summary>
        public static void WStrToBCD(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            // DestLen and DestScale come straight from the caller. Passing them in the wrong order
            // would give the parser a swapped size and scale.
            InternalStrToBCD(ConverterContext.Default, sourStr, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Same as WStrToBCD, except that the result is written through InternalStrToFMTBCD. It
        /// likewise forwards DestLen and DestScale.
        /// </summary>
        public static void WStrToFMTBCD(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalStrToFMTBCD(ConverterContext.Default, sourStr, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// The spellings accepted as true or false are decided by InternalStrToBool; this wrapper
        /// only decodes the UTF-16 text.
        /// </summary>
        public static void WStrToBool(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalStrToBool(ConverterContext.Default, sourStr, Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// The date, time, date-time and timestamp converters all share one shape, and the text
        /// format each accepts is set inside its own Internal routine.
        /// </summary>
        public static void WStrToDate(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalStrToDate(ConverterContext.Default, sourStr, Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// Forwards the decoded text to the time parser without any preprocessing, so a value with
        /// a date part reaches the parser as written.
        /// </summary>
        public static void WStrToTime(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalStrToTime(ConverterContext.Default, sourStr, Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// Decodes the text and hands it to InternalStrToDateTime with the default context and the
        /// error flag.
        /// </summary>
        public static void WStrToDateTime(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalStrToDateTime(ConverterContext.Default, sourStr, Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// Same decode-and-forward step as WStrToDateTime; only the destination routine differs.
        /// </summary>
        public static void WStrToSQLTimeStamp(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalStrToSQLTimeStamp(ConverterContext.Default, sourStr, Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// Narrows the UTF-16 text into an AnsiString before writing it, so the characters pass
        /// through ToAnsiText's conversion. DestLen goes to InternalWriteAStr together with the
        /// narrowed value.
        /// </summary>
        public static void WStrToAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            ConverterContext typeInfo = ConverterContext.Default;
            Borland.Delphi.AnsiString ansiValue = new Borland.Delphi.AnsiString();
            // ToAnsiText turns the .NET string into the byte form kept in Data. Characters that
            // the target form cannot carry are dealt with inside that routine, not here.
            ansiValue.Data = Borland.Delphi.Units.System.ToAnsiText((sourStr));
            // DestLen, not SourceLen, goes to the writer, so the writer works against the
            // destination's length rather than the source's.
            InternalWriteAStr(typeInfo, ansiValue, Dest, DestLen, IgnoreConvertErrors);
        }
        /// <summary>
        /// Performs the same narrowing as WStrToAStr, but the Ext writer also receives StringHeap.
        /// In the WStr group only the ExtAStr, ExtWStr and ExtVarBytes targets are handed the heap.
        /// </summary>
        public static void WStrToExtAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            Borland.Delphi.AnsiString ansiValue = new Borland.Delphi.AnsiString();
            ansiValue.Data = Borland.Delphi.Units.System.ToAnsiText((sourStr));
            // StringHeap is passed as the second argument here, between the context and the value,
            // which differs from the order used by InternalWriteAStr.
            InternalWriteExtAStr(ConverterContext.Default, StringHeap, ansiValue, Dest, DestLen, IgnoreConvertErrors);
        }
        /// <summary>
        /// Keeps the text as a .NET string with no ToAnsiText step, and hands it to
        /// InternalWriteWStr along with DestLen.
        /// </summary>
        public static void WStrToWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalWriteWStr(ConverterContext.Default, sourStr, Dest, DestLen, IgnoreConvertErrors);
        }
        /// <summary>
        /// Works like WStrToWStr, plus StringHeap for the Ext writer; the text itself is not
        /// narrowed.
        /// </summary>
        public static void WStrToExtWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalWriteExtWStr(ConverterContext.Default, StringHeap, sourStr, Dest, DestLen, IgnoreConvertErrors);
        }
        /// <summary>
        /// Dest does not receive converted bytes here. It holds a pointer-sized handle value, which
        /// MemUtils.GetGCHandleTarget turns into the managed TBlob. The text is then stored by
        /// setting the blob's AsAnsiString.
        /// </summary>
        public static void WStrToMemo(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            // The as cast yields null when the handle's target is not a TBlob, and the assignment
            // below would then throw. Dest must therefore refer to a blob.
            Devart.Dac.TBlob PBlob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as Devart.Dac.TBlob;
            var blob = PBlob;
            Borland.Delphi.AnsiString ansiValue = new Borland.Delphi.AnsiString();
            // The text is narrowed through ToAnsiText before it reaches the blob, so the memo
            // receives the AnsiString form rather than the UTF-16 string.
            ansiValue.Data = Borland.Delphi.Units.System.ToAnsiText((Marshal.PtrToStringUni(Source)));
            // The whole string is assigned in one step, and the blob's AsAnsiString setter
            // determines how it is stored.
            blob.AsAnsiString = ansiValue;
        }
        /// <summary>
        /// Resolves the TBlob the same way as WStrToMemo, but assigns the decoded string to
        /// AsWideString directly. This skips the ToAnsiText narrowing, so the characters stay in
        /// their .NET string form.
        /// </summary>
        public static void WStrToWideMemo(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            // Dest must hold a handle to a TBlob; otherwise the cast yields null and the property
            // assignment fails.
            Devart.Dac.TBlob PBlob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as Devart.Dac.TBlob;
            PBlob.AsWideString = Marshal.PtrToStringUni(Source);
        }
        /// <summary>
        /// Passes the decoded string to InternalWStrToBytes with DestLen. This wrapper does no
        /// encoding, so how the characters become bytes is decided there.
        /// </summary>
        public static void WStrToBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalWStrToBytes(ConverterContext.Default, sourStr, Dest, DestLen, IgnoreConvertErrors);
        }
        /// <summary>
        /// Works like WStrToBytes, but the variable-length byte writer is called; it also receives
        /// DestLen.
        /// </summary>
        public static void WStrToVarBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalWStrToVarBytes(ConverterContext.Default, sourStr, Dest, DestLen, IgnoreConvertErrors);
        }
        /// <summary>
        /// The only bytes converter in the WStr group that forwards StringHeap, which it passes to
        /// InternalWStrToExtVarBytes along with DestLen.
        /// </summary>
        public static void WStrToExtVarBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalWStrToExtVarBytes(ConverterContext.Default, StringHeap, sourStr, Dest, DestLen, IgnoreConvertErrors);
        }
        /// <summary>
        /// Unlike AStrToGuid, the GUID parser gets the decoded .NET string directly, with no
        /// AnsiString or UTF-8 pointer step.
        /// </summary>
        public static void WStrToGuid(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string sourStr = Marshal.PtrToStringUni(Source);
            InternalStrToGUID(ConverterContext.Default, sourStr, Dest, IgnoreConvertErrors);
        }
        /// <summary>
        /// Source points at a slot that stores the address of the ANSI text. Marshal.ReadIntPtr
        /// reads that slot, 4 bytes in a 32-bit process and 8 in a 64-bit one. For example, if
        /// Source is 0x1000 and the slot holds 0x2000, where "7" and a zero byte lie, AStrToInt8
        /// parses "7" from 0x2000.
        /// </summary>
        public static void ExtAStrToInt8(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            // The slot must hold the address of the text; whatever value is read is used as
            // Source, including zero.
            extValue = Marshal.ReadIntPtr(Source);
            // All other arguments, StringHeap and lengths included, pass through unchanged, so the
            // result matches a direct AStrToInt8 call on the dereferenced address.
            AStrToInt8(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Performs the same one-level dereference, then hands the text address to AStrToUInt8.
        /// </summary>
        public static void ExtAStrToUInt8(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToUInt8(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Only Source is dereferenced; Dest is passed as given, so the integer is written to the
        /// same place a direct call would use.
        /// </summary>
        public static void ExtAStrToInt16(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToInt16(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtAStrToUInt16(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToUInt16(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Performs the same indirection as ExtAStrToInt8, reading one pointer from Source before
        /// calling AStrToInt32.
        /// </summary>
        public static void ExtAStrToInt32(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToInt32(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtAStrToUInt32(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToUInt32(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// The dereferenced address must itself point at ANSI text that ends in a zero byte, as
        /// AStrToInt64 expects when called directly.
        /// </summary>
        public static void ExtAStrToInt64(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToInt64(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// After one pointer read, the float conversion proceeds exactly as for a direct ANSI
        /// source.
        /// </summary>
        public static void ExtAStrToFloat(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToFloat(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// SourceLen, DestLen and DestScale still describe the field rather than the slot, so they
        /// pass untouched to AStrToBCD.
        /// </summary>
        public static void ExtAStrToBCD(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToBCD(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Works like ExtAStrToBCD; DestLen and DestScale are forwarded unchanged for the FMTBCD
        /// target.
        /// </summary>
        public static void ExtAStrToFMTBCD(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToFMTBCD(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtAStrToBool(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToBool(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// The date, time, date-time and timestamp converters in this group differ only in the AStr
        /// routine they call after the dereference.
        /// </summary>
        public static void ExtAStrToDate(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToDate(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtAStrToTime(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToTime(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtAStrToDateTime(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToDateTime(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtAStrToSQLTimeStamp(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToSQLTimeStamp(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Dereferences the source slot, then lets AStrToAStr write the ANSI text to Dest with the
        /// caller's DestLen.
        /// </summary>
        public static void ExtAStrToAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToAStr(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Only the source side is dereferenced here. The Ext destination is handled inside
        /// AStrToExtAStr, which also receives StringHeap.
        /// </summary>
        public static void ExtAStrToExtAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToExtAStr(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// After the pointer read, the ANSI text is widened by AStrToWStr; this method performs no
        /// conversion itself.
        /// </summary>
        public static void ExtAStrToWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToWStr(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtAStrToExtWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToExtWStr(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Dest still holds the blob handle. Only Source is dereferenced, so the memo converter
        /// sees the same Dest as a direct call would.
        /// </summary>
        public static void ExtAStrToMemo(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToMemo(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtAStrToWideMemo(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToMemo(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Works like the other ExtAStr converters: it reads one pointer, then forwards to
        /// AStrToBytes with every other argument unchanged.
        /// </summary>
        public static void ExtAStrToBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToBytes(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtAStrToVarBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToVarBytes(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// StringHeap reaches AStrToExtVarBytes unchanged, so the Ext destination's storage is
        /// handled there.
        /// </summary>
        public static void ExtAStrToExtVarBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToExtVarBytes(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// After the dereference, AStrToGuid reads the ANSI text at that address and hands its
        /// UTF-8 pointer form to the GUID parser.
        /// </summary>
        public static void ExtAStrToGuid(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            AStrToGuid(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Mirrors ExtAStrToInt8 for UTF-16 text: it reads the stored pointer, then WStrToInt8
        /// decodes the characters at that address.
        /// </summary>
        public static void ExtWStrToInt8(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            // The value read must be the address of text ending in a zero code unit, because
            // WStrToInt8 reads from it with PtrToStringUni.
            extValue = Marshal.ReadIntPtr(Source);
            WStrToInt8(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtWStrToUInt8(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToUInt8(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Performs the same one-level indirection, then calls the 16-bit converter with every
        /// other argument unchanged.
        /// </summary>
        public static void ExtWStrToInt16(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToInt16(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtWStrToUInt16(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToUInt16(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Dest, DestLen and DestScale are forwarded as given, so only the source address differs
        /// from a direct WStrToInt32 call.
        /// </summary>
        public static void ExtWStrToInt32(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToInt32(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtWStrToUInt32(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToUInt32(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Dereferences the slot once; the 64-bit parse then proceeds as in WStrToInt64.
        /// </summary>
        public static void ExtWStrToInt64(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToInt64(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtWStrToFloat(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToFloat(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// DestLen and DestScale pass through to WStrToBCD, which forwards them to the decimal
        /// parser.
        /// </summary>
        public static void ExtWStrToBCD(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToBCD(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtWStrToFMTBCD(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToFMTBCD(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Reads the stored text address before WStrToBool decodes and parses it.
        /// </summary>
        public static void ExtWStrToBool(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToBool(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtWStrToDate(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToDate(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtWStrToTime(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToTime(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// The date and time converters in this group all share one pattern: a pointer read, then
        /// the matching WStr converter.
        /// </summary>
        public static void ExtWStrToDateTime(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToDateTime(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        public static void ExtWStrToSQLTimeStamp(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToSQLTimeStamp(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// After the dereference, WStrToAStr narrows the text with ToAnsiText before writing it.
        /// </summary>
        public static void ExtWStrToAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToAStr(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// StringHeap is passed through so that WStrToExtAStr can hand it to InternalWriteExtAStr.
        /// </summary>
        public static void ExtWStrToExtAStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToExtAStr(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Dereferences Source and then writes the text without narrowing, through WStrToWStr.
        /// </summary>
        public static void ExtWStrToWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToWStr(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// The heap argument reaches InternalWriteExtWStr by way of WStrToExtWStr.
        /// </summary>
        public static void ExtWStrToExtWStr(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToExtWStr(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Forwards to WStrToMemo, so the text is narrowed with ToAnsiText before it is assigned to
        /// the blob's AsAnsiString.
        /// </summary>
        public static void ExtWStrToMemo(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToMemo(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Delegates to WStrToWideMemo, so the text reaches the blob through its AsWideString path.
        /// </summary>
        public static void ExtWStrToWideMemo(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            // The pointer is read first, because WStrToWideMemo expects Source to address the
            // characters themselves.
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToWideMemo(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// Reads the stored pointer, then WStrToBytes decodes the text and passes it to
        /// InternalWStrToBytes with DestLen.
        /// </summary>
        public static void ExtWStrToBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToBytes(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
        /// <summary>
        /// This is the last step of the same pattern: one pointer read from Source, then the
        /// variable-length bytes converter with all other arguments unchanged.
        /// </summary>
        public static void ExtWStrToVarBytes(TStringHeap StringHeap, System.IntPtr Source, int SourceLen, int SourceScale, System.IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.IntPtr extValue;
            extValue = Marshal.ReadIntPtr(Source);
            WStrToVarBytes(StringHeap, extValue, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
        }
    }
}
