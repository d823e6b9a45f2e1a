/*
 * Random byte generator built on a register of up to 256 bytes and a 256-entry ushort table
 * derived from an XOR code in CRRNG.LFSRPeriod. Configuration picks a row of that table, sets
 * FSize and FLast, builds the table and reseeds the register; generation is delegated to FFunc
 * (CRRNG.LFSRBuf128). Randomize and Random both hold FLock, and FCount tallies bytes produced so a
 * later time-based reseed differs between calls.
 */
namespace Devart.Dac {
   using System;
   using System.Runtime.InteropServices;
   using Borland.Vcl;
   using Borland.Vcl.Units;
   using Borland.Delphi;
   using Devart.Dac.Units;
   
   
   [TUnitNameAttribute("Devart.Dac.CRRNG")]
   public partial class TScRandom_LFSR : TScRandom {
      
      internal int FPtr;
      
      internal int FLast;
      
      internal ushort[] FTable;
      
      internal byte[] FRegister;
      
      internal LfsrFunction FFunc;
      
      protected internal override void SetSize(int Value) {
         Value = 128;
         if (Value != this.FSize) {
            int i = 33;
            do {
               // Scans rows 33 down to 0 and configures the first whose size is at most Value;
               // with no matching row, row 9 is used.
               if (Value >= CRRNG.LFSRPeriod[i, 0]) {
                  ConfigureLfsr(this, i);
                  return;
               }
               i--;
            }
            while (i != -1);
            ConfigureLfsr(this, 9);
         }
      }
      
      public override void Randomize([In()] byte[] Seed, [In()] int Offset, [In()] int Count) {
         this.FLock.Acquire();
         try {
            this.FPtr = 0;
            // A seed is folded in only when both Count is positive and Seed is non-null; a
            // positive Count with a null seed falls through to clearing.
            if ((Count > 0) 
                     && (Seed != null)) {
               Array.Clear(this.FRegister, 0, 256);
               int j;
               int i_1 = this.FSize / 8;
               int i_3 = 0;
               j = Count - 1;
               int i = i_3;
               if (j >= i) {
                  j++;
                  do {
                     // Seed bytes are added into FSize/8 positions with wraparound: with FSize 128
                     // there are 16 positions, so seed bytes 16 to 19 add onto positions 0 to 3,
                     // each sum taken mod 256.
                     this.FRegister[i % i_1] = ((byte)(this.FRegister[i % i_1] + Seed[Offset + i]));
                     i++;
                  }
                  while (i != j);
               }
            }
            else if (Count < 0) {
               // A negative Count mixes the tick count plus FCount+1 into the current register
               // without clearing it first.
               CRDECUtil.RndXORBuffer(((int)(Windows.GetTickCount() + (this.FCount + 1))), this.FRegister, 256);
            }
            else {
               Array.Clear(this.FRegister, 0, 256);
            }
            // Every path then mixes FBasicSeed into the register.
            CRDECUtil.RndXORBuffer(this.FBasicSeed, this.FRegister, 256);
            if (this.Protection != null) {
               this.Protection.CodeBuffer(this.FRegister, 256, TPAction.paScramble);
            }
         }
         finally {
            this.FLock.Release();
         }
      }
      
      public override void Random(ref byte[] buf, [In()] int Offset, [In()] int Count) {
         if (Count > 0) {
            byte[] bytes = new byte[Count];
            this.FLock.Acquire();
            try {
               this.FFunc(this, ref bytes, Count);
               if (this.Protection != null) {
                  this.Protection.CodeBuffer(bytes, Count, TPAction.paScramble);
               }
               this.FCount = (this.FCount + Count);
            }
            finally {
               this.FLock.Release();
            }
            // The copy into the caller's buffer happens after the lock is released, since it
            // touches only the private temporary array.
            Buffer.BlockCopy(bytes, 0, buf, Offset, Count);
         }
      }
      
      /// <summary>
      /// A new generator starts from the unit's default seed and configures its 128-bit register
      /// (table, function, cleared register), so Randomize can fold a seed into it.
      /// </summary>
      public TScRandom_LFSR() {
         this.FRegister = new byte[256];
         this.FTable = new ushort[256];
         // Set before SetSize, because ConfigureLfsr calls Randomize, which mixes FBasicSeed into
         // the register.
         this.FBasicSeed = CRRNG.DefaultSeed;
         SetSize(128);
      }
      
      private static void BuildTable([In()] TScRandom_LFSR Self, byte XORCode) {
         int i;
         int i_1;
         byte i_2 = 0;
         i = 8;
         // Reverses the bit order of XORCode, for example 0x03 becomes 0xC0.
         do {
            i_2 = ((byte)((i_2 << 1)));
            i_2 = ((byte)((i_2 | (XORCode & 1))));
            XORCode = ((byte)((XORCode >> 1)));
            i--;
         }
         while (i != 0);
         XORCode = i_2;
         Array.Clear(Self.FTable, 0, 256);
         i = 0;
         do {
            i_1 = i;
            i_2 = 8;
            // Each entry is shifted left eight times, XORing the reversed code whenever bit 7 of
            // the shifting index is set. For i = 128 with code 0xC0, only the first step XORs,
            // giving 0xC0 << 7 = 0x6000.
            do {
               Self.FTable[i] = ((ushort)((Self.FTable[i] << 1)));
               if ((i_1 & 128) != 0) {
                  Self.FTable[i] = ((ushort)((Self.FTable[i] ^ XORCode)));
               }
               i_1 = (i_1 << 1);
               i_2--;
            }
            while (i_2 != 0);
            i++;
         }
         while (i != 256);
      }
      
      private static void ConfigureLfsr([In()] TScRandom_LFSR Self, int Index) {
         Self.FSize = CRRNG.LFSRPeriod[Index, 0];
         // FLast is the last register byte index: a 128-bit size gives 128 >> 3 = 16 bytes, so 15.
         Self.FLast = ((CRRNG.LFSRPeriod[Index, 0] >> 3) - 1);
         Self.FFunc = new LfsrFunction(CRRNG.LFSRBuf128);
         BuildTable(Self, ((byte)(CRRNG.LFSRPeriod[Index, 1])));
         // Reseeds with no seed, which clears the register and mixes in FBasicSeed.
         Self.Randomize(null, 0, 0);
      }
   }
}
