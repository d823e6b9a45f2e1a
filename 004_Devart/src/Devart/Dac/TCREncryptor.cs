/*
 * Decrypts stored values in place with a configurable block or stream cipher, using a key set
 * directly or derived from a password, and then checks an optional hash of the recovered data.
 * Setting the algorithm, password or key drops the current cipher object. CheckEncryptor rebuilds
 * it lazily, picks the hash provider and assigns the key, and Decrypt calls it first on every use.
 * Decrypt checks a 16-byte tag, takes an 8-byte IV from the header, decodes the body and strips an
 * 8-byte inner header whose second 4-byte word holds the plaintext length, then compares the
 * trailing hash; blob values go through DecryptBlob, which does the same across a chain of memory
 * pieces. The remaining members forward component, persistence and class-reference operations to
 * helper classes.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Dac
{
	[TUnitNameAttribute("Devart.Dac.CREncryption")]
	public partial class TCREncryptor : Component, IDisposable, IComponentEvents, IPersistent
	{
		/// <summary>
		/// Only an actual change discards the cipher object; CheckEncryptor creates one for the new
		/// algorithm on its next call, so no key is applied here.
		/// </summary>
		internal void SetEncryptionAlgorithm([In] TCREncryptionAlgorithm Value)
		{
			if (Value != FEncryptionAlgorithm)
			{
				FEncryptionAlgorithm = Value;
				FEncryptor?.Free();
				FEncryptor = null;
			}
		}
		
		/// <summary>
		/// Runs only when the call on the new and stored passwords returns nonzero. FKey is emptied
		/// so CheckEncryptor takes the password branch, the key material is derived again, and the
		/// cipher is rebuilt and keyed at once, so CheckEncryptor's invalid-key exception can
		/// surface from this setter.
		/// </summary>
		internal void SetPassword([In] String Value)
		{
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, FPassword) != 0)
			{
				FPassword = Value;
				FKey = new Byte[0];
				Password2Key();
				FEncryptor?.Free();
				FEncryptor = null;
				CheckEncryptor();
			}
		}
		
		/// <summary>
		/// Hashes the UTF-16 bytes of the password with both providers and concatenates the SHA-1
		/// digest followed by the MD5 digest into FKeyFromPassword; with standard 20- and 16-byte
		/// digests that is 36 bytes, of which CheckEncryptor uses at most the first 32. When the
		/// call on the password and the empty string returns zero, nothing runs and
		/// FKeyFromPassword keeps its previous contents.
		/// </summary>
		internal void Password2Key()
		{
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FPassword, "") != 0)
			{
				// Both providers are reset before hashing because the same instances also serve as
				// FHash during Decrypt.
				FHashSHA1.Initialize();
				FHashMD5.Initialize();
				Byte[] PasswordBytes = Encoding.Unicode.GetBytes(FPassword);
				FHashSHA1.ComputeHash(PasswordBytes);
				FHashMD5.ComputeHash(PasswordBytes);
				Int32 Sha1Length = FHashSHA1.Hash != null ? FHashSHA1.Hash.Length : 0;
				Int32 Md5Length = FHashMD5.Hash != null ? FHashMD5.Hash.Length : 0;
				FKeyFromPassword = new Byte[Sha1Length + Md5Length];
				Buffer.BlockCopy((Array)FHashSHA1.Hash, 0, (Array)FKeyFromPassword, 0, Sha1Length);
				Buffer.BlockCopy((Array)FHashMD5.Hash, 0, (Array)FKeyFromPassword, Sha1Length, Md5Length);
			}
		}
		
		/// <summary>
		/// Called before each decryption and after every key change: it selects FHash, creates the
		/// cipher if none exists, and keys it when it is not yet initialized or, for RC4, on every
		/// call.
		/// </summary>
		internal void CheckEncryptor()
		{
			// FHash is reassigned on every call, so a HashAlgorithm change takes effect at the
			// next Decrypt without rebuilding the cipher.
			switch (FHashAlgorithm)
			{
				case TCRHashAlgorithm.haSHA1:
					FHash = FHashSHA1;
					break;
				case TCRHashAlgorithm.haMD5:
					FHash = FHashMD5;
					break;
				default:
					Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CREncryption.pas", 239);
					break;
			}
			int L;
			Byte[] KeyBytes;
			if (FEncryptor == null)
			{
				// All three AES sizes share one Rijndael class; the size only decides the key
				// length further down.
				switch (FEncryptionAlgorithm)
				{
					case TCREncryptionAlgorithm.eaTripleDES:
						FEncryptor = new TCipher_3DES(null);
						break;
					case TCREncryptionAlgorithm.eaBlowfish:
						FEncryptor = new TCipher_Blowfish(null);
						break;
					case TCREncryptionAlgorithm.eaAES128:
					case TCREncryptionAlgorithm.eaAES192:
					case TCREncryptionAlgorithm.eaAES256:
						FEncryptor = new TCipher_Rijndael(null);
						break;
					case TCREncryptionAlgorithm.eaCast128:
						FEncryptor = new TCipher_Cast128(null);
						break;
					case TCREncryptionAlgorithm.eaRC4:
						FEncryptor = new TCipher_RC4(null);
						break;
					default:
						Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CREncryption.pas", 255);
						break;
				}

				// Every new cipher runs in CBC mode; Decrypt then supplies the IV from the data
				// header or clears it.
				FEncryptor.Mode = TCipherMode.cmCBC;
			}
			if ((!FEncryptor.Initialized) || (FEncryptionAlgorithm == TCREncryptionAlgorithm.eaRC4))
			{
				// An explicit key from SetKey takes precedence over the password and is passed to
				// the cipher as given.
				if ((FKey != null ? FKey.Length : 0) > 0)
				{
					FEncryptor.Key = FKey;
				}
				else
				{
					if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FPassword, "") == 0)
					{
						throw new Exception(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof (DAConsts), "Devart.Dac.DAConsts:SInvalidKey"));
					}
					// Key length in bytes is 16, 24 or 32 for AES and the cipher's own KeySize
					// otherwise; for example, eaAES192 takes the first 24 bytes of
					// FKeyFromPassword.
					switch (FEncryptionAlgorithm)
					{
						case TCREncryptionAlgorithm.eaAES128:
							L = 16;
							break;
						case TCREncryptionAlgorithm.eaAES192:
							L = 24;
							break;
						case TCREncryptionAlgorithm.eaAES256:
							L = 32;
							break;
						default:
							L = FEncryptor.KeySize;
							break;
					}

					if ((FKeyFromPassword != null ? FKeyFromPassword.Length : 0) < 32)
					{
						Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CREncryption.pas", 283);
					}
					// Capped at 32 because the assertion above only requires that many derived
					// bytes; the negative guard keeps the array allocation valid.
					int KeyLength = System.Math.Min(L, 32);
					if (KeyLength < 0) KeyLength = 0;
					KeyBytes = new Byte[KeyLength];

					Buffer.BlockCopy((Array)FKeyFromPassword, 0, (Array)KeyBytes, 0, KeyBytes.Length);
					FEncryptor.Key = KeyBytes;
				}
			}
		}
		
		/// <summary>
		/// Defaults are Blowfish, the SHA-1 hash, the tag-and-hash header, and failing on a hash
		/// mismatch. FTmpBuffer is 32 bytes of unmanaged memory shared by Decrypt and DecryptBlob
		/// for the decoded tag, for cipher blocks that straddle two blob pieces, and for the stored
		/// hash; Dispose releases it.
		/// </summary>
		public TCREncryptor(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			FEncryptionAlgorithm = TCREncryptionAlgorithm.eaBlowfish;
			FHashAlgorithm = TCRHashAlgorithm.haSHA1;
			FDataHeader = TCREncDataHeader.ehTagAndHash;
			FInvalidHashAction = TCRInvalidHashAction.ihFail;
			FHashSHA1 = new TSHA1CryptoServiceProvider();
			FHashMD5 = new TMD5CryptoServiceProvider();
			FTmpBuffer = Marshal.AllocHGlobal(32);
		}
		
		/// <summary>
		/// Disposed_ guards against freeing FTmpBuffer and the providers twice when Dispose is
		/// called again.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Marshal.FreeHGlobal(FTmpBuffer);
				FHashSHA1.Free();
				FHashMD5.Free();
				FEncryptor?.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Decrypts the value at Data in place and sets Length to the plaintext length. DataType
		/// selects how the input is read, and with a header an unknown type raises
		/// SEncryptionNotSupported. The method returns false early when the tag does not match, and
		/// false with Length 0 when a hash mismatch is set to skip the data.
		/// </summary>
		public Boolean Decrypt(IntPtr Data, UInt16 DataType, ref UInt32 Length)
		{
			Int32 i;
			Byte[] Hash = default (Byte[]);
			DecryptState State = new DecryptState();
			State.Data = Data;
			CheckEncryptor();
			if (State.Data == IntPtr.Zero)
			{
				Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CREncryption.pas", 501);
			}
			TBlob Blob = null;
			if (FDataHeader == TCREncDataHeader.ehTagAndHash)
			{
				// HashSize is in bits, so with standard digests SHA-1's 160 gives 20 bytes and
				// MD5's 128 gives 16.
				State.HashLen = FHash.HashSize >> 3;
			}
			else
			{
				State.HashLen = 0;
			}

			switch (FDataHeader)
			{
				case TCREncDataHeader.ehTagAndHash:
				case TCREncDataHeader.ehTag:
					State.Result = false;
					// Each type must start with the 16-byte PKEY_GUID tag; otherwise the method
					// returns before any decoding.
					switch (DataType)
					{
						case 21:
							if ((Length < (UInt32) 16) || !MemUtils.CompareMem(State.Data, CREncryption.PKEY_GUID, 16))
							{
								return State.Result;
							}
							break;
						case 1:
							// Hex text needs at least 32 characters to hold the tag. The first 16
							// decoded bytes go to FTmpBuffer for the comparison, then the whole
							// string is decoded in place to half its character count; for example,
							// 160 characters give 80 bytes.
							Length = (UInt32)(MemUtils.StrLen(State.Data));
							if (Length < (UInt32) 32)
							{
								return State.Result;
							}
							i = CREncryption.HexToBinA(State.Data, FTmpBuffer, 16);
							if ((i < 16) || !MemUtils.CompareMem(FTmpBuffer, CREncryption.PKEY_GUID, 16))
							{
								return State.Result;
							}
							Length = (UInt32)(CREncryption.HexToBinA(State.Data, State.Data, (Int32) (Length >> 1)));
							break;
						case 25:
							Length = (UInt32)(MemUtils.StrLenW(State.Data));
							if (Length < (UInt32) 32)
							{
								return State.Result;
							}
							i = CREncryption.HexToBinW(State.Data, FTmpBuffer, 16);
							if ((i < 16) || !MemUtils.CompareMem(FTmpBuffer, CREncryption.PKEY_GUID, 16))
							{
								return State.Result;
							}
							Length = (UInt32)(CREncryption.HexToBinW(State.Data, State.Data, (Int32) (Length >> 1)));
							break;
						case 13:
							// For this type, Data holds a handle to a TBlob, so Data is redirected
							// to the blob's first piece and Length to its total size.
							Blob = MemUtils.GetGCHandleTarget(State.Data) as TBlob;
							State.Data = MemData.PieceData(Blob.FirstPiece());
							Length = Blob.Size;
							if ((Length < (UInt32) 16) || !MemUtils.CompareMem(State.Data, CREncryption.PKEY_GUID, 16))
							{
								return State.Result;
							}
							break;
						default:
							throw Borland.Vcl.ExceptionHelper.CreateFmt(Borland.Delphi.Units.System.__nd4cd7ea24a2e75b168225417(typeof (Exception).TypeHandle), Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof (DAConsts), "Devart.Dac.DAConsts:SEncryptionNotSupported"), new object[]{SysUtils.IntToStr((Int32)DataType)});
					}

					// The minimum size is the 16-byte tag, the 8-byte IV, 8 bytes of body and the
					// hash.
					if (Length < (UInt32) (32 + State.HashLen))
					{
						throw new Exception(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof (DAConsts), "Devart.Dac.DAConsts:SInvalidEncDataSize"));
					}
					// Length now counts only what follows the tag and IV, and bytes 16 to 23
					// become the cipher's IV.
					Length -= 24;
					FEncryptor.SetIVBuf(State.Data, 16, 8);
					if (DataType == 21)
					{
						// Trailing zero bytes are trimmed while more than one block remains, and
						// the length is rounded up to whole blocks; with BlockSize 8, 43 remaining
						// bytes become 48.
						while ((Length > (UInt32)(FEncryptor.BlockSize)) && (Marshal.ReadByte(State.Data, 24 + (Int32) Length - 1) == 0))
						{
							Length--;
						}
						if ((Length % (UInt32)(FEncryptor.BlockSize)) != 0)
						{
							Length = (Length / (UInt32)(FEncryptor.BlockSize) + 1) * (UInt32)(FEncryptor.BlockSize);
						}
					}
					// The encrypted data plus the hash must fill whole cipher blocks, otherwise
					// the size is rejected.
					if ((Length % (UInt32)(FEncryptor.BlockSize)) != 0)
					{
						throw new Exception(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof (DAConsts), "Devart.Dac.DAConsts:SInvalidEncDataSize"));
					}
					if (State.HashLen > 0)
					{
						FHash.Initialize();
					}
					// Example with MD5 and a total length of 64: 64 - 24 = 40, a multiple of 8,
					// and subtracting the 16 hash bytes leaves 24 bytes to decode at offset 24,
					// with the hash at bytes 48 to 63.
					Length -= (UInt32) State.HashLen;
					if (DataType != 13)
					{
						// In the decoded body, the 4 bytes at offset 28 hold the plaintext length
						// and the plaintext starts at offset 32; the plaintext is then moved to
						// the start of the buffer.
						FEncryptor.DecodeBuffer(State.Data + 24, State.Data + 24, (Int32)(Length));
						UInt32 DataLen = (UInt32)(Marshal.ReadInt32(State.Data, 28));
						// a wrong key reads a wrong length too: with a hash, the whole body goes to the hash
						// check, and the invalid-hash action decides (as for an altered hash)
						if (DataLen > Length - 8)
						{
							if (State.HashLen == 0)
								throw new EInvalidEncData(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof (DAConsts), "Devart.Dac.DAConsts:SInvalidEncData"));
							DataLen = Length - 8;
						}
						MemUtils.CopyBuffer(State.Data + 32, State.Data, (Int32) DataLen);
						State.Result = true;
						if (State.HashLen > 0)
						{
							// The hash covers only the recovered plaintext and is compared with
							// the bytes stored right after the encrypted body.
							FHash.TransformBlock(State.Data, (Int32)DataLen);
							FHash.TransformFinalBlock(null, 0, 0);
							Hash = FHash.Hash;
							if (!MemUtils.CompareMem(Marshal.UnsafeAddrOfPinnedArrayElement((Array)Hash, (Int32)(0)), State.Data + 24 + (Int32)(Length), State.HashLen))
							{
								// On a mismatch, ihFail raises EInvalidHash, ihSkipData reports
								// false with Length 0, and ihIgnoreError keeps the decoded data.
								switch (FInvalidHashAction)
								{
									case TCRInvalidHashAction.ihFail:
										throw new EInvalidHash(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof (DAConsts), "Devart.Dac.DAConsts:SInvalidHash"));
									case TCRInvalidHashAction.ihSkipData:
										Length = 0;
										State.Result = false;
										break;
									case TCRInvalidHashAction.ihIgnoreError:
										Length = DataLen;
										break;
									default:
										Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CREncryption.pas", 596);
										break;
								}
							}
							else
							{
								Length = DataLen;
							}
						}
						else
						{
							Length = DataLen;
						}
					}
					else
					{
						// The blob body starts after the 24-byte tag and IV; DecryptBlob strips
						// the inner header itself and sets Length.
						DecryptBlob(this, ref State, Blob, 24, ref Length);
					}

					break;
				// Without a header there is no tag, IV or hash: the IV is cleared and the whole
				// value is decoded, with hex text first converted to bytes in place.
				case TCREncDataHeader.ehNone:
					State.Result = true;
					FEncryptor.ClearIV();
					if (DataType == 13)
					{
						Blob = MemUtils.GetGCHandleTarget(State.Data) as TBlob;
						Length = Blob.Size;
						DecryptBlob(this, ref State, Blob, 0, ref Length);
					}
					else
					{
						if (DataType == 1)
						{
							Length = (UInt32)(CREncryption.HexToBinA(State.Data, State.Data, (Int32)(MemUtils.StrLen(State.Data) >> 1)));
						}
						else if (DataType == 25)
						{
							Length = (UInt32)(CREncryption.HexToBinW(State.Data, State.Data, (Int32)(MemUtils.StrLenW(State.Data) >> 1)));
						}

						FEncryptor.DecodeBuffer(State.Data, State.Data, (Int32)(Length));
					}

					break;
				default:
					Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CREncryption.pas", 628);
					break;
			}

			return State.Result;
		}
		
		/// <summary>
		/// Copies Count bytes of Key starting at Offset as the explicit key and clears the password
		/// so the password branch is not used; the cipher is rebuilt and keyed immediately.
		/// </summary>
		public void SetKey([In] Byte[] Key, Int32 Offset, Int32 Count)
		{
			FKey = new Byte[Count < 0 ? 0 : Count];
			Buffer.BlockCopy((Array)Key, Offset, (Array)FKey, 0, Count);
			FPassword = "";
			FEncryptor?.Free();
			FEncryptor = null;
			CheckEncryptor();
		}

		/// <summary>
		/// Read and written directly; Decrypt reads the header mode on each call, so a change
		/// applies to the next value.
		/// </summary>
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((Int16) 0)]
		public TCREncDataHeader DataHeader
		{
			get 
			{ 
				var result = FDataHeader; 
				return result;
			}

			set { FDataHeader = value; }
		}

		/// <summary>
		/// The setter goes through SetEncryptionAlgorithm, so the cipher object is replaced.
		/// </summary>
		[DefaultValueAttribute((Int16) 1)]
		[BrowsableAttribute(true)]
		public TCREncryptionAlgorithm EncryptionAlgorithm
		{
			get 
			{ 
				var result = FEncryptionAlgorithm; 
				return result;
			}

			[param: In]
			set { SetEncryptionAlgorithm(value); }
		}

		/// <summary>
		/// Applied by CheckEncryptor at the start of the next Decrypt.
		/// </summary>
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((Int16) 0)]
		public TCRHashAlgorithm HashAlgorithm
		{
			get 
			{ 
				var result = FHashAlgorithm; 
				return result;
			}

			set { FHashAlgorithm = value; }
		}

		[DefaultValueAttribute((Int16) 0)]
		[BrowsableAttribute(true)]
		public TCRInvalidHashAction InvalidHashAction
		{
			get 
			{ 
				var result = FInvalidHashAction; 
				return result;
			}

			set { FInvalidHashAction = value; }
		}

		/// <summary>
		/// The setter derives the key and rekeys the cipher right away.
		/// </summary>
		[BrowsableAttribute(true)]
		public string Password
		{
			get 
			{ 
				var result = FPassword; 
				return result;
			}

			[param: In]
			set { SetPassword(value); }
		}

		/// <summary>
		/// The name, tag and component-tree members below forward to TComponentHelper with this
		/// instance.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		[return: TComponentName]
		public string get_Name()
		{
			var result = GetName();
			return result;
		}
		
		protected internal virtual void SetName([In] [TComponentName] String NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		/// <summary>
		/// Explicit interface members forward to the protected virtual methods, so overrides in
		/// subclasses are also reached through the interfaces.
		/// </summary>
		void IComponentEvents.SetName(string NewName)
		{
			SetName(NewName);
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Name([In] [TComponentName] String NewName)
		{
			SetName(NewName);
		}
		
		public Boolean stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		
		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		[BrowsableAttribute(true)]
		[Variant]
		public object Tag
		{
			[return: Variant]
			get 
			{ 
				var result = GetTag(); 
				return result;
			}

			[param: Variant]
			set { SetTag(value); }
		}
		
		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([In] [TComponentName] String NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}

		void IPersistent.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}
		
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}

		void IComponentEvents.GetChildren(TGetChildProc Proc, Component Root)
		{
			GetChildren(Proc, Root);
		}
		
		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}

		Component IComponentEvents.GetChildOwner()
		{
			return GetChildOwner();
		}
		
		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}

		Component IComponentEvents.GetChildParent()
		{
			return GetChildParent();
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		MarshalByRefObject IPersistent.GetOwner()
		{
			return GetOwner();
		}
		
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		
		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}

		void IComponentEvents.Loaded()
		{
			Loaded();
		}
		
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}

		void IComponentEvents.Notification(Component AComponent, TOperation Operation)
		{
			Notification(AComponent, Operation);
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void IComponentEvents.PaletteCreated()
		{
			PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}

		void IComponentEvents.ReadState(TReader Reader)
		{
			ReadState(Reader);
		}
		
		protected internal void SetAncestor(Boolean Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		protected internal void SetDesigning(Boolean Value, [DefaultParameterValue(true)] Boolean SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		
		protected internal void SetInline(Boolean Value)
		{
			TComponentHelper.SetInline(this, Value);
		}
		
		protected internal void SetDesignInstance(Boolean Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}
		
		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}

		void IComponentEvents.SetChildOrder(Component Child, int Order)
		{
			SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}

		void IComponentEvents.Updating()
		{
			Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}

		void IComponentEvents.Updated()
		{
			Updated();
		}
		
		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void IComponentEvents.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		void IComponentEvents.ValidateContainer(Component AComponent)
		{
			ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		void IComponentEvents.ValidateInsert(Component AComponent)
		{
			ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void IComponentEvents.WriteState(TWriter Writer)
		{
			WriteState(Writer);
		}
		
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}
		
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}
		
		public virtual bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}
		
		public Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}
		
		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		
		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}
		
		public virtual Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}
		
		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}
		
		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}
		
		public void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}
		
		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		
		public virtual void SetParentComponent(Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}
		
		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		
		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}
		
		public Boolean IsImplementorOf([In] [IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		
		public Boolean ReferenceInterface([In] [IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		
		public static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void IPersistent.AssignTo(MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}
		
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof (DelphiClassRef))]
		public DelphiClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Class methods take the class reference as Self and forward to TObjectHelper.
		/// </summary>
		[TMethodAttribute((UInt32)(4))]
		public static string ClassName(EncryptorClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute((UInt32)(4))]
		public static bool ClassNameIs(EncryptorClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute((UInt32)(4))]
		[return: TAliasType(typeof (DelphiClassRef))]
		public static DelphiClassRef ClassParent(EncryptorClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute((UInt32)(4))]
		public static Type ClassInfo(EncryptorClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute((UInt32)(4))]
		public static bool InheritsFrom(EncryptorClass Self, DelphiClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute((UInt32)(4))]
		public static MemberInfo MethodAddress(EncryptorClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute((UInt32)(4))]
		public static string MethodName(EncryptorClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Runs the CREncryption type initializer first, so its static members such as PKEY_GUID
		/// are set before Decrypt reads them.
		/// </summary>
		static TCREncryptor()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CREncryption).TypeHandle);
		}

		/// <summary>
		/// Decrypts a blob in place, piece by piece. Offset is 24 when a tag and IV precede the
		/// data and 0 otherwise. On entry, Length is the number of encrypted bytes to decode, not
		/// counting any hash; on exit it is the blob size, or 0 when the data is skipped.
		/// </summary>
		private static void DecryptBlob([In] TCREncryptor Self, [In] ref DecryptState State, TBlob Blob, Int32 Offset, ref UInt32 Length)
		{
			Byte[] Hash = default (Byte[]);
			Int32 L, N, Diff;
			UInt32 NewL;
			Int32 Pos;
			PPieceHeader P;
			if (Blob == null)
			{
				Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CREncryption.pas", 381);
			}
			P = Blob.FirstPiece();
			State.Data = MemData.PieceData(P);
			UInt32 DataLen = Length;
			NewL = Length;
			Pos = 0;
			N = 0;
			if (DataLen > 0)
			{
				do
				{
					if (State.Data == IntPtr.Zero)
					{
						Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CREncryption.pas", 391);
					}
					// Decodes the largest whole-block part of the piece, capped by what remains;
					// with BlockSize 8, Used 100 and Offset 0 that is 96 bytes. If less than one
					// block lies beyond Offset, L takes all remaining bytes.
					L = (Int32)(System.Math.Min((UInt32)((P.Used - Offset) / Self.FEncryptor.BlockSize * Self.FEncryptor.BlockSize), DataLen));
					if (L == 0)
					{
						L = (Int32) DataLen;
					}
					Self.FEncryptor.DecodeBuffer(State.Data + Offset, State.Data + Offset, L);
					DataLen -= (UInt32) L;
					// On the first piece with a header, this reads the plaintext length from the
					// inner header, then shifts the data left over the tag, IV and 8-byte inner
					// header, so the piece begins with plaintext and Offset becomes 0.
					if (P == Blob.FirstPiece())
					{
						switch (Self.FDataHeader)
						{
							case TCREncDataHeader.ehNone:
								break;
							case TCREncDataHeader.ehTagAndHash:
							case TCREncDataHeader.ehTag:
								NewL = (UInt32)(Marshal.ReadInt32(State.Data, Offset + 4));
								// as in Decrypt: with a hash, a wrong length goes to the hash check
								if (NewL > Length - 8)
								{
									if (State.HashLen == 0)
										throw new EInvalidEncData(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof (DAConsts), "Devart.Dac.DAConsts:SInvalidEncData"));
									NewL = Length - 8;
								}
								P.Used = P.Used - Offset - 8;
								L = L - 8;
								MemUtils.CopyBuffer(State.Data + Offset + 8, State.Data, P.Used);
								Offset = 0;
								break;
						}

					}
					// Bytes at the end of the piece that do not fill a block are joined in
					// FTmpBuffer with Diff bytes from the next piece, decoded together and written
					// back to both pieces; continuing the example, that is 4 bytes here plus 4
					// from the next piece.
					N = (Int32)(System.Math.Min((UInt32)(P.Used - (Offset + L)), DataLen));
					if (N > 0)
					{
						MemUtils.CopyBuffer(State.Data + Offset + L, Self.FTmpBuffer, N);
						Diff = (Int32)(System.Math.Min(Self.FEncryptor.BlockSize, DataLen) - N);
						if (Diff > 0)
						{
							MemUtils.CopyBuffer(MemData.PieceData(P.Next), Self.FTmpBuffer + N, Diff);
						}
						Self.FEncryptor.DecodeBuffer(Self.FTmpBuffer, Self.FTmpBuffer, N + Diff);
						DataLen -= (UInt32)(N + Diff);
						MemUtils.CopyBuffer(Self.FTmpBuffer, State.Data + Offset + L, N);
						L += N;
						if (Diff > 0)
						{
							MemUtils.CopyBuffer(Self.FTmpBuffer + N, MemData.PieceData(P.Next), Diff);
						}
					}
					else
					{
						Diff = 0;
					}

					// Pos and N mark any bytes left in this piece after the decoded data; after
					// the last piece these are the stored hash.
					Pos = Offset + L;
					if (P.Used > Pos)
					{
						N = P.Used - Pos;
					}
					else
					{
						N = 0;
					}

					// Only up to NewL plaintext bytes are hashed and kept, and the piece is
					// truncated to them, which drops the padding.
					L = (Int32)(System.Math.Min(L, NewL));
					if (State.HashLen > 0)
					{
						Self.FHash.TransformBlock(State.Data + Offset, L);
					}
					NewL -= (UInt32) L;
					P.Used = Offset + L;
					// When moving to the next piece, its first Diff bytes were already decoded
					// above, so work there starts at Offset Diff and those bytes are hashed now.
					if (N == 0)
					{
						P = P.Next;
						State.Data = MemData.PieceData(P);
						Offset = Diff;
						Pos = Offset;
						if (((IntPtr)(P)) != IntPtr.Zero)
						{
							N = P.Used - Offset;
						}

						Diff = (Int32)(System.Math.Min(Diff, NewL));
						if (State.HashLen > 0)
						{
							Self.FHash.TransformBlock(State.Data, Diff);
						}
						NewL -= (UInt32) Diff;
					}
				}
				while (!(DataLen == 0));
			}
			Length = Blob.Size;
			State.Result = true;
			// The stored hash follows the plaintext, at Pos in the current piece. If fewer than
			// HashLen bytes remain there, it continues at the start of the next piece, which is
			// then marked empty. The hash is gathered in FTmpBuffer before the comparison.
			if (State.HashLen > 0)
			{
				Self.FHash.TransformFinalBlock(null, 0, 0);
				Hash = Self.FHash.Hash;
				if (N <= 0)
				{
					Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CREncryption.pas", 465);
				}
				MemUtils.CopyBuffer(State.Data + Pos, Self.FTmpBuffer, N);
				if (N < State.HashLen)
				{
					P = P.Next;
					State.Data = MemData.PieceData(P);
					P.Used = 0;
					MemUtils.CopyBuffer(State.Data, Self.FTmpBuffer + N, State.HashLen - N);
				}
				if (!MemUtils.CompareMem(Marshal.UnsafeAddrOfPinnedArrayElement((Array)Hash, (Int32)(0)), Self.FTmpBuffer, State.HashLen))
				{
					// Mismatch handling matches Decrypt, except that ihIgnoreError reports the
					// whole blob size.
					switch (Self.FInvalidHashAction)
					{
						case TCRInvalidHashAction.ihFail:
							throw new EInvalidHash(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof (DAConsts), "Devart.Dac.DAConsts:SInvalidHash"));
						case TCRInvalidHashAction.ihSkipData:
							Length = 0;
							State.Result = false;
							break;
						case TCRInvalidHashAction.ihIgnoreError:
							Length = Blob.Size;
							break;
						default:
							Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CREncryption.pas", 485);
							break;
					}
				}
				else
				{
					Length = Blob.Size;
				}

			}

		}

		[CLSCompliantAttribute(false)]
		[ComVisible(false)]
		public partial class EncryptorClass : DelphiClassRef
		{
			/// <summary>
			/// Class reference for TCREncryptor; the instance type handle ties it to this class.
			/// </summary>
			public EncryptorClass()
			{
				FInstanceTypeHandle = typeof (TCREncryptor).TypeHandle;
			}

			/// <summary>
			/// Stores a shared class-reference instance in evw and makes sure the TCREncryptor type
			/// initializer has run.
			/// </summary>
			static EncryptorClass()
			{
				evw = new TCREncryptor.EncryptorClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCREncryptor).TypeHandle);
			}

			/// <summary>
			/// Creates a TCREncryptor with the given owner, which starts with the constructor's
			/// defaults.
			/// </summary>
			public virtual object CreateInstance(Component AOwner)
			{
				return new TCREncryptor(AOwner);
			}
			
			protected internal virtual void UpdateRegistry(Boolean Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}

	}
}
