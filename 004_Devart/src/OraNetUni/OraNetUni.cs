/*
 * Declares class-reference prototypes for the OraNetUni encodings and network channel classes,
 * each recording the type handle it creates and building instances through CreateInstance. These
 * prototypes have no Instance field of their own: each static constructor stores the prototype in
 * a static field of the described class, such as ffb or ffd, and then forces that class's static
 * constructor to run. Every channel is created from a Parent channel. The buffered, compressed,
 * packet and text prototypes derive from the base channel prototype, and the encrypted prototype
 * derives from the buffered one.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

namespace OraNetUni
{
	[Borland.Delphi.TUnitNameAttribute("OraNetUni")]
	public partial class OraUnicodeEncoding : UnicodeEncoding
	{
		/// <summary>
		/// Unicode encoding prototype with two factories: one without arguments, and one that
		/// passes bigEndian and byteOrderMark unchanged to the OraUnicodeEncoding constructor.
		/// </summary>
		[CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraUnicodeEncodingPrototype: DelphiClassRef 
		{
			public OraUnicodeEncodingPrototype()
			{
				FInstanceTypeHandle = typeof(OraNetUni.OraUnicodeEncoding).TypeHandle;
			}

            static OraUnicodeEncodingPrototype()
            {
                // The prototype is stored in OraUnicodeEncoding.ffb before OraUnicodeEncoding's
                // static constructor is forced, so that field is already set when that constructor
                // runs.
                OraNetUni.OraUnicodeEncoding.ffb = new OraUnicodeEncodingPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.OraUnicodeEncoding).TypeHandle);
            }

			public virtual object CreateInstance()
			{
				object result = new OraUnicodeEncoding();
				return result;
			}

			public virtual object CreateInstance(bool bigEndian, bool byteOrderMark)
			{
				object result = new OraUnicodeEncoding(bigEndian, byteOrderMark);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("OraNetUni")]
	public partial class OraEncoding : Encoding
	{
		/// <summary>
		/// Prototype for OraEncoding. It derives from DelphiClassRef and sets no parent link.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class OraEncodingPrototype: DelphiClassRef 
		{
			public OraEncodingPrototype()
			{
				FInstanceTypeHandle = typeof(OraNetUni.OraEncoding).TypeHandle;
			}

            static OraEncodingPrototype()
            {
                // Same order as above: OraEncoding.ffc is assigned before OraEncoding's static
                // constructor is forced.
                OraNetUni.OraEncoding.ffc = new OraEncodingPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.OraEncoding).TypeHandle);
            }

			public virtual object CreateInstance()
			{
				object result = new OraEncoding();
				return result;
			}
		}
	}

	internal partial class OraNetChannel : IDisposable
	{
		[CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		protected internal partial class OraNetChannelPrototype: DelphiClassRef 
		{
			/// <summary>
			/// Root of the channel prototype chain. It sets no FClassParent, and the buffered,
			/// compressed, packet and text prototypes take their parent from its ffd member.
			/// </summary>
			public OraNetChannelPrototype()
			{
				FInstanceTypeHandle = typeof(OraNetUni.OraNetChannel).TypeHandle;
			}

            static OraNetChannelPrototype()
            {
                // The prototype goes into OraNetChannel.ffd before OraNetChannel's static
                // constructor is forced.
                OraNetUni.OraNetChannel.ffd = new OraNetChannelPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.OraNetChannel).TypeHandle);
            }

			/// <summary>
			/// Declared virtual so each derived channel prototype can return its own channel type
			/// for the same Parent argument. Parent is passed on unchanged, null included.
			/// </summary>
			public virtual object CreateInstance(OraNetChannel Parent)
			{
				object result = new OraNetChannel(Parent);
				return result;
			}
		}
	}

	internal partial class OraNetEncryptedChannel : OraNetBufferedChannel
	{
		/// <summary>
		/// Encrypted channel prototype. It derives from the buffered channel prototype rather than
		/// the base channel prototype.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		protected internal class OraNetEncryptedChannelPrototype: OraNetUni.OraNetBufferedChannel.OraNetBufferedChannelPrototype 
		{
			public OraNetEncryptedChannelPrototype()
			{
				FInstanceTypeHandle = typeof(OraNetUni.OraNetEncryptedChannel).TypeHandle;
				// The parent link is read from OraNetBufferedChannelPrototype.fff, not from the
				// base channel's ffd.
				FClassParent = OraNetUni.OraNetBufferedChannel.OraNetBufferedChannelPrototype.fff;
			}

            static OraNetEncryptedChannelPrototype()
            {
                OraNetUni.OraNetEncryptedChannel.ffe = new OraNetEncryptedChannelPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.OraNetEncryptedChannel).TypeHandle);
            }

			/// <summary>
			/// Wraps the given Parent channel in a new OraNetEncryptedChannel.
			/// </summary>
			public override object CreateInstance(OraNetChannel Parent)
			{
				object result = new OraNetEncryptedChannel(Parent);
				return result;
			}
		}
	}

	internal partial class OraNetBufferedChannel : OraNetChannel
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		protected internal partial class OraNetBufferedChannelPrototype: OraNetUni.OraNetChannel.OraNetChannelPrototype 
		{
			/// <summary>
			/// Buffered channel prototype, the parent type of the encrypted channel prototype.
			/// </summary>
			public OraNetBufferedChannelPrototype()
			{
				FInstanceTypeHandle = typeof(OraNetUni.OraNetBufferedChannel).TypeHandle;
				FClassParent = OraNetUni.OraNetChannel.OraNetChannelPrototype.ffd;
			}

            static OraNetBufferedChannelPrototype()
            {
                OraNetUni.OraNetBufferedChannel.fff = new OraNetBufferedChannelPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.OraNetBufferedChannel).TypeHandle);
            }

			public override object CreateInstance(OraNetChannel Parent)
			{
				object result = new OraNetBufferedChannel(Parent);
				return result;
			}
		}
	}

	internal partial class OraNetCompressedChannel : OraNetChannel
	{
		/// <summary>
		/// Compressed channel prototype. It derives from OraNetChannelPrototype, takes ffd as its
		/// parent, and overrides CreateInstance to build its own channel type.
		/// </summary>
		[CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		protected internal class OraNetCompressedChannelPrototype: OraNetUni.OraNetChannel.OraNetChannelPrototype 
		{
			public OraNetCompressedChannelPrototype()
			{
				FInstanceTypeHandle = typeof(OraNetUni.OraNetCompressedChannel).TypeHandle;
				FClassParent = OraNetUni.OraNetChannel.OraNetChannelPrototype.ffd;
			}

            static OraNetCompressedChannelPrototype()
            {
                OraNetUni.OraNetCompressedChannel.ffg = new OraNetCompressedChannelPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.OraNetCompressedChannel).TypeHandle);
            }

			public override object CreateInstance(OraNetChannel Parent)
			{
				object result = new OraNetCompressedChannel(Parent);
				return result;
			}
		}
	}

	internal partial class OraNetPacketChannel : OraNetChannel
	{
		/// <summary>
		/// Packet channel prototype, following the same pattern as the compressed one with
		/// OraNetPacketChannel as the built type.
		/// </summary>
		[CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		protected internal class OraNetPacketChannelPrototype: OraNetUni.OraNetChannel.OraNetChannelPrototype 
		{
			public OraNetPacketChannelPrototype()
			{
				FInstanceTypeHandle = typeof(OraNetUni.OraNetPacketChannel).TypeHandle;
				FClassParent = OraNetUni.OraNetChannel.OraNetChannelPrototype.ffd;
			}

            static OraNetPacketChannelPrototype()
            {
                OraNetUni.OraNetPacketChannel.ffh = new OraNetPacketChannelPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.OraNetPacketChannel).TypeHandle);
            }

			public override object CreateInstance(OraNetChannel Parent)
			{
				object result = new OraNetPacketChannel(Parent);
				return result;
			}
		}
	}

	internal partial class OraNetTextChannel : OraNetChannel
	{
		/// <summary>
		/// Text channel prototype, following the same pattern, with its prototype stored in
		/// OraNetTextChannel.ffi.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		protected internal class OraNetTextChannelPrototype: OraNetUni.OraNetChannel.OraNetChannelPrototype 
		{
			public OraNetTextChannelPrototype()
			{
				FInstanceTypeHandle = typeof(OraNetUni.OraNetTextChannel).TypeHandle;
				FClassParent = OraNetUni.OraNetChannel.OraNetChannelPrototype.ffd;
			}

            static OraNetTextChannelPrototype()
            {
                OraNetUni.OraNetTextChannel.ffi = new OraNetTextChannelPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.OraNetTextChannel).TypeHandle);
            }

			public override object CreateInstance(OraNetChannel Parent)
			{
				object result = new OraNetTextChannel(Parent);
				return result;
			}
		}
	}
}
