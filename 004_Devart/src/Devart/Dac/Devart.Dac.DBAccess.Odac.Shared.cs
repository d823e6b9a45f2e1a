// Members of the common layer that the Oracle provider (Devart/Odac) calls and that the common
// layer's own work for the InterBase and SQL Server providers also declares (object fields, the
// insert statement, a parameter's blob, the string heap's thread flag). They are kept together here
// so that, where those declarations are present, this file is the one to leave out.
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    public partial class TCustomDADataSet
    {
        /// <summary>The statement that inserts a record (empty: generated).</summary>
        public TStrings SQLInsert
        {
            get { return FUpdateSQL[(int)TStatementType.stInsert]; }
            set { FUpdateSQL[(int)TStatementType.stInsert].Assign(value); }
        }
    }

    public partial class TDAParam
    {
        /// <summary>The parameter's value as a blob object.</summary>
        public TBlob AsBlobRef
        {
            get { return FParamObject as TBlob; }
            set { FParamObject = value; }
        }
    }

    public partial class TStringHeap
    {
        protected internal bool FThreadSafety;

        /// <summary>Set while worker threads use the heap (its buffer list is always locked).</summary>
        public bool ThreadSafety { get { return FThreadSafety; } set { FThreadSafety = value; } }
    }

    public partial class TDBObject
    {
        /// <summary>The value of attribute Name (a dotted path for nested objects) in the provider's buffer form.</summary>
        protected internal virtual void GetAttributeValue(string Name, out IntPtr AttrBuf, out bool IsBlank, out bool NativeBuffer)
        {
            throw new NotSupportedException("Object attributes are not supported by this provider");
        }

        protected internal virtual void SetAttributeValue(string Name, IntPtr Source)
        {
            throw new NotSupportedException("Object attributes are not supported by this provider");
        }

        protected internal virtual bool GetAttrIsNull(string Name)
        {
            throw new NotSupportedException("Object attributes are not supported by this provider");
        }
    }

    public partial class TData
    {
        /// <summary>
        /// Adds one child field per attribute of ObjectType under Parent (named PARENT.ATTRIBUTE
        /// unless the parent is a hidden object field), and the attributes of object attributes
        /// below those.
        /// </summary>
        protected internal void InitObjectFields(TObjectType ObjectType, TFieldDesc Parent)
        {
            for (int i = 0; i < ObjectType.AttributeCount; i++)
            {
                TAttribute Attr = ObjectType[i];
                TFieldDesc FieldDesc = CreateFieldDesc();
                FieldDesc.Name = Parent != null && !Parent.HiddenObject ? Parent.Name + "." + Attr.Name : Attr.Name;
                FieldDesc.DataType = Attr.DataType;
                FieldDesc.SubDataType = Attr.SubDataType;
                FieldDesc.Size = Attr.Size;
                FieldDesc.Length = Attr.Length;
                FieldDesc.Scale = (short)Attr.Scale;
                FieldDesc.Fixed = Attr.Fixed;
                FieldDesc.ObjectType = Attr.ObjectType;
                FieldDesc.ParentField = Parent;
                FieldDesc.FieldNo = (ushort)(FFields.Count + 1);
                FFields.Add(FieldDesc);
                if (Attr.DataType == Units.MemData.dtObject && Attr.ObjectType != null)
                    InitObjectFields(Attr.ObjectType, FieldDesc);
            }
        }

        /// <summary>Writes Source as child field Field's attribute value (IntPtr.Zero: null).</summary>
        protected internal void PutChildField(TFieldDesc Field, IntPtr RecBuf, IntPtr Source)
        {
            string Path;
            TDBObject Owner = ChildFieldOwner(Field, RecBuf, out Path);
            if (Owner != null)
                Owner.SetAttributeValue(Path, Source);
        }

        protected internal bool GetChildFieldIsNull(TFieldDesc Field, IntPtr RecBuf)
        {
            string Path;
            TDBObject Owner = ChildFieldOwner(Field, RecBuf, out Path);
            return Owner == null || Owner.GetAttrIsNull(Path);
        }
    }
}
