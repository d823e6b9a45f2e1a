using System;
using Borland.Delphi;

namespace OraNetUni
{
	[TUnitNameAttribute("OraNetUni")]
	internal partial class OraNetChannel
	{
		internal static OraNetChannelPrototype ffd;

		/// <summary>
		/// The channel this one is stacked on; null for the bottom of a stack.
		/// </summary>
		internal OraNetChannel FParent;

		public OraNetChannel(OraNetChannel Parent)
		{
			FParent = Parent;
		}

		/// <summary>
		/// A channel owns the channel it is stacked on: freeing the top of a stack frees the whole
		/// stack. FParent is cleared first, so a second Dispose does nothing.
		/// </summary>
		public void Dispose()
		{
			OraNetChannel Parent = FParent;
			FParent = null;
			if (Parent != null)
				Parent.Dispose();
		}

		static OraNetChannel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNetUni.Units.OraNetUni).TypeHandle);
		}

		protected internal partial class OraNetChannelPrototype
		{
			/// <summary>
			/// The shared root reference. Reading it runs this class's static constructor first,
			/// which stores the reference in OraNetChannel.ffd.
			/// </summary>
			public static OraNetChannelPrototype ffd
			{
				get { return global::OraNetUni.OraNetChannel.ffd; }
			}
		}
	}

	[TUnitNameAttribute("OraNetUni")]
	internal partial class OraNetBufferedChannel
	{
		internal static OraNetBufferedChannelPrototype fff;

		public OraNetBufferedChannel(OraNetChannel Parent)
			: base(Parent)
		{
		}

		static OraNetBufferedChannel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNetUni.Units.OraNetUni).TypeHandle);
		}

		protected internal partial class OraNetBufferedChannelPrototype
		{
			/// <summary>
			/// The shared buffered-channel reference, stored in OraNetBufferedChannel.fff by this
			/// class's static constructor, which reading it runs first.
			/// </summary>
			public static OraNetBufferedChannelPrototype fff
			{
				get { return global::OraNetUni.OraNetBufferedChannel.fff; }
			}
		}
	}

	[TUnitNameAttribute("OraNetUni")]
	internal partial class OraNetEncryptedChannel
	{
		internal static OraNetEncryptedChannelPrototype ffe;

		public OraNetEncryptedChannel(OraNetChannel Parent)
			: base(Parent)
		{
		}

		static OraNetEncryptedChannel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNetUni.Units.OraNetUni).TypeHandle);
		}
	}

	[TUnitNameAttribute("OraNetUni")]
	internal partial class OraNetCompressedChannel
	{
		internal static OraNetCompressedChannelPrototype ffg;

		public OraNetCompressedChannel(OraNetChannel Parent)
			: base(Parent)
		{
		}

		static OraNetCompressedChannel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNetUni.Units.OraNetUni).TypeHandle);
		}
	}

	[TUnitNameAttribute("OraNetUni")]
	internal partial class OraNetPacketChannel
	{
		internal static OraNetPacketChannelPrototype ffh;

		public OraNetPacketChannel(OraNetChannel Parent)
			: base(Parent)
		{
		}

		static OraNetPacketChannel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNetUni.Units.OraNetUni).TypeHandle);
		}
	}

	[TUnitNameAttribute("OraNetUni")]
	internal partial class OraNetTextChannel
	{
		internal static OraNetTextChannelPrototype ffi;

		public OraNetTextChannel(OraNetChannel Parent)
			: base(Parent)
		{
		}

		static OraNetTextChannel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNetUni.Units.OraNetUni).TypeHandle);
		}
	}
}
