// Stand-in for the Delphi for .NET unit Borland.Vcl.DBConsts: the messages of the database classes.
// The converted code loads them by key (System.LoadResString(typeof(DBConsts), "Borland.Vcl.DBConsts:SName"));
// the constants here are the texts, in Format's syntax.
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of DBConsts: the messages of the database classes.</summary>
    [TUnitName("Borland.Vcl.DBConsts")]
    public static class DBConsts
    {
        public const string SFieldNotFound = "Field '%s' not found";
        public const string SFieldTypeMismatch = "Type mismatch for field '%s', expecting: %s actual: %s";
        public const string SFieldRangeError = "%s is not a valid value for field '%s'. The allowed range is %s to %s";
        public const string SFieldAccessError = "Cannot access field '%s' as type %s";
        public const string SFieldReadOnly = "Field '%s' cannot be modified";
        public const string SFieldRequired = "Field '%s' must have a value";
        public const string SFieldNameMissing = "Field name missing";
        public const string SDataSetMissing = "Field '%s' has no dataset";
        public const string SNotEditing = "Dataset not in edit or insert mode";
        public const string SDataSetOpen = "Cannot perform this operation on an open dataset";
        public const string SDataSetClosed = "Cannot perform this operation on a closed dataset";
        public const string SDataSetEmpty = "Cannot perform this operation on an empty dataset";
        public const string SDataSetReadOnly = "Cannot modify a read-only dataset";
        public const string SRecordNotFound = "Record not found";
        public const string SCircularDataLink = "Circular datalinks are not allowed";
        public const string SUnknownFieldType = "Field '%s' is of an unknown type";
        public const string SIndexNotFound = "Index '%s' not found";
        public const string SParameterNotFound = "Parameter '%s' not found";
        public const string SInvalidBoolValue = "'%s' is not a valid boolean value";
        public const string SBcdOverflow = "BCD overflow";
        public const string SNoFieldIndexes = "No index currently active";
    }
}
