/*
 * Looks up a PostgreSQL data type in the connection's "DataTypes" metadata and keeps its OIDs and
 * qualified name on a TObjectType subclass. Both Describe overloads turn their argument into
 * CRLF-separated KEY=value restriction text, add a DATATYPE_TYPE line from the virtual
 * TypeCodeChar, and hand it to InternalDescribe. InternalDescribe runs the query and copies the
 * first returned row into the fields behind the read-only TypeOID, BaseTypeOID and TableOID
 * properties and into FName. TPgDomainType inherits all of this and only changes the DATATYPE_TYPE
 * value it sends.
 */
using System;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using MemUtils=Devart.Dac.Units.MemUtils;
using PgClassesUni=Devart.PgDac.Units.PgClassesUni;
namespace Devart.PgDac
{
    using System.ComponentModel;
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public class TPgType : Devart.Dac.TObjectType
    {
        /// <summary>
        /// FTypeOID, FTableOID and FBaseTypeOID are written only by InternalDescribe from the first
        /// returned row. They start at 0 and keep their previous values when a lookup returns no
        /// row.
        /// </summary>
        internal int FTypeOID;
        internal int FBaseTypeOID;
        internal int FTableOID;
        
        /// <summary>
        /// Gives the DATATYPE_TYPE value that both Describe overloads append to the restrictions.
        /// The base returns an empty string and TPgDomainType returns "d".
        /// </summary>
        protected internal virtual string TypeCodeChar()
        {
            string result = default;
            result = "";
            return result;
        }
        
        /// <summary>
        /// Runs the "DataTypes" metadata query over the connection's internal transaction with the
        /// given restriction text. It fills the OID fields and FName from the first row, and
        /// returns false without changing anything when no row comes back.
        /// </summary>
        protected internal virtual bool InternalDescribe(TPgSQLConnection Connection, [In] string Restrictions)
        {
            bool result = default(bool);
            Devart.Dac.TData data;
            Devart.Dac.TFieldDesc field_desc;
            Borland.Vcl.TStringList restrictions;
            TPgSQLMetaData meta_data;
            result = true;
            meta_data = new TPgSQLMetaData();
            try
            {
                restrictions = new Borland.Vcl.TStringList();
                try
                {
                    // Assigning Text splits the CRLF-separated lines built by Describe into one
                    // list entry each.
                    restrictions.Text = Restrictions;
                    data = meta_data.GetMetaData(Connection, Connection.GetInternalTransaction(), "DataTypes", restrictions);
                }
                finally
                {
                    // The restriction list is released as soon as GetMetaData returns or throws;
                    // only data is used after this point.
                    restrictions.Free();
                }
                // This early return still passes through the outer finally, so meta_data is freed
                // on the no-row path too.
                if ( data.RecordCount == 0 )
                    {
                        result = false;
                        return result;
                    }
                IntPtr rec_buf;
                // The buffer comes from data and goes back through FreeRecBuf in the finally
                // below, even if one of the field reads throws.
                data.AllocRecBuf(out rec_buf);
                try
                {
                    // Only the first record is read; any further returned rows are ignored.
                    data.GetNextRecord(rec_buf);
                    field_desc = data.FieldByName("DATATYPE_OID");
                    object tmp_var;
                    data.GetFieldAsVariant(field_desc, rec_buf, out tmp_var);
                    FTypeOID = Borland.Vcl.VariantHelper.op_Implicit(tmp_var);
                    field_desc = data.FieldByName("TABLE_OID");
                    data.GetFieldAsVariant(field_desc, rec_buf, out tmp_var);
                    FTableOID = Borland.Vcl.VariantHelper.op_Implicit(tmp_var);
                    field_desc = data.FieldByName("DATATYPE_SCHEMA");
                    data.GetFieldAsVariant(field_desc, rec_buf, out tmp_var);
                    string str1 = Borland.Vcl.Units.Variants.VarToStr(tmp_var);
                    field_desc = data.FieldByName("DATATYPE_NAME");
                    data.GetFieldAsVariant(field_desc, rec_buf, out tmp_var);
                    string str2 = Borland.Vcl.Units.Variants.VarToStr(tmp_var);
                    field_desc = data.FieldByName("DATATYPE_BASETYPE");
                    data.GetFieldAsVariant(field_desc, rec_buf, out tmp_var);
                    FBaseTypeOID = Borland.Vcl.VariantHelper.op_Implicit(tmp_var);
                    // FName is rebuilt from the row's own schema and name rather than from the
                    // caller's input, so a lookup by OID also yields a schema.name form.
                    FName = (PgClassesUni.PgSQLInfo.NormalizeName(str1, false, false) + '.' + PgClassesUni.PgSQLInfo.NormalizeName(str2, false,
                    false));
                }
                finally
                {
                    data.FreeRecBuf(rec_buf);
                }
            }
            finally
            {
                meta_data.Free();
            }
            return result;
        }
        
        /// <summary>
        /// Accepts "schema.name" or a bare name, builds the restriction text and returns
        /// InternalDescribe's found or not-found result.
        /// </summary>
        public virtual bool Describe(TPgSQLConnection Connection, [In] string TypeName)
        {
            bool result = default(bool);
            // Pos is 1-based and returns 0 when there is no dot. For "public.mytype", p is 7, so
            // schema is the first 6 characters and name is the text after the dot. Only the first
            // dot splits, so "a.b.c" gives schema "a" and name "b.c".
            int p = Borland.Delphi.Units.System.Pos(".", TypeName);
            string str, schema, name;
            if ( p > 0 )
                {
                    schema = PgClassesUni.PgSQLInfo.NormalizeName(TypeName.Substring(1 - 1, p - 1), false, true);
                    name = PgClassesUni.PgSQLInfo.NormalizeName(TypeName.Substring(p + 1 - 1), false, true);
                }
            else
                {
                    // Without a dot, the schema is taken from GetCurrentSchema as returned and is
                    // not passed through NormalizeName; the name is still normalized.
                    schema = Connection.GetCurrentSchema();
                    name = PgClassesUni.PgSQLInfo.NormalizeName(TypeName, false, true);
                }
            // Produces three lines, for example DATATYPE_SCHEMA=public, DATATYPE_NAME=mytype, and
            // DATATYPE_TYPE= followed by TypeCodeChar's value.
            str = ("DATATYPE_SCHEMA=" + schema + ("\r\nDATATYPE_NAME=" + name + ("\r\nDATATYPE_TYPE=" + TypeCodeChar

            ())));
            result = InternalDescribe(Connection, str);
            return result;
        }
        
        /// <summary>
        /// Looks the type up by OID instead of by name. The schema and name then come only from the
        /// metadata row, through FName.
        /// </summary>
        public virtual bool Describe(TPgSQLConnection Connection, int TypeOID)
        {
            bool result = default(bool);
            string str = "DATATYPE_OID=" + Borland.Vcl.Units.SysUtils.IntToStr(TypeOID) + (
            "\r\nDATATYPE_TYPE=" + TypeCodeChar());
            result = InternalDescribe(Connection, str);
            return result;
        }
        
        /// <summary>
        /// Specifies the type OID.
        /// </summary>
        [Browsable(false)]
        public int TypeOID
        {
            get
            {
                int result = default(int);
                result = this.FTypeOID;
                return result;
            }
        }
        
        /// <summary>
        /// Returns BaseType for domain type.
        /// </summary>
        [Browsable(false)]
        public int BaseTypeOID
        {
            get
            {
                int result = default(int);
                result = this.FBaseTypeOID;
                return result;
            }
        }
        
        /// <summary>
        /// Specifies the table OID.
        /// </summary>
        [Browsable(false)]
        public int TableOID
        {
            get
            {
                int result = default(int);
                result = this.FTableOID;
                return result;
            }
        }
    }
    
    /// <summary>
    /// Reuses every TPgType lookup step unchanged; the only difference is the DATATYPE_TYPE
    /// restriction value returned below.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public class TPgDomainType : TPgType
    {
        protected internal override string TypeCodeChar()
        {
            string result = default;
            result = "d";
            return result;
        }
    }
}
