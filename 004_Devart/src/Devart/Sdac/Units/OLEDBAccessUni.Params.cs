/*
 * Moves parameter values between .NET objects and an OLE DB parameter buffer whose layout each
 * DBBINDING gives as offsets. WriteParamValue fills value, length and status before execution,
 * ReadParamValue turns value and length back into an object after it, and
 * NeedOptimizationByRefParameter picks the long inputs that go by reference. Both buffer methods
 * add the binding's obValue, obLength and obStatus to the same Buffer pointer, so the binding and
 * the buffer must match.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using static Devart.Sdac.Units.OLEDBCUni;

namespace Devart.Sdac.Units
{
	public sealed partial class OLEDBAccessUni
	{
		/// <summary>
		/// Status words written and read at obStatus; ReadParamValue checks only for the null
		/// status, so any other status reads as a value.
		/// </summary>
		private const int DBSTATUS_S_OK = 0;
		private const int DBSTATUS_S_ISNULL = 3;

		/// <summary>
		/// Whether a parameter is better sent by reference (a pointer to its value instead of a
		/// copy in the parameter buffer): long input strings and byte arrays, which would not fit
		/// the buffer's non-blob size, on servers and providers from version 9 on.
		/// </summary>
		internal static bool NeedOptimizationByRefParameter(TParamDesc ParamDesc, int ServerVersion, int ClientVersion)
		{
			// Both versions must be 9 or above, and output, input-output and null parameters are
			// never sent by reference.
			if (ServerVersion < 9 || ClientVersion < 9 || ParamDesc.GetParamType() != TParamDirection.pdInput || ParamDesc.GetNull())
				return false;
			switch (ParamDesc.GetDataType())
			{
				case 1:
				case 25:
					// Data types 1 and 25 are measured at two bytes per character: a
					// 5000-character string counts as 10000 bytes against MaxNonBlobFieldLen.
					return Convert.ToString(ParamDesc.Value).Length * 2 > MaxNonBlobFieldLen;
				case 21:
				case 22:
					byte[] Bytes = ParamDesc.Value as byte[];
					// Data types 21 and 22 count raw bytes; a value that is not a byte array never
					// goes by reference.
					return Bytes != null && Bytes.Length > MaxNonBlobFieldLen;
				default:
					return false;
			}
		}

		/// <summary>Writes a parameter's input value, its length and its status where its binding says.</summary>
		internal static void WriteParamValue(TOLEDBParamDesc Param, ref DBBINDING Bind, IntPtr Buffer)
		{
			IntPtr pStatus = CRFunctions.PtrOffset(Buffer, (int)Bind.obStatus);
			IntPtr pLength = CRFunctions.PtrOffset(Buffer, (int)Bind.obLength);
			IntPtr pValue = CRFunctions.PtrOffset(Buffer, (int)Bind.obValue);
			// A binding without the input bit gets status OK and nothing else; an input that is
			// null gets the null status; in both cases value and length are left as they are.
			if ((Bind.eParamIO & DBPARAMIO_INPUT) == 0 || Param.GetNull())
			{
				Marshal.WriteInt32(pStatus, (Bind.eParamIO & DBPARAMIO_INPUT) == 0 ? DBSTATUS_S_OK : DBSTATUS_S_ISNULL);
				return;
			}
			object Value = Variants.Unwrap(Param.Value);
			int Length;
			switch (Bind.wType)
			{
				case DBTYPE_BOOL:
					// An OLE boolean stores true as -1, all sixteen bits set.
					Marshal.WriteInt16(pValue, (short)(Convert.ToBoolean(Value) ? -1 : 0));
					Length = 2;
					break;
				case DBTYPE_I1:
				case DBTYPE_UI1:
					Marshal.WriteByte(pValue, (byte)Convert.ToInt32(Value));
					Length = 1;
					break;
				case DBTYPE_I2:
				case DBTYPE_UI2:
					// The cast keeps the low 16 bits, so an unsigned 65535 becomes short -1 with
					// the same bytes 0xFFFF.
					Marshal.WriteInt16(pValue, (short)Convert.ToInt32(Value));
					Length = 2;
					break;
				case DBTYPE_I4:
				case DBTYPE_UI4:
					Marshal.WriteInt32(pValue, Convert.ToInt32(Value));
					Length = 4;
					break;
				case DBTYPE_I8:
				case DBTYPE_UI8:
					Marshal.WriteInt64(pValue, Convert.ToInt64(Value));
					Length = 8;
					break;
				case DBTYPE_R4:
					Marshal.StructureToPtr(Convert.ToSingle(Value), pValue, false);
					Length = 4;
					break;
				case DBTYPE_R8:
					Marshal.WriteInt64(pValue, BitConverter.DoubleToInt64Bits(Convert.ToDouble(Value)));
					Length = 8;
					break;
				case DBTYPE_CY:
					// Currency is a 64-bit integer scaled by 10000: 1.5 is written as 15000.
					Marshal.WriteInt64(pValue, decimal.ToOACurrency(Convert.ToDecimal(Value)));
					Length = 8;
					break;
				case DBTYPE_DATE:
					Marshal.WriteInt64(pValue, BitConverter.DoubleToInt64Bits(Convert.ToDateTime(Value).ToOADate()));
					Length = 8;
					break;
				case DBTYPE_DBTIMESTAMP:
					{
						DateTime D = Convert.ToDateTime(Value);
						DBTIMESTAMP T = new DBTIMESTAMP();
						T.year = (short)D.Year; T.month = (ushort)D.Month; T.day = (ushort)D.Day;
						T.hour = (ushort)D.Hour; T.minute = (ushort)D.Minute; T.second = (ushort)D.Second;
						// Ticks are 100 ns, and the fraction field holds nanoseconds: 0.25 s is
						// 2,500,000 ticks, written as 250,000,000.
						T.fraction = (uint)(D.Ticks % TimeSpan.TicksPerSecond * 100);
						Marshal.StructureToPtr(T, pValue, false);
						Length = Marshal.SizeOf(typeof(DBTIMESTAMP));
						break;
					}
				case DBTYPE_GUID:
					{
						Guid G = Value is Guid ? (Guid)Value : new Guid(Convert.ToString(Value));
						Marshal.StructureToPtr(G, pValue, false);
						Length = 16;
						break;
					}
				case DBTYPE_STR:
					{
						byte[] Bytes = Encoding.Default.GetBytes(Convert.ToString(Value));
						// The copy is capped at cbMaxLen - 1 bytes: with cbMaxLen 11, a 20-byte
						// string sends its first 10 bytes.
						Length = System.Math.Min(Bytes.Length, (int)Bind.cbMaxLen - 1);
						Marshal.Copy(Bytes, 0, pValue, Length);
						break;
					}
				case DBTYPE_WSTR:
					{
						string S = Convert.ToString(Value);
						// Length is in bytes, capped at cbMaxLen - 2: with cbMaxLen 10, "abcdef"
						// gives min(12, 8) = 8 bytes, that is 4 characters.
						Length = System.Math.Min(S.Length * 2, (int)Bind.cbMaxLen - 2);
						Marshal.Copy(S.ToCharArray(), 0, pValue, Length / 2);
						break;
					}
				case DBTYPE_BYTES:
					{
						// A value that is not a byte array is sent as zero bytes.
						byte[] Bytes = Value as byte[] ?? new byte[0];
						Length = System.Math.Min(Bytes.Length, (int)Bind.cbMaxLen);
						Marshal.Copy(Bytes, 0, pValue, Length);
						break;
					}
				case DBTYPE_VARIANT:
					MemUtils.SetOleVariant(pValue, Value);
					Length = SizeOf_OleVariant;
					break;
				default:
					// An unsupported binding type reports an error and returns without writing
					// length or status.
					Db.DatabaseError(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), DAConsts.SDataTypeNotSupported), null);
					return;
			}
			Marshal.WriteInt32(pLength, Length);
			Marshal.WriteInt32(pStatus, DBSTATUS_S_OK);
		}

		/// <summary>Reads an output parameter's value from where its binding says.</summary>
		internal static void ReadParamValue(TOLEDBParamDesc Param, ref DBBINDING Bind, IntPtr Buffer)
		{
			IntPtr pValue = CRFunctions.PtrOffset(Buffer, (int)Bind.obValue);
			// Length is read for every type but used only by the string and byte cases below.
			int Length = Marshal.ReadInt32(Buffer, (int)Bind.obLength);
			if (Marshal.ReadInt32(Buffer, (int)Bind.obStatus) == DBSTATUS_S_ISNULL)
			{
				// A null output sets the null flag and leaves Param.Value untouched.
				Param.SetNull(true);
				return;
			}
			object Value;
			switch (Bind.wType)
			{
				case DBTYPE_BOOL: Value = Marshal.ReadInt16(pValue) != 0; break;
				case DBTYPE_I1: Value = (sbyte)Marshal.ReadByte(pValue); break;
				case DBTYPE_UI1: Value = Marshal.ReadByte(pValue); break;
				case DBTYPE_I2: Value = Marshal.ReadInt16(pValue); break;
				case DBTYPE_UI2: Value = (ushort)Marshal.ReadInt16(pValue); break;
				case DBTYPE_I4: Value = Marshal.ReadInt32(pValue); break;
				case DBTYPE_UI4: Value = (uint)Marshal.ReadInt32(pValue); break;
				case DBTYPE_I8: Value = Marshal.ReadInt64(pValue); break;
				case DBTYPE_UI8: Value = (ulong)Marshal.ReadInt64(pValue); break;
				case DBTYPE_R4: Value = (float)Marshal.PtrToStructure(pValue, typeof(float)); break;
				case DBTYPE_R8: Value = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(pValue)); break;
				case DBTYPE_CY: Value = decimal.FromOACurrency(Marshal.ReadInt64(pValue)); break;
				case DBTYPE_DATE: Value = DateTime.FromOADate(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(pValue))); break;
				case DBTYPE_DBTIMESTAMP:
					{
						DBTIMESTAMP T = (DBTIMESTAMP)Marshal.PtrToStructure(pValue, typeof(DBTIMESTAMP));
						// Reverses the write: nanoseconds divided by 100 give ticks again.
						Value = new DateTime(T.year, T.month, T.day, T.hour, T.minute, T.second).AddTicks(T.fraction / 100);
						break;
					}
				case DBTYPE_GUID: Value = (Guid)Marshal.PtrToStructure(pValue, typeof(Guid)); break;
				case DBTYPE_STR: Value = Marshal.PtrToStringAnsi(pValue, Length); break;
				// The stored length is in bytes, so halving it gives the character count.
				case DBTYPE_WSTR: Value = Marshal.PtrToStringUni(pValue, Length / 2); break;
				case DBTYPE_BYTES:
					{
						byte[] Bytes = new byte[Length];
						Marshal.Copy(pValue, Bytes, 0, Length);
						Value = Bytes;
						break;
					}
				case DBTYPE_VARIANT: Value = Marshal.GetObjectForNativeVariant(pValue); break;
				// An unknown binding type leaves the parameter unchanged, neither null nor given a
				// value.
				default: return;
			}
			Param.Value = Value;
		}
	}
}
