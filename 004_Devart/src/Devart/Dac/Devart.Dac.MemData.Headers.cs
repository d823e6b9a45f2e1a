/*
 * Declares the unmanaged headers of the record engine as sequential structs and gives each a
 * pointer wrapper whose properties read and write one header field in place at the address it
 * holds. The item, block, piece and bookmark wrappers take their offsets from Marshal.OffsetOf on
 * the matching struct, so the struct declarations alone fix the layout on 32- and 64-bit
 * processes. The record-info wrapper uses fixed offsets that match its packed struct. Conversions
 * to and from IntPtr let addresses pass between Marshal calls and the wrappers: they are implicit
 * for items, blocks and pieces, and explicit from IntPtr for bookmarks and record info. Equality
 * on the three header wrappers compares addresses only.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.Dac
{
    // Unmanaged headers of the record engine. A block is one allocation: a TBlockHeader followed
    // by ItemCount items; each item is a TItemHeader followed by RecordSize bytes of record. The
    // P... types wrap the address and read the header fields in place, so the engine and the
    // providers can walk the lists the way the Delphi pointer code did.

    [StructLayout(LayoutKind.Sequential)]
    public struct TItemHeader
    {
        /// <summary>
        /// Address of the block header this item sits in; PItemHeader.Block reads it back as a
        /// PBlockHeader.
        /// </summary>
        public IntPtr Block;
        /// <summary>
        /// Neighbouring items. A zero address reads back as a wrapper whose Ptr is zero, which
        /// compares equal to IntPtr.Zero.
        /// </summary>
        public IntPtr Prev;
        public IntPtr Next;
        public IntPtr Rollback;
        /// <summary>
        /// The four pointers come first in sequential layout, so Order lies at 32 on a 64-bit
        /// process (16 on 32-bit). The four status bytes follow at 36 to 39 (20 to 23), giving a
        /// 40-byte (24-byte) header.
        /// </summary>
        public int Order;
        /// <summary>
        /// Status, UpdateResult and FilterResult take one byte each, so PItemHeader reads their
        /// enums through a byte cast.
        /// </summary>
        public byte Status;
        public byte UpdateResult;
        public byte FilterResult;
        public byte Flag;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TBlockHeader
    {
        public IntPtr Prev;
        public IntPtr Next;
        /// <summary>
        /// The counts are 16-bit, so a block can record at most 65535 items. On 64-bit they sit at
        /// 16 and 18 after the two links, with Reserved at 20, for a 24-byte header (16 bytes on
        /// 32-bit).
        /// </summary>
        public ushort ItemCount;
        public ushort UsedItems;
        public int Reserved;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TPieceHeader
    {
        /// <summary>
        /// The three ints take 12 bytes. On 64-bit, Prev is aligned up to 16 and Next lies at 24,
        /// for a 32-byte header; on 32-bit, Prev is at 12 and the header is 20 bytes.
        /// </summary>
        public int Blob;
        public int Size;
        public int Used;
        public IntPtr Prev;
        public IntPtr Next;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PItemHeader
    {
        /// <summary>
        /// The only field is the header's address; the wrapper is pointer-sized, and copying it
        /// copies just the address.
        /// </summary>
        internal IntPtr Ptr;

        /// <summary>
        /// The offsets are computed once from TItemHeader, so reordering or adding struct fields
        /// moves every accessor with them.
        /// </summary>
        private static readonly int OfsBlock = (int)Marshal.OffsetOf(typeof(TItemHeader), "Block");
        private static readonly int OfsPrev = (int)Marshal.OffsetOf(typeof(TItemHeader), "Prev");
        private static readonly int OfsNext = (int)Marshal.OffsetOf(typeof(TItemHeader), "Next");
        private static readonly int OfsRollback = (int)Marshal.OffsetOf(typeof(TItemHeader), "Rollback");
        private static readonly int OfsOrder = (int)Marshal.OffsetOf(typeof(TItemHeader), "Order");
        private static readonly int OfsStatus = (int)Marshal.OffsetOf(typeof(TItemHeader), "Status");
        private static readonly int OfsUpdateResult = (int)Marshal.OffsetOf(typeof(TItemHeader), "UpdateResult");
        private static readonly int OfsFilterResult = (int)Marshal.OffsetOf(typeof(TItemHeader), "FilterResult");
        private static readonly int OfsFlag = (int)Marshal.OffsetOf(typeof(TItemHeader), "Flag");

        public PBlockHeader Block
        {
            // The getter returns the IntPtr read from memory through the implicit
            // IntPtr-to-PBlockHeader conversion; the setter stores value.Ptr.
            get { return Marshal.ReadIntPtr(Ptr, OfsBlock); }
            set { Marshal.WriteIntPtr(Ptr, OfsBlock, value.Ptr); }
        }

        public PItemHeader Prev
        {
            get { return Marshal.ReadIntPtr(Ptr, OfsPrev); }
            set { Marshal.WriteIntPtr(Ptr, OfsPrev, value.Ptr); }
        }

        public PItemHeader Next
        {
            get { return Marshal.ReadIntPtr(Ptr, OfsNext); }
            set { Marshal.WriteIntPtr(Ptr, OfsNext, value.Ptr); }
        }

        /// <summary>
        /// Item holding the record as it was before the cached changes (null when unchanged).
        /// </summary>
        public PItemHeader Rollback
        {
            get { return Marshal.ReadIntPtr(Ptr, OfsRollback); }
            set { Marshal.WriteIntPtr(Ptr, OfsRollback, value.Ptr); }
        }

        public int Order
        {
            get { return Marshal.ReadInt32(Ptr, OfsOrder); }
            set { Marshal.WriteInt32(Ptr, OfsOrder, value); }
        }

        public TItemStatus Status
        {
            // The byte is cast to the enum with no range check, so any stored value from 0 to 255
            // comes back as that numeric enum value.
            get { return (TItemStatus)Marshal.ReadByte(Ptr, OfsStatus); }
            set { Marshal.WriteByte(Ptr, OfsStatus, (byte)value); }
        }

        public TUpdateRecAction UpdateResult
        {
            get { return (TUpdateRecAction)Marshal.ReadByte(Ptr, OfsUpdateResult); }
            set { Marshal.WriteByte(Ptr, OfsUpdateResult, (byte)value); }
        }

        public TItemFilterState FilterResult
        {
            get { return (TItemFilterState)Marshal.ReadByte(Ptr, OfsFilterResult); }
            set { Marshal.WriteByte(Ptr, OfsFilterResult, (byte)value); }
        }

        public byte Flag
        {
            get { return Marshal.ReadByte(Ptr, OfsFlag); }
            set { Marshal.WriteByte(Ptr, OfsFlag, value); }
        }

        /// <summary>
        /// Lets Marshal.ReadIntPtr results and raw addresses be used wherever a PItemHeader is
        /// expected.
        /// </summary>
        public static implicit operator PItemHeader(IntPtr AValue)
        {
            PItemHeader Result;
            Result.Ptr = AValue;
            return Result;
        }

        public static implicit operator IntPtr(PItemHeader AValue)
        {
            return AValue.Ptr;
        }

        /// <summary>
        /// The overloads against IntPtr let code test a header against IntPtr.Zero or a raw address
        /// directly; all of them compare addresses, never header contents.
        /// </summary>
        public static bool operator ==(PItemHeader A, PItemHeader B) { return A.Ptr == B.Ptr; }
        public static bool operator !=(PItemHeader A, PItemHeader B) { return A.Ptr != B.Ptr; }
        public static bool operator ==(PItemHeader A, IntPtr B) { return A.Ptr == B; }
        public static bool operator !=(PItemHeader A, IntPtr B) { return A.Ptr != B; }
        public static bool operator ==(IntPtr A, PItemHeader B) { return A == B.Ptr; }
        public static bool operator !=(IntPtr A, PItemHeader B) { return A != B.Ptr; }

        /// <summary>
        /// Matches ==: two wrappers are equal when they hold the same address, and GetHashCode
        /// hashes that address.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is PItemHeader && ((PItemHeader)obj).Ptr == Ptr;
        }

        public override int GetHashCode()
        {
            return Ptr.GetHashCode();
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PBlockHeader
    {
        internal IntPtr Ptr;

        /// <summary>
        /// Reserved gets no offset here, so this wrapper exposes only the two links and the two
        /// counts.
        /// </summary>
        private static readonly int OfsPrev = (int)Marshal.OffsetOf(typeof(TBlockHeader), "Prev");
        private static readonly int OfsNext = (int)Marshal.OffsetOf(typeof(TBlockHeader), "Next");
        private static readonly int OfsItemCount = (int)Marshal.OffsetOf(typeof(TBlockHeader), "ItemCount");
        private static readonly int OfsUsedItems = (int)Marshal.OffsetOf(typeof(TBlockHeader), "UsedItems");

        public PBlockHeader Prev
        {
            get { return Marshal.ReadIntPtr(Ptr, OfsPrev); }
            set { Marshal.WriteIntPtr(Ptr, OfsPrev, value.Ptr); }
        }

        public PBlockHeader Next
        {
            get { return Marshal.ReadIntPtr(Ptr, OfsNext); }
            set { Marshal.WriteIntPtr(Ptr, OfsNext, value.Ptr); }
        }

        public ushort ItemCount
        {
            // In the default unchecked context the short casts round-trip the whole ushort range:
            // 40000 is written as -25536 and read back as 40000.
            get { return (ushort)Marshal.ReadInt16(Ptr, OfsItemCount); }
            set { Marshal.WriteInt16(Ptr, OfsItemCount, (short)value); }
        }

        public ushort UsedItems
        {
            get { return (ushort)Marshal.ReadInt16(Ptr, OfsUsedItems); }
            set { Marshal.WriteInt16(Ptr, OfsUsedItems, (short)value); }
        }

        public static implicit operator PBlockHeader(IntPtr AValue)
        {
            PBlockHeader Result;
            Result.Ptr = AValue;
            return Result;
        }

        public static implicit operator IntPtr(PBlockHeader AValue)
        {
            return AValue.Ptr;
        }

        public static bool operator ==(PBlockHeader A, PBlockHeader B) { return A.Ptr == B.Ptr; }
        public static bool operator !=(PBlockHeader A, PBlockHeader B) { return A.Ptr != B.Ptr; }
        public static bool operator ==(PBlockHeader A, IntPtr B) { return A.Ptr == B; }
        public static bool operator !=(PBlockHeader A, IntPtr B) { return A.Ptr != B; }
        public static bool operator ==(IntPtr A, PBlockHeader B) { return A == B.Ptr; }
        public static bool operator !=(IntPtr A, PBlockHeader B) { return A != B.Ptr; }

        public override bool Equals(object obj)
        {
            return obj is PBlockHeader && ((PBlockHeader)obj).Ptr == Ptr;
        }

        public override int GetHashCode()
        {
            return Ptr.GetHashCode();
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PPieceHeader
    {
        internal IntPtr Ptr;

        /// <summary>
        /// The offsets come from TPieceHeader, including the alignment padding before Prev on
        /// 64-bit.
        /// </summary>
        private static readonly int OfsBlob = (int)Marshal.OffsetOf(typeof(TPieceHeader), "Blob");
        private static readonly int OfsSize = (int)Marshal.OffsetOf(typeof(TPieceHeader), "Size");
        private static readonly int OfsUsed = (int)Marshal.OffsetOf(typeof(TPieceHeader), "Used");
        private static readonly int OfsPrev = (int)Marshal.OffsetOf(typeof(TPieceHeader), "Prev");
        private static readonly int OfsNext = (int)Marshal.OffsetOf(typeof(TPieceHeader), "Next");

        /// <summary>
        /// Hash code of the blob data the piece is linked into; 0 while unlinked.
        /// </summary>
        public int Blob
        {
            get { return Marshal.ReadInt32(Ptr, OfsBlob); }
            set { Marshal.WriteInt32(Ptr, OfsBlob, value); }
        }

        public int Size
        {
            get { return Marshal.ReadInt32(Ptr, OfsSize); }
            set { Marshal.WriteInt32(Ptr, OfsSize, value); }
        }

        public int Used
        {
            get { return Marshal.ReadInt32(Ptr, OfsUsed); }
            set { Marshal.WriteInt32(Ptr, OfsUsed, value); }
        }

        public PPieceHeader Prev
        {
            get { return Marshal.ReadIntPtr(Ptr, OfsPrev); }
            set { Marshal.WriteIntPtr(Ptr, OfsPrev, value.Ptr); }
        }

        public PPieceHeader Next
        {
            get { return Marshal.ReadIntPtr(Ptr, OfsNext); }
            set { Marshal.WriteIntPtr(Ptr, OfsNext, value.Ptr); }
        }

        public static implicit operator PPieceHeader(IntPtr AValue)
        {
            PPieceHeader Result;
            Result.Ptr = AValue;
            return Result;
        }

        public static implicit operator IntPtr(PPieceHeader AValue)
        {
            return AValue.Ptr;
        }

        public static bool operator ==(PPieceHeader A, PPieceHeader B) { return A.Ptr == B.Ptr; }
        public static bool operator !=(PPieceHeader A, PPieceHeader B) { return A.Ptr != B.Ptr; }
        public static bool operator ==(PPieceHeader A, IntPtr B) { return A.Ptr == B; }
        public static bool operator !=(PPieceHeader A, IntPtr B) { return A.Ptr != B; }
        public static bool operator ==(IntPtr A, PPieceHeader B) { return A == B.Ptr; }
        public static bool operator !=(IntPtr A, PPieceHeader B) { return A != B.Ptr; }

        public override bool Equals(object obj)
        {
            return obj is PPieceHeader && ((PPieceHeader)obj).Ptr == Ptr;
        }

        public override int GetHashCode()
        {
            return Ptr.GetHashCode();
        }
    }

    /// <summary>
    /// Bookmark of a record of TData: the item's address and its order number, plus the refresh
    /// count of the data when it was taken (a refresh makes older bookmarks fall back to Order).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TRecBookmark
    {
        /// <summary>
        /// Sequential layout puts RefreshIteration at 0, Order at 4 and Item at 8 on both 32- and
        /// 64-bit processes, so a bookmark takes 12 or 16 bytes.
        /// </summary>
        public int RefreshIteration;
        public int Order;
        public IntPtr Item;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PRecBookmark
    {
        internal IntPtr Ptr;

        private static readonly int OfsRefreshIteration = (int)Marshal.OffsetOf(typeof(TRecBookmark), "RefreshIteration");
        private static readonly int OfsOrder = (int)Marshal.OffsetOf(typeof(TRecBookmark), "Order");
        private static readonly int OfsItem = (int)Marshal.OffsetOf(typeof(TRecBookmark), "Item");

        public int RefreshIteration
        {
            get { return Marshal.ReadInt32(Ptr, OfsRefreshIteration); }
            set { Marshal.WriteInt32(Ptr, OfsRefreshIteration, value); }
        }

        public int Order
        {
            get { return Marshal.ReadInt32(Ptr, OfsOrder); }
            set { Marshal.WriteInt32(Ptr, OfsOrder, value); }
        }

        /// <summary>
        /// Item is stored as a raw address and read back as a PItemHeader through the implicit
        /// conversion.
        /// </summary>
        public PItemHeader Item
        {
            get { return Marshal.ReadIntPtr(Ptr, OfsItem); }
            set { Marshal.WriteIntPtr(Ptr, OfsItem, value.Ptr); }
        }

        /// <summary>
        /// This conversion is explicit, unlike those of the header wrappers, so a raw address must
        /// be cast with (PRecBookmark) to be read as a bookmark.
        /// </summary>
        public static explicit operator PRecBookmark(IntPtr AValue)
        {
            PRecBookmark Result;
            Result.Ptr = AValue;
            return Result;
        }

        public static implicit operator IntPtr(PRecBookmark AValue)
        {
            return AValue.Ptr;
        }
    }

    /// <summary>
    /// Record information that TMemDataSet keeps after the data and calculated fields of each
    /// record buffer: record number at 0, update status at 4, the bookmark flag at 5 (GetRecord
    /// writes both as one word, which sets bfCurrent), the RefComplexFields flag at 6 and the
    /// KeyExclusive flag of range buffers at 7.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TRecInfo
    {
        /// <summary>
        /// Pack = 1 keeps the struct at eight bytes with no padding, the size PRecInfo's fixed
        /// offsets assume.
        /// </summary>
        public int RecordNumber;
        public byte UpdateStatus;
        public byte BookmarkFlag;
        public byte RefComplexFields;
        public byte KeyExclusive;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PRecInfo
    {
        /// <summary>
        /// The accessors use literal offsets rather than OffsetOf, so they must change together
        /// with TRecInfo.
        /// </summary>
        internal IntPtr Ptr;

        public int RecordNumber
        {
            get { return Marshal.ReadInt32(Ptr, 0); }
            set { Marshal.WriteInt32(Ptr, 0, value); }
        }

        public Borland.Vcl.TUpdateStatus UpdateStatus
        {
            get { return (Borland.Vcl.TUpdateStatus)Marshal.ReadByte(Ptr, 4); }
            set { Marshal.WriteByte(Ptr, 4, (byte)value); }
        }

        public bool RefComplexFields
        {
            // Any nonzero byte reads as true; true is written as 1 and false as 0.
            get { return Marshal.ReadByte(Ptr, 6) != 0; }
            set { Marshal.WriteByte(Ptr, 6, (byte)(value ? 1 : 0)); }
        }

        public Borland.Vcl.TBookmarkFlag BookmarkFlag
        {
            get { return (Borland.Vcl.TBookmarkFlag)Marshal.ReadByte(Ptr, 5); }
            set { Marshal.WriteByte(Ptr, 5, (byte)value); }
        }

        public bool KeyExclusive
        {
            get { return Marshal.ReadByte(Ptr, 7) != 0; }
            set { Marshal.WriteByte(Ptr, 7, (byte)(value ? 1 : 0)); }
        }

        /// <summary>
        /// Explicit, so a record buffer address has to be cast to PRecInfo on purpose.
        /// </summary>
        public static explicit operator PRecInfo(IntPtr AValue)
        {
            PRecInfo Result;
            Result.Ptr = AValue;
            return Result;
        }

        public static implicit operator IntPtr(PRecInfo AValue)
        {
            return AValue.Ptr;
        }
    }
}
