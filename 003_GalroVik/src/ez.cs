/*
 * Reads primitive values and text from a ByteSource, keeps tagged variant values that convert
 * between kind codes, checks and adds PKCS#7 padding, builds a decrypting stream, and permutes and
 * mixes byte blocks with a key. PrimitiveReader pulls fixed-size values through FillBuffer into
 * one shared buffer and reassembles them in its own byte orders. Its float, double and decimal
 * reads first reorder bytes in a scratch array. Each variant class copies the other value's tag
 * before converting by kind code. TransformArray and TransformToArray apply the same 16-byte,
 * 4-byte and tail steps with mirrored permutation use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Every text read shares one stateful Decoder, so an incomplete multi-byte sequence left by one
/// call is completed by the next. Every fixed-size read reuses the same buffer.
/// </summary>
internal sealed class PrimitiveReader : IDisposable
{
	private ByteSource source;

	/// <summary>
	/// Receives the bytes of one fixed-size read. The constructor makes it at least 16 bytes, so
	/// ReadDecimal's 16-byte fill fits.
	/// </summary>
	private byte[] buffer;

	private Decoder decoder;

	/// <summary>
	/// A 128-byte staging area, allocated on first use by ReadString, ReadCharsCore or ReadOneChar.
	/// </summary>
	private byte[] charBytes;

	private char[] singleChar;

	/// <summary>
	/// Sized to maxCharsSize so that decoding one full 128-byte chunk in ReadString cannot overrun
	/// it.
	/// </summary>
	private char[] charBuffer;

	private int maxCharsSize;

	/// <summary>
	/// True only for UnicodeEncoding. The public constructor always passes UTF-8, so through it
	/// this stays false and one byte per char is assumed.
	/// </summary>
	private bool twoBytesPerChar;

	/// <summary>
	/// When set, ReadInt32 and ReadCharsCore work on the BufferedByteSource directly rather than
	/// through Read.
	/// </summary>
	private bool isBufferedSource;

	/// <summary>
	/// A 16-byte reorder area shared by ReadSingle2, ReadDouble2 and ReadDecimal. It is overwritten
	/// on each call.
	/// </summary>
	private byte[] scratchBytes;

	/// <summary>
	/// Created together with scratchReader on first use and reused after that, only rewound each
	/// time.
	/// </summary>
	private MemoryStream scratchStream;

	private BinaryReader scratchReader;

	public PrimitiveReader(ByteSource input)
		: this(input, (Encoding)new UTF8Encoding())
	{
	}

	private PrimitiveReader(ByteSource input, Encoding encoding)
	{
		if (input == null)
		{
			throw new global::System.ArgumentNullException();
		}
		if (encoding == null)
		{
			throw new global::System.ArgumentNullException();
		}
		if (!input.CanRead())
		{
			throw new global::System.ArgumentException();
		}
		source = input;
		decoder = encoding.GetDecoder();
		// Computed for 128 bytes because ReadString decodes at most 128 bytes per chunk.
		maxCharsSize = encoding.GetMaxCharCount(128);
		int bufferSize = encoding.GetMaxByteCount(1);
		// UTF-8 needs only a few bytes per char, so this floor is what lets 8- and 16-byte fills
		// fit.
		if (bufferSize < 16)
		{
			bufferSize = 16;
		}
		buffer = new byte[bufferSize];
		charBuffer = null;
		charBytes = null;
		twoBytesPerChar = encoding is UnicodeEncoding;
		// Checked only once. Afterwards the source field changes only to null.
		isBufferedSource = source is BufferedByteSource;
	}

	public ByteSource GetBaseStream()
	{
		return source;
	}

	public void Close()
	{
		Dispose(disposing: true);
	}

	/// <summary>
	/// The field is cleared before Close is called, so EnsureOpen rejects any later read even if
	/// Close throws. Calling this twice is harmless, because the second call finds null.
	/// </summary>
	private void Dispose(bool disposing)
	{
		if (disposing)
		{
			ByteSource toClose = source;
			source = null;
			if (toClose != null)
			{
				toClose.Close();
			}
		}
		source = null;
		buffer = null;
		decoder = null;
		charBytes = null;
		singleChar = null;
		charBuffer = null;
	}

	void global::System.IDisposable.Dispose()
	{
		Dispose(disposing: true);
	}

	/// <summary>
	/// For a source that cannot seek, this returns -1 without reading anything. Otherwise it
	/// decodes one char and puts the position back.
	/// </summary>
	public int Peek()
	{
		EnsureOpen();
		if (!source.CanSeek())
		{
			return -1;
		}
		long position = source.GetPosition();
		int result = ReadChar();
		source.SetPosition(position);
		return result;
	}

	public int ReadChar()
	{
		EnsureOpen();
		return ReadOneChar();
	}

	/// <summary>
	/// Any nonzero byte reads as true.
	/// </summary>
	public bool ReadBoolean()
	{
		FillBuffer(1);
		return buffer[0] != 0;
	}

	/// <summary>
	/// Throws at end of input instead of returning -1. Read7BitEncodedInt relies on this to stop on
	/// a truncated length.
	/// </summary>
	public byte ReadByte()
	{
		EnsureOpen();
		int value = source.ReadByte();
		if (value == -1)
		{
			throw new global::System.Exception();
		}
		return (byte)value;
	}

	public sbyte ReadSByte()
	{
		FillBuffer(1);
		return (sbyte)buffer[0];
	}

	/// <summary>
	/// Unlike ReadChar, end of input is an error here rather than -1.
	/// </summary>
	public char ReadCharacter()
	{
		int value = ReadChar();
		if (value == -1)
		{
			throw new global::System.Exception();
		}
		return (char)value;
	}

	/// <summary>
	/// Bit 31 of flags is the sign and bits 16 to 23 are the scale. For example, flags 0x80020000
	/// with low 12345 gives -123.45. The decimal constructor rejects a scale above 28.
	/// </summary>
	private static decimal DecimalFromParts(int low, int middle, int high, int flags)
	{
		bool negative = (flags & int.MinValue) != 0;
		byte scale = (byte)(flags >> 16);
		return new decimal(low, middle, high, negative, scale);
	}

	/// <summary>
	/// Reads four little-endian Int32 values in the order low, middle, high, flags. The array must
	/// hold at least 16 bytes.
	/// </summary>
	internal static decimal DecimalFromBytes(byte[] bytes)
	{
		int low = bytes[0] | (bytes[1] << 8) | (bytes[2] << 16) | (bytes[3] << 24);
		int middle = bytes[4] | (bytes[5] << 8) | (bytes[6] << 16) | (bytes[7] << 24);
		int high = bytes[8] | (bytes[9] << 8) | (bytes[10] << 16) | (bytes[11] << 24);
		int flags = bytes[12] | (bytes[13] << 8) | (bytes[14] << 16) | (bytes[15] << 24);
		return DecimalFromParts(low, middle, high, flags);
	}

	/// <summary>
	/// The 7-bit length prefix counts bytes, not chars. Bytes are pulled in chunks of at most 128.
	/// For example, a length of 300 reads 128, 128 and 44 bytes. A multi-byte char split across
	/// chunks is completed by the decoder on the next chunk.
	/// </summary>
	public string ReadString()
	{
		int position = 0;
		EnsureOpen();
		int stringLength = Read7BitEncodedInt();
		if (stringLength < 0)
		{
			throw new global::System.IO.IOException();
		}
		if (stringLength == 0)
		{
			return global::System.String.Empty;
		}
		if (charBytes == null)
		{
			charBytes = new byte[128];
		}
		if (charBuffer == null)
		{
			charBuffer = new char[maxCharsSize];
		}
		StringBuilder builder = null;
		do
		{
			int readLength = ((stringLength - position > 128) ? 128 : (stringLength - position));
			int bytesRead = source.Read(charBytes, 0, readLength);
			// A zero-byte read before the declared length is reached means the input is truncated.
			if (bytesRead == 0)
			{
				throw new global::System.Exception();
			}
			int chars = decoder.GetChars(charBytes, 0, bytesRead, charBuffer, 0);
			// Fast path: the whole string arrived in the first read, so no StringBuilder is
			// needed.
			if (position == 0 && bytesRead == stringLength)
			{
				return new global::System.String(charBuffer, 0, chars);
			}
			if (builder == null)
			{
				builder = new StringBuilder(stringLength);
			}
			builder.Append(charBuffer, 0, chars);
			// position counts bytes consumed, not chars produced, because it is compared with the
			// byte length.
			position += bytesRead;
		}
		while (position < stringLength);
		return builder.ToString();
	}

	public int ReadChars(char[] chars, int index, int count)
	{
		if (chars == null)
		{
			throw new global::System.ArgumentNullException(StringResources.GetString(314623585), StringResources.GetString(314623636));
		}
		if (index < 0)
		{
			throw new global::System.ArgumentOutOfRangeException();
		}
		if (count < 0)
		{
			throw new global::System.ArgumentOutOfRangeException();
		}
		if (chars.Length - index < count)
		{
			throw new global::System.ArgumentException();
		}
		EnsureOpen();
		return ReadCharsCore(chars, index, count);
	}

	/// <summary>
	/// Keeps reading until count chars are decoded or the source runs dry. On end of input it
	/// returns the number decoded so far.
	/// </summary>
	private int ReadCharsCore(char[] chars, int index, int count)
	{
		int charsRead = 0;
		int byteCount = 0;
		int remaining = count;
		if (charBytes == null)
		{
			charBytes = new byte[128];
		}
		while (remaining > 0)
		{
			// Asks for one byte per char still needed, or two for UTF-16, capped at 128. For
			// example, 50 chars still needed means 50 bytes, or 100 for UTF-16.
			byteCount = remaining;
			if (twoBytesPerChar)
			{
				byteCount <<= 1;
			}
			if (byteCount > 128)
			{
				byteCount = 128;
			}
			if (isBufferedSource)
			{
				// The offset must be taken before Consume advances it. The chars are then decoded
				// straight out of the source's own buffer, starting at that saved offset.
				BufferedByteSource buffered = source as BufferedByteSource;
				int position = buffered.GetOffset();
				byteCount = buffered.Consume(byteCount);
				if (byteCount == 0)
				{
					return count - remaining;
				}
				charsRead = decoder.GetChars(buffered.GetBuffer(), position, byteCount, chars, index);
			}
			else
			{
				byteCount = source.Read(charBytes, 0, byteCount);
				if (byteCount == 0)
				{
					return count - remaining;
				}
				charsRead = decoder.GetChars(charBytes, 0, byteCount, chars, index);
			}
			remaining -= charsRead;
			index += charsRead;
		}
		return count;
	}

	/// <summary>
	/// Feeds one byte, or two for UTF-16, to the decoder at a time until it yields a char. A UTF-8
	/// sequence of three bytes therefore takes three passes. At end of input it returns -1.
	/// </summary>
	private int ReadOneChar()
	{
		int charsRead = 0;
		int byteCount = 0;
		long position = 0L;
		if (source.CanSeek())
		{
			position = source.GetPosition();
		}
		if (charBytes == null)
		{
			charBytes = new byte[128];
		}
		if (singleChar == null)
		{
			singleChar = new char[1];
		}
		while (charsRead == 0)
		{
			byteCount = (twoBytesPerChar ? 2 : 1);
			int value = source.ReadByte();
			charBytes[0] = (byte)value;
			if (value == -1)
			{
				byteCount = 0;
			}
			// If only the first of two UTF-16 bytes exists, that single byte is still handed to
			// the decoder.
			if (byteCount == 2)
			{
				value = source.ReadByte();
				charBytes[1] = (byte)value;
				if (value == -1)
				{
					byteCount = 1;
				}
			}
			if (byteCount == 0)
			{
				return -1;
			}
			try
			{
				charsRead = decoder.GetChars(charBytes, 0, byteCount, singleChar, 0);
			}
			catch
			{
				// Seeks back to the position recorded on entry, so bytes consumed by the failed
				// decode become readable again before the exception propagates.
				if (source.CanSeek())
				{
					source.Seek(position - source.GetPosition(), SeekOrigin.Current);
				}
				throw;
			}
		}
		if (charsRead == 0)
		{
			return -1;
		}
		return singleChar[0];
	}

	/// <summary>
	/// Returns a shorter array if the input ends early. For example, asking for 10 chars when 6
	/// remain yields 6 chars.
	/// </summary>
	public char[] ReadCharArray(int count)
	{
		EnsureOpen();
		if (count < 0)
		{
			throw new global::System.ArgumentOutOfRangeException();
		}
		char[] chars = new char[count];
		int charsRead = ReadCharsCore(chars, 0, count);
		if (charsRead != count)
		{
			char[] trimmed = new char[charsRead];
			// BlockCopy counts bytes, so this copies two bytes per char.
			global::System.Buffer.BlockCopy(chars, 0, trimmed, 0, 2 * charsRead);
			chars = trimmed;
		}
		return chars;
	}

	/// <summary>
	/// Makes a single Read call, so the result may be less than count even before the end of input.
	/// </summary>
	public int ReadRaw(byte[] bytes, int index, int count)
	{
		if (bytes == null)
		{
			throw new global::System.ArgumentNullException();
		}
		if (index < 0)
		{
			throw new global::System.ArgumentOutOfRangeException();
		}
		if (count < 0)
		{
			throw new global::System.ArgumentOutOfRangeException();
		}
		if (bytes.Length - index < count)
		{
			throw new global::System.ArgumentException();
		}
		EnsureOpen();
		return source.Read(bytes, index, count);
	}

	private void EnsureOpen()
	{
		if (source == null)
		{
			throw new global::System.Exception();
		}
	}

	/// <summary>
	/// Repeats Read until count bytes are gathered or a read returns 0. It trims the array when
	/// input ended early instead of throwing.
	/// </summary>
	public byte[] ReadBytes(int count)
	{
		if (count < 0)
		{
			throw new global::System.ArgumentOutOfRangeException();
		}
		EnsureOpen();
		byte[] bytes = new byte[count];
		int totalRead = 0;
		do
		{
			int bytesRead = source.Read(bytes, totalRead, count);
			if (bytesRead == 0)
			{
				break;
			}
			totalRead += bytesRead;
			count -= bytesRead;
		}
		while (count > 0);
		if (totalRead != bytes.Length)
		{
			byte[] trimmed = new byte[totalRead];
			global::System.Buffer.BlockCopy(bytes, 0, trimmed, 0, totalRead);
			bytes = trimmed;
		}
		return bytes;
	}

	/// <summary>
	/// Either fills exactly count bytes at the start of buffer or throws. A short input never
	/// leaves a partial value.
	/// </summary>
	private void FillBuffer(int count)
	{
		EnsureOpen();
		int offset = 0;
		int bytesRead = 0;
		if (count == 1)
		{
			bytesRead = source.ReadByte();
			if (bytesRead == -1)
			{
				throw new global::System.Exception();
			}
			buffer[0] = (byte)bytesRead;
		}
		else
		{
			do
			{
				bytesRead = source.Read(buffer, offset, count - offset);
				if (bytesRead == 0)
				{
					throw new global::System.Exception();
				}
				offset += bytesRead;
			}
			while (offset < count);
		}
	}

	/// <summary>
	/// Each byte adds its low 7 bits, least significant group first, and a set high bit means
	/// another byte follows. For example, 0xAC 0x02 gives 44 + (2 &lt;&lt; 7) = 300. Reaching shift
	/// 35 means a sixth byte, which is rejected.
	/// </summary>
	internal int Read7BitEncodedInt()
	{
		int result = 0;
		int shift = 0;
		byte current;
		do
		{
			if (shift == 35)
			{
				throw new global::System.FormatException();
			}
			current = ReadByte();
			result |= (current & 0x7F) << shift;
			shift += 7;
		}
		while ((current & 0x80) != 0);
		return result;
	}

	/// <summary>
	/// The byte order is b3, b2, b0, b1 from low to high. For example, bytes 01 02 03 04 give
	/// 0x02010304. The buffered path hands the read to BufferedByteSource.ReadInt32.
	/// </summary>
	public int ReadInt32()
	{
		if (isBufferedSource)
		{
			return ((BufferedByteSource)source).ReadInt32();
		}
		FillBuffer(4);
		return buffer[3] | (buffer[2] << 8) | (buffer[1] << 24) | (buffer[0] << 16);
	}

	/// <summary>
	/// From low to high the order is b0, b2, b1, b3. For example, bytes 01 02 03 04 give
	/// 0x04020301.
	/// </summary>
	public uint ReadUInt32()
	{
		FillBuffer(4);
		return (uint)(buffer[2] << 8) | (uint)(buffer[1] << 16) | (uint)(buffer[3] << 24) | buffer[0];
	}

	/// <summary>
	/// The low word is built from b0, b3, b7, b6 and the high word from b2, b4, b1, b5, both from
	/// low byte to high. The low half is a uint, so it widens without sign extension.
	/// </summary>
	public long ReadInt64()
	{
		FillBuffer(8);
		byte[] bytes = buffer;
		uint low = (uint)(bytes[0] | (bytes[3] << 8) | (bytes[6] << 24) | (bytes[7] << 16));
		uint high = (uint)(bytes[2] | (bytes[1] << 16) | (bytes[5] << 24) | (bytes[4] << 8));
		return (long)low | (long)high << 32;
	}

	/// <summary>
	/// The low word is built from b3, b0, b1, b6 and the high word from b4, b5, b7, b2, both from
	/// low byte to high.
	/// </summary>
	public ulong ReadUInt64()
	{
		FillBuffer(8);
		byte[] bytes = buffer;
		uint low = (uint)((bytes[0] << 8) | (bytes[6] << 24) | bytes[3] | (bytes[1] << 16));
		uint high = (uint)((bytes[2] << 24) | bytes[4] | (bytes[7] << 16) | (bytes[5] << 8));
		return (ulong)low | ((ulong)high << 32);
	}

	/// <summary>
	/// Plain little-endian: b0 is the low byte and b1 the high byte.
	/// </summary>
	public short ReadInt16()
	{
		FillBuffer(2);
		byte[] bytes = buffer;
		return (short)((bytes[1] << 8) | bytes[0]);
	}

	public ushort ReadUInt16()
	{
		FillBuffer(2);
		byte[] bytes = buffer;
		return (ushort)((bytes[1] << 8) | bytes[0]);
	}

	private byte[] GetScratchBytes()
	{
		byte[] bytes = scratchBytes;
		if (bytes == null)
		{
			scratchBytes = (bytes = new byte[16]);
		}
		return bytes;
	}

	/// <summary>
	/// Swaps each adjacent pair of bytes into little-endian order (b1 b0 b3 b2), then lets
	/// BinaryReader interpret them as a float.
	/// </summary>
	public float ReadSingle2()
	{
		FillBuffer(4);
		byte[] bytes = buffer;
		byte[] ordered = GetScratchBytes();
		ordered[2] = bytes[3];
		ordered[3] = bytes[2];
		ordered[1] = bytes[0];
		ordered[0] = bytes[1];
		return GetScratchReader(ordered).ReadSingle();
	}

	/// <summary>
	/// Reorders the eight bytes into b0 b3 b5 b1 b6 b4 b2 b7 before BinaryReader reads them as a
	/// double.
	/// </summary>
	public double ReadDouble2()
	{
		FillBuffer(8);
		byte[] bytes = buffer;
		byte[] ordered = GetScratchBytes();
		ordered[3] = bytes[1];
		ordered[1] = bytes[5];
		ordered[6] = bytes[3];
		ordered[0] = bytes[0];
		ordered[2] = bytes[4];
		ordered[5] = bytes[2];
		ordered[7] = bytes[7];
		ordered[4] = bytes[6];
		return GetScratchReader(ordered).ReadDouble();
	}

	/// <summary>
	/// Scatters the 16 input bytes into the scratch array. DecimalFromBytes then reads that array
	/// as four little-endian parts: low, middle, high, flags.
	/// </summary>
	public decimal ReadDecimal()
	{
		FillBuffer(16);
		byte[] bytes = buffer;
		byte[] ordered = GetScratchBytes();
		ordered[6] = bytes[9];
		ordered[13] = bytes[0];
		ordered[14] = bytes[6];
		ordered[8] = bytes[1];
		ordered[9] = bytes[10];
		ordered[5] = bytes[5];
		ordered[7] = bytes[11];
		ordered[3] = bytes[8];
		ordered[4] = bytes[7];
		ordered[2] = bytes[12];
		ordered[1] = bytes[4];
		ordered[15] = bytes[2];
		ordered[10] = bytes[14];
		ordered[11] = bytes[3];
		ordered[12] = bytes[13];
		ordered[0] = bytes[15];
		return DecimalFromBytes(ordered);
	}

	/// <summary>
	/// Writes the entire array given, all 16 bytes of the scratch array, from position 0 and then
	/// rewinds. The reader therefore always sees the freshly reordered bytes first.
	/// </summary>
	private BinaryReader GetScratchReader(byte[] bytes)
	{
		MemoryStream memoryStream = scratchStream;
		BinaryReader binaryReader = scratchReader;
		if (memoryStream == null)
		{
			scratchStream = (memoryStream = new MemoryStream(8));
			scratchReader = (binaryReader = new BinaryReader(memoryStream));
		}
		else
		{
			binaryReader.BaseStream.Position = 0L;
		}
		memoryStream.Write(bytes, 0, bytes.Length);
		memoryStream.Position = 0L;
		return binaryReader;
	}
}

/// <summary>
/// A float variant with kind code 24.
/// </summary>
internal sealed class SingleVariant : VariantValue
{
	private float value;

	public SingleVariant()
		: base(24)
	{
	}

	public float GetSingleValue()
	{
		return value;
	}

	public void SetSingleValue(float newValue)
	{
		value = newValue;
	}

	public override object GetValue()
	{
		return GetSingleValue();
	}

	/// <summary>
	/// Goes through Convert.ToSingle, so strings are parsed and unconvertible objects throw.
	/// </summary>
	public override void SetValue(object newValue)
	{
		SetSingleValue(global::System.Convert.ToSingle(newValue));
	}

	public override VariantValue Clone()
	{
		SingleVariant copy = new SingleVariant();
		copy.SetSingleValue(value);
		copy.SetTag(GetTag());
		return copy;
	}

	/// <summary>
	/// The tag is copied before the kind is checked, so it is taken over even when an unsupported
	/// kind throws. Each case casts other to the class it expects for that kind code.
	/// </summary>
	public override VariantValue AssignFrom(VariantValue other)
	{
		SetTag(other.GetTag());
		switch (other.GetKind())
		{
		case 24:
			SetSingleValue(((SingleVariant)other).GetSingleValue());
			break;
		case 14:
			SetSingleValue((float)((Int64Variant)other).GetInt64Value());
			break;
		case 20:
			SetSingleValue((float)((DecimalVariant)other).GetDecimalValue());
			break;
		case 1:
			SetSingleValue((float)((Int32Variant)other).GetInt32Value());
			break;
		case 3:
			SetSingleValue((float)((DoubleVariant)other).GetDoubleValue());
			break;
		case 5:
			SetSingleValue((float)((ByteVariant)other).GetByteValue());
			break;
		case 6:
			SetSingleValue((float)((UInt16Variant)other).GetUInt16Value());
			break;
		case 9:
			SetSingleValue((float)((CharVariant)other).GetCharValue());
			break;
		case 19:
			SetSingleValue((float)((BooleanVariant)other).GetBooleanValue());
			break;
		case 0:
			SetSingleValue((float)((SByteVariant)other).GetSByteValue());
			break;
		case 25:
			SetSingleValue(global::System.Convert.ToSingle((object)((DateTimeVariant)other).GetDateTimeValue()));
			break;
		case 2:
			SetSingleValue(global::System.Convert.ToSingle(((StringVariant)other).GetStringValue()));
			break;
		default:
			throw new global::System.ArgumentOutOfRangeException();
		}
		return this;
	}
}

/// <summary>
/// An int variant with kind code 1.
/// </summary>
internal sealed class Int32Variant : VariantValue
{
	private int value;

	public Int32Variant()
		: base(1)
	{
	}

	public Int32Variant(int initialValue)
		: this()
	{
		value = initialValue;
	}

	public int GetInt32Value()
	{
		return value;
	}

	public void SetInt32Value(int newValue)
	{
		value = newValue;
	}

	public override object GetValue()
	{
		return GetInt32Value();
	}

	/// <summary>
	/// Each listed numeric type goes through an explicit cast, so 2.9 becomes 2 and fractions
	/// truncate. Any other type, such as a string, goes through Convert.ToInt32.
	/// </summary>
	public override void SetValue(object newValue)
	{
		if (newValue is long)
		{
			SetInt32Value((int)(long)newValue);
			return;
		}
		if (newValue is ushort)
		{
			SetInt32Value((int)(ushort)newValue);
			return;
		}
		if (newValue is uint)
		{
			SetInt32Value((int)(uint)newValue);
			return;
		}
		if (newValue is ulong)
		{
			SetInt32Value((int)(ulong)newValue);
			return;
		}
		if (newValue is float)
		{
			SetInt32Value((int)(float)newValue);
			return;
		}
		if (newValue is double)
		{
			SetInt32Value((int)(double)newValue);
			return;
		}
		SetInt32Value(global::System.Convert.ToInt32(newValue));
	}

	public override VariantValue Clone()
	{
		Int32Variant copy = new Int32Variant();
		copy.SetInt32Value(value);
		copy.SetTag(GetTag());
		return copy;
	}

	/// <summary>
	/// The tag is copied first, then other is converted according to its kind code. Unknown kinds
	/// throw after the tag has already been replaced.
	/// </summary>
	public override VariantValue AssignFrom(VariantValue other)
	{
		SetTag(other.GetTag());
		switch (other.GetKind())
		{
		case 13:
			SetInt32Value(global::System.Convert.ToByte(((ByteVariantBase)other).GetRawValue()));
			break;
		case 14:
			SetInt32Value((int)((Int64Variant)other).GetInt64Value());
			break;
		case 20:
			SetInt32Value((int)((DecimalVariant)other).GetDecimalValue());
			break;
		case 1:
			SetInt32Value(((Int32Variant)other).GetInt32Value());
			break;
		case 5:
			SetInt32Value((int)((ByteVariant)other).GetByteValue());
			break;
		case 6:
			SetInt32Value((int)((UInt16Variant)other).GetUInt16Value());
			break;
		case 3:
			// Convert.ToInt32 rounds half to even, so 2.5 gives 2 and 3.5 gives 4. The float case
			// below casts instead, so 3.5f gives 3.
			SetInt32Value(global::System.Convert.ToInt32(((DoubleVariant)other).GetDoubleValue()));
			break;
		case 25:
			SetInt32Value(global::System.Convert.ToInt32((object)((DateTimeVariant)other).GetDateTimeValue()));
			break;
		case 2:
			SetInt32Value(global::System.Convert.ToInt32(((StringVariant)other).GetStringValue()));
			break;
		case 4:
			SetInt32Value((int)(global::System.IntPtr)((IntPtrVariant)other).GetIntPtrValue());
			break;
		case 15:
			SetInt32Value((int)(uint)(global::System.UIntPtr)((UIntPtrVariant)other).GetUIntPtrValue());
			break;
		case 24:
			SetInt32Value((int)((SingleVariant)other).GetSingleValue());
			break;
		case 0:
			SetInt32Value((int)((SByteVariant)other).GetSByteValue());
			break;
		case 19:
			SetInt32Value((int)((BooleanVariant)other).GetBooleanValue());
			break;
		case 9:
			SetInt32Value((int)((CharVariant)other).GetCharValue());
			break;
		default:
			throw new global::System.ArgumentOutOfRangeException();
		}
		return this;
	}
}

/// <summary>
/// Implements PKCS#7 padding. Write(block, offset) pads a block and Write(block) checks padding and
/// returns how many bytes to strip. It keeps no state, which is why Reset is empty.
/// </summary>
internal sealed class Pkcs7Padding : IChecksumComputer
{
	public Pkcs7Padding()
	{
	}

	public void Reset()
	{
	}

	public string Name
	{
		get
		{
			return StringResources.GetString(314625349);
		}
	}

	/// <summary>
	/// Fills from offset to the end with the number of bytes filled. For example, a 16-byte block
	/// with offset 11 gets five bytes of 5, and the method returns 5. When offset equals the
	/// length, nothing is written and 0 is returned.
	/// </summary>
	public int Write(byte[] block, int offset)
	{
		byte padValue = (byte)(block.Length - offset);
		for (; offset < block.Length; offset++)
		{
			block[offset] = padValue;
		}
		return padValue;
	}

	/// <summary>
	/// The last byte n must lie between 1 and the block length, and each of the final n bytes must
	/// equal n. Otherwise it throws PaddingException.
	/// </summary>
	public int Write(byte[] block)
	{
		int padCount = block[block.Length - 1];
		if (padCount < 1 || padCount > block.Length)
		{
			throw new PaddingException(StringResources.GetString(314625353));
		}
		for (int i = 1; i <= padCount; i++)
		{
			if (block[block.Length - i] != padCount)
			{
				throw new PaddingException(StringResources.GetString(314625353));
			}
		}
		return padCount;
	}
}

/// <summary>
/// A ushort variant with kind code 6.
/// </summary>
internal sealed class UInt16Variant : VariantValue
{
	private ushort value;

	public UInt16Variant()
		: base(6)
	{
	}

	public ushort GetUInt16Value()
	{
		return value;
	}

	public void SetUInt16Value(ushort newValue)
	{
		value = newValue;
	}

	public override object GetValue()
	{
		return GetUInt16Value();
	}

	/// <summary>
	/// The explicit casts wrap modulo 65536. For example, short -1 gives 65535 and int 70000 gives
	/// 4464.
	/// </summary>
	public override void SetValue(object newValue)
	{
		if (newValue is short)
		{
			SetUInt16Value((ushort)(short)newValue);
			return;
		}
		if (newValue is int)
		{
			SetUInt16Value((ushort)(int)newValue);
			return;
		}
		if (newValue is long)
		{
			SetUInt16Value((ushort)(long)newValue);
			return;
		}
		if (newValue is uint)
		{
			SetUInt16Value((ushort)(uint)newValue);
			return;
		}
		if (newValue is ulong)
		{
			SetUInt16Value((ushort)(ulong)newValue);
			return;
		}
		if (newValue is float)
		{
			SetUInt16Value((ushort)(float)newValue);
			return;
		}
		if (newValue is double)
		{
			SetUInt16Value((ushort)(double)newValue);
			return;
		}
		SetUInt16Value(global::System.Convert.ToUInt16(newValue));
	}

	public override VariantValue Clone()
	{
		UInt16Variant copy = new UInt16Variant();
		copy.SetUInt16Value(value);
		copy.SetTag(GetTag());
		return copy;
	}

	public override VariantValue AssignFrom(VariantValue other)
	{
		SetTag(other.GetTag());
		switch (other.GetKind())
		{
		case 13:
			SetUInt16Value(global::System.Convert.ToByte(((ByteVariantBase)other).GetRawValue()));
			break;
		case 14:
			SetUInt16Value((ushort)((Int64Variant)other).GetInt64Value());
			break;
		case 20:
			SetUInt16Value((ushort)((DecimalVariant)other).GetDecimalValue());
			break;
		case 1:
			SetUInt16Value((ushort)((Int32Variant)other).GetInt32Value());
			break;
		case 5:
			SetUInt16Value((ushort)((ByteVariant)other).GetByteValue());
			break;
		case 6:
			SetUInt16Value(((UInt16Variant)other).GetUInt16Value());
			break;
		case 9:
			SetUInt16Value((ushort)((CharVariant)other).GetCharValue());
			break;
		case 3:
			// Unlike Int32Variant, doubles are cast here, so fractions are truncated rather than
			// rounded.
			SetUInt16Value((ushort)((DoubleVariant)other).GetDoubleValue());
			break;
		case 19:
			SetUInt16Value((ushort)((BooleanVariant)other).GetBooleanValue());
			break;
		case 25:
			SetUInt16Value(global::System.Convert.ToUInt16((object)((DateTimeVariant)other).GetDateTimeValue()));
			break;
		case 2:
			SetUInt16Value(global::System.Convert.ToUInt16(((StringVariant)other).GetStringValue()));
			break;
		case 4:
			SetUInt16Value((ushort)(int)((IntPtrVariant)other).GetIntPtrValue());
			break;
		case 15:
			SetUInt16Value((ushort)(uint)((UIntPtrVariant)other).GetUIntPtrValue());
			break;
		case 24:
			SetUInt16Value((ushort)((SingleVariant)other).GetSingleValue());
			break;
		case 0:
			SetUInt16Value((ushort)((SByteVariant)other).GetSByteValue());
			break;
		default:
			throw new global::System.ArgumentOutOfRangeException();
		}
		return this;
	}
}

/// <summary>
/// Builds decrypting streams. Every call shares the same exponent block and CipherParams instance.
/// </summary>
internal static class StreamDecryptor
{
	private static readonly CipherKeyBlock exponentBlock = CipherKeyBlock.FromValue(65537uL);

	private static readonly CipherParams cipherParams = new CipherParams();

	/// <summary>
	/// The key is keyPrefix followed by the Base64-decoded encodedKey. Invalid Base64 makes
	/// Convert.FromBase64String throw FormatException before any stream is built.
	/// </summary>
	public static global::System.IO.Stream CreateDecryptStream(global::System.IO.Stream input, byte[] keyPrefix, string encodedKey)
	{
		byte[] keyTail = global::System.Convert.FromBase64String(encodedKey);
		byte[] keyBytes = new byte[keyPrefix.Length + keyTail.Length];
		global::System.Buffer.BlockCopy(keyPrefix, 0, keyBytes, 0, keyPrefix.Length);
		global::System.Buffer.BlockCopy(keyTail, 0, keyBytes, keyPrefix.Length, keyTail.Length);
		CryptoStreamBuilder builder = new CryptoStreamBuilder(new CryptoStream(false, new CipherMode(false, new CipherKeyBlock(1, keyBytes), exponentBlock), false));
		KeyStore keyStore = new KeyStore();
		// The key store receives the key obtained from the builder, not the raw concatenated
		// bytes.
		keyStore.SetKey(builder.GetKey());
		KeyStore store = keyStore;
		// Reading the returned stream pulls from input through SourceStream and decrypts with the
		// stored key.
		return new DecryptStream(new SourceStream(input, builder), store, cipherParams, false);
	}
}

/// <summary>
/// Exposes an ICryptoTransformer through the TransformBase members by forwarding each call.
/// </summary>
internal sealed class TransformAdapter : TransformBase
{
	private readonly ICryptoTransformer transformer;

	public TransformAdapter(ICryptoTransformer inner)
	{
		transformer = inner;
	}

	/// <summary>
	/// Resets the inner transformer rather than releasing it, which matches CanReuseTransform
	/// returning true.
	/// </summary>
	public override void Dispose()
	{
		transformer.Reset();
	}

	public override bool CanReuseTransform
	{
		get
		{
			return true;
		}
	}

	public override int BlockSize
	{
		get
		{
			return transformer.GetBlockSize();
		}
	}

	public override int TransformBlock(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset)
	{
		return transformer.TransformBlock(input, inputOffset, inputCount, output, outputOffset);
	}

	/// <summary>
	/// The final block is handled by the inner transformer's DecodeRange.
	/// </summary>
	public override byte[] TransformFinalBlock(byte[] input, int inputOffset, int inputCount)
	{
		return transformer.DecodeRange(input, inputOffset, inputCount);
	}
}

internal sealed partial class ByteListBuffer : IByteBuffer, IDisposable
{
	/// <summary>
	/// Each byte is stored after MaskByte and read back through UnmaskByte, both keyed by its
	/// index, so raw list contents are not the logical values.
	/// </summary>
	private List<byte> bytes = new List<byte>();

	public ByteListBuffer()
	{
	}

	public int Count
	{
		get
		{
			return bytes.Count;
		}
	}

	public void ClearBytes()
	{
		bytes.Clear();
	}

	public IByteBuffer CreateNew()
	{
		return new ByteListBuffer();
	}

	public void Dispose()
	{
		ClearBytes();
		bytes = null;
	}

	/// <summary>
	/// An index at or beyond Count throws from the List indexer.
	/// </summary>
	public void ReadByte(int index, out byte value)
	{
		value = UnmaskByte(bytes[index], index);
	}

	/// <summary>
	/// Writing past the end fills each missing position with a masked zero first. For example, with
	/// Count 2 and index 4, masked zeros go to 2 and 3 and the value goes to 4.
	/// </summary>
	public void WriteByte(int index, ref byte value)
	{
		int count = bytes.Count;
		while (true)
		{
			if (count > index)
			{
				bytes[index] = MaskByte(value, index);
				return;
			}
			if (count == index)
			{
				bytes.Add(MaskByte(value, count));
				return;
			}
			bytes.Add(MaskByte(0, count));
			count++;
		}
	}
}

/// <summary>
/// Overlays a ulong and a double at offset 0, so the raw bits of a stored double can be read back
/// directly.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit)]
internal struct DoubleLayoutProbe
{
	public static readonly bool isDoubleReversed;

	[global::System.Runtime.InteropServices.FieldOffset(0)]
	private ulong bits;

	[global::System.Runtime.InteropServices.FieldOffset(0)]
	private double value;

	/// <summary>
	/// Stores a fixed double and records whether its bits match a fixed constant.
	/// ReverseElementBytes reads the result.
	/// </summary>
	static DoubleLayoutProbe()
	{
		DoubleLayoutProbe probe = default(DoubleLayoutProbe);
		probe.value = 2.584282340946878E+43;
		isDoubleReversed = probe.bits == 5256416082139472972uL;
	}
}

/// <summary>
/// An int holder with kind code 8. It accepts assignment only from another value of kind 8.
/// </summary>
internal sealed class Int32Holder : VariantBase
{
	private int value;

	public Int32Holder()
		: base(8)
	{
	}

	public int GetHolderValue()
	{
		return value;
	}

	public void SetHolderValue(int newValue)
	{
		value = newValue;
	}

	/// <summary>
	/// The tag is replaced even when the kind is rejected and the method throws.
	/// </summary>
	public override VariantValue AssignFrom(VariantValue other)
	{
		SetTag(other.GetTag());
		if (other.GetKind() == 8)
		{
			SetHolderValue(((Int32Holder)other).GetHolderValue());
			return this;
		}
		throw new global::System.ArgumentOutOfRangeException();
	}

	public override VariantValue Clone()
	{
		Int32Holder copy = new Int32Holder();
		copy.SetHolderValue(value);
		copy.SetTag(GetTag());
		return copy;
	}
}

internal static class BlockTransformHelper
{
	/// <summary>
	/// Turns any primitive array into bytes in three stages: 16-byte blocks, then 4-byte words,
	/// then a tail under 4 bytes. For example, 23 bytes give one block, one word and 3 tail bytes.
	/// The permutation is gathered from and cleared afterwards, so getPermutation should not hand
	/// back an array the caller still needs.
	/// </summary>
	public static byte[] TransformArray(global::System.Array source, Rectangle key, global::System.Func<byte[]> getPermutation)
	{
		if (source == null)
		{
			return null;
		}
		if (source.Length == 0)
		{
			return new byte[0];
		}
		// Buffer.ByteLength accepts only arrays of primitive types and throws for anything else.
		int byteLength = global::System.Buffer.ByteLength(source);
		byte[] result = new byte[byteLength];
		byte[] scratch = null;
		byte[] input;
		byte[] sourceBytes = source as byte[];
		if (sourceBytes != null)
		{
			input = sourceBytes;
		}
		else
		{
			// A non-byte array cannot be indexed by byte, so each block or word is first copied
			// into this scratch array.
			scratch = new byte[global::System.Math.Min(byteLength, 16)];
			input = scratch;
		}
		int offset = 0;
		byte[] permutation = null;
		// The permutation is requested only if at least one full block or word exists, so an input
		// under 4 bytes never calls getPermutation.
		int count = byteLength / 16;
		if (count > 0)
		{
			permutation = getPermutation();
			for (int block = 0; block < count; block++)
			{
				int inputOffset = 0;
				if (sourceBytes != null)
				{
					inputOffset = offset;
				}
				else
				{
					global::System.Buffer.BlockCopy(source, offset, scratch, 0, 16);
				}
				// Gathers: output byte k takes input byte permutation[k]. Entries 0 to 15 must
				// therefore each lie within the block.
				for (int k = 0; k < 16; k++)
				{
					result[offset + k] = input[inputOffset + permutation[k]];
				}
				// Each 4-byte word of the block is mixed with its own key field, in the order
				// Left, Top, Right, Bottom.
				KeyMixer.MixWord(result, offset, key.Left);
				KeyMixer.MixWord(result, offset + 4, key.Top);
				KeyMixer.MixWord(result, offset + 8, key.Right);
				KeyMixer.MixWord(result, offset + 12, key.Bottom);
				offset += 16;
			}
		}
		if (offset < byteLength)
		{
			count = (byteLength - offset) / 4;
			if (count > 0)
			{
				if (permutation == null)
				{
					permutation = getPermutation();
				}
				for (int word = 0; word < count; word++)
				{
					int inputOffset = 0;
					if (sourceBytes != null)
					{
						inputOffset = offset;
					}
					else
					{
						global::System.Buffer.BlockCopy(source, offset, scratch, 0, 4);
					}
					for (int k = 0; k < 4; k++)
					{
						// Words use permutation entries 16 to 19, so the permutation needs at
						// least 20 entries. Only key.Left mixes them.
						result[offset + k] = input[inputOffset + permutation[16 + k]];
					}
					KeyMixer.MixWord(result, offset, key.Left);
					offset += 4;
				}
			}
		}
		int remaining = byteLength - offset;
		if (remaining > 0)
		{
			global::System.Buffer.BlockCopy(source, offset, result, offset, remaining);
			KeyMixer.MixTail(result, offset, key.Left);
		}
		if (permutation != null)
		{
			global::System.Array.Clear(permutation, 0, permutation.Length);
		}
		if (scratch != null)
		{
			global::System.Array.Clear(scratch, 0, scratch.Length);
		}
		return result;
	}

	/// <summary>
	/// The inverse of TransformArray. Each block is mixed first and then scattered, with byte k
	/// going to position permutation[k], and the bytes fill a T array read from source starting at
	/// start.
	/// </summary>
	public static T[] TransformToArray<T>(byte[] source, int start, Rectangle key, global::System.Func<byte[]> getPermutation, bool fixEndianness)
	{
		if (source == null)
		{
			return null;
		}
		if (source.Length - start <= 0)
		{
			return new T[0];
		}
		int length = source.Length - start;
		int elementSize = TypeInfo<T>.Size;
		// The element count is the byte length divided by TypeInfo<T>.Size. For example, 24 bytes
		// make 6 ints, processed as one block and two words.
		T[] result = new T[length / elementSize];
		int offset = 0;
		byte[] block = new byte[global::System.Math.Min(length, 16)];
		byte[] staging = null;
		// When T is byte, the result is written directly. Otherwise bytes are scattered into
		// staging and then block-copied into result at the same byte offset.
		byte[] target = (object)result as byte[];
		if (target == null)
		{
			staging = new byte[block.Length];
			target = staging;
		}
		byte[] permutation = null;
		int count = (length - offset) / 16;
		if (count > 0)
		{
			permutation = getPermutation();
			for (int n = 0; n < count; n++)
			{
				global::System.Array.Copy(source, offset + start, block, 0, 16);
				KeyMixer.MixWord(block, 0, key.Left);
				KeyMixer.MixWord(block, 4, key.Top);
				KeyMixer.MixWord(block, 8, key.Right);
				KeyMixer.MixWord(block, 12, key.Bottom);
				int targetOffset = 0;
				if ((object)target == (object)result)
				{
					targetOffset = offset;
				}
				for (int k = 0; k < 16; k++)
				{
					target[targetOffset + permutation[k]] = block[k];
				}
				if ((object)target != (object)result)
				{
					global::System.Buffer.BlockCopy(target, 0, result, offset, 16);
				}
				offset += 16;
			}
		}
		// Leftover whole words use permutation entries 16 to 19 and only key.Left, mirroring
		// TransformArray.
		count = (length - offset) / 4;
		if (count > 0)
		{
			if (permutation == null)
			{
				permutation = getPermutation();
			}
			for (int n = 0; n < count; n++)
			{
				global::System.Array.Copy(source, offset + start, block, 0, 4);
				KeyMixer.MixWord(block, 0, key.Left);
				int targetOffset = 0;
				if ((object)target == (object)result)
				{
					targetOffset = offset;
				}
				for (int k = 0; k < 4; k++)
				{
					target[targetOffset + permutation[16 + k]] = block[k];
				}
				if ((object)target != (object)result)
				{
					global::System.Buffer.BlockCopy(staging, 0, result, offset, 4);
				}
				offset += 4;
			}
		}
		int remaining = length - offset;
		if (remaining > 0)
		{
			// The tail is mixed but not permuted, mirroring TransformArray.
			global::System.Array.Copy(source, offset + start, block, 0, remaining);
			KeyMixer.MixTail(block, 0, key.Left);
			global::System.Buffer.BlockCopy(block, 0, result, offset, remaining);
		}
		if (permutation != null)
		{
			global::System.Array.Clear(permutation, 0, permutation.Length);
		}
		global::System.Array.Clear(block, 0, block.Length);
		if (staging != null)
		{
			global::System.Array.Clear(staging, 0, staging.Length);
		}
		// Byte order is fixed only on big-endian machines, for multi-byte elements, and only when
		// the caller asks for it.
		if (fixEndianness && !global::System.BitConverter.IsLittleEndian && result.Length != 0 && elementSize != 1)
		{
			ReverseElementBytes(result);
		}
		return result;
	}

	/// <summary>
	/// Visits each element and either converts it through a helper or reverses its bytes in place.
	/// Single-byte elements are left untouched.
	/// </summary>
	private static void ReverseElementBytes<T>(T[] items)
	{
		int size = TypeInfo<T>.Size;
		if (size == 1)
		{
			return;
		}
		byte[] original = new byte[size];
		byte[] reversed = new byte[size];
		int index = 0;
		while (index < items.Length)
		{
			global::System.Buffer.BlockCopy(items, index * size, original, 0, size);
			// Floats and doubles are converted through BitConverterHelper unless their layout flag
			// is set. In that case they fall through to the plain byte reversal like every other
			// type.
			if (typeof(T) == typeof(float) && !ArchitectureFlags.isSingleReversed)
			{
				items[index] = (T)(object)BitConverterHelper.ToSingle(original, 0);
			}
			else if (typeof(T) == typeof(double) && !DoubleLayoutProbe.isDoubleReversed)
			{
				items[index] = (T)(object)BitConverterHelper.ToDouble(original, 0);
			}
			else
			{
				for (int k = 0; k < size; k++)
				{
					reversed[size - k - 1] = original[k];
				}
				global::System.Buffer.BlockCopy(reversed, 0, items, index * size, size);
			}
			index++;
		}
		global::System.Array.Clear(original, 0, original.Length);
		global::System.Array.Clear(reversed, 0, reversed.Length);
	}
}
