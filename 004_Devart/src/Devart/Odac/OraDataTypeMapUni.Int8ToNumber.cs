/*
 * Two converters read a pointer stored at Source and pass that embedded address, with every other
 * argument unchanged, to AStrToNumber or WStrToNumber; OraConverterManager2 registers them as the
 * reverse functions for 115 with 20 and 26.
 */
using System;
using System.Runtime.InteropServices;
using Devart.Dac;

namespace Devart.Odac
{
	public partial class OraDataConverters : TDataConverters
	{
		public static void ExtAStrToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			IntPtr EmbSource = Marshal.ReadIntPtr(Source);

			AStrToNumber(StringHeap, EmbSource, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);

			return;
		}
		public static void ExtWStrToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
		{
			IntPtr EmbSource = Marshal.ReadIntPtr(Source);
			
			WStrToNumber(StringHeap, EmbSource, SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors);
			
			return;
		}
	}
}
