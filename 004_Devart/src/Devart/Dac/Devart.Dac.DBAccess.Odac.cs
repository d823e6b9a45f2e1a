// Members of the common layer that the Oracle provider (Devart/Odac) calls and no file held.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    public partial class TCustomDASQL
    {
        /// <summary>The dataset whose statement this is (null for a plain SQL component).</summary>
        protected internal TCustomDADataSet FDataSet;
        protected internal bool FDebug;
        protected internal TBeforeExecuteEvent FBeforeExecute;
        protected internal TAfterExecuteEvent FAfterExecute;

        public bool Debug { get { return FDebug; } set { FDebug = value; } }

        public TBeforeExecuteEvent get_BeforeExecute()
        {
            return FBeforeExecute;
        }

        public void set_BeforeExecute(TBeforeExecuteEvent Value)
        {
            FBeforeExecute = Value;
        }

        public event TBeforeExecuteEvent BeforeExecute
        {
            add { FBeforeExecute += value; }
            remove { FBeforeExecute -= value; }
        }

        public TAfterExecuteEvent get_AfterExecute()
        {
            return FAfterExecute;
        }

        public void set_AfterExecute(TAfterExecuteEvent Value)
        {
            FAfterExecute = Value;
        }

        public event TAfterExecuteEvent AfterExecute
        {
            add { FAfterExecute += value; }
            remove { FAfterExecute -= value; }
        }

        public bool stored_Macros()
        {
            return FMacros != null && FMacros.Count > 0;
        }

        /// <summary>Sets SQL to the provider's call of stored procedure Name.</summary>
        protected internal void InternalCreateProcCall(string Name, bool NeedDescribe, bool IsQuery)
        {
            if (FICommand == null)
                CreateICommand();
            TCustomDAConnection Connection = UsedConnection();
            if (!Connection.Connected)
                Connection.Connect();
            FICommand.SetConnection(Connection.FIConnection);
            SQL.Text = FICommand.CreateProcCall(Name, NeedDescribe, IsQuery);
        }
    }

    public partial class TCustomDASQL
    {
        /// <summary>The value of parameter ParamName (the component's default ParamValues property).</summary>
        public object this[string ParamName]
        {
            get { return FParams.ParamByName(ParamName).Value; }
            set { FParams.ParamByName(ParamName).Value = value; }
        }
    }

    public partial class TCustomDAConnection
    {
        protected internal TDAConnectStringBuilder FConnectStringBuilder;

        protected internal TDAConnectStringBuilder ConnectStringBuilder()
        {
            if (FConnectStringBuilder == null)
                FConnectStringBuilder = CreateConnectStringBuilder();
            return FConnectStringBuilder;
        }

        /// <summary>The connection's settings as "name=value" pairs, as the provider's builder writes and reads them.</summary>
        public string ConnectString
        {
            get { return ConnectStringBuilder() != null ? ConnectStringBuilder().ConnectString : ""; }
            set { SetConnectString(value); }
        }

        public bool stored_ConnectString()
        {
            return false;
        }
    }

    public partial class TCustomDADataSet
    {
        protected internal string GetFinalSQL()
        {
            return FinalSQL;
        }

        /// <summary>True while the dataset's statement runs.</summary>
        public bool Executing()
        {
            return FICommand != null && FICommand.Executing;
        }

        /// <summary>The tables the query reads, as its record set parsed them.</summary>
        public TCRTablesInfo TablesInfo
        {
            get { return FIRecordSet != null ? FIRecordSet.TablesInfo : null; }
        }

        /// <summary>Gives the parameter the field type of the column FieldDesc.</summary>
        protected internal void AssignFieldType(TDAParam Param, TFieldDesc FieldDesc)
        {
            Param.DataType = GetFieldTypeMapClass().GetFieldType(FieldDesc.DataType);
        }

        protected internal virtual void AssignFieldValue(TDAParam Param, TField Field, bool Old)
        {
            Param.AssignFieldValue(Field, Old ? Field.OldValue : Field.Value);
        }

        /// <summary>Whether a detail must be refreshed for the master value FieldValue of Param (none for plain values).</summary>
        protected internal virtual bool NeedDetailRefresh(TDAParam Param, TSharedObject FieldValue)
        {
            return false;
        }
    }

    public partial class TCustomDAUpdateSQL
    {
        public TStrings InsertSQL
        {
            get { return FSQLText[(int)TStatementType.stInsert]; }
            set { FSQLText[(int)TStatementType.stInsert].Assign(value); }
        }
    }

    public partial class TDASQLGenerator
    {
        /// <summary>The object, reference, array and nested-table types.</summary>
        protected internal virtual bool IsObjectDataType(ushort DataType)
        {
            return DataType >= Units.MemData.dtObject && DataType <= Units.MemData.dtTable;
        }
    }

    public partial class TMemData
    {
        /// <summary>Adds a row to the cache only: it is already on the server.</summary>
        public void AddRecord(IntPtr RecBuf)
        {
            bool OldLocalUpdate = FLocalUpdate;
            FLocalUpdate = true;
            try
            {
                AddRecord(RecBuf, IntPtr.Zero);
            }
            finally
            {
                FLocalUpdate = OldLocalUpdate;
            }
        }
    }

    public partial class TDAParams
    {
        public TDAParams(MarshalByRefObject Owner, TCollectionItem.CollectionItemClassRef ItemClass) : base(Owner, ItemClass)
        {
        }
    }

    public partial class TAttribute
    {
        protected internal int FIndicatorOffset;

        /// <summary>Where the attribute's null indicator sits in its object's indicator structure.</summary>
        public int IndicatorOffset { get { return FIndicatorOffset; } set { FIndicatorOffset = value; } }
    }

    public partial class TFieldDesc
    {
        /// <summary>The provider's handle of the column (an OCI define), found again by its callbacks.</summary>
        public IntPtr Handle;
    }

    public partial class TCRLoader
    {
        /// <summary>Leave the read-only columns of the table out of the loaded columns.</summary>
        protected internal bool FSkipReadOnlyFieldDescs;
    }

    public partial class TMacros
    {
        protected internal TSQLParser.SqlParserClass FParserClass = TSQLParser.SqlParserClass.Instance;

        /// <summary>The parser the macros of a provider's SQL are read with.</summary>
        public void SetParserClass(TSQLParser.SqlParserClass Value)
        {
            FParserClass = Value;
        }
    }
}

namespace Devart.Dac
{
    public partial class TParser
    {
        /// <summary>Read q'[...]' strings (Oracle's alternative quoting).</summary>
        protected internal bool AlternativeQuoting;
        protected internal int FPrevPrevPos;

        /// <summary>The line the lexem before the current one started on.</summary>
        public int PrevLine()
        {
            return FPrevLine;
        }

        /// <summary>The position of the lexem before the previous one.</summary>
        public int PrevPrevPos()
        {
            return FPrevPrevPos;
        }

        /// <summary>Moves past the lexem Lexem; false when the text ends first.</summary>
        public bool ToLexem(string Lexem)
        {
            string S;
            int Code;
            do
            {
                Code = GetNext(out S);
                if (S == Lexem)
                    return true;
            }
            while (Code != Units.CRParser.lcEnd);
            return false;
        }

        /// <summary>Count characters of the text from Pos (0-based), cut at its end.</summary>
        public string CopyText(int Pos, int Count)
        {
            if (Pos < 0 || Pos >= FText.Length || Count <= 0)
                return "";
            return FText.Substring(Pos, Math.Min(Count, FText.Length - Pos));
        }
    }

    public partial class TSQLParser
    {
        public partial class SqlParserClass
        {
            /// <summary>Whether Code is a keyword that may follow SELECT (ALL, DISTINCT).</summary>
            public virtual bool IsSelectModifier(int Code)
            {
                return Code == KeywordLexem("ALL") || Code == KeywordLexem("DISTINCT");
            }

            /// <summary>Whether UpperedName is a function or constant usable without parentheses.</summary>
            public virtual bool IsFunctionOrConst(string UpperedName)
            {
                return UpperedName == "NULL" || UpperedName == "CURRENT_DATE" || UpperedName == "CURRENT_TIME" || UpperedName == "CURRENT_TIMESTAMP";
            }

            private static int KeywordLexem(string Name)
            {
                int i = Units.CRParser.SQLKeywordLexems.IndexOf(Name);
                return i < 0 ? -1 : (int)Units.CRParser.SQLKeywordLexems.get_Objects(i);
            }
        }
    }
}

namespace Devart.Dac.Units
{
    public sealed partial class MemData
    {
        /// <summary>
        /// Copies Count single-byte characters from Source to Dest, writing a CR before each LF
        /// that has none (Dest takes up to twice Count bytes); returns the bytes written.
        /// </summary>
        public static int AddCRString(IntPtr Source, IntPtr Dest, int Count)
        {
            int d = 0;
            for (int i = 0; i < Count; i++)
            {
                byte c = Marshal.ReadByte(Source, i);
                if (c == 10 && (i == 0 || Marshal.ReadByte(Source, i - 1) != 13))
                    Marshal.WriteByte(Dest, d++, 13);
                Marshal.WriteByte(Dest, d++, c);
            }
            return d;
        }

        /// <summary>
        /// Copies Count single-byte characters from Source to Dest, dropping the CR of each CRLF and
        /// writing at most DestLen bytes; returns the bytes written.
        /// </summary>
        public static int RemoveCRString(IntPtr Source, IntPtr Dest, int DestLen, int Count)
        {
            int d = 0;
            for (int i = 0; i < Count && d < DestLen; i++)
            {
                byte c = Marshal.ReadByte(Source, i);
                if (c == 13 && i + 1 < Count && Marshal.ReadByte(Source, i + 1) == 10)
                    continue;
                Marshal.WriteByte(Dest, d++, c);
            }
            return d;
        }

        /// <summary>AddCRString for UTF-16 text: Count and the result are in characters.</summary>
        public static int AddCRUnicode(IntPtr Source, IntPtr Dest, int Count)
        {
            int d = 0;
            for (int i = 0; i < Count; i++)
            {
                short c = Marshal.ReadInt16(Source, i * 2);
                if (c == 10 && (i == 0 || Marshal.ReadInt16(Source, (i - 1) * 2) != 13))
                    Marshal.WriteInt16(Dest, 2 * d++, 13);
                Marshal.WriteInt16(Dest, 2 * d++, c);
            }
            return d;
        }

        /// <summary>RemoveCRString for UTF-16 text: the lengths and the result are in characters.</summary>
        public static int RemoveCRUnicode(IntPtr Source, IntPtr Dest, int DestLen, int Count)
        {
            int d = 0;
            for (int i = 0; i < Count && d < DestLen; i++)
            {
                short c = Marshal.ReadInt16(Source, i * 2);
                if (c == 13 && i + 1 < Count && Marshal.ReadInt16(Source, (i + 1) * 2) == 10)
                    continue;
                Marshal.WriteInt16(Dest, 2 * d++, c);
            }
            return d;
        }
    }
}

namespace Devart.Dac
{
    public partial class TData
    {
        /// <summary>An empty string put in a field is stored as null.</summary>
        protected internal bool FRequireEmptyStrToNull;

        /// <summary>The object a child field belongs to (held by its top field in RecBuf) and the attribute path to it.</summary>
        private TDBObject ChildFieldOwner(TFieldDesc Field, IntPtr RecBuf, out string Path)
        {
            TFieldDesc Root = Field;
            Path = "";
            while (Root.ParentField != null)
            {
                string Name = Root.Name;
                int Dot = Name.LastIndexOf('.');
                Path = (Dot >= 0 ? Name.Substring(Dot + 1) : Name) + (Path == "" ? "" : "." + Path);
                Root = Root.ParentField;
            }
            return MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, Root.Offset)) as TDBObject;
        }

        /// <summary>The buffer of child field Field's value, read from its object's attribute.</summary>
        protected internal void GetChildField(TFieldDesc Field, IntPtr RecBuf, out IntPtr FieldBuf, out bool IsBlank, out bool NativeBuffer)
        {
            string Path;
            TDBObject Owner = ChildFieldOwner(Field, RecBuf, out Path);
            if (Owner == null)
            {
                FieldBuf = IntPtr.Zero;
                IsBlank = true;
                NativeBuffer = true;
                return;
            }
            Owner.GetAttributeValue(Path, out FieldBuf, out IsBlank, out NativeBuffer);
        }

    }
}
