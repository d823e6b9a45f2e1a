/*
 * Runs a statement and reads a result set through the provider-neutral TCRCommand and
 * TCRRecordSet, so a provider's tests can share them once they have given the object the
 * provider's own transaction. Execute binds values to the parameters ParseSQL finds, by position,
 * then runs the command; Select copies every record's fields into an object array through one
 * record buffer. Each method frees the command or record set it is given, so the caller must not
 * use it afterwards.
 */
using System;
using System.Collections.Generic;
using Devart.Dac;

namespace Devart.Tests
{
    /// <summary>A command run and a record set read through the common layer's classes, whatever the provider.</summary>
    internal static class CRAccessHelper
    {
        internal static void Execute(TCRConnection Connection, TCRCommand Command, string SQL, params object[] Values)
        {
            Command.SetConnection(Connection);
            Command.SetSQL(SQL);
            Command.ParseSQL(SQL, Command.Params, true, "");
            for (int i = 0; i < Values.Length; i++)
            {
                // The value's runtime type picks the type code: int, double and anything else (a
                // string, or null) each get their own.
                Command.Params[i].SetDataType(Values[i] is int ? (ushort)3 : Values[i] is double ? (ushort)5 : (ushort)1);
                Command.Params[i].SetValue(Values[i]);
            }
            Command.Execute(1);
            Command.Free();
        }

        internal static List<object[]> Select(TCRConnection Connection, TCRRecordSet RecordSet, string SQL)
        {
            List<object[]> Rows = new List<object[]>();
            RecordSet.SetConnection(Connection);
            RecordSet.SetSQL(SQL);
            RecordSet.Open();
            IntPtr RecBuf;
            RecordSet.AllocRecBuf(out RecBuf);
            RecordSet.SetToBegin();
            while (true)
            {
                // Eof is tested after each fetch, so an empty result gives no rows.
                RecordSet.GetNextRecord(RecBuf);
                if (RecordSet.Eof)
                    break;
                object[] Row = new object[RecordSet.Fields.Count];
                for (int i = 0; i < Row.Length; i++)
                    RecordSet.GetFieldAsVariant(RecordSet.Fields[i], RecBuf, out Row[i]);
                Rows.Add(Row);
            }
            RecordSet.FreeRecBuf(RecBuf);
            RecordSet.Close();
            RecordSet.Free();
            return Rows;
        }
    }
}
