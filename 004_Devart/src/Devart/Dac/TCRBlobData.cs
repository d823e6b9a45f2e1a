/*
 * Stores a blob as a doubly linked chain of unmanaged memory blocks, each a TPieceHeader
 * immediately followed by its data bytes, with FFirstPiece as the head. Logical offsets are the
 * running sum of each piece's Used count, so Read, Write, Truncate and GetDataSize all walk the
 * chain from the head adding up Used; Size is a piece's allocated capacity and can exceed Used. A
 * linked piece's Blob holds the owner's hash code and an unlinked one holds 0, and ReallocPiece
 * and FreePiece rely on that mark to decide whether neighbour links need repair. The four CR
 * conversion methods rebuild the whole chain into freshly allocated pieces, freeing each source
 * piece as they go, and install the new chain as FFirstPiece at the end.
 */
using Devart.Dac.Units;
using System;
using System.Runtime.InteropServices;

namespace Devart.Dac {
    public unsafe partial class TCRBlobData : TSharedObject {
        /// <summary>
        /// Head of the piece chain; IntPtr.Zero means there are no pieces at all. Any code that
        /// unlinks, reallocates or moves the first piece must update this field, because nothing
        /// else holds the head's address.
        /// </summary>
        internal PPieceHeader FFirstPiece;
        /// <summary>
        /// Capacity given to new pieces when Write extends the chain by more than this many bytes,
        /// and the upper bound for destination pieces built by the CR conversions.
        /// </summary>
        internal int FPieceSize;

        public TCRBlobData() {
            FPieceSize = MemData.DefaultPieceSize;
        }

        /// <summary>
        /// Frees all unmanaged pieces before the base cleanup runs; Disposed_ turns a second call
        /// into a no-op.
        /// </summary>
        public override void Dispose() {
            if (!Disposed_) {
                Clear();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Allocates one unmanaged block holding the header followed by Size data bytes, and
        /// returns it unlinked (Blob 0, no neighbours) and empty (Used 0). Self is not read. Size
        /// must be positive; zero or a negative value reaches the assertion handler before anything
        /// is allocated.
        /// </summary>
        public static void AllocPiece(CRBlobDataClass Self, out PPieceHeader Piece, int Size) {
            if (Size <= 0) {
                Borland.Delphi.Units.System.AssertionFailed("Assertion failure",
                    "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 9163);
            }
            // Header and data share one allocation, so the data always starts at Piece +
            // sizeof(TPieceHeader). Every other method repeats this address arithmetic.
            Piece = Marshal.AllocHGlobal(
                sizeof(TPieceHeader) + Size);
            // Blob 0 marks the piece as belonging to no chain; AppendPiece sets the owner mark
            // later.
            Piece.Blob = 0;
            Piece.Size = Size;
            Piece.Used = 0;
            Piece.Prev = IntPtr.Zero;
            Piece.Next = IntPtr.Zero;
        }

        /// <summary>
        /// Changes a piece's data capacity, either in place or by moving the block. Size 0 frees
        /// the piece, unlinking it first if it is linked, and sets the caller's reference to
        /// IntPtr.Zero. An unchanged Size does nothing.
        /// </summary>
        public void ReallocPiece(ref PPieceHeader Piece, int Size) {
            if (Size == 0) {
                FreePiece(Piece);
                Piece = IntPtr.Zero;
            } else if (Size != Piece.Size) {
                int dwBytes = sizeof(TPieceHeader) + Size;
                // ReAllocHGlobal may return a different address, so Piece is reassigned through
                // ref and the old address must not be used again.
                Piece = Marshal.ReAllocHGlobal(Piece, (IntPtr)dwBytes);
                Piece.Size = Size;
                // When the new capacity is below the data in use, Used is cut to it and the tail
                // bytes are dropped; e.g. Used 20 resized to 12 keeps 12 bytes.
                if (Piece.Used > Size) {
                    Piece.Used = Size;
                }
                // Only a linked piece needs repair. After a move, the neighbours' Next and Prev,
                // or FFirstPiece when the piece has no Prev, still hold the old address. The moved
                // block keeps its own Prev and Next, because they travel with the header.
                if (Piece.Blob != 0) {
                    if (Piece.Prev != IntPtr.Zero) {
                        var prev = Piece.Prev;
                        prev.Next = Piece;
                    } else {
                        FFirstPiece = Piece;
                    }
                    if (Piece.Next != IntPtr.Zero) {
                        var next = Piece.Next;
                        next.Prev = Piece;
                    }
                }
            }
        }

        /// <summary>
        /// Unlinks the piece only if its Blob marks it as linked, then releases its memory; the
        /// pointer is invalid afterwards.
        /// </summary>
        public void FreePiece(PPieceHeader Piece) {
            if (Piece.Blob != 0) {
                DeletePiece(Piece);
            }
            Marshal.FreeHGlobal(Piece);
        }

        /// <summary>
        /// Links Piece at the tail and stamps it with this object's hash code so that DeletePiece
        /// accepts it later. The tail is found by walking from FFirstPiece, so each append costs
        /// one step per existing piece.
        /// </summary>
        public void AppendPiece(PPieceHeader Piece) {
            Piece.Blob = GetHashCode();
            Piece.Next = IntPtr.Zero;

            if (FFirstPiece == IntPtr.Zero) {
                Piece.Prev = IntPtr.Zero;
                FFirstPiece = Piece;
            } else {
                var _Piece = FFirstPiece;
                while (_Piece.Next != IntPtr.Zero) {
                    _Piece = _Piece.Next;
                }
                _Piece.Next = Piece;
                Piece.Prev = _Piece;
            }
        }

        /// <summary>
        /// Unlinks Piece from the chain without freeing it and clears its Blob. A piece whose Blob
        /// is not this object's hash code reaches the assertion handler. A piece other than the
        /// head is expected to have a non-zero Prev.
        /// </summary>
        public void DeletePiece(PPieceHeader Piece) {
            if (Piece.Blob != GetHashCode()) {
                Borland.Delphi.Units.System.AssertionFailed("Assertion failure",
                    "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 9228);
            }

            // Removing the head promotes the next piece and clears its Prev; FFirstPiece becomes
            // zero when the chain empties.
            if (FFirstPiece == Piece) {
                FFirstPiece = Piece.Next;
                if (FFirstPiece != IntPtr.Zero)
                    FFirstPiece.Prev = IntPtr.Zero;
            } else {
                var prev = Piece.Prev;
                prev.Next = Piece.Next;
                if (Piece.Next != IntPtr.Zero) {
                    var next = Piece.Next;
                    next.Prev = Piece.Prev;
                }
            }
            // Blob 0 tells FreePiece and ReallocPiece that no links remain to repair.
            Piece.Blob = 0;
        }

        /// <summary>
        /// Shrinks the capacity to exactly Used, releasing the spare bytes. When Used is 0,
        /// ReallocPiece frees the piece and Piece comes back as IntPtr.Zero.
        /// </summary>
        public void CompressPiece(ref PPieceHeader Piece) {
            if (Piece.Used < Piece.Size) {
                ReallocPiece(ref Piece, Piece.Used);
            }
        }

        /// <summary>
        /// Sums Used over the chain, so spare capacity and pieces emptied by Truncate add nothing;
        /// e.g. pieces with Used 10, 0 and 7 give 17.
        /// </summary>
        public uint GetDataSize() {
            var Result = (uint)0;

            var Piece = FFirstPiece;
            while (Piece != IntPtr.Zero) {
                Result += (uint)Piece.Used;
                Piece = Piece.Next;
            }

            return Result;
        }

        /// <summary>
        /// This is the logical size that Read, Write, SetSize, CopyTo and the CR conversions
        /// consult. An override changes what all of them treat as the end of the data.
        /// </summary>
        virtual public uint GetSize() {
            var Result = GetDataSize();
            return Result;
        }

        /// <summary>
        /// Shrinks through Truncate, or grows by appending one piece sized exactly to the
        /// difference and filled with zeros. For example, a 10-byte blob set to 25 gets a zeroed
        /// 15-byte piece at the tail. An equal size changes nothing.
        /// </summary>
        virtual public void SetSize(uint Value) {
            var Size = GetSize();
            if (Size > Value) {
                Truncate(Value);
            } else if (Size < Value) {
                int SizeNeeded;
                PPieceHeader Piece;
                AllocPiece(Borland.Delphi.Units.System.GetClassRef(this) as CRBlobDataClass, out Piece, (int)(Value - Size));
                // The new bytes count as data immediately, so GetDataSize includes them once
                // AppendPiece has linked the piece.
                Piece.Used = (int)(Value - Size);
                nint pieceAddress = Piece;
                SizeNeeded = sizeof(TPieceHeader);
                // The data address is the header address plus the header size, computed in 32-bit
                // or 64-bit arithmetic to match the pointer width.
                if (IntPtr.Size == 4) {
                    MemUtils.FillChar(new((int)pieceAddress + SizeNeeded),
                        (int)(Value - Size), 0);
                } else {
                    MemUtils.FillChar(new((long)pieceAddress + SizeNeeded),
                        (int)(Value - Size), 0);
                }
                AppendPiece(Piece);
            }
        }

        /// <summary>
        /// Frees every piece directly, without DeletePiece, because the whole chain is discarded;
        /// FFirstPiece ends as IntPtr.Zero. The next pointer is read before the current piece is
        /// freed.
        /// </summary>
        virtual public void Clear() {
            while (FFirstPiece != IntPtr.Zero) {
                var Piece = FFirstPiece;
                FFirstPiece = FFirstPiece.Next;
                Marshal.FreeHGlobal(Piece);
            }
        }

        /// <summary>
        /// Reduces the logical size by lowering Used, and frees nothing unless NewSize is 0, in
        /// which case the whole chain is released. For pieces with Used 10, 10, 10 and NewSize 15,
        /// the Used values become 10, 5, 0, and the last piece stays allocated with its full
        /// capacity. A NewSize at or above the current size leaves every piece unchanged.
        /// </summary>
        virtual public void Truncate(uint NewSize) {
            if (NewSize == 0) {
                Clear();
                return;
            }

            var Position = (uint)0;
            var Piece = FFirstPiece;
            while (Piece != IntPtr.Zero) {
                // Position is the logical offset where this piece starts. A piece that crosses
                // NewSize keeps only the bytes before it, and every later piece gets Used 0
                // because Position already equals NewSize.
                if (Position + Piece.Used > NewSize) {
                    Piece.Used = (int)(NewSize - Position);
                }
                Position += (uint)Piece.Used;
                Piece = Piece.Next;
            }
        }

        /// <summary>
        /// Checks only whether any pieces exist; a chain whose pieces all have Used 0 is not empty,
        /// even though GetSize returns 0.
        /// </summary>
        virtual public bool IsEmpty() {
            var Result = FFirstPiece == IntPtr.Zero;
            return Result;
        }

        /// <summary>
        /// Copies up to Count bytes from logical Position into Dest and returns the number copied.
        /// Count 0 means read to the end, and Count is clipped at the end. A Position past the end,
        /// or an empty chain, returns 0 without copying. Dest must have room for the clipped count.
        /// </summary>
        virtual public uint Read(uint Position, uint Count, IntPtr Dest) {
            var Result = (uint)0;

            int StartPoint, TargetPoint;
            IntPtr SourcePoint;
            uint Size, PieceStart, StartIndex, PieceCount;
            PPieceHeader Piece;

            Size = GetSize();
            if (FFirstPiece != IntPtr.Zero && Position <= Size) {
                if (Count == 0) {
                    Count = Size;
                }
                if (Position + Count > Size) {
                    Count = Size - Position;
                }

                Piece = FFirstPiece;
                TargetPoint = 0;
                // PieceStart is the logical offset of the current piece, and the loop stops once
                // it reaches the end of the requested range. E.g. pieces with Used 10 and 10,
                // Position 5, Count 10: the first gives StartIndex 5 and 5 bytes, the second
                // StartIndex 0 and 15 - 10 = 5 bytes, so 10 is returned.
                for (PieceStart = 0; Piece != IntPtr.Zero &&
                     PieceStart < Position + Count;
                     PieceStart += (uint)Piece.Used, Piece = Piece.Next) {
                    // Pieces that lie wholly before Position, including any with Used 0, are
                    // skipped.
                    if (PieceStart + Piece.Used > Position) {
                        if (Position > PieceStart) {
                            StartIndex = Position - PieceStart;
                        } else {
                            StartIndex = 0;
                        }

                        // A piece reaching past the range end contributes bytes only up to
                        // Position + Count; otherwise it contributes everything from StartIndex to
                        // its Used.
                        if (PieceStart + Piece.Used > Position + Count) {
                            PieceCount = Position + Count - (PieceStart + StartIndex);
                        } else {
                            PieceCount = (uint)Piece.Used - StartIndex;
                        }

                        nint pieceAddress = Piece;
                        StartPoint = sizeof(TPieceHeader) + (int)StartIndex;
                        SourcePoint = (IntPtr.Size == 4) ?
                            new IntPtr((int)pieceAddress + StartPoint) :
                            new IntPtr((long)pieceAddress + StartPoint);

                        MemUtils.CopyBuffer(SourcePoint,
                            new((long)Dest + TargetPoint), (int)PieceCount);
                        TargetPoint += (int)PieceCount;
                    }
                }
                Result = (uint)TargetPoint;
            }
            return Result;
        }

        /// <summary>
        /// Copies Count bytes from Source into the blob at logical Position, overwriting existing
        /// data and extending the chain where needed. A Position beyond the end is moved to the
        /// end, so a write never leaves a gap.
        /// </summary>
        virtual public void Write(uint Position, uint Count, IntPtr Source) {
            uint PieceStart, StartIndex, PieceCount;
            PPieceHeader Piece;
            int StartPoint;
            IntPtr SourcePoint;
            uint Size, sourcePosition;

            Size = GetSize();
            if (Position > Size) {
                Position = Size;
            }

            Piece = FFirstPiece;
            sourcePosition = 0;

            PieceStart = 0;
            // The walk uses each piece's capacity (Size), not just Used, so spare room after an
            // existing piece's data is filled before any new piece is allocated.
            while (PieceStart < Position + Count) {
                // Past the last piece, a new one is appended: its size is Count when Count fits
                // within FPieceSize, and FPieceSize otherwise. The loop repeats until PieceStart
                // covers Position + Count.
                if (Piece == IntPtr.Zero) {
                    if (Count > (uint)FPieceSize) {
                        AllocPiece(Borland.Delphi.Units.System.GetClassRef(this) as CRBlobDataClass, out Piece, FPieceSize);
                    } else {
                        AllocPiece(Borland.Delphi.Units.System.GetClassRef(this) as CRBlobDataClass, out Piece, (int)Count);
                    }
                    AppendPiece(Piece);
                }

                // E.g. a single piece with Size 16 and Used 10, then Write(10, 4): StartIndex is
                // 10, PieceCount is 14 - 10 = 4, Used becomes 14, and PieceStart 14 ends the loop.
                if (PieceStart + Piece.Size > Position) {
                    if (Position > PieceStart) {
                        StartIndex = Position - PieceStart;
                    } else {
                        StartIndex = 0;
                    }

                    if (PieceStart + Piece.Size > Position + Count) {
                        PieceCount = Position + Count - (PieceStart + StartIndex);
                    } else {
                        PieceCount = (uint)Piece.Size - StartIndex;
                    }

                    nint pieceAddress = Piece;
                    StartPoint = sizeof(TPieceHeader) + (int)StartIndex;
                    SourcePoint = (IntPtr.Size == 4) ?
                        new IntPtr((int)pieceAddress + StartPoint) :
                        new IntPtr((long)pieceAddress + StartPoint);
                    MemUtils.CopyBuffer(new((long)Source + sourcePosition),
                        SourcePoint, (int)PieceCount);
                    sourcePosition += PieceCount;

                    // Writing must start inside the piece's data or directly after it. A
                    // StartIndex beyond Used would leave unwritten bytes inside the data, and it
                    // reaches the assertion handler.
                    if (StartIndex > (uint)Piece.Used) {
                        Borland.Delphi.Units.System.AssertionFailed("Assertion failure",
                            "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 8505);
                    }

                    // Used only grows here: overwriting existing data keeps it, while bytes
                    // written into spare capacity extend it.
                    if (StartIndex + PieceCount > Piece.Used) {
                        Piece.Used = (int)(StartIndex + PieceCount);
                    }
                }
                // Advancing by the updated Used keeps PieceStart equal to the logical offset of
                // the next piece.
                PieceStart += (uint)Piece.Used;
                Piece = Piece.Next;
            }
        }

        /// <summary>
        /// Trims each piece's capacity to its Used bytes, and frees pieces with Used 0. Next is
        /// read first because CompressPiece can move or free the current piece.
        /// </summary>
        public void Compress() {
            var Piece = FFirstPiece;
            while (Piece != IntPtr.Zero) {
                var Next = Piece.Next;
                CompressPiece(ref Piece);
                Piece = Next;
            }
        }

        /// <summary>
        /// Merges all data into the first piece. That piece is first grown to the total data size.
        /// Each later piece's bytes are then copied after the data already there, its Used is added
        /// to the first piece, and the later piece is freed. FreePiece unlinks through DeletePiece,
        /// which keeps the first piece's Next pointing at the next remaining piece.
        /// </summary>
        public void Defrag() {
            if (FFirstPiece != IntPtr.Zero) {
                ReallocPiece(ref FFirstPiece, (int)GetDataSize());
                // Source is the write cursor inside the first piece, just past its current data.
                // CopyBuffer takes the source address first, so each later piece's data is copied
                // to this cursor.
                var Source = IntPtr.Add(FFirstPiece, sizeof(TPieceHeader) + FFirstPiece.Used);
                PPieceHeader Piece, Next;
                int size;
                for (Piece = FFirstPiece.Next; Piece != IntPtr.Zero; Piece = Next) {
                    nint pieceAddress = Piece;
                    size = sizeof(TPieceHeader);
                    var Data = new IntPtr(pieceAddress + size);
                    MemUtils.CopyBuffer(Data, Source, Piece.Used);

                    nint srcPtr = Source;
                    size = Piece.Used;
                    Source = new(srcPtr + size);
                    FFirstPiece.Used = FFirstPiece.Used + Piece.Used;
                    // Next must be read before FreePiece releases the piece.
                    Next = Piece.Next;
                    FreePiece(Piece);
                }
            }
        }

        /// <summary>
        /// Leaves Dest owning this object's original pieces, and replaces this object's chain with
        /// one new piece holding all the data. Dest's former contents are cleared first. An empty
        /// source leaves Dest empty.
        /// </summary>
        public void CopyTo(TCRBlobData Dest) {
            Dest.Clear();
            if (FFirstPiece != IntPtr.Zero) {
                var len = (int)GetSize();
                int size;
                PPieceHeader Piece;
                AllocPiece(Borland.Delphi.Units.System.GetClassRef(this) as CRBlobDataClass, out Piece, len);
                Piece.Used = len;
                nint pieceAddress = Piece;
                size = sizeof(TPieceHeader);
                // The data is read into the new piece while FFirstPiece still heads the old chain,
                // so this step must come before the chain is handed over.
                Read(0, (uint)len, new(pieceAddress + size));
                // The pieces moved to Dest are given Dest's hash code in Blob.
                Dest.FFirstPiece = FFirstPiece;
                for (var p = Dest.FFirstPiece; p != IntPtr.Zero; p = p.Next) {
                    p.Blob = Dest.GetHashCode();
                }
                // Zeroing the head before AppendPiece makes the new piece the only one in this
                // chain.
                FFirstPiece = IntPtr.Zero;
                AppendPiece(Piece);
            }
        }

        /// <summary>
        /// Rewrites the data as 16-bit units. Each unit 10 becomes the 32-bit value 655373, a
        /// 655373 already present is copied unchanged, and every other unit is copied as is. Output
        /// goes into new pieces from StartNextCRUnicodePiece. Each source piece is freed once
        /// processed, and the new chain replaces FFirstPiece at the end.
        /// </summary>
        public void AddCRUnicode() {
            CRUnicodeAddContext buffers = default;
            if (FFirstPiece != IntPtr.Zero) {
                uint lwordData;
                int result, cr_or_lf_pos;
                PPieceHeader piece = FFirstPiece;

                // Dest and DestEnd both start at zero, so the first comparison in the loop finds
                // Dest >= DestEnd and allocates the first destination piece.
                buffers.FirstPiece = IntPtr.Zero;
                buffers.LastPiece = IntPtr.Zero;
                buffers.DestPiece = IntPtr.Zero;
                buffers.Dest = IntPtr.Zero;
                buffers.DestEnd = IntPtr.Zero;

                // cr_or_lf_pos is the number of bytes to skip at the start of the next piece,
                // because they were already consumed with the previous piece's last unit.
                cr_or_lf_pos = 0;
                // Used counts the source bytes not yet passed. It drops by each piece's Used once
                // that piece is done, and StartNextCRUnicodePiece uses it to size new pieces.
                buffers.Used = (int)GetSize();
                while (piece != IntPtr.Zero) {
                    // A piece that holds nothing beyond the bytes to skip is passed over entirely.
                    if (piece.Used > cr_or_lf_pos) {
                        nint pieceAddress = piece;
                        var size = sizeof(TPieceHeader);
                        buffers.SourceStart = new(pieceAddress + size + cr_or_lf_pos);
                        buffers.Source = buffers.SourceStart;
                        IntPtr test_ptr = buffers.Source;
                        // Src addresses the last 16-bit unit of the piece (data + Used - 2),
                        // because the skip offset added to SourceStart is subtracted again here.
                        // While Source is below Src at least four bytes remain, so the 32-bit read
                        // stays inside the piece.
                        var size1 = piece.Used - 2 - cr_or_lf_pos;
                        nint srcPtr = test_ptr;
                        IntPtr Src = new(srcPtr + size1);
                        while (CRFunctions.PtrCompare(buffers.Source, Src) < 0) {
                            // A destination piece is replaced once Dest reaches DestEnd. DestEnd
                            // sits two bytes before the piece's real end, so a 4-byte write always
                            // fits.
                            if (CRFunctions.PtrCompare(buffers.Dest, buffers.DestEnd) >= 0) {
                                StartNextCRUnicodePiece(this, ref buffers);
                            }

                            lwordData = (uint)Marshal.ReadInt32(buffers.Source);
                            if (lwordData == 655373) {
                                Marshal.WriteInt32(buffers.Dest, (int)lwordData);
                                nint sourcePtr = buffers.Source;
                                size = 4;
                                buffers.Source = new(sourcePtr + size);
                                nint destPtr = buffers.Dest;
                                size = 4;
                                buffers.Dest = new(destPtr + size);
                            } else {
                                // Only the low 16 bits decide this case; the rest of the 32-bit
                                // read is the next unit, which the next iteration handles.
                                switch ((ushort)lwordData) {
                                    case 10:
                                        Marshal.WriteInt32(buffers.Dest, 655373);
                                        nint sourcePtr = buffers.Source;
                                        size = 2;
                                        buffers.Source = new(sourcePtr + size);
                                        nint destPtr = buffers.Dest;
                                        size = 4;
                                        buffers.Dest = new(destPtr + size);
                                        break;
                                    default:
                                        Marshal.WriteInt16(buffers.Dest, (short)lwordData);
                                        nint srcPtr1 = buffers.Source;
                                        size = 2;
                                        buffers.Source = new(srcPtr1 + size);
                                        nint destPtr1 = buffers.Dest;
                                        size = 2;
                                        buffers.Dest = new(destPtr1 + size);
                                        break;
                                }
                            }
                        }

                        // The last unit is handled separately because a 32-bit read would cross
                        // the piece boundary. When a 4-byte match ended exactly at the piece end,
                        // Source has passed Src and nothing remains.
                        if (buffers.Source == Src) {
                            ushort wordData = (ushort)Marshal.ReadInt16(buffers.Source);
                            if (CRFunctions.PtrCompare(buffers.Dest, buffers.DestEnd) >= 0) {
                                StartNextCRUnicodePiece(this, ref buffers);
                            }

                            // A unit 13 ending this piece, followed by a unit 10 starting the next
                            // piece, is written as 655373, and cr_or_lf_pos 2 makes the next piece
                            // skip its first unit. A final unit 10 is also widened, with no skip.
                            // A 13 ending the last piece, or followed by any other unit, stays 2
                            // bytes.
                            if ((wordData == 13) &&
                                (piece.Next != IntPtr.Zero) &&
                                Marshal.ReadInt16(IntPtr.Add(piece.Next, sizeof(TPieceHeader))) == 10) {
                                result = (byte)(1 << 1);
                            } else {
                                result = (byte)(wordData == 10 ? 2 : 0);
                            }
                            cr_or_lf_pos = (wordData == 13) ? result : 0;
                            if (result == 2) {
                                Marshal.WriteInt32(buffers.Dest, 655373);
                                nint destPtr = buffers.Dest;
                                size = 4;
                                buffers.Dest = new(destPtr + size);
                            } else {
                                Marshal.WriteInt16(buffers.Dest, (short)wordData);
                                nint destPtr = buffers.Dest;
                                size = 2;
                                buffers.Dest = new(destPtr + size);
                            }
                        } else {
                            cr_or_lf_pos = 0;
                        }
                    } else {
                        cr_or_lf_pos = 0;
                    }
                    // The current piece is released only after piece.Next has been read and the
                    // look-ahead into the next piece is finished.
                    buffers.Used -= piece.Used;
                    var Next = piece;
                    piece = piece.Next;
                    Marshal.FreeHGlobal(Next);
                }

                // The last destination piece's Used is its Size minus the 2-byte reserve, plus how
                // far Dest ran relative to DestEnd. E.g. Size 100 with Dest ending 6 bytes before
                // DestEnd gives 100 - 2 - 6 = 92.
                if (buffers.Dest != IntPtr.Zero) {
                    int size = (int)(buffers.Dest.ToInt64() - buffers.DestEnd.ToInt64());
                    buffers.DestPiece.Used = buffers.DestPiece.Size - 2 + size;
                }

                // All old pieces are already freed, so the new chain simply replaces the head; if
                // no output piece was made, the head becomes IntPtr.Zero.
                FFirstPiece = buffers.FirstPiece;
            }
        }

        /// <summary>
        /// Reverses AddCRUnicode over 16-bit units: each 32-bit value 655373 becomes a single unit
        /// 10, and every other unit is copied. Output never grows, so StartNextPlainUnicodePiece
        /// sizes pieces from the remaining input without doubling, and keeps no reserve at the
        /// piece end.
        /// </summary>
        public void RemoveCRUnicode() {
            CRUnicodeRemoveContext buffers = default;
            if (FFirstPiece != IntPtr.Zero) {
                uint lwordData;
                int result, cr_or_lf_pos;
                PPieceHeader piece = FFirstPiece;

                buffers.FirstPiece = IntPtr.Zero;
                buffers.LastPiece = IntPtr.Zero;
                buffers.DestPiece = IntPtr.Zero;
                buffers.Dest = IntPtr.Zero;
                buffers.DestEnd = IntPtr.Zero;

                cr_or_lf_pos = 0;
                buffers.Used = (int)GetSize();
                while (piece != IntPtr.Zero) {
                    if (piece.Used > cr_or_lf_pos) {
                        nint pieceAddress = piece;
                        var size = sizeof(TPieceHeader);
                        buffers.SourceStart = new(pieceAddress + size + cr_or_lf_pos);
                        buffers.Source = buffers.SourceStart;
                        IntPtr test_ptr = buffers.Source;
                        var size1 = piece.Used - 2 - cr_or_lf_pos;
                        nint srcPtr = test_ptr;
                        IntPtr Src = new(srcPtr + size1);
                        while (CRFunctions.PtrCompare(buffers.Source, Src) < 0) {
                            if (CRFunctions.PtrCompare(buffers.Dest, buffers.DestEnd) >= 0) {
                                StartNextPlainUnicodePiece(this, ref buffers);
                            }

                            lwordData = (uint)Marshal.ReadInt32(buffers.Source);
                            if (lwordData == 655373) {
                                Marshal.WriteInt16(buffers.Dest, (short)10);
                                nint sourcePtr = buffers.Source;
                                size = 4;
                                buffers.Source = new(sourcePtr + size);
                                nint destPtr = buffers.Dest;
                                size = 2;
                                buffers.Dest = new(destPtr + size);
                            } else {
                                Marshal.WriteInt16(buffers.Dest, (short)lwordData);
                                nint sourcePtr = buffers.Source;
                                size = 2;
                                buffers.Source = new(sourcePtr + size);
                                nint destPtr = buffers.Dest;
                                size = 2;
                                buffers.Dest = new(destPtr + size);
                            }
                        }

                        if (buffers.Source == Src) {
                            ushort wordData = (ushort)Marshal.ReadInt16(buffers.Source);
                            if (CRFunctions.PtrCompare(buffers.Dest, buffers.DestEnd) >= 0) {
                                StartNextPlainUnicodePiece(this, ref buffers);
                            }

                            // A unit 13 ending this piece, followed by a unit 10 starting the
                            // next, is written as one unit 10, and the next piece skips 2 bytes.
                            // Any other last unit is copied unchanged.
                            if ((wordData == 13) &&
                                (piece.Next != IntPtr.Zero) &&
                                Marshal.ReadInt16(IntPtr.Add(piece.Next, sizeof(TPieceHeader))) == 10) {
                                result = (byte)(1 << 1);
                            } else {
                                result = (byte)0;
                            }
                            // result doubles as the number of bytes to skip at the start of the
                            // next piece.
                            cr_or_lf_pos = result;
                            if (result == 2) {
                                wordData = 10;
                            }
                            Marshal.WriteInt16(buffers.Dest, (short)wordData);
                            nint destPtr = buffers.Dest;
                            size = 2;
                            buffers.Dest = new(destPtr + size);
                        }
                        else {
                            cr_or_lf_pos = 0;
                        }
                    } else {
                        cr_or_lf_pos = 0;
                    }

                    buffers.Used -= piece.Used;
                    var Next = piece;
                    piece = piece.Next;
                    Marshal.FreeHGlobal(Next);
                }

                // With no reserve, Used is Size plus the non-positive distance from DestEnd; e.g.
                // Size 80 with Dest 4 bytes short of DestEnd gives 76.
                if (buffers.Dest != IntPtr.Zero) {
                    int size = (int)(buffers.Dest.ToInt64() - buffers.DestEnd.ToInt64());
                    buffers.DestPiece.Used = buffers.DestPiece.Size + size;
                }

                FFirstPiece = buffers.FirstPiece;
            }
        }

        /// <summary>
        /// Byte-wide counterpart of AddCRUnicode: each byte 10 becomes the 16-bit value 2573, an
        /// existing 2573 is copied as its two bytes, and every other byte is copied singly.
        /// Destination pieces keep a one-byte reserve so that a two-byte write always fits.
        /// </summary>
        public void AddCRString() {
            CRStringAddContext buffers = default;
            if (FFirstPiece != IntPtr.Zero) {
                ushort lwordData;
                int result, cr_or_lf_pos;
                PPieceHeader piece = FFirstPiece;

                buffers.FirstPiece = IntPtr.Zero;
                buffers.LastPiece = IntPtr.Zero;
                buffers.DestPiece = IntPtr.Zero;
                buffers.Dest = IntPtr.Zero;
                buffers.DestEnd = IntPtr.Zero;

                cr_or_lf_pos = 0;
                buffers.Used = (int)GetSize();
                while (piece != IntPtr.Zero) {
                    if (piece.Used > cr_or_lf_pos) {
                        nint pieceAddress = piece;
                        var size = sizeof(TPieceHeader);
                        buffers.SourceStart = new(pieceAddress + size + cr_or_lf_pos);
                        buffers.Source = buffers.SourceStart;
                        nint test_ptr = buffers.Source;
                        // Src addresses the last byte of the piece; while Source is below it two
                        // bytes remain, so the 16-bit read stays inside the piece.
                        var size1 = piece.Used - 1 - cr_or_lf_pos;
                        IntPtr Src = new(test_ptr + size1);
                        while (CRFunctions.PtrCompare(buffers.Source, Src) < 0) {
                            if (CRFunctions.PtrCompare(buffers.Dest, buffers.DestEnd) >= 0) {
                                StartNextCRStringPiece(this, ref buffers);
                            }

                            lwordData = (ushort)Marshal.ReadInt16(buffers.Source);
                            if (lwordData == 2573) {
                                Marshal.WriteInt16(buffers.Dest, (short)lwordData);
                                nint sourcePtr = buffers.Source;
                                size = 2;
                                buffers.Source = new(sourcePtr + size);
                                nint destPtr = buffers.Dest;
                                size = 2;
                                buffers.Dest = new(destPtr + size);
                            } else {
                                // Only the low byte of the 16-bit read is examined; the other byte
                                // is left for the next iteration.
                                var byteData = (byte)lwordData;
                                switch (byteData) {
                                    case 10:
                                        Marshal.WriteInt16(buffers.Dest, (short)2573);
                                        nint sourcePtr = buffers.Source;
                                        size = 1;
                                        buffers.Source = new(sourcePtr + size);
                                        nint destPtr = buffers.Dest;
                                        size = 2;
                                        buffers.Dest = new(destPtr + size);
                                        break;
                                    default:
                                        Marshal.WriteByte(buffers.Dest, byteData);
                                        nint srcPtr1 = buffers.Source;
                                        size = 1;
                                        buffers.Source = new(srcPtr1 + size);
                                        nint destPtr1 = buffers.Dest;
                                        size = 1;
                                        buffers.Dest = new(destPtr1 + size);
                                        break;
                                }
                            }
                        }

                        if (buffers.Source == Src) {
                            byte byteData = Marshal.ReadByte(buffers.Source);
                            if (CRFunctions.PtrCompare(buffers.Dest, buffers.DestEnd) >= 0) {
                                StartNextCRStringPiece(this, ref buffers);
                            }

                            // Unlike AddCRUnicode, a byte 13 ending the last piece is also written
                            // as 2573. A 13 followed by a 10 at the start of the next piece is
                            // written as 2573, and cr_or_lf_pos 1 skips that byte. A 13 followed
                            // by anything else stays one byte.
                            if (byteData == 13) {
                                if ((piece.Next != IntPtr.Zero) &&
                                    Marshal.ReadByte(IntPtr.Add(piece.Next, sizeof(TPieceHeader))) == 10) {
                                    result = (byte)1;
                                } else {
                                    if (piece.Next == IntPtr.Zero) {
                                        result = 1;
                                    } else {
                                        result = 0;
                                    }
                                }
                            } else {
                                result = (byte)(byteData == 10 ? 1 : 0);
                            }
                            // A skip is set only for a 13 that has a following piece; a final 10
                            // is widened without skipping anything.
                            cr_or_lf_pos = (byteData == 13 && piece.Next != IntPtr.Zero) ? result : 0;
                            if (result == 1) {
                                Marshal.WriteInt16(buffers.Dest, (short)2573);
                                nint destPtr = buffers.Dest;
                                size = 2;
                                buffers.Dest = new(destPtr + size);
                            } else {
                                Marshal.WriteByte(buffers.Dest, byteData);
                                nint destPtr = buffers.Dest;
                                size = 1;
                                buffers.Dest = new(destPtr + size);
                            }
                        } else {
                            cr_or_lf_pos = 0;
                        }
                    } else {
                        cr_or_lf_pos = 0;
                    }

                    buffers.Used -= piece.Used;
                    var Next = piece;
                    piece = piece.Next;
                    Marshal.FreeHGlobal(Next);
                }

                if (buffers.Dest != IntPtr.Zero) {
                    int size = (int)(buffers.Dest.ToInt64() - buffers.DestEnd.ToInt64());
                    // Used removes the one-byte reserve: Size minus 1, plus the distance of Dest
                    // from DestEnd.
                    buffers.DestPiece.Used = buffers.DestPiece.Size - 1 + size;
                }

                FFirstPiece = buffers.FirstPiece;
            }
        }

        /// <summary>
        /// Reverses AddCRString byte by byte. Each 16-bit value 2573 becomes one byte 10, and other
        /// bytes are copied. A 13 ending a piece, followed by a 10 starting the next, becomes one
        /// byte 10 with that next byte skipped. A trailing 13 in the last piece is kept.
        /// </summary>
        public void RemoveCRString() {
            CRStringRemoveContext buffers = default;
            if (FFirstPiece != IntPtr.Zero) {
                ushort lwordData;
                int result, cr_or_lf_pos;
                PPieceHeader piece = FFirstPiece;

                buffers.FirstPiece = IntPtr.Zero;
                buffers.LastPiece = IntPtr.Zero;
                buffers.DestPiece = IntPtr.Zero;
                buffers.Dest = IntPtr.Zero;
                buffers.DestEnd = IntPtr.Zero;

                cr_or_lf_pos = 0;
                buffers.Used = (int)GetSize();
                while (piece != IntPtr.Zero) {
                    if (piece.Used > cr_or_lf_pos) {
                        nint pieceAddress = piece;
                        var size = sizeof(TPieceHeader);
                        buffers.SourceStart = new(pieceAddress + size + cr_or_lf_pos);
                        buffers.Source = buffers.SourceStart;
                        nint test_ptr = buffers.Source;
                        var size1 = piece.Used - 1 - cr_or_lf_pos;
                        IntPtr Src = new(test_ptr + size1);
                        while (CRFunctions.PtrCompare(buffers.Source, Src) < 0) {
                            if (CRFunctions.PtrCompare(buffers.Dest, buffers.DestEnd) >= 0) {
                                StartNextPlainStringPiece(this, ref buffers);
                            }

                            lwordData = (ushort)Marshal.ReadInt16(buffers.Source);
                            if (lwordData == 2573) {
                                Marshal.WriteByte(buffers.Dest, 10);
                                nint sourcePtr = buffers.Source;
                                size = 2;
                                buffers.Source = new(sourcePtr + size);
                                nint destPtr = buffers.Dest;
                                size = 1;
                                buffers.Dest = new(destPtr + size);
                            } else {
                                Marshal.WriteByte(buffers.Dest, (byte)lwordData);
                                nint sourcePtr = buffers.Source;
                                size = 1;
                                buffers.Source = new(sourcePtr + size);
                                nint destPtr = buffers.Dest;
                                size = 1;
                                buffers.Dest = new(destPtr + size);
                            }
                        }

                        if (buffers.Source == Src) {
                            byte byteData = Marshal.ReadByte(buffers.Source);
                            if (CRFunctions.PtrCompare(buffers.Dest, buffers.DestEnd) >= 0) {
                                StartNextPlainStringPiece(this, ref buffers);
                            }

                            if ((byteData == 13) &&
                                (piece.Next != IntPtr.Zero) &&
                                Marshal.ReadByte(IntPtr.Add(piece.Next, sizeof(TPieceHeader))) == 10) {
                                result = (byte)(1 << 0);
                            } else {
                                result = (byte)0;
                            }
                            cr_or_lf_pos = result;
                            if (result == 1) {
                                byteData = 10;
                            }
                            Marshal.WriteByte(buffers.Dest, byteData);
                            nint destPtr = buffers.Dest;
                            size = 1;
                            buffers.Dest = new(destPtr + size);
                        }
                        else {
                            cr_or_lf_pos = 0;
                        }
                    } else {
                        cr_or_lf_pos = 0;
                    }

                    buffers.Used -= piece.Used;
                    var Next = piece;
                    piece = piece.Next;
                    Marshal.FreeHGlobal(Next);
                }

                if (buffers.Dest != IntPtr.Zero) {
                    int size = (int)(buffers.Dest.ToInt64() - buffers.DestEnd.ToInt64());
                    // With no reserve, Used is simply the number of bytes written into the piece.
                    buffers.DestPiece.Used = buffers.DestPiece.Size + size;
                }

                FFirstPiece = buffers.FirstPiece;
            }
        }

        /// <summary>
        /// Forces MemData's static initializer to run before this type is used, so
        /// MemData.DefaultPieceSize, which the constructor reads, is already initialized.
        /// </summary>
        static TCRBlobData() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
        }


        /// <summary>
        /// Closes the current destination piece, if there is one, by setting its Used from how far
        /// Dest got. It then allocates the next piece and links it after LastPiece with this
        /// object's owner mark. already is Used plus the non-positive offset SourceStart - Source,
        /// roughly the source bytes still to convert. Since each byte can grow to two, a value
        /// below half of FPieceSize gets a piece twice its size: e.g. 300 left with FPieceSize 1000
        /// gives 600. Otherwise the piece gets FPieceSize.
        /// </summary>
        private static void StartNextCRStringPiece([In] TCRBlobData Self, [In] ref CRStringAddContext buffers) {
            int Size;
            int already, newPieceSize;
            nint sourceStart = buffers.SourceStart;
            nint source = buffers.Source;
            Size = (int)(sourceStart - source);
            already = buffers.Used + Size;
            if (buffers.Dest != IntPtr.Zero) {
                nint destPtr = buffers.Dest;
                nint destEnd = buffers.DestEnd;
                Size = (int)(destPtr - destEnd);
                buffers.DestPiece.Used = buffers.DestPiece.Size - 1 + Size;
            }
            if (already < Self.FPieceSize / 2) {
                newPieceSize = already << 1;
                AllocPiece(Borland.Delphi.Units.System.GetClassRef(Self) as CRBlobDataClass, out buffers.DestPiece, newPieceSize);
            } else {
                AllocPiece(Borland.Delphi.Units.System.GetClassRef(Self) as CRBlobDataClass, out buffers.DestPiece, Self.FPieceSize);
            }
            nint curPiecePtr = buffers.DestPiece;
            Size = sizeof(TPieceHeader);
            buffers.Dest = new(curPiecePtr + Size);
            nint destPtr1 = buffers.Dest;
            // DestEnd stops one byte short of the piece end. This is the reserve that the callers
            // subtract again when they compute Used.
            Size = buffers.DestPiece.Size - 1;
            buffers.DestEnd = new(destPtr1 + Size);
            buffers.DestPiece.Blob = Self.GetHashCode();
            buffers.DestPiece.Prev = buffers.LastPiece;
            if (buffers.LastPiece != IntPtr.Zero) {
                buffers.LastPiece.Next = buffers.DestPiece;
            }
            buffers.LastPiece = buffers.DestPiece;
            // The first piece allocated becomes the head that the caller installs into
            // FFirstPiece.
            if (buffers.FirstPiece == IntPtr.Zero) {
                buffers.FirstPiece = buffers.DestPiece;
            }
        }

        /// <summary>
        /// Same chaining as StartNextCRStringPiece, but output never exceeds input here. The new
        /// piece is sized to the remaining input when that is below FPieceSize, otherwise to
        /// FPieceSize, and DestEnd is the piece's true end.
        /// </summary>
        private static void StartNextPlainStringPiece([In] TCRBlobData Self, [In] ref CRStringRemoveContext buffers) {
            int Size;
            int already;
            nint sourceStart = buffers.SourceStart;
            nint source = buffers.Source;
            Size = (int)(sourceStart - source);
            already = buffers.Used + Size;
            if (buffers.Dest != IntPtr.Zero) {
                nint destPtr = buffers.Dest;
                nint destEnd = buffers.DestEnd;
                Size = (int)(destPtr - destEnd);
                buffers.DestPiece.Used = buffers.DestPiece.Size + Size;
            }
            if (already < Self.FPieceSize) {
                AllocPiece(Borland.Delphi.Units.System.GetClassRef(Self) as CRBlobDataClass, out buffers.DestPiece, already);
            } else {
                AllocPiece(Borland.Delphi.Units.System.GetClassRef(Self) as CRBlobDataClass, out buffers.DestPiece, Self.FPieceSize);
            }
            nint curPiecePtr = buffers.DestPiece;
            Size = sizeof(TPieceHeader);
            buffers.Dest = new(curPiecePtr + Size);
            nint destPtr1 = buffers.Dest;
            Size = buffers.DestPiece.Size;
            buffers.DestEnd = new(destPtr1 + Size);
            buffers.DestPiece.Blob = Self.GetHashCode();
            buffers.DestPiece.Prev = buffers.LastPiece;
            if (buffers.LastPiece != IntPtr.Zero) {
                buffers.LastPiece.Next = buffers.DestPiece;
            }
            buffers.LastPiece = buffers.DestPiece;
            if (buffers.FirstPiece == IntPtr.Zero) {
                buffers.FirstPiece = buffers.DestPiece;
            }
        }

        /// <summary>
        /// Unicode variant of StartNextCRStringPiece. Remaining input below half of FPieceSize gets
        /// a piece twice its size, since a 2-byte unit can become 4 bytes. DestEnd keeps a 2-byte
        /// reserve so that a 4-byte write always fits.
        /// </summary>
        private static void StartNextCRUnicodePiece([In] TCRBlobData Self, [In] ref CRUnicodeAddContext buffers) {
            int Size;
            int already, newPieceSize;
            nint sourceStart = buffers.SourceStart;
            nint source = buffers.Source;
            Size = (int)(sourceStart - source);
            already = buffers.Used + Size;
            if (buffers.Dest != IntPtr.Zero) {
                nint destPtr = buffers.Dest;
                nint destEnd = buffers.DestEnd;
                Size = (int)(destPtr - destEnd);
                buffers.DestPiece.Used = buffers.DestPiece.Size - 2+ Size;
            }
            if (already < Self.FPieceSize / 2) {
                newPieceSize = already << 1;
                AllocPiece(Borland.Delphi.Units.System.GetClassRef(Self) as CRBlobDataClass, out buffers.DestPiece, newPieceSize);
            } else {
                AllocPiece(Borland.Delphi.Units.System.GetClassRef(Self) as CRBlobDataClass, out buffers.DestPiece, Self.FPieceSize);
            }
            nint curPiecePtr = buffers.DestPiece;
            Size = sizeof(TPieceHeader);
            buffers.Dest = new(curPiecePtr + Size);
            nint destPtr1 = buffers.Dest;
            Size = buffers.DestPiece.Size - 2;
            buffers.DestEnd = new(destPtr1 + Size);
            buffers.DestPiece.Blob = Self.GetHashCode();
            buffers.DestPiece.Prev = buffers.LastPiece;
            if (buffers.LastPiece != IntPtr.Zero) {
                buffers.LastPiece.Next = buffers.DestPiece;
            }
            buffers.LastPiece = buffers.DestPiece;
            if (buffers.FirstPiece == IntPtr.Zero) {
                buffers.FirstPiece = buffers.DestPiece;
            }
        }

        /// <summary>
        /// Unicode variant of StartNextPlainStringPiece: the piece is sized to the remaining input
        /// or to FPieceSize, with no reserve, because 4-byte values only shrink to 2 bytes.
        /// </summary>
        private static void StartNextPlainUnicodePiece([In] TCRBlobData Self, [In] ref CRUnicodeRemoveContext buffers) {
            int Size;
            int already;
            nint sourceStart = buffers.SourceStart;
            nint source = buffers.Source;
            Size = (int)(sourceStart - source);
            already = buffers.Used + Size;
            if (buffers.Dest != IntPtr.Zero) {
                nint destPtr = buffers.Dest;
                nint destEnd = buffers.DestEnd;
                Size = (int)(destPtr - destEnd);
                buffers.DestPiece.Used = buffers.DestPiece.Size + Size;
            }
            if (already < Self.FPieceSize) {
                AllocPiece(Borland.Delphi.Units.System.GetClassRef(Self) as CRBlobDataClass, out buffers.DestPiece, already);
            } else {
                AllocPiece(Borland.Delphi.Units.System.GetClassRef(Self) as CRBlobDataClass, out buffers.DestPiece, Self.FPieceSize);
            }
            nint curPiecePtr = buffers.DestPiece;
            Size = sizeof(TPieceHeader);
            buffers.Dest = new(curPiecePtr + Size);
            nint destPtr1 = buffers.Dest;
            Size = buffers.DestPiece.Size;
            buffers.DestEnd = new(destPtr1 + Size);
            buffers.DestPiece.Blob = Self.GetHashCode();
            buffers.DestPiece.Prev = buffers.LastPiece;
            if (buffers.LastPiece != IntPtr.Zero) {
                buffers.LastPiece.Next = buffers.DestPiece;
            }
            buffers.LastPiece = buffers.DestPiece;
            if (buffers.FirstPiece == IntPtr.Zero) {
                buffers.FirstPiece = buffers.DestPiece;
            }
        }
    }
}
