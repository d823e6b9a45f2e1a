/*
 * Oracle-specific dataset updater and dataset service. The service creates the Oracle updater and
 * SQL generator for its dataset and configures the updater's lock check. The updater copies LOB
 * and string-conversion options onto its update query. It also routes savepoints either to the
 * base class or straight to the update transaction.
 */
namespace Devart.Odac
{

using System;

using Devart.Dac;

public partial class TOraDataSetUpdater : TCustomOraDataSetUpdater
{
    protected internal override void SetUpdateQueryOptions(TStatementType StatementType)
    {
        TOraDataSet dataSet = FDataSet as TOraDataSet;
        TOraDataSet updateQuery = UpdateQuery as TOraDataSet;
        // Copies the dataset's LOB caching, string conversion and temporary-LOB options onto the
        // update query, so both read and write fields the same way.
        updateQuery.Options.CacheLobs = dataSet.Options.CacheLobs;
        updateQuery.Options.FieldsAsString = dataSet.Options.FieldsAsString;
        updateQuery.Options.RawAsString = dataSet.Options.RawAsString;
        updateQuery.Options.TemporaryLobUpdate = dataSet.Options.TemporaryLobUpdate;
    }

    protected internal override bool PerformRefreshRecord()
    {
        return base.PerformRefreshRecord();
    }

    protected internal override void SetSavepoint(string SavepointName, bool CachedUpdates)
    {
        // With UseLockInTransaction or cached updates the base class handles the savepoint;
        // otherwise it is set directly on the transaction used for updates.
        if (Devart.Odac.Units.Ora.UseLockInTransaction || CachedUpdates)
            base.SetSavepoint(SavepointName, CachedUpdates);
        else
            (UsedUpdateTransaction() as TOraTransaction).Savepoint(SavepointName);
    }

    protected internal override void RollbackToSavepoint(string SavepointName, bool CachedUpdates)
    {
        if (Devart.Odac.Units.Ora.UseLockInTransaction || CachedUpdates)
            base.RollbackToSavepoint(SavepointName, CachedUpdates);
        else
        {
            // Any exception from this rollback is caught and discarded, so the caller carries on
            // without it.
            try
            {
                (UsedUpdateTransaction() as TOraTransaction).RollbackToSavepoint(SavepointName);
            }
            catch (Exception)
            {
            }
        }
    }

    public TOraDataSetUpdater(TDataSetService AOwner) : base(AOwner)
    {
    }
}

public partial class TOraDataSetService : TCustomOraDataSetService
{
    protected internal override void CreateDataSetUpdater()
    {
        SetDataSetUpdater(new TOraDataSetUpdater(this));
    }

    protected internal override void CreateSQLGenerator()
    {
        SetSQLGenerator(new TOraSQLGenerator(this));
    }

    protected internal override void SetDataSetUpdater(TDataSetUpdater Value)
    {
        base.SetDataSetUpdater(Value);
        // CheckOnLock is set only when an updater was assigned. It is true exactly when the
        // dataset's CheckMode is cmException.
        if (FUpdater != null)
            FUpdater.CheckOnLock = (FDataSet as TOraDataSet).CheckMode == TCheckMode.cmException;
    }

    protected internal override bool CompatibilityMode()
    {
        // Needs both the global OraQueryCompatibilityMode flag and a TOraQuery dataset. While this
        // holds, the SQL generator returns empty SQL.
        return Devart.Odac.Units.Ora.OraQueryCompatibilityMode && FDataSet is TOraQuery;
    }

    public override Borland.Vcl.TField.aft GetFieldClass(Borland.Vcl.TFieldType FieldType, ushort DataType)
    {
        return Devart.Odac.Units.Ora.GetODACFieldClass(FieldType, DataType);
    }

    public TOraDataSetService(TMemDataSet AOwner) : base(AOwner)
    {
    }
}
}
