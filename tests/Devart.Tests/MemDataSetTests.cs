/*
 * Exercises an in-memory dataset with two described fields, ID and NAME (length 20), through a
 * small test subclass. Filled opens it and appends three rows in the order bravo (2), alpha (1),
 * charlie (3), which is neither ID nor name order, so tests can tell append order from sorted
 * order. Names walks the current view from First to Eof and collects each NAME. The tests then
 * check navigation, filters, index sorting, cached updates, Locate, bookmarks, insert and delete,
 * and blob cloning.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl;
using Devart.Dac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The data access dataset over the in-memory record engine (TMemDataSet over TMemData),
    /// with its fields described the way a provider record set describes them.
    /// </summary>
    public class MemDataSetTests
    {
        internal class TTestDataSet : TCustomDADataSet
        {
            /// <summary>
            /// The fields are described on Data here, before any Open, because Filled opens the
            /// dataset right after construction.
            /// </summary>
            public TTestDataSet() : base(null)
            {
                AddField("ID", 4, 0);
                AddField("NAME", 1, 20);
            }

            private void AddField(string Name, ushort DataType, int Length)
            {
                TFieldDesc FieldDesc = Data.CreateFieldDesc();
                FieldDesc.Name = Name;
                FieldDesc.ActualName = Name;
                FieldDesc.DataType = DataType;
                FieldDesc.Length = Length;
                Data.Fields.Add(FieldDesc);
            }
        }

        /// <summary>
        /// With CachedUpdates on, the three appends are applied and committed at once, so a test
        /// starts with UpdatesPending false.
        /// </summary>
        internal static TTestDataSet Filled(bool CachedUpdates)
        {
            TTestDataSet DataSet = new TTestDataSet();
            DataSet.CachedUpdates = CachedUpdates;
            DataSet.Open();
            foreach (object[] Row in new[] { new object[] { 2, "bravo" }, new object[] { 1, "alpha" }, new object[] { 3, "charlie" } })
            {
                DataSet.Append();
                DataSet.FieldByName("ID").AsInteger = (int)Row[0];
                DataSet.FieldByName("NAME").AsString = (string)Row[1];
                DataSet.Post();
            }
            if (CachedUpdates)
            {
                DataSet.ApplyUpdates();
                DataSet.CommitUpdates();
            }
            return DataSet;
        }

        private static List<string> Names(TDataSet DataSet)
        {
            List<string> Result = new List<string>();
            // The cursor is left at Eof afterwards, so callers reposition with First, Last or
            // Locate before reading a field. Under a filter, only the records that pass it are
            // visited.
            DataSet.First();
            while (!DataSet.Eof)
            {
                Result.Add(DataSet.FieldByName("NAME").AsString);
                DataSet.Next();
            }
            return Result;
        }

        [Fact]
        public void RecordsAreFilledNavigatedFilteredAndSorted()
        {
            TTestDataSet DataSet = Filled(false);
            Assert.Equal(3, DataSet.RecordCount);
            Assert.Equal(new[] { "bravo", "alpha", "charlie" }, Names(DataSet));
            DataSet.Last();
            Assert.Equal(3, DataSet.FieldByName("ID").AsInteger);

            // The filter "ID >= 2" keeps bravo (2) and charlie (3), and RecordCount follows the
            // filtered view: it drops to 2.
            DataSet.Filter = "ID >= 2";
            DataSet.Filtered = true;
            Assert.Equal(new[] { "bravo", "charlie" }, Names(DataSet));
            Assert.Equal(2, DataSet.RecordCount);
            DataSet.Filtered = false;

            // "NAME DESC" sorts by name in descending order. The following "ID" sorts ascending by
            // ID, giving alpha (1), bravo (2), charlie (3).
            DataSet.IndexFieldNames = "NAME DESC";
            Assert.Equal(new[] { "charlie", "bravo", "alpha" }, Names(DataSet));
            DataSet.IndexFieldNames = "ID";
            Assert.Equal(new[] { "alpha", "bravo", "charlie" }, Names(DataSet));
        }

        [Fact]
        public void CachedChangesAreCancelledOrApplied()
        {
            TTestDataSet DataSet = Filled(true);
            Assert.False(DataSet.UpdatesPending);

            DataSet.First();
            DataSet.Edit();
            DataSet.FieldByName("NAME").AsString = "changed";
            DataSet.Post();
            DataSet.Last();
            // Last is charlie, so the pending changes are an edit of bravo and a delete of
            // charlie. CancelUpdates reverts both.
            DataSet.Delete();
            Assert.True(DataSet.UpdatesPending);
            Assert.Equal(new[] { "changed", "alpha" }, Names(DataSet));

            DataSet.CancelUpdates();
            Assert.False(DataSet.UpdatesPending);
            Assert.Equal(new[] { "bravo", "alpha", "charlie" }, Names(DataSet));

            DataSet.First();
            DataSet.Edit();
            DataSet.FieldByName("NAME").AsString = "changed";
            DataSet.Post();
            DataSet.ApplyUpdates();
            DataSet.CommitUpdates();
            Assert.False(DataSet.UpdatesPending);
            Assert.Equal(new[] { "changed", "alpha", "charlie" }, Names(DataSet));
        }

        [Fact]
        public void RecordsAreLocatedBookmarkedInsertedAndDeleted()
        {
            TTestDataSet DataSet = Filled(false);
            Assert.True(DataSet.Locate("NAME", "charlie", (TLocateOptions)0));
            Assert.Equal(3, DataSet.FieldByName("ID").AsInteger);
            IntPtr Mark = DataSet.GetBookmark();

            DataSet.First();
            Assert.Equal("bravo", DataSet.FieldByName("NAME").AsString);
            DataSet.GotoBookmark(Mark);
            Assert.Equal("charlie", DataSet.FieldByName("NAME").AsString);
            // FreeBookmark releases the bookmark that GetBookmark returned, once it is no longer
            // needed.
            DataSet.FreeBookmark(ref Mark);

            DataSet.First();
            DataSet.Next();
            // The cursor is on alpha after First and Next. Insert places delta before the current
            // record, so it lands second.
            DataSet.Insert();
            DataSet.FieldByName("ID").AsInteger = 4;
            DataSet.FieldByName("NAME").AsString = "delta";
            DataSet.Post();
            Assert.Equal(4, DataSet.RecordCount);
            Assert.Equal(new[] { "bravo", "delta", "alpha", "charlie" }, Names(DataSet));

            Assert.True(DataSet.Locate("ID", 1, (TLocateOptions)0));
            // Locate left the cursor on alpha (ID 1), so alpha is the record deleted, and a later
            // Locate for ID 1 fails.
            DataSet.Delete();
            Assert.Equal(3, DataSet.RecordCount);
            Assert.Equal(new[] { "bravo", "delta", "charlie" }, Names(DataSet));
            Assert.False(DataSet.Locate("ID", 1, (TLocateOptions)0));
        }

        [Fact]
        public void BlobCopyHeldInPiecesIsDefragmented()
        {
            TBlob Blob = new TBlob(false);
            Blob.PieceSize = 4;
            Blob.AsString = "abcdefghij";
            // Defrag runs on the clone only. The two asserts check that the clone keeps the full
            // text and that the source's text is unchanged.
            TBlob Copy = Blob.Clone();
            Copy.Defrag();
            Assert.Equal("abcdefghij", Copy.AsString);
            Assert.Equal("abcdefghij", Blob.AsString);
        }
    }
}
