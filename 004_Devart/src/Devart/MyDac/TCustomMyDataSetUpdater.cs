/*
 * Adapts the generic data set updater to MySQL. It reads the last insert ID from the connection as
 * the identity value and sets up the update query by forcing fetch-all and copying a recordset
 * property. After the base builds update SQL, it sends each parameter's position in that SQL to
 * the MySQL command, using offsets from TCustomMySQLGenerator. It also tracks the largest
 * timestamp per table, tolerates sub-second differences when comparing dates for locking, and can
 * refresh a record before editing.
 */
namespace Devart.MyDac {
    using Borland.Vcl;
    using System;
    using System.Runtime.InteropServices;
    using Devart.MyDac.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    using Borland.Vcl.Units;

    [Borland.Delphi.TUnitName("Devart.MyDac.MyServicesUni")]
    public class TCustomMyDataSetUpdater : Devart.Dac.TDADataSetUpdater {
        protected internal TCustomMyDataSetService FDataSetService;
        /// <summary>
        /// Returns true unconditionally, overriding the base decision.
        /// </summary>
        protected internal override bool ReturnParamsAsFields() {
            bool Result = true;
            return Result;
        }
        /// <summary>
        /// Reads connection property 49 between BeginConnection and EndConnection; 0 means no
        /// identity was produced, so Value stays null and the result is false, while for example 17
        /// gives Value 17 and true.
        /// </summary>
        protected internal override bool GetIdentityFieldValue([Variant] out object Value) {
            long LastInsertID;
            bool Result = false;
            Value = null;
            BeginConnection();
            try {
                {
                    object TempValue;
                    FDataSetService.GetIConnection().GetProp(49, out TempValue);
                    LastInsertID = VariantHelper.op_Implicit(TempValue);
                }
                if (LastInsertID != 0) {
                    Value = VariantHelper.op_Implicit(LastInsertID);
                    Result = true;
                }
            }
            finally {
                // Runs even if GetProp throws, so every BeginConnection is paired with an
                // EndConnection.
                EndConnection();
            }
            return Result;
        }
        /// <summary>
        /// After the base check, sets the fetch-all flag on the update query when it is a
        /// TCustomDADataSet; other query kinds are left as they are.
        /// </summary>
        protected internal override void CheckUpdateQuery([In] Devart.Dac.TStatementType StatementType) {
            base.CheckUpdateQuery(StatementType);
            if (FUpdateQuery is Devart.Dac.TCustomDADataSet) {
                TDBAccessUtils.SetFetchAll(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery as Devart.Dac.TCustomDADataSet, true);
            }
        }
        /// <summary>
        /// Copies recordset property 1014 from this data set to the update query; the cast requires
        /// FUpdateQuery to be a TCustomDADataSet and throws otherwise.
        /// </summary>
        protected internal override void SetUpdateQueryOptions([In] Devart.Dac.TStatementType StatementType) {
            RecordSetPair Pair;
            Pair.SourceRecordSet = GetIRecordSet();
            Pair.DestRecordSet = TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Ibc, (Devart.Dac.TCustomDADataSet)FUpdateQuery);
            CopyProp(ref Pair, 1014);
        }
        /// <summary>
        /// After the base generates SQL and parameter info, calls SetProp(1027, offset) on the
        /// MySQL command once per parameter, in index order.
        /// </summary>
        protected internal override void CheckUpdateSQL([In] string SQL, [In] Devart.Dac.TStatementTypes StatementTypes, out Devart.Dac.TDAParamsInfo ParamsInfo, [DefaultParameterValue(true)] bool UseGenerator) {
            base.CheckUpdateSQL(SQL, StatementTypes, out ParamsInfo, UseGenerator);
            if (!(ParamsInfo == null)) {
                // StatementTypes is a bit set in which bit (1 << ordinal) marks each type. Offsets
                // are sent when stRefresh is absent, or when the data set has no parameters and no
                // full refresh applies, and in either case only if neither quick refresh nor
                // refresh-check-deleted is present. Example: with only stRefresh and two data set
                // parameters, nothing is sent.
                if (((FDataSet.Params.Count <= 0) && !FDataSetService.IsFullRefresh()) || (((ushort)StatementTypes & (1 << (int)Devart.Dac.TStatementType.stRefresh)) == 0)) {
                    if ((((ushort)StatementTypes & (1 << (int)Devart.Dac.TStatementType.stRefreshQuick)) == 0) 
                                && (((ushort)StatementTypes & (1 << (int)Devart.Dac.TStatementType.stRefreshCheckDeleted)) == 0)) {
                        int i;
                        int Index;
                        int Offset;
                        TMySQLCommand MySQLCommand;
                        // Takes the command from either a data set or a plain SQL component; the
                        // as cast yields null if the command is not a TMySQLCommand.
                        if (CRFunctions.IsClass(FUpdateQuery, Devart.Dac.TCustomDADataSet.CustomDataSetClassFactory.Instance)) {
                            MySQLCommand = TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery as TCustomDADataSet) as TMySQLCommand;
                        }
                        else {
                            if (CRFunctions.IsClass(FUpdateQuery, Devart.Dac.TCustomDASQL.SqlClassId.Instance)) {
                                MySQLCommand = TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery as TCustomDASQL) as TMySQLCommand;
                            }
                            else {
                                MySQLCommand = null;
                                Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyServices.pas", 584);
                            }
                        }
                        // Index runs from 0 to ParamsInfo.Count - 1; an empty ParamsInfo sends
                        // nothing.
                        int _step_ = 0;
                        i = ParamsInfo.Count - 1;
                        Index = _step_;
                        if (Index <= i) {
                            i++;
                            do {
                                // The absolute position depends on the builders' current lengths,
                                // so it must be read before the generator's builders change.
                                Offset = (FDataSetService.SQLGenerator as TCustomMySQLGenerator).GetParamOffset(Index);
                                MySQLCommand.SetProp(1027, VariantHelper.op_Implicit(Offset));
                                Index += 1;
                            } while (Index != i);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only MySQL TIMESTAMP columns count as quick-refresh fields; FieldDesc must be a
        /// TMySQLFieldDesc.
        /// </summary>
        protected internal override bool IsRefreshQuickField(Devart.Dac.TFieldDesc FieldDesc) {
            bool Result = (FieldDesc as TMySQLFieldDesc).MySQLType == TMySqlFieldType.mtTimestamp;
            return Result;
        }
        /// <summary>
        /// Keeps the largest timestamp seen per table. An empty or null Value counts as 0.
        /// MaxTimestamp is raised only for the table's TimestampField and only upward: a stored
        /// 10.5 becomes 11.0 for Value 11.0 but stays for 9.0.
        /// </summary>
        protected internal override void SaveMaxRefreshQuickValue(Devart.Dac.TFieldDesc FieldDesc, [In] [Variant] object Value) {
            TMySQLFieldDesc TimestampFieldDesc;
            Borland.Delphi.TDateTime MaxTimestamp = (Borland.Delphi.TDateTime)0;
            if (!Variants.VarIsEmpty(Value) && !Variants.VarIsNull(Value)) {
                MaxTimestamp = VariantHelper.op_Implicit(Value);
            }
            // The field is looked up by name in this data set's recordset; if none is found,
            // nothing changes.
            TimestampFieldDesc = GetIRecordSet().FindField(FieldDesc.Name) as TMySQLFieldDesc;
            if ((!(TimestampFieldDesc == null) 
                        && (!(TimestampFieldDesc.TableInfo == null) 
                        && (object.Equals(TimestampFieldDesc, (TimestampFieldDesc.TableInfo as TMyTableInfo).TimestampField) 
                        && ((TimestampFieldDesc.TableInfo as TMyTableInfo).MaxTimestamp < MaxTimestamp))))) {
                (TimestampFieldDesc.TableInfo as TMyTableInfo).MaxTimestamp = MaxTimestamp;
            }
        }
        /// <summary>
        /// With roBeforeEdit set, the record is refreshed before the base preparation runs.
        /// </summary>
        protected internal override void PrepareUpdate() {
            if ((FDataSet.RefreshOptions & Devart.Dac.TRefreshOptions.roBeforeEdit) != 0) {
                PerformRefreshRecord();
            }
            base.PrepareUpdate();
        }
        protected internal override bool PerformLock() {
            bool Result = base.PerformLock();
            return Result;
        }
        /// <summary>
        /// If the base comparison fails and both values are dates, they are equal when they match
        /// to the minute and their seconds plus milliseconds differ by under 1000. Example:
        /// 12:30:15.400 and 12:30:16.300 differ by 900 and match, but 12:30:59.900 and 12:31:00.100
        /// fail because their minutes differ.
        /// </summary>
        protected internal override bool LockCompare([In] [Variant] object Value1, [In] [Variant] object Value2) {
            bool Result = base.LockCompare(Value1, Value2);
            Borland.Delphi.TDateTime DateTime1;
            Borland.Delphi.TDateTime DateTime2;
            ushort hh = 0;
            ushort mm = 0;
            ushort ss = 0;
            ushort ss1 = 0;
            ushort msec = 0;
            ushort msec1 = 0;
            if ((Result == false) && (Variants.VarType(Value1) == Variants.varDate) && (Variants.VarType(Value2) == Variants.varDate)) {
                DateTime1 = VariantHelper.op_Implicit(Value1);
                // Keeps the date, hour and minute; seconds and milliseconds are held back for the
                // tolerance check.
                SysUtils.DecodeTime(DateTime1, ref hh, ref mm, ref ss, ref msec);
                SysUtils.ReplaceTime(ref DateTime1, SysUtils.EncodeTime(hh, mm, 0, 0));
                DateTime2 = VariantHelper.op_Implicit(Value2);
                SysUtils.DecodeTime(DateTime2, ref hh, ref mm, ref ss1, ref msec1);
                SysUtils.ReplaceTime(ref DateTime2, SysUtils.EncodeTime(hh, mm, 0, 0));
                Result = (DateTime1 == DateTime2) 
                            && (System.Math.Abs(ss * 1000 + msec - (ss1 * 1000 + msec1)) < 1000);
            }
            return Result;
        }
        /// <summary>
        /// FDataSetService is null when the owner is not a TCustomMyDataSetService.
        /// </summary>
        public TCustomMyDataSetUpdater(Devart.Dac.TDataSetService AOwner) : 
                base(AOwner) {
            this.FDataSetService = AOwner as TCustomMyDataSetService;
        }
        /// <summary>
        /// Reads the property from the source recordset and writes the same value to the
        /// destination.
        /// </summary>
        private static void CopyProp([In] ref RecordSetPair Pair, int Prop) {
            object V;
            Pair.SourceRecordSet.GetProp(Prop, out V);
            Pair.DestRecordSet.SetProp(Prop, V);
        }
    }
}

namespace Devart.MyDac {
    /// <summary>
    /// Pairs the source and destination recordsets that CopyProp copies between.
    /// </summary>
    internal struct RecordSetPair {
        public Devart.Dac.TCRRecordSet SourceRecordSet;
        public Devart.Dac.TCRRecordSet DestRecordSet;
    }
}
