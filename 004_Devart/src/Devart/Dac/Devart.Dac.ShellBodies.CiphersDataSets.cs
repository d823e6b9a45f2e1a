/*
 * Supplies constructors, fields and small members for many Dac classes. The main logic is in the
 * event sending thread: a TDBMonitor holds a circular array of messages, and the thread empties it
 * from the head under the monitor's lock. It sends each message outside the lock and frees it
 * afterwards. TDBTypeInfos keeps a list of known database types that lookups search in insertion
 * order; Validate checks mapping bounds against that list, with -1 meaning a bound is not given.
 * The other members forward constructor arguments to base classes, keep owner references and
 * supply default behaviour that provider classes override.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// Thread that sends the events queued by a TDBMonitor to the monitor application.
    /// </summary>
    public partial class TEventSendThread
    {
        protected internal TDBMonitor FDBMonitor;

        public TEventSendThread(TDBMonitor DBMonitor) : base(false)
        {
            FDBMonitor = DBMonitor;
            // Not created suspended: the thread starts once this most derived constructor ends.
            AfterConstruction();
        }

        protected internal override void Execute()
        {
            // The outer loop waits on the new-message event for at most 100 milliseconds, so
            // Terminated is rechecked about ten times a second even when nothing is signalled. The
            // inner loop then drains every queued message before the thread waits again.
            while (!Terminated)
            {
                FDBMonitor.FNewMesEvent.WaitFor(100);
                while (!Terminated)
                {
                    TEventMessage Msg;
                    FDBMonitor.FAddEventLock.Enter();
                    try
                    {
                        // Head equal to tail means the ring is empty. The event is reset while
                        // FAddEventLock is held, so the emptiness check and the reset form one
                        // step for any other code that takes that lock; break then returns to the
                        // wait.
                        if (FDBMonitor.FCacheHead == FDBMonitor.FCacheTail)
                        {
                            FDBMonitor.FNewMesEvent.ResetEvent();
                            break;
                        }
                        Msg = FDBMonitor.FEventCache[FDBMonitor.FCacheHead];
                        FDBMonitor.FEventCache[FDBMonitor.FCacheHead] = null;
                        // Advances the head with wrap-around: with an array of length 8, head 6
                        // becomes 7 and head 7 becomes 0.
                        FDBMonitor.FCacheHead = FDBMonitor.FCacheHead + 1 == FDBMonitor.FEventCache.Length ? 0 : FDBMonitor.FCacheHead + 1;
                    }
                    finally
                    {
                        FDBMonitor.FAddEventLock.Leave();
                    }
                    // The message is sent after the lock is released, so code that adds events
                    // under FAddEventLock is not held up while the packer writes. The send happens
                    // only while CheckActive reports true; otherwise the message is dropped but
                    // still freed.
                    try
                    {
                        if (FDBMonitor.FPacker.CheckActive())
                        {
                            FDBMonitor.FPacker.WriteMessage(Msg);
                            FDBMonitor.FPacker.Flush();
                        }
                    }
                    catch (Exception)
                    {
                        // The monitor is a diagnostic: a failed send drops the event.
                    }
                    finally
                    {
                        // The startup message is held by the monitor itself and is skipped here,
                        // so it stays usable after being sent. Every other message is freed,
                        // whether its send succeeded, failed or was skipped.
                        if (!ReferenceEquals(Msg, FDBMonitor.FStartupMessage))
                            Msg.Free();
                    }
                }
            }
        }
    }

    public partial class TSymmetricAlgorithm
    {
        public TSymmetricAlgorithm() : this(null)
        {
        }
    }

    public partial class TCipher_1DES
    {
        public TCipher_1DES(TProtection AProtection) : base(AProtection)
        {
        }
    }

    public partial class TCipher_3DES
    {
        public TCipher_3DES(TProtection AProtection) : base(AProtection)
        {
        }
    }

    public partial class TCipher_Blowfish
    {
        public TCipher_Blowfish(TProtection AProtection) : base(AProtection)
        {
        }
    }

    public partial class TCipher_Rijndael
    {
        public TCipher_Rijndael(TProtection AProtection) : base(AProtection)
        {
        }
    }

    public partial class TCipher_Cast128
    {
        public TCipher_Cast128(TProtection AProtection) : base(AProtection)
        {
        }
    }

    public partial class TCipher_RC4
    {
        public TCipher_RC4(TProtection AProtection) : base(AProtection)
        {
        }
    }

    public partial class TCompressedBlob
    {
        public TCompressedBlob(bool IsUnicode) : base(IsUnicode)
        {
        }
    }

    public partial class TDADumpProcessor
    {
        protected internal TDADump FOwner;

        public TDADumpProcessor(TDADump Owner)
        {
            FOwner = Owner;
        }
    }

    public partial class TDAScriptProcessor
    {
        protected internal TDAScript FOwner;

        public TDAScriptProcessor(TDAScript Owner)
        {
            FOwner = Owner;
        }
    }

    /// <summary>
    /// One statement of a script: its text and where it stands in the script.
    /// </summary>
    public partial class TDAStatement
    {
        protected internal string FSQL = "";
        protected internal int FStartPos;
        protected internal int FEndPos;
        protected internal bool FOmit;

        public TDAStatement(TCollection Collection) : base(Collection)
        {
        }

        /// <summary>
        /// A null assignment is stored as "", so SQL never returns null.
        /// </summary>
        public string SQL { get { return FSQL; } set { FSQL = value ?? ""; } }
        public int StartPos { get { return FStartPos; } set { FStartPos = value; } }
        public int EndPos { get { return FEndPos; } set { FEndPos = value; } }
        public bool Omit { get { return FOmit; } set { FOmit = value; } }
    }

    public partial class TDASQLGenerator
    {
        protected internal TDADataSetService FServiceOwner;

        public TDASQLGenerator(TDADataSetService AOwner)
        {
            FServiceOwner = AOwner;
        }
    }

    public partial class TDataHelper
    {
        protected internal TData FData;

        public TDataHelper(TData Data)
        {
            FData = Data;
        }
    }

    /// <summary>
    /// Database type known to the type mapping: its code, name and whether a length and a
    /// scale go with it.
    /// </summary>
    public partial class TDBTypeInfo
    {
        protected internal ushort FDBType;
        protected internal string FName = "";
        protected internal bool FLength;
        protected internal bool FScale;

        public TDBTypeInfo(ushort DBType, string Name, bool Length, bool Scale)
        {
            FDBType = DBType;
            FName = Name ?? "";
            FLength = Length;
            FScale = Scale;
        }

        public ushort DBType { get { return FDBType; } }
        public string Name { get { return FName; } }
        public bool Length { get { return FLength; } }
        public bool Scale { get { return FScale; } }

        public void Free()
        {
        }
    }

    public partial class TDBTypeInfos
    {
        protected internal List<TDBTypeInfo> FTypeInfos = new List<TDBTypeInfo>();

        public TDBTypeInfos()
        {
        }

        public void Add(ushort DBType, string Name, bool Length, bool Scale)
        {
            FTypeInfos.Add(new TDBTypeInfo(DBType, Name, Length, Scale));
        }

        public int Count
        {
            get { return FTypeInfos.Count; }
        }

        /// <summary>
        /// Linear search in insertion order: when two infos share a code, the first one added is
        /// returned. Returns null when none matches.
        /// </summary>
        public TDBTypeInfo FindTypeInfo(ushort DBType)
        {
            foreach (TDBTypeInfo Info in FTypeInfos)
                if (Info.DBType == DBType)
                    return Info;
            return null;
        }

        /// <summary>
        /// Type of that name; with a provider base code (a multiple of 100) only the provider's
        /// own types are searched.
        /// </summary>
        public TDBTypeInfo FindTypeInfo(string Name, ushort ProviderBase)
        {
            // Names match ordinally, ignoring case. DBType / 100 * 100 drops the last two digits
            // by integer division: code 215 gives 200, so it is searched with ProviderBase 200 and
            // skipped with ProviderBase 300. ProviderBase 0 searches every type.
            foreach (TDBTypeInfo Info in FTypeInfos)
                if (string.Equals(Info.Name, Name, StringComparison.OrdinalIgnoreCase)
                    && (ProviderBase == 0 || Info.DBType / 100 * 100 == ProviderBase))
                    return Info;
            return null;
        }

        /// <summary>
        /// Checks the database side of a mapping rule: a known type (unless the rule is by field
        /// name), bounds in order, no length or scale bounds for a type without them.
        /// </summary>
        public void Validate(ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, bool NoFieldName)
        {
            // Code 0 means the rule names no database type. That is accepted only when the rule
            // has a field name, otherwise it throws; when it is accepted, the bounds are not
            // checked.
            if (DBType == 0)
            {
                if (NoFieldName)
                    throw new EInvalidDBTypeMapping("Database type is not defined");
                return;
            }
            TDBTypeInfo Info = FindTypeInfo(DBType);
            if (Info == null)
                throw new EInvalidDBTypeMapping("Unsupported database type: " + DBType);
            // For a type added with Length false, DBLengthMin 10 with DBLengthMax -1 throws here,
            // while both bounds at -1 pass.
            if (!Info.Length && (DBLengthMin != -1 || DBLengthMax != -1))
                throw new EInvalidDBTypeMapping(string.Format("Length cannot be specified for the \"{0}\" database type", Info.Name));
            if (!Info.Scale && (DBScaleMin != -1 || DBScaleMax != -1))
                throw new EInvalidDBTypeMapping(string.Format("Scale cannot be specified for the \"{0}\" database type", Info.Name));
            // Order is checked only when both bounds are given: min 20 with max 10 throws, min 20
            // with max -1 passes.
            if (DBLengthMin != -1 && DBLengthMax != -1 && DBLengthMin > DBLengthMax)
                throw new EInvalidDBTypeMapping("Minimum length is greater than maximum length");
            if (DBScaleMin != -1 && DBScaleMax != -1 && DBScaleMin > DBScaleMax)
                throw new EInvalidDBTypeMapping("Minimum scale is greater than maximum scale");
        }

        public virtual void Free()
        {
            FTypeInfos.Clear();
        }
    }

    public partial class EInvalidDBTypeMapping
    {
        public EInvalidDBTypeMapping() : base()
        {
        }

        public EInvalidDBTypeMapping(string message) : base(message)
        {
        }

        public EInvalidDBTypeMapping(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public partial class TDAParam
    {
        public TDAParam() : base((TCollection)null)
        {
        }

        public TDAParam(TCollection Collection) : base(Collection)
        {
        }

        public TDAParam(TParams AParams, TParamType AParamType) : base(AParams, AParamType)
        {
        }
    }

    public partial class TCustomDADataSet
    {
        /// <summary>
        /// Adds a condition to the WHERE clause of the dataset's SQL.
        /// </summary>
        public virtual void AddWhere(string Condition)
        {
            // SQLAddWhere builds the new statement from the current text, and the assignment
            // replaces the whole SQL text with it.
            SQL.Text = SQLAddWhere(SQL.Text, Condition);
        }

        public virtual void Disconnect()
        {
            Close();
            UnPrepare();
        }
    }

    public partial class TCustomDAConnection
    {
        protected internal virtual TDAFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass()
        {
            // The base connection returns the shared prototype factory; a provider connection can
            // override this to supply its own field type mapping.
            return TDAFieldTypeMap.FieldTypeMapFactory.Prototype;
        }
    }

    public partial class TDATransaction
    {
        protected internal int FUnCommitedStatementCount;

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        /// <summary>
        /// Commits the statements run in the transaction when AutoCommit asks for it.
        /// </summary>
        public void AutoCommitTransaction(bool NeedCommit)
        {
            // Commits only when asked and the transaction is active, and then restarts the count.
            // Every other call counts one more uncommitted statement, including a call with
            // NeedCommit true on an inactive transaction.
            if (NeedCommit && GetActive())
            {
                Commit();
                FUnCommitedStatementCount = 0;
            }
            else
                FUnCommitedStatementCount++;
        }
    }

    public partial class TCRRecordSet
    {
        /// <summary>
        /// Fetches the next block of rows from the cursor (the previous block when FetchBack);
        /// false when no rows are left. The providers fetch; the base has no cursor.
        /// </summary>
        protected internal virtual bool Fetch(bool FetchBack = false)
        {
            return false;
        }
    }
}

namespace Devart.Dac.Units
{
    public sealed partial class CRTypes
    {
        /// <summary>
        /// Orders the items of a value string list by key, ignoring case.
        /// </summary>
        public static int CmpStrValueStrings(object Item1, object Item2)
        {
            // Ordinal comparison that ignores case: keys "abc" and "ABD" give a negative result,
            // and "Key" and "KEY" give 0. Both items must be TStrValueItem, or the cast throws
            // InvalidCastException.
            return string.Compare(((TStrValueItem)Item1).Key, ((TStrValueItem)Item2).Key, StringComparison.OrdinalIgnoreCase);
        }

        public static int CmpIntValueStrings(object Item1, object Item2)
        {
            // Same ordering for TIntValueItem; only the string key is compared, not the integer
            // value.
            return string.Compare(((TIntValueItem)Item1).Key, ((TIntValueItem)Item2).Key, StringComparison.OrdinalIgnoreCase);
        }
    }
}
