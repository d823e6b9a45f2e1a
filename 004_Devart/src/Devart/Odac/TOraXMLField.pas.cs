/*
 * A dataset field whose value is a TOraXML object, resolved from a handle that GetData writes into
 * a pointer-sized buffer. String reads and writes go through that object using the same buffer
 * round trip as the numeric field. Only string variants are accepted. Text editing is rejected,
 * and the text shown for display comes from the base field's string getter. The data type is
 * streamed as an extra property, and the nested factory reports the field as a blob.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Devart.Dac.Units;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Devart.Odac
{
    [TUnitName("Devart.Odac.Ora")]
    public partial class TOraXMLField : TField
    {
        private const TFieldType ftOraXML = (TFieldType)108;

        /// <summary>
        /// Returns null, not an empty string, when no TOraXML object resolves.
        /// </summary>
        protected internal override string GetAsString()
        {
            string result;
            if (AsXML != null)
                result = AsXML.AsString;
            else
                result = null;
            return result;
        }

        /// <summary>
        /// Fills the buffer, updates the XML object's string and then passes the same buffer to
        /// SetData. Unlike the numeric field, an empty string is passed to the object rather than
        /// treated as a clear.
        /// </summary>
        protected internal override void SetAsString([In] string Value)
        {
            IntPtr TempBuffer = MemUtils.AllocValueBuffer(IntPtr.Size);
            try
            {
                GetData(TempBuffer, true);
                TOraXML vXML = AsXML;
                if (vXML != null)
                {
                    vXML.AsString = Value;
                    SetData(TempBuffer, true);
                }
            }
            finally
            {
                MemUtils.FreeValueBuffer(TempBuffer);
            }
        }

        [return: Variant]
        protected internal override object GetAsVariant()
        {
            object result;
            if (IsNull)
                result = Variants.Null();
            else
                result = AsXML.AsString;
            return result;
        }

        /// <summary>
        /// Only string variants are accepted. Any other variant type raises EConvertError.
        /// </summary>
        protected internal override void SetVarValue([In] [Variant] object Value)
        {
            if (Variants.VarIsStr(Value))
                AsString = (string)Value;
            else
                throw new EConvertError(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
        }

        /// <summary>
        /// The buffer is zeroed first, and the "as" cast gives null when the handle's target is not
        /// a TOraXML.
        /// </summary>
        protected internal TOraXML GetAsXML()
        {
            TOraXML result;
            IntPtr Buffer = MemUtils.AllocValueBuffer(IntPtr.Size);
            Marshal.WriteIntPtr(Buffer, IntPtr.Zero);
            try
            {
                GetData(Buffer, true);
                result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TOraXML;
            }
            finally
            {
                MemUtils.FreeValueBuffer(Buffer);
            }
            return result;
        }

        /// <summary>
        /// Uses the base class's GetAsString, not this class's override, so displayed and edited
        /// text does not come from the XML content.
        /// </summary>
        protected internal override void GetText(ref string Text, bool DisplayText)
        {
            Text = base.GetAsString();
        }

        /// <summary>
        /// Assigning Text always raises the access error for "Text", so the value can only be set
        /// through AsString or Value.
        /// </summary>
        protected internal override void SetText([In] string Value)
        {
            throw AccessError("Text");
        }

        /// <summary>
        /// Streams DataType as an integer. Values are narrowed to byte in both directions, so only
        /// values from 0 to 255 round-trip.
        /// </summary>
        protected internal override void DefineProperties(TFiler Filer)
        {
            base.DefineProperties(Filer);
            Filer.DefineProperty("DataType", ReadDataType, WriteDataType, true);
        }

        protected internal void ReadDataType(TReader Reader)
        {
            SetDataType((TFieldType)((byte)(Reader.ReadInteger())));
        }

        protected internal void WriteDataType(TWriter Writer)
        {
            Writer.WriteInteger((Int32)(byte)(DataType));
        }

        protected internal override bool GetIsNull()
        {
            bool result;
            if (AsXML != null)
                result = AsXML.IsNull;
            else
                result = true;
            return result;
        }

        /// <summary>
        /// Gives "(OraXML)" for a null field and "(ORAXML)" otherwise, so the case of the
        /// description shows whether the field holds data.
        /// </summary>
        protected internal override string GetClassDesc()
        {
            string result = "(OraXML)";
            if (!IsNull)
                result = SysUtils.UpperCase(result);
            return result;
        }

        public TOraXMLField(Component Owner) : base(Owner)
        {
            SetDataType(ftOraXML);
        }
        /// <summary>
        /// Clears the field by marking the XML object as null, instead of calling the base class's
        /// clear logic.
        /// </summary>
        public override void Clear()
        {
            AsXML.IsNull = true;
        }
        public override void SetFieldType(TFieldType Value)
        {
            SetDataType(Value);
        }
        [Browsable(false)]
        public TOraXML AsXML
        {
            get
            {
                return GetAsXML();
            }
        }

        static TOraXMLField()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
        }

        [ComVisible(false)]
        [CLSCompliant(false)] public partial class XmlFieldFactory : Borland.Vcl.TField.FieldClass
        {
            /// <summary>
            /// The singleton set by the static constructor. It registers and creates this field
            /// class.
            /// </summary>
            public static new XmlFieldFactory Instance;

            public XmlFieldFactory()
            {
                FInstanceTypeHandle = typeof(TOraXMLField).TypeHandle;
                FClassParent = Borland.Vcl.TField.FieldClass.eht;
            }

            static XmlFieldFactory()
            {
                Instance = new TOraXMLField.XmlFieldFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TOraXMLField).TypeHandle);
            }

            public override object CreateInstance(Component Owner)
            {
                object result = new TOraXMLField(Owner);
                return result;
            }

            /// <summary>
            /// Reports the field as a blob to code that asks the factory.
            /// </summary>
            public override bool IsBlob()
            {
                bool result = true;
                return result;
            }
        }
    }
}
