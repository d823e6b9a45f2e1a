namespace Devart.MyDac {
    using Borland.Delphi;
    using Devart.Dac;

    /// <summary>
    /// Table of a MySQL query, with its timestamp field and the highest timestamp read from it
    /// (the quick refresh asks for the rows changed since).
    /// </summary>
    [TUnitName("Devart.MyDac.MyClassesUni")]
    public class TMyTableInfo : TCRTableInfo {
        protected internal TCRFieldDesc FTimestampField;
        protected internal TDateTime FMaxTimestamp;

        public TMyTableInfo(TCRTablesInfo Owner) : base(Owner) {
        }

        public TCRFieldDesc TimestampField { get { return FTimestampField; } set { FTimestampField = value; } }
        public TDateTime MaxTimestamp { get { return FMaxTimestamp; } set { FMaxTimestamp = value; } }
    }
}
