/*
 * Answers schema queries for one connection at a time. GetMetaData rebinds a shared record set and
 * resets a shared in-memory table, then dispatches on the lowercased kind. The kind list and
 * restriction names are built in memory as one-column string tables through TDataHelper. The base
 * throws NotSupportedException for every catalogue kind, so subclasses override those Get methods,
 * build their conditions with AddWhere or AndParam, and run them through OpenSQL. Because
 * FRecordSet and FMemData are reused and closed at the start of each call, a result returned
 * earlier is no longer usable after the next GetMetaData call.
 */
using System;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// The schema information frame a provider fills: each kind runs a catalogue query on the
    /// provider's record set (FRecordSet) or builds rows in memory (FMemData).
    /// </summary>
    public abstract partial class TCRMetaData
    {
        /// <summary>
        /// Created on the first GetMetaData call and reused after that, rebound each time to the
        /// caller's connection and transaction.
        /// </summary>
        protected internal TCRRecordSet FRecordSet;
        /// <summary>
        /// The same object is returned for every in-memory result, and its fields are rebuilt for
        /// each one.
        /// </summary>
        protected internal TMemData FMemData = new TMemData();
        protected internal TDataHelper FMemDataHelper;

        /// <summary>
        /// GetMetaData calls this whenever FRecordSet is still null, before it looks at the kind,
        /// so a subclass that does not override it fails even for the in-memory kinds.
        /// </summary>
        protected internal virtual TCRRecordSet CreateRecordSet()
        {
            throw new NotSupportedException(GetType().Name + " reads no catalogue");
        }

        /// <summary>
        /// Rows of one kind of schema information, read through the given connection.
        /// </summary>
        public virtual TData GetMetaData(TCRConnection Connection, TCRTransaction Transaction, string MetaDataKind, TStrings Restrictions)
        {
            if (FRecordSet == null)
                FRecordSet = CreateRecordSet();
            // The record set is closed before its connection and transaction are swapped, so a
            // still-open result from the previous call is not left bound to another connection.
            FRecordSet.Close();
            FRecordSet.SetConnection(Connection);
            FRecordSet.SetTransaction(Transaction);
            if (FMemDataHelper == null)
                FMemDataHelper = new TDataHelper(FMemData);
            FMemData.Close();
            // A null MetaDataKind throws here. Case is ignored: "Tables" becomes "tables".
            return InternalGetMetaData(MetaDataKind.ToLowerInvariant(), Restrictions);
        }

        protected internal virtual TData InternalGetMetaData(string MetaDataKind, TStrings Restrictions)
        {
            // The kind is lowercased again so that callers reaching this method directly match
            // whatever case they pass.
            switch (MetaDataKind.ToLowerInvariant())
            {
                case "metadatakinds": return GetMetaDataKinds();
                case "restrictions": return GetRestrictions(Restrictions);
                case "tables": return GetTables(Restrictions);
                case "columns": return GetColumns(Restrictions);
                case "procedures": return GetProcedures(Restrictions);
                case "procedureparameters": return GetProcedureParameters(Restrictions);
                case "indexes": return GetIndexes(Restrictions);
                case "indexcolumns": return GetIndexColumns(Restrictions);
                case "constraints": return GetConstraints(Restrictions);
                case "databases": return GetDatabases(Restrictions);
                case "datatypes": return GetDataTypes(Restrictions);
                case "users": return GetUsers(Restrictions);
                // The message keeps the kind as it was passed in.
                default: throw new NotSupportedException("Metadata kind is not supported: " + MetaDataKind);
            }
        }

        /// <summary>
        /// The list is rebuilt from scratch, nine names in this fixed order. Overrides can change
        /// which names appear.
        /// </summary>
        protected internal virtual void InternalGetMetaDataKindsList(TStringList List)
        {
            List.Clear();
            foreach (string Kind in new string[] { "MetaDataKinds", "Restrictions", "Tables", "Columns", "Procedures",
                "ProcedureParameters", "Indexes", "IndexColumns", "Constraints" })
                List.Add(Kind);
        }

        /// <summary>
        /// Names come in catalog, schema, object, detail order. An unknown or empty kind gives an
        /// empty list, not an exception.
        /// </summary>
        protected internal virtual void InternalGetRestrictionsList(TStringList List, string MetaDataKind)
        {
            List.Clear();
            string[] Names;
            switch (MetaDataKind.ToLowerInvariant())
            {
                case "tables": Names = new string[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }; break;
                case "columns": Names = new string[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "COLUMN_NAME" }; break;
                case "procedures": Names = new string[] { "PROCEDURE_CATALOG", "PROCEDURE_SCHEMA", "PROCEDURE_NAME", "PROCEDURE_TYPE" }; break;
                case "procedureparameters": Names = new string[] { "PROCEDURE_CATALOG", "PROCEDURE_SCHEMA", "PROCEDURE_NAME", "PARAMETER_NAME" }; break;
                case "indexes": Names = new string[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "INDEX_NAME" }; break;
                case "indexcolumns": Names = new string[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "INDEX_NAME" }; break;
                case "constraints": Names = new string[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "CONSTRAINT_NAME" }; break;
                default: Names = new string[0]; break;
            }
            foreach (string Name in Names)
                List.Add(Name);
        }

        /// <summary>
        /// One row per kind, in a single METADATA_NAME column.
        /// </summary>
        protected internal virtual TData GetMetaDataKinds()
        {
            TStringList List = new TStringList();
            InternalGetMetaDataKindsList(List);
            return ListToMemData("METADATA_NAME", List);
        }

        protected internal virtual TData GetRestrictions(TStrings Restrictions)
        {
            TStringList List = new TStringList();
            // Restrictions holds Name=Value lines. For example, "METADATA_NAME= Tables " yields
            // "Tables", which gives four rows, TABLE_CATALOG through TABLE_TYPE.
            InternalGetRestrictionsList(List, Restrictions.get_Values("METADATA_NAME").Trim());
            return ListToMemData("RESTRICTION_NAME", List);
        }

        /// <summary>
        /// Replaces the in-memory table's layout with a single string column, appends one row per
        /// list entry, and rewinds.
        /// </summary>
        private TData ListToMemData(string FieldName, TStringList List)
        {
            FMemData.Fields.Clear();
            // The field list was just cleared, so this field gets FieldNo 1, the number written to
            // below.
            AddField(FieldName, MemData.dtString, 100);
            FMemData.InitFields();
            FMemData.Open();
            // Any buffer left from an earlier call is freed before a new one is allocated.
            FMemDataHelper.AllocBuffer();
            for (int i = 0; i < List.Count; i++)
            {
                // The single buffer is reset before each row, so no value from the previous row
                // carries over.
                FMemDataHelper.InitRecord();
                FMemDataHelper[1] = List[i];
                FMemDataHelper.AppendRecord();
            }
            // Rewinds so the caller reads from the first row.
            FMemData.SetToBegin();
            return FMemData;
        }

        /// <summary>
        /// Each catalogue kind throws in the base until a subclass overrides it.
        /// </summary>
        protected internal virtual TData GetTables(TStrings Restrictions) { throw new NotSupportedException("Tables"); }
        protected internal virtual TData GetColumns(TStrings Restrictions) { throw new NotSupportedException("Columns"); }
        protected internal virtual TData GetProcedures(TStrings Restrictions) { throw new NotSupportedException("Procedures"); }
        protected internal virtual TData GetProcedureParameters(TStrings Restrictions) { throw new NotSupportedException("ProcedureParameters"); }
        protected internal virtual TData GetIndexes(TStrings Restrictions) { throw new NotSupportedException("Indexes"); }
        protected internal virtual TData GetIndexColumns(TStrings Restrictions) { throw new NotSupportedException("IndexColumns"); }
        protected internal virtual TData GetConstraints(TStrings Restrictions) { throw new NotSupportedException("Constraints"); }
        protected internal virtual TData GetDatabases(TStrings Restrictions) { throw new NotSupportedException("Databases"); }
        protected internal virtual TData GetDataTypes(TStrings Restrictions) { throw new NotSupportedException("DataTypes"); }
        protected internal virtual TData GetUsers(TStrings Restrictions) { throw new NotSupportedException("Users"); }

        protected internal virtual void CreateProcedureParametersFields()
        {
        }

        /// <summary>
        /// Adds a column to the in-memory result; Length -1 means the type has none.
        /// </summary>
        protected internal void AddField(string Name, int DataType, int Length)
        {
            TFieldDesc Field = new TFieldDesc();
            Field.Name = Name;
            Field.ActualName = Name;
            Field.DataType = (ushort)DataType;
            // For example, Length -1 is stored as 0.
            Field.Length = Length < 0 ? 0 : Length;
            // Field numbers are 1-based and follow the order in which fields are added.
            Field.FieldNo = (ushort)(FMemData.Fields.Count + 1);
            FMemData.Fields.Add(Field);
        }

        /// <summary>
        /// Appends "Name = 'Value'" to a WHERE clause when a value is given (or AddEmpty is set).
        /// A value in double quotes is an identifier written as is; otherwise it is taken as given.
        /// </summary>
        protected internal void AddWhere(ref string Where, string Name, string Value, bool AddEmpty)
        {
            // A null or empty value adds nothing unless AddEmpty is set, in which case the
            // condition compares with ''.
            if (string.IsNullOrEmpty(Value) && !AddEmpty)
                return;
            Value = Value ?? "";
            // For example, "My""Tab" in quotes becomes My"Tab.
            if (Value.Length >= 2 && Value[0] == '"' && Value[Value.Length - 1] == '"')
                Value = Value.Substring(1, Value.Length - 2).Replace("\"\"", "\"");
            // An empty Where means this is the first condition, so no AND is added.
            if (Where != "")
                Where = Where + " AND ";
            // Single quotes are doubled inside the literal: O'Neil becomes 'O''Neil'.
            Where = Where + Name + " = '" + Value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// " AND Name = :Param" when a value is given, the value added to Values, the parameters
        /// of the SQL in their order (see OpenSQL); "" otherwise. A value in double quotes is an
        /// identifier written as is (as in AddWhere).
        /// </summary>
        protected internal string AndParam(string Name, string Param, string Value, System.Collections.Generic.List<string> Values)
        {
            // Nothing is added to Values either, which keeps Values aligned with the placeholders
            // actually put into the SQL.
            if (string.IsNullOrEmpty(Value))
                return "";
            if (Value.Length >= 2 && Value[0] == '"' && Value[Value.Length - 1] == '"')
                Value = Value.Substring(1, Value.Length - 2).Replace("\"\"", "\"");
            Values.Add(Value);
            // For example, AndParam("TABLE_NAME", "TN", "Emp", Values) returns " AND TABLE_NAME =
            // :TN" and appends "Emp".
            return " AND " + Name + " = :" + Param;
        }

        /// <summary>
        /// Opens SQL on the record set, its parameters taking Values (strings) in their order.
        /// </summary>
        protected internal TData OpenSQL(string SQL, System.Collections.Generic.List<string> Values)
        {
            TCRCommand Command = FRecordSet.GetCommand();
            FRecordSet.SetSQL(Command.ParseSQL(SQL, Command.Params, true, ""));
            // Values are assigned by position, so the AndParam calls must be made in the order
            // their placeholders appear in the SQL.
            for (int i = 0; i < Values.Count; i++)
            {
                // Every parameter is typed as a string before its value is set.
                Command.Params[i].SetDataType(MemData.dtString);
                Command.Params[i].SetValue(Values[i]);
            }
            FRecordSet.Open();
            return FRecordSet;
        }
    }

    /// <summary>
    /// Fills one record of a TData field by field and appends it.
    /// </summary>
    public partial class TDataHelper
    {
        /// <summary>
        /// One record buffer is reused for every row appended through this helper.
        /// </summary>
        protected internal IntPtr FRecBuf;

        public void AllocBuffer()
        {
            if (FRecBuf != IntPtr.Zero)
                FData.FreeRecBuf(FRecBuf);
            FData.AllocRecBuf(out FRecBuf);
        }

        public void InitRecord()
        {
            FData.InitRecord(FRecBuf);
        }

        public object this[int FieldNo]
        {
            // FieldNo is 1-based and cast to ushort for the data calls.
            get { object Value; FData.GetFieldAsVariant((ushort)FieldNo, FRecBuf, out Value); return Value; }
            set { FData.PutFieldAsVariant((ushort)FieldNo, FRecBuf, value); }
        }

        public void AppendRecord()
        {
            FData.AppendRecord(FRecBuf);
        }
    }
}
