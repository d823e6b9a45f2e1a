using System;
using System.Text;
using Borland.Delphi;

namespace OraNetUni
{
	public partial class OraUnicodeEncoding
	{
		public static OraUnicodeEncodingPrototype ffb;

		/// <summary>
		/// UTF-16 in little-endian byte order with a byte order mark, as UnicodeEncoding().
		/// </summary>
		public OraUnicodeEncoding()
			: base()
		{
		}

		public OraUnicodeEncoding(bool bigEndian, bool byteOrderMark)
			: base(bigEndian, byteOrderMark)
		{
		}

		static OraUnicodeEncoding()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNetUni.Units.OraNetUni).TypeHandle);
		}
	}

	/// <summary>
	/// Encoding of the non-Unicode strings: the client's ANSI code page (Encoding.Default), the one
	/// the runtime's AnsiString conversions use. It takes that code page's number, so CodePage and
	/// WebName name it.
	/// </summary>
	public partial class OraEncoding
	{
		public static OraEncodingPrototype ffc;

		public OraEncoding()
			: base(Default.CodePage)
		{
		}

		public override int GetByteCount(char[] chars, int index, int count)
		{
			return Default.GetByteCount(chars, index, count);
		}

		public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
		{
			return Default.GetBytes(chars, charIndex, charCount, bytes, byteIndex);
		}

		public override int GetCharCount(byte[] bytes, int index, int count)
		{
			return Default.GetCharCount(bytes, index, count);
		}

		public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
		{
			return Default.GetChars(bytes, byteIndex, byteCount, chars, charIndex);
		}

		public override int GetMaxByteCount(int charCount)
		{
			return Default.GetMaxByteCount(charCount);
		}

		public override int GetMaxCharCount(int byteCount)
		{
			return Default.GetMaxCharCount(byteCount);
		}

		static OraEncoding()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNetUni.Units.OraNetUni).TypeHandle);
		}
	}
}
