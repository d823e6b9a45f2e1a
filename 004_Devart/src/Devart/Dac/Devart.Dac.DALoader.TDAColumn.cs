/*
 * Describes one loader column as an item of a collection: a name, used as the item's display name,
 * and a field type that starts as ftString. DataType gives a coarser view of FieldType. Reading it
 * maps many field types onto five column data types, and writing it picks one field type per data
 * type, so a round trip can change FieldType. AssignTo copies name and field type between columns,
 * and the static constructor first runs the class constructor of the DALoader unit type.
 */
namespace Devart.Dac
{
    using System;
    using System.ComponentModel;
    using Borland.Vcl;
    using Borland.Delphi;

    [TUnitName("Devart.Dac.DALoader")]

    public partial class TDAColumn : TCollectionItem
    {
        /// <summary>
        /// Backing field of Name, returned unchanged by GetDisplayName, so the collection shows
        /// whatever Name holds.
        /// </summary>
        internal string FName;
        internal TFieldType FFieldType;
        
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            // Copies through the properties, so a subclass override of SetFieldType also runs on
            // the destination; a destination that is not a TDAColumn goes to the base AssignTo.
            if (Dest is TDAColumn)
            {
                ((TDAColumn)Dest).Name = Name;
                ((TDAColumn)Dest).FieldType = FieldType;
            }
            else
            {
                base.AssignTo(Dest);
            }
        }

        protected internal virtual TDAColumnDataType GetDataType()
        {
            TDAColumnDataType Result = default(TDAColumnDataType);
            // Example: ftMemo and ftTimeStamp read as ctString, ftWord as ctInteger and ftLargeint
            // as ctUInteger; any type not listed here also reads as ctString.
            switch (FieldType)
            {
                case TFieldType.ftString:
                case TFieldType.ftMemo:
                case TFieldType.ftFmtMemo:
                case TFieldType.ftFixedChar:
                case TFieldType.ftWideString:
                case TFieldType.ftGuid:
                case TFieldType.ftTimeStamp:
                    Result = TDAColumnDataType.ctString;
                    break;
                case TFieldType.ftSmallint:
                case TFieldType.ftInteger:
                case TFieldType.ftWord:
                case TFieldType.ftAutoInc:
                    Result = TDAColumnDataType.ctInteger;
                    break;
                case TFieldType.ftLargeint:
                    Result = TDAColumnDataType.ctUInteger;
                    break;
                case TFieldType.ftFloat:
                case TFieldType.ftCurrency:
                case TFieldType.ftBCD:
                case TFieldType.ftFMTBcd:
                    Result = TDAColumnDataType.ctFloat;
                    break;
                case TFieldType.ftDate:
                case TFieldType.ftTime:
                case TFieldType.ftDateTime:
                    Result = TDAColumnDataType.ctDate;
                    break;
                default:
                    Result = TDAColumnDataType.ctString;
                    break;
            } /* switch */
            return Result;
        }

        
        protected internal virtual void SetDataType(TDAColumnDataType Value)
        {
            // Each data type becomes a single field type, so setting DataType to ctString on an
            // ftMemo column turns it into ftString; a value outside the five cases leaves
            // FieldType as it was.
            switch (Value)
            {
                case TDAColumnDataType.ctString:
                    FieldType = TFieldType.ftString;
                    break;
                case TDAColumnDataType.ctDate:
                    FieldType = TFieldType.ftDateTime;
                    break;
                case TDAColumnDataType.ctInteger:
                    FieldType = TFieldType.ftInteger;
                    break;
                case TDAColumnDataType.ctUInteger:
                    FieldType = TFieldType.ftLargeint;
                    break;
                case TDAColumnDataType.ctFloat:
                    FieldType = TFieldType.ftFloat;
                    break;
            } /* switch */
        }

        
        /// <summary>
        /// Sole writer of FFieldType behind the FieldType property; being virtual, it is where a
        /// subclass can react to a type change.
        /// </summary>
        protected internal virtual void SetFieldType(TFieldType Value)
        {
            FFieldType = Value;
        }

        
        protected internal override string GetDisplayName()
        {
            string Result;
            Result = FName;
            return Result;
        }

        
        protected internal TDAColumnDataType DataType
        {
            get
            {
                return GetDataType();
            }
            set
            { SetDataType(value); }
        }

        public TDAColumn(TCollection Collection) : 
            base(Collection)
        {
            // Matches the DefaultValue attribute on FieldType, so a new column starts as ftString.
            FFieldType = TFieldType.ftString;
        }

        [BrowsableAttribute(true)]
        
        public String Name
        {
            get
            {
                return FName;
            }
            set
            { FName = value; }
        }

        [DefaultValueAttribute(TFieldType.ftString)]
        [BrowsableAttribute(true)]
        
        public TFieldType FieldType
        {
            get
            {
                return FFieldType;
            }
            set
            { SetFieldType(value); }
        }

        static TDAColumn()
        {
            // Runs the DALoader unit type's class constructor before this type is used, so
            // unit-level setup comes first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DALoader).TypeHandle);
        }
    } /* TDAColumn */

    [TClassRef(typeof(TDAColumn))]
    public class TDAColumnClass : TAliasTypeBase
    {
        public TDAColumnClass() { }
        public Type GetOriginalType()
        {
            // Returns the nested TDAColumn.bha type rather than TDAColumn itself.
            return typeof(TDAColumn.bha);
        }
    }
}
