// The Direct-mode start of a session: the TCP connection to the listener (the bottom channel) and
// the TNS packets over it (the packet channel), as far as the listener's answer to CONNECT.
using System;
using System.Net.Sockets;
using System.Text;

namespace OraNetUni
{
	internal partial class OraNetChannel
	{
		protected internal Socket FSocket;

		/// <summary>Opens the TCP connection of the bottom channel; Timeout is in seconds (0: none).</summary>
		public void Open(string Host, int Port, int Timeout)
		{
			Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				IAsyncResult connecting = socket.BeginConnect(Host, Port, null, null);
				if (Timeout > 0 && !connecting.AsyncWaitHandle.WaitOne(Timeout * 1000))
					throw new SocketException((int)SocketError.TimedOut);
				socket.EndConnect(connecting);
			}
			catch
			{
				socket.Close();
				throw;
			}
			FSocket = socket;
		}

		public void Close()
		{
			if (FSocket != null)
				FSocket.Close();
			FSocket = null;
		}

		public virtual void Write(byte[] Buffer, int Offset, int Count)
		{
			if (FParent != null)
				FParent.Write(Buffer, Offset, Count);
			else
				FSocket.Send(Buffer, Offset, Count, SocketFlags.None);
		}

		/// <summary>Reads exactly Count bytes; the connection closing first raises.</summary>
		public virtual void Read(byte[] Buffer, int Offset, int Count)
		{
			if (FParent != null)
			{
				FParent.Read(Buffer, Offset, Count);
				return;
			}
			while (Count > 0)
			{
				int n = FSocket.Receive(Buffer, Offset, Count, SocketFlags.None);
				if (n == 0)
					throw new SocketException((int)SocketError.ConnectionReset);
				Offset += n;
				Count -= n;
			}
		}
	}

	internal partial class OraNetPacketChannel
	{
		public const byte TNS_CONNECT = 1;
		public const byte TNS_ACCEPT = 2;
		public const byte TNS_REFUSE = 4;
		public const byte TNS_REDIRECT = 5;
		public const byte TNS_RESEND = 11;

		/// <summary>A TNS packet: an 8-byte header (length, checksum, type, flags, header checksum), then Data.</summary>
		public void WritePacket(byte Type, byte[] Data)
		{
			byte[] packet = new byte[8 + Data.Length];
			packet[0] = (byte)(packet.Length >> 8);
			packet[1] = (byte)packet.Length;
			packet[4] = Type;
			Array.Copy(Data, 0, packet, 8, Data.Length);
			Write(packet, 0, packet.Length);
		}

		public byte[] ReadPacket(out byte Type)
		{
			byte[] header = new byte[8];
			Read(header, 0, 8);
			int length = (header[0] << 8) | header[1];
			Type = header[4];
			byte[] data = new byte[Math.Max(length - 8, 0)];
			Read(data, 0, data.Length);
			return data;
		}

		/// <summary>
		/// Sends the CONNECT packet with ConnectData (a connect descriptor) and returns the
		/// listener's answer: its packet type, and for a refusal or a redirection the text it sent.
		/// </summary>
		public byte Connect(string ConnectData, out string Answer)
		{
			byte[] cd = Encoding.ASCII.GetBytes(ConnectData);
			byte[] body = new byte[50 + cd.Length];
			PutWord(body, 0, 314);      // version
			PutWord(body, 2, 300);      // lowest version accepted
			PutWord(body, 4, 0);        // service options
			PutWord(body, 6, 8192);     // session data unit
			PutWord(body, 8, 32767);    // maximum transmission data unit
			PutWord(body, 10, 0x7F08);  // protocol characteristics
			PutWord(body, 14, 1);       // byte order of the value 1
			PutWord(body, 16, cd.Length);
			PutWord(body, 18, 58);      // offset of the connect data in the packet
			body[24] = 0x41;
			body[25] = 0x41;
			Array.Copy(cd, 0, body, 50, cd.Length);
			byte type;
			byte[] data;
			do
			{
				WritePacket(TNS_CONNECT, body);
				data = ReadPacket(out type);
			}
			while (type == TNS_RESEND);
			Answer = "";
			if (type == TNS_REFUSE && data.Length > 4)
				Answer = Encoding.ASCII.GetString(data, 4, Math.Min((data[2] << 8) | data[3], data.Length - 4));
			else if (type == TNS_REDIRECT && data.Length > 2)
				Answer = Encoding.ASCII.GetString(data, 2, data.Length - 2);
			return type;
		}

		private static void PutWord(byte[] Buffer, int Offset, int Value)
		{
			Buffer[Offset] = (byte)(Value >> 8);
			Buffer[Offset + 1] = (byte)Value;
		}
	}
}
