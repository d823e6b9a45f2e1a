using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    // Base members and classes that the SQL Server provider (Sdac) calls.

    /// <summary>Adds what a failed call's status means for the given argument to its error message ("" for nothing).</summary>
    public delegate string TAnalyzeMethod(int Status, IntPtr Arg);

    /// <summary>
    /// A transaction coordinated by the Distributed Transaction Coordinator (a COM service), which
    /// connections enlist in: MTSTransaction is the coordinator's transaction object.
    /// </summary>
    [TUnitName("Devart.Dac.MTSCall")]
    public partial class TMTSTransaction : TCRTransaction
    {
        protected internal object FMTSTransaction;

        public object MTSTransaction
        {
            get { return FMTSTransaction; }
        }
    }

    public partial class TCRConnection
    {
        /// <summary>Makes the connection work inside a coordinated transaction; a provider without that support refuses.</summary>
        protected internal virtual void Enlist(TMTSTransaction Transaction)
        {
            throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), DAConsts.SMTSNotSupported));
        }

        protected internal virtual void UnEnlist(TMTSTransaction Transaction)
        {
            throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), DAConsts.SMTSNotSupported));
        }
    }

    public partial class TFieldDescs
    {
        /// <summary>Room for Capacity descriptors before the list grows again.</summary>
        public int Capacity
        {
            get { return FItems.Capacity; }
            set { FItems.Capacity = value; }
        }
    }

    public partial class TBlob
    {
        /// <summary>Whether changes keep the old value until Commit or Cancel.</summary>
        public bool RollbackEnabled
        {
            get { return FRollbackEnabled; }
            set { FRollbackEnabled = value; }
        }
    }

    public partial class TCustomDADataSet
    {
        /// <summary>The SQL the dataset's changes are written with instead of the generated one (empty: generated).</summary>
        public TStrings SQLInsert { get { return FUpdateSQL[(int)TStatementType.stInsert]; } }
        public TStrings SQLUpdate { get { return FUpdateSQL[(int)TStatementType.stUpdate]; } }
        public TStrings SQLDelete { get { return FUpdateSQL[(int)TStatementType.stDelete]; } }
    }

    public partial class TDADataSetService
    {
        /// <summary>Whether the record set reads all rows when it opens (property 22, FetchAll).</summary>
        protected internal bool IsFetchAll()
        {
            object Value;
            GetIRecordSet().GetProp(22, out Value);
            return Convert.ToBoolean(Value);
        }
    }

    public partial class TDBAccessUtils
    {
        public static bool GetLockDebug(DBAccessUtilsFactory Self, Component Obj)
        {
            return Obj is TCustomDADataSet && ((TCustomDADataSet)Obj).FLockDebug;
        }
    }

    public partial class TCRConnection
    {
        protected internal bool FDisconnectedMode;

        /// <summary>Whether the connection is opened only while it is used.</summary>
        public bool DisconnectedMode
        {
            get { return FDisconnectedMode; }
            set { FDisconnectedMode = value; }
        }
    }

    public partial class TStringHeap
    {
        /// <summary>Whether the heap is used from more than one thread (its buffer list is always locked).</summary>
        public bool ThreadSafety { get; set; }
    }

    public partial class TData
    {
        /// <summary>Trailing blanks of variable-length character columns are cut when read.</summary>
        public bool TrimVarChar;

        protected internal bool HasBlobFields()
        {
            for (int i = 0; i < Fields.Count; i++)
                if (Fields[i].FieldDescKind != TFieldDescKind.fdkCalculated && MemData.IsBlobFieldType(Fields[i].DataType))
                    return true;
            return false;
        }
    }

    public partial class TMemData
    {
        /// <summary>A new item linked at the end of the list.</summary>
        protected internal PItemHeader AppendItem()
        {
            PItemHeader Item = NewItem();
            LinkItemBefore(Item, IntPtr.Zero);
            return Item;
        }

        /// <summary>Numbers the items again after Item was inserted or deleted (all of them are renumbered).</summary>
        protected internal void ReorderItems(PItemHeader Item, TReorderOption Option)
        {
            ReorderItems();
        }
    }

    /// <summary>
    /// How two bookmarks compare when one or both are null, indexed [first is null, second is
    /// null]: 2 when both are present (they are then compared by their order).
    /// </summary>
    public static class BookmarkCompareTable
    {
        public static readonly int[,] RetCodes = { { 2, 1 }, { -1, 0 } };
    }

    public partial class TVariantObject
    {
        /// <summary>The value (a sql_variant column's value) the object holds.</summary>
        public object Value;
    }
}
