/*
 * Two in-memory record sources present Oracle collection and reference values as rows. TTableData
 * walks a nested table through OCI: Fetch pulls one element at a time with OCITableNext into a
 * linked chain of record items, and each item stores its element's collection index in the last
 * four bytes of its record data. GetRecord and PutRecord convert between that element and the
 * record buffer according to the table's item type. TRefData presents a single reference as at
 * most one row whose buffer holds the reference's GC handle, and it writes changes back with
 * MarkUpdate followed by Flush. Both classes hold their source through AddRef/Release and allocate
 * object, reference or XML holders for each record's complex fields.
 */
using System;
using System.Runtime.InteropServices;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Odac
{
	/// <remarks>
	/// TTableData - data of an object of the Oracle database nested table type.
	/// </remarks>
	[TUnitName("Devart.Odac.OraObjects")]
	public partial class TTableData : TMemData
	{
		/// <summary>
		/// The nested table whose elements are the rows. It is reference-counted through SetTable
		/// and released in Dispose.
		/// </summary>
		internal TOraNestTable FTable;
		/// <summary>
		/// Offset, within a record's data, of the int32 collection index of the element that the
		/// record stands for. InitFields sets it to RecordSize - 4, which is the four bytes added
		/// by GetIndicatorSize.
		/// </summary>
		internal ushort FIndexOfs;
		/// <summary>
		/// When false, the descriptor for the whole element object is marked hidden, so only its
		/// attribute fields stay visible. InternalInitFields reads it, so a change affects only
		/// later field setups.
		/// </summary>
		internal bool FIncludeObjectField;

		/// <summary>
		/// Collection index of the last element fetched or appended, reset to -1 on open. Fetch
		/// passes it to OCITableNext as the starting index and receives the next index back in it.
		/// </summary>
		protected internal int LastIndex;

		/// <summary>
		/// The held table is swapped only when the new value differs. The old table is released
		/// before the new one gains a reference, so reassigning the same table leaves its count
		/// unchanged.
		/// </summary>
		internal void SetTable(TOraNestTable Value)
		{
			if (!object.Equals(Value, FTable))
			{
				if (FTable != null)
					FTable.Release();
				FTable = Value;
				if (FTable != null)
					FTable.AddRef();
			}
		}

		/// <summary>
		/// OCI status checking is delegated to the table, so FTable must be set before any OCI call
		/// in this class.
		/// </summary>
		protected internal void Check(int Status)
		{
			FTable.Check(Status);
		}

		protected internal override void InternalPrepare()
		{
		}

		/// <summary>
		/// Resets EOF and LastIndex so that fetching restarts from the table's start. Field setup
		/// is skipped when the caller asks for that.
		/// </summary>
		protected internal override void InternalOpen(bool DisableInitFields = false)
		{
			base.InternalOpen(DisableInitFields);
			FEOF = false;
			LastIndex = -1;
			if (!DisableInitFields)
				InitFields();
		}

		/// <summary>
		/// For item type code 15, a pointer-sized descriptor for the element object is added first
		/// and its attributes are expanded beneath it. Otherwise the table's object type is
		/// expanded with no parent. Afterwards the first field's size is set to the native width of
		/// a scalar item type. For example, a string length of 10 gives 11 bytes for code 1, or
		/// (10+1)*2 = 22 bytes for code 25.
		/// </summary>
		protected internal unsafe override void InternalInitFields()
		{
			if (FTable != null)
			{
				TFieldDesc FieldDesc;
				TObjectType ObjectType;
				if (FTable.ItemType == 15)
				{
					ObjectType = FTable.ObjectType[0].ObjectType;
					FieldDesc = new TFieldDesc();
					FieldDesc.Name = FTable.ObjectType[0].Name;
					FieldDesc.DataType = ObjectType.DataType;
					FieldDesc.Size = sizeof(IntPtr);
					FieldDesc.ObjectType = ObjectType;
					FieldDesc.HiddenObject = !FIncludeObjectField;
					FieldDesc.FieldNo = 1;
					FFields.Add(FieldDesc);
				}
				else
				{
					ObjectType = FTable.ObjectType;
					FieldDesc = null;
				}
				InitObjectFields(ObjectType, FieldDesc);
				switch (FTable.ItemType)
				{
					case 8:
						Fields[0].Size = sizeof(TDateTime);
						break;
					case 5:
						Fields[0].Size = sizeof(double);
						break;
					case 4:
						Fields[0].Size = sizeof(int);
						break;
					case 11:
						Fields[0].Size = sizeof(long);
						break;
					case 1:
						Fields[0].Size = Fields[0].Length + 1;
						break;
					case 25:
						Fields[0].Size = (Fields[0].Length + 1) * 2;
						break;
				} // case
			}
		}

		/// <summary>
		/// Reserves four extra bytes per record for the element index stored at FIndexOfs.
		/// </summary>
		public override ushort GetIndicatorSize()
		{
			ushort result = (ushort)(base.GetIndicatorSize() + 4);
			return result;
		}

		/// <summary>
		/// For scalar item types, a null placeholder of the matching OCI kind is appended. For code
		/// 15, the record's own object instance and indicator are appended instead. Any other code
		/// raises an assertion.
		/// </summary>
		protected internal override void InternalAppend(IntPtr RecBuf)
		{
			TOraObject Obj = null;
			TOraNestTable Table;
			int ValInd;
			IntPtr Instance;
			IntPtr Indicator = OraObjects.NullIndStruct;

			switch (FTable.ItemType)
			{
				case 8:
					Instance = OraObjects.NullOCIDate;
					break;
				case 4:
				case 5:
				case 11:
					Instance = OraObjects.NullOCINumber;
					break;
				case 1:
				case 25:
					Instance = OraObjects.NullOCIString;
					break;
				case 15:
					// The record buffer begins with the GC handle of the element's TOraObject, as
					// written by CreateComplexFields.
					Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf)) as TOraObject;
					Instance = Obj.Instance;
					Indicator = Obj.Indicator;
					break;
				default:
					Instance = IntPtr.Zero;
					Borland.Delphi.Units.System.RaiseAssertion(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"), "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 5405);
					break;
			}  // case

			Check(OraCall.OCICollAppend(FTable.FOCIEnv, OraCall.hOCIError, Instance, Indicator, FTable.Instance));
			Check(OraCall.OCICollSize(FTable.FOCIEnv, OraCall.hOCIError, FTable.Instance, ref LastIndex));
			// OCICollSize yields the element count, so the decrement gives the zero-based index of
			// the appended element. For example, a table that had 3 elements now has 4, which
			// gives index 3.
			LastIndex--;
			if (FTable.ItemType == 15)
			{
				ValInd = 1;
				// Reads back the element now stored at the new index and rebinds the TOraObject to
				// that element's instance and indicator.
				OraCall.OCICollGetElem(FTable.FOCIEnv, OraCall.hOCIError, FTable.Instance, LastIndex, ref ValInd, ref Instance, ref Indicator);
				Obj.ResetInstance(Instance, Indicator);

				Table = FTable;
				if (Table.FObjects == null)
					Table.FObjects = new TList();
				// The list is grown so that the new index is valid before the object is stored
				// there. The AddRef is the list's own hold on the object.
				Table.FObjects.Count = LastIndex + 1;
				Table.FObjects[LastIndex] = Obj;
				Obj.AddRef();
			}

			// Stores which collection element this record stands for; InternalDelete, GetRecord
			// and PutRecord read it back.
			Marshal.WriteInt32(RecBuf, FIndexOfs, LastIndex);
		}

		protected internal unsafe override void InternalDelete()
		{
			// The index is read from the current item's data, just past its header.
			int Index = Marshal.ReadInt32(CurrentItem, sizeof(TItemHeader) + FIndexOfs);
			FTable.DeleteItem(Index);
		}

		protected internal override void InternalUpdate(IntPtr RecBuf)
		{
		}

		/// <summary>
		/// Returns false when there is no table or the table is null. Otherwise OCITableNext
		/// reports the element after LastIndex and advances LastIndex, with ValInd 1 meaning that
		/// an element was found. On success a new item is linked at the end of the chain carrying
		/// that index; Order counts up from 1, and the item starts unmodified with no rollback.
		/// </summary>
		protected internal unsafe virtual bool Fetch(bool FetchBack = false)
		{
			bool result;
			int ValInd = default(int);
			if (FTable != null)
			{
				FTable.CheckAlloc(false);
				if (!FTable.IsNull)
				{
					Check(OraCall.OCITableNext(FTable.FOCIEnv, OraCall.hOCIError, LastIndex, FTable.Instance, 
						ref LastIndex, ref ValInd));
					result = ValInd == 1;
				}
				else
					result = false;
			}
			else
				result = false;

			if (result)
			{
				PItemHeader RecItem;
				BlockMan.AllocItem(out RecItem);
				Marshal.WriteInt32(RecItem, sizeof(TItemHeader) + FIndexOfs, LastIndex);
				switch (FTable.ItemType)
				{
					case 15:
					case 16:
						// For type codes 15 and 16, the fields are bound to the table element at
						// LastIndex instead of receiving fresh holders.
						FetchComplexFields(CRFunctions.PtrOffset(RecItem, sizeof(TItemHeader)), true);
						break;
				} // case
				// The first successful fetch also becomes the head of the chain.
				if (FirstItem == IntPtr.Zero)
					FirstItem = RecItem;
				RecItem.Prev = LastItem;
				RecItem.Next = (PItemHeader)IntPtr.Zero;
				RecItem.Flag = 238;
				if (LastItem != IntPtr.Zero)
				{
					LastItem.Next = RecItem;
					RecItem.Order = LastItem.Order + 1;
				}
				else
					RecItem.Order = 1;
				LastItem = RecItem;
				RecItem.Rollback = (PItemHeader)IntPtr.Zero;
				RecItem.Status = TItemStatus.isUnmodified;
				RecItem.UpdateResult = TUpdateRecAction.urNone;
			}
			return result;
		}

		/// <summary>
		/// Counts the elements fetched or appended so far, which gives 0 right after open because
		/// LastIndex is -1.
		/// </summary>
		public override int GetRecordCount()
		{
			int result = LastIndex + 1;
			return result;
		}

		public TTableData()
		{
			FRequireEmptyStrToNull = true;
		}

		/// <summary>
		/// Runs only once; after the base teardown, the table reference taken by SetTable is
		/// dropped.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				if (FTable != null)
					FTable.Release();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Frees and rebuilds the record storage, then reopens with fields reinitialised, which
		/// also resets LastIndex.
		/// </summary>
		public override void Reopen()
		{
			FreeData();
			InitData();
			InternalOpen(false);
		}

		/// <summary>
		/// FIndexOfs depends on RecordSize, so it is recomputed every time the fields are laid out.
		/// </summary>
		public override void InitFields()
		{
			base.InitFields();
			FIndexOfs = (ushort)(RecordSize - 4);
		}

		/// <summary>
		/// After the base copy, the current element is re-read from the table by its stored index.
		/// Field 1's null flag follows the element, and a non-null value is written at the start of
		/// the buffer in the item type's native form.
		/// </summary>
		public unsafe override void GetRecord(IntPtr RecBuf)
		{
			base.GetRecord(RecBuf);
			if ((!Eof) && (!Bof) && (CurrentItem != IntPtr.Zero))
			{
				bool IsNull;
				int ValInd = Marshal.ReadInt32(CurrentItem, sizeof(TItemHeader) + FIndexOfs);
				IsNull = FTable.get_ItemIsNull(ValInd);
				SetNull(1, RecBuf, IsNull);
				if (!IsNull)
				{
					int L;
					AnsiString S;
					string US;
					switch (FTable.ItemType)
					{
						case 8:
							// Date-time and float values are stored as the raw 64-bit pattern of a
							// double.
							Marshal.WriteInt64(RecBuf, BitConverter.DoubleToInt64Bits(
								(double)FTable.get_ItemAsDateTime(ValInd)));
							break;
						case 5:
							Marshal.WriteInt64(RecBuf, BitConverter.DoubleToInt64Bits(
								FTable.get_ItemAsFloat(ValInd)));
							break;
						case 4:
							Marshal.WriteInt32(RecBuf, FTable.get_ItemAsInteger(ValInd));
							break;
						case 11:
							Marshal.WriteInt64(RecBuf, FTable.get_ItemAsLargeInt(ValInd));
							break;
						case 1:
							S = FTable.get_ItemAsAnsiString(ValInd);
							L = S.Data == null ? 0 : S.Data.Length;
							// Strings are cut to the element type's declared length. For example,
							// a 15-character value with length 10 copies 10 characters plus the
							// terminator, which is 11 bytes.
							if (L > FTable.ObjectType[0].Length)
								L =FTable.ObjectType[0].Length;
							MemUtils.CopyBufferAnsi(S, RecBuf, L + 1);
							break;
						case 25:
							US = FTable.get_ItemAsWideString(ValInd);
							L = US == null? 0: US.Length;
							if (L > FTable.ObjectType[0].Length)
								L = FTable.ObjectType[0].Length;
							MemUtils.CopyBufferUni(US, RecBuf, (L + 1) << 1);
							break;
						case 15:
						case 16:
							// Object and reference items copy the handle stored right after the
							// item header.
							Marshal.WriteIntPtr(RecBuf, Marshal.ReadIntPtr(CurrentItem, sizeof(TItemHeader)));
							break;
						default:
							Borland.Delphi.Units.System.RaiseAssertion(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"), "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 5128);
							break;
					} // case
				}
			}

		}

		/// <summary>
		/// From BOF, the first item is fetched if the chain is still empty, and EOF is set if none
		/// arrives. Otherwise the chain is followed, and reaching its end triggers one more Fetch.
		/// Because Fetch links the new item after the old last item, OldCurrentItem.Next then
		/// yields that item.
		/// </summary>
		public override void GetNextRecord(IntPtr RecBuf)
		{
			if (!Eof)
			{
				if (Bof)
				{
					if (FirstItem == IntPtr.Zero)
					{
						bool SecurityCheckAssert_Flag = Fetch();
						if (SecurityCheckAssert_Flag)
							FBOF = false;
						else
							FEOF = true;
					}
					else
						FBOF = false;
					CurrentItem = FirstItem;
					if (CurrentItem == IntPtr.Zero)
						FEOF = true;
					else
						GetRecord(RecBuf);
				}
				else
				{
					PItemHeader OldCurrentItem = CurrentItem;
					CurrentItem = CurrentItem.Next;
					if (CurrentItem == IntPtr.Zero)
					{
						if (Fetch())
						{
							CurrentItem = OldCurrentItem.Next;
							GetRecord(RecBuf);
						}
						else
							FEOF = true;
					}
					else
						GetRecord(RecBuf);
				}
			}
		}

		/// <summary>
		/// Writes the buffer's value back into the table element whose index is at FIndexOfs in the
		/// buffer. A set null flag on field 1 makes the element null, except for code 15, whose
		/// handle is instead stored after the current item's header.
		/// </summary>
		public unsafe override void PutRecord(IntPtr RecBuf)
		{
			base.PutRecord(RecBuf);
			if ((!Eof) && (!Bof) && (CurrentItem != IntPtr.Zero))
			{
				int ValInd = Marshal.ReadInt32(RecBuf, FIndexOfs);
				if ((FTable.ItemType != 15) && GetNull(1, RecBuf))
					FTable.set_ItemIsNull(ValInd, true);
				else
				{
					switch (FTable.ItemType)
					{
						case 8:
							FTable.set_ItemAsDateTime(ValInd, (TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(RecBuf)));
							break;
						case 5:
							FTable.set_ItemAsFloat(ValInd, BitConverter.Int64BitsToDouble(Marshal.ReadInt64(RecBuf)));
							break;
						case 4:
							FTable.set_ItemAsInteger(ValInd, Marshal.ReadInt32(RecBuf));
							break;
						case 11:
							FTable.set_ItemAsLargeInt(ValInd, Marshal.ReadInt64(RecBuf));
							break;
						case 1:
							TOraNestTable NestTable = FTable;
							{
								int Index = ValInd;
								AnsiString ansiString;
								ansiString.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(RecBuf));
								NestTable.set_ItemAsAnsiString(Index, ansiString);
							}
							break;
						case 25:
							FTable.set_ItemAsWideString(ValInd, Marshal.PtrToStringUni(RecBuf));
							break;
						case 15:
							Marshal.WriteIntPtr(CurrentItem, sizeof(TItemHeader), Marshal.ReadIntPtr(RecBuf));
							break;
						default:
							Borland.Delphi.Units.System.RaiseAssertion(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"), "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 5163);
							break;
					} // case
				}
			}
		}

		/// <summary>
		/// For code 15, after the base cancel, the TOraObject held in the current item is written
		/// back into its table element.
		/// </summary>
		public unsafe override void CancelRecord(IntPtr RecBuf)
		{
			base.CancelRecord(RecBuf);
			if (FTable.ItemType == 15)
			{
				int ValInd = Marshal.ReadInt32(CurrentItem, sizeof(TItemHeader) + FIndexOfs);
				TOraObject Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(CurrentItem, sizeof(TItemHeader))) as TOraObject;
				FTable.set_ItemAsObject(ValInd, Obj);
			}
		}

		/// <summary>
		/// Object and reference fields are filled from the table element at LastIndex, each with an
		/// AddRef for the record's hold. Fetch therefore sets LastIndex before calling this.
		/// </summary>
		public void FetchComplexFields(IntPtr RecBuf, bool WithBlob)
		{
			base.CreateComplexFields(RecBuf, WithBlob);
			for (int I = 0; I <= FieldCount - 1; I++)
				if (!Fields[I].HasParent())
				{
					IntPtr Ptr;
					TOraObject Ref;
					switch (Fields[I].DataType)
					{
						case 15:
							Ptr = CRFunctions.PtrOffset(RecBuf, Fields[I].Offset);
							Ref = FTable.get_ItemAsObject(LastIndex);
							Ref.AddRef();
							Marshal.WriteIntPtr(Ptr, Ref.GCHandle);
							break;
						case 16:
							Ptr = CRFunctions.PtrOffset(RecBuf, Fields[I].Offset);
							Ref = FTable.get_ItemAsRef(LastIndex);
							Ref.AddRef();
							Marshal.WriteIntPtr(Ptr, Ref.GCHandle);
							break;
					} // case
				}
		}

		/// <summary>
		/// For each top-level field, including blob-typed fields only when WithBlob is set, a new
		/// TOraObject, TOraRef or TOraXML is chosen by type code. It shares the table's error
		/// handle, and its GC handle is written into the field's slot. Only the object and XML
		/// holders are allocated against the service context.
		/// </summary>
		public override void CreateComplexFields(IntPtr RecBuf, bool WithBlob)
		{
			TOraObject Ref;
			TOraRef ORef;
			base.CreateComplexFields(RecBuf, WithBlob);
			for (int I = 0; I <= FieldCount - 1; I++)
				if ((!(Fields[I].HasParent())) && (!(Borland.Delphi.Units.System.GetClassRef(this) as BlobTypeChecker).IsBlobFieldType(Fields[I].DataType) || WithBlob))
				{
					IntPtr Ptr = CRFunctions.PtrOffset(RecBuf, Fields[I].Offset);
					ushort RefType = Fields[I].DataType;
					switch (RefType)
					{
						case 15:
							Ref = new TOraObject(Fields[I].ObjectType as TOraType);
							Ref.OCIError = FTable.OCIError;
							Ref.AllocObject(FTable.OCISvcCtx);
							Marshal.WriteIntPtr(Ptr, Ref.GCHandle);
							break;
						case 16:
							ORef = new TOraRef(Fields[I].ObjectType as TOraType);
							ORef.OCIError = FTable.OCIError;
							Marshal.WriteIntPtr(Ptr, ORef.GCHandle);
							break;
						case 116:
							Ref = new TOraXML(Fields[I].ObjectType as TOraType);
							Ref.OCIError = FTable.OCIError;
							Ref.AllocObject(FTable.OCISvcCtx);
							Marshal.WriteIntPtr(Ptr, Ref.GCHandle);
							break;
					} // case
				}
		}

		/// <summary>
		/// Under the same field filter as CreateComplexFields, holders for codes 15 and 16 are
		/// released before the base call; code 116 is not released here.
		/// </summary>
		public override void FreeComplexFields(IntPtr RecBuf, bool WithBlob)
		{
			for (int I = 0; I <= FieldCount - 1; I++)
				if ((!(Fields[I].HasParent())) && (!(Borland.Delphi.Units.System.GetClassRef(this) as BlobTypeChecker).IsBlobFieldType(Fields[I].DataType) || WithBlob))
					switch (Fields[I].DataType)
					{
						case 15:
						case 16:
							(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(CRFunctions.PtrOffset(RecBuf, Fields[I].Offset)))
								as TSharedObject).Release();
							break;
					} // case
			base.FreeComplexFields(RecBuf, WithBlob);
		}

		/// <summary>
		/// Both records must already hold holders. The destination object takes the source's
		/// content through Assign, so the two records keep separate handles.
		/// </summary>
		public override void CopyComplexFields(IntPtr Source, IntPtr Dest, bool WithBlob)
		{
			base.CopyComplexFields(Source, Dest, WithBlob);
			for (int I = 0; I <= FieldCount - 1; I++)
				if ((!(Fields[I].HasParent())) && (!(Borland.Delphi.Units.System.GetClassRef(this) as BlobTypeChecker).IsBlobFieldType(Fields[I].DataType) || WithBlob))
				{
					IntPtr p1 = Marshal.ReadIntPtr(CRFunctions.PtrOffset(Source, Fields[I].Offset));
					IntPtr p2 = Marshal.ReadIntPtr(CRFunctions.PtrOffset(Dest, Fields[I].Offset));
					switch (Fields[I].DataType)
					{
						case 15:
						case 16:
						{
							TOraObject R1 = MemUtils.GetGCHandleTarget(p1) as TOraObject;
							TOraObject R2 = MemUtils.GetGCHandleTarget(p2) as TOraObject;
							R2.Assign(R1);
						}
							break;
					} // case
				}
		}

		[System.ComponentModel.Browsable(false)]
		public TOraNestTable Table
		{
			get
			{
				TOraNestTable result = FTable;
				return result;
			}

			// Goes through SetTable so that the reference counts stay balanced.
			set
			{
				SetTable(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool IncludeObjectField
		{
			get
			{
				bool result = FIncludeObjectField;
				return result;
			}

			set
			{
				FIncludeObjectField = value;
			}
		}

	}

	/// <remarks>
	/// TRefData - data of a Reference object.
	/// </remarks>
	[TUnitName("Devart.Odac.OraObjects")]
	public partial class TRefData : TData
	{
		/// <summary>
		/// The reference presented as the single row, held through AddRef/Release by SetRef and
		/// Dispose.
		/// </summary>
		internal TOraRef FRef;
		internal bool FIncludeObjectField;

		/// <summary>
		/// Same swap rule as TTableData.SetTable: the old reference is released before the new one
		/// is referenced, and only when the two differ.
		/// </summary>
		internal void SetRef(TOraRef Value)
		{
			if (!object.Equals(Value, FRef))
			{
				if (FRef != null)
					FRef.Release();
				FRef = Value;
				if (FRef != null)
					FRef.AddRef();
			}
		}

		/// <summary>
		/// Opening without a reference fails here, before field setup reads FRef.ObjectType.
		/// </summary>
		protected internal override void InternalPrepare()
		{
			if (FRef == null)
				OraError.RaiseError("Reference is not defined");
		}

		protected internal override void InternalOpen(bool DisableInitFields = false)
		{
			base.InternalOpen(DisableInitFields);
			FEOF = false;
			if (!DisableInitFields)
				InitFields();
		}

		/// <summary>
		/// Builds one pointer-sized field named REF for the reference itself, hidden unless
		/// IncludeObjectField is set, with its object type's attributes beneath it.
		/// </summary>
		protected internal unsafe override void InternalInitFields()
		{
			TFieldDesc FieldDesc;
			TObjectType ObjectType = FRef.ObjectType;

			FieldDesc = new TFieldDesc();
			FieldDesc.Name = "REF";
			FieldDesc.DataType = ObjectType.DataType;
			FieldDesc.Size = sizeof(IntPtr);
			FieldDesc.ObjectType = ObjectType;
			FieldDesc.HiddenObject = !FIncludeObjectField;
			FieldDesc.FieldNo = 1;
			FFields.Add(FieldDesc);

			InitObjectFields(ObjectType, FieldDesc);
		}

		public TRefData()
		{
			FRequireEmptyStrToNull = true;
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				if (FRef != null)
					FRef.Release();
				Disposed_ = true;
			}
		}

		public override void Reopen()
		{
			FreeData();
			InitData();
			InternalOpen(false);
		}

		/// <summary>
		/// Writes only the reference's GC handle, and only while positioned on the row with a
		/// non-null reference.
		/// </summary>
		public override void GetRecord(IntPtr RecBuf)
		{
			if ((!FEOF) && (!FBOF) && (!FRef.IsNull))
				Marshal.WriteIntPtr(RecBuf, FRef.GCHandle);
		}

		/// <summary>
		/// Models a one-row set: from BOF a non-null reference becomes the row and a null one goes
		/// straight to EOF; from the row, the next step is EOF.
		/// </summary>
		public override void GetNextRecord(IntPtr RecBuf)
		{
			if (!Eof)
				if (Bof)
				{
					if (!FRef.IsNull)
					{
						FBOF = false;
						GetRecord(RecBuf);
					}
					else
						FEOF = true;
				}
				else
					FEOF = true;
		}

		/// <summary>
		/// Mirror of GetNextRecord, moving from EOF back to the row or on to BOF.
		/// </summary>
		public override void GetPriorRecord(IntPtr RecBuf)
		{
			if (!Bof)
				if (Eof)
				{
					if (!FRef.IsNull)
					{
						FEOF = false;
						GetRecord(RecBuf);
					}
					else
						FBOF = true;
				}
				else
					FBOF = true;
		}

		/// <summary>
		/// Asserts that the buffer still holds this same reference before taking it back from the
		/// GC handle.
		/// </summary>
		public override void PutRecord(IntPtr RecBuf)
		{
			if ((!FEOF) && (!FBOF) && (!FRef.IsNull))
			{
				if (!object.Equals(FRef, MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf))))
					Borland.Delphi.Units.System.RaiseAssertion("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 4770);
				FRef = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf)) as TOraRef;
			}
		}

		public override void AppendRecord(IntPtr RecBuf)
		{
		}

		public override void InsertRecord(IntPtr RecBuf)
		{

			AppendRecord(RecBuf);
		}

		public override void UpdateRecord(IntPtr RecBuf)
		{
				// Writes the change to the database through the reference. MarkUpdate is called
				// before Flush.
				FRef.MarkUpdate();
				FRef.Flush();
		}

		public override void DeleteRecord()
		{
		}

		public override void CreateComplexFields(IntPtr RecBuf, bool WithBlob)
		{
			base.CreateComplexFields(RecBuf, WithBlob);
			for (int I = 0; I <= FieldCount - 1; I++)
				if ((!(Fields[I].HasParent())) && (!(Borland.Delphi.Units.System.GetClassRef(this) as RefBlobTypeChecker).IsBlobFieldType(Fields[I].DataType) || WithBlob))
				{
					TOraObject Ref;
					TOraRef ORef;
					IntPtr Ptr = CRFunctions.PtrOffset(RecBuf, Fields[I].Offset);
					ushort RefType = Fields[I].DataType;
					switch (RefType)
					{
						case 15:
							Ref = new TOraObject(Fields[I].ObjectType as TOraType);
							Ref.OCIError = FRef.OCIError;
							Ref.AllocObject(FRef.OCISvcCtx);
							Marshal.WriteIntPtr(Ptr, Ref.GCHandle);
							break;
						case 16:
							ORef = new TOraRef(Fields[I].ObjectType as TOraType);
							ORef.OCIError = FRef.OCIError;
							Marshal.WriteIntPtr(Ptr, ORef.GCHandle);
							break;
						case 116:
							Ref = new TOraXML(Fields[I].ObjectType as TOraType);
							Ref.OCIError = FRef.OCIError;
							Ref.AllocObject(FRef.OCISvcCtx);
							Marshal.WriteIntPtr(Ptr, Ref.GCHandle);
							break;
					} // case
				}
		}

		/// <summary>
		/// Holders for codes 15 and 16 are disposed with Free, where TTableData uses Release.
		/// Offsets are passed straight to ReadIntPtr.
		/// </summary>
		public override void FreeComplexFields(IntPtr RecBuf, bool WithBlob)
		{
			for (int I = 0; I <= FieldCount - 1; I++)
				if ((!(Fields[I].HasParent())) && (!(Borland.Delphi.Units.System.GetClassRef(this) as RefBlobTypeChecker).IsBlobFieldType(Fields[I].DataType) || WithBlob))
					switch (Fields[I].DataType)
					{
						case 15:
						case 16:
							(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, Fields[I].Offset)) as TSharedObject).Free();
							break;
					} // case
			base.FreeComplexFields(RecBuf, WithBlob);
		}

		/// <summary>
		/// Same Assign-based copy as TTableData, with RefBlobTypeChecker deciding which fields are
		/// blob-typed.
		/// </summary>
		public override void CopyComplexFields(IntPtr Source, IntPtr Dest, bool WithBlob)
		{
			base.CopyComplexFields(Source, Dest, WithBlob);
			for (int I = 0; I <= FieldCount - 1; I++)
				if ((!(Fields[I].HasParent())) && (!(Borland.Delphi.Units.System.GetClassRef(this) as RefBlobTypeChecker).IsBlobFieldType(Fields[I].DataType) || WithBlob))
				{
					IntPtr p1 = Marshal.ReadIntPtr(Source, Fields[I].Offset);
					IntPtr p2 = Marshal.ReadIntPtr(Dest, Fields[I].Offset);
					switch (Fields[I].DataType)
					{
						case 15:
						case 16:
						{
							TOraObject R1 = MemUtils.GetGCHandleTarget(p1) as TOraObject;
							TOraObject R2 = MemUtils.GetGCHandleTarget(p2) as TOraObject;
							R2.Assign(R1);
						}
							break;
					} // case
				}
		}

		public override void GetBookmark(PRecBookmark Bookmark)
		{
		}

		/// <summary>
		/// No bookmark data is kept, so moving to any bookmark puts the cursor on the single row.
		/// </summary>
		public override void SetToBookmark(PRecBookmark Bookmark)
		{
			FEOF = false;
			FBOF = false;
		}

		[System.ComponentModel.Browsable(false)]
		public TOraRef Ref
		{
			get
			{
				TOraRef result = FRef;
				return result;
			}

			// Goes through SetRef so that the reference counts stay balanced.
			set
			{
				SetRef(value);
			}
		}


		[System.ComponentModel.Browsable(false)]
		public bool IncludeObjectField
		{
			get
			{
				bool result = FIncludeObjectField;
				return result;
			}

			set
			{
				FIncludeObjectField = value;
			}
		}

	}

}
