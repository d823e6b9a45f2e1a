/*
 * Exposes read-only metadata about a field described through OLE DB. This covers the base catalog,
 * schema and table it comes from, timestamp and long flags, XML schema collection names with an
 * XMLTyped flag, user-defined type names and an assembly type name. Each property returns its
 * backing field, and none has a setter, so the values can only be changed from inside the class.
 * Dispose guards against running twice through Disposed_.
 */
namespace Devart.Sdac
{
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Devart.Dac;
    using Devart.Sdac;
    using Devart.Dac.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Devart.Sdac.OLEDBAccessUni")]    
    public partial class TOLEDBFieldDesc : TCRFieldDesc    
    {
        /// <summary>
        /// Browsable(false) hides these properties from design-time property lists; they stay
        /// readable from code.
        /// </summary>
        [Browsable(false)] 
        public string BaseCatalogName
        {
            get
            {
                string result = FBaseCatalogName;
                return result;
            }
        }

        [Browsable(false)] 
        public string BaseSchemaName
        {
            get
            {
                string result = FBaseSchemaName;
                return result;
            }
        }

        [Browsable(false)] 
        public string BaseTableName
        {
            get
            {
                string result = FBaseTableName;
                return result;
            }
        }

        [Browsable(false)] 
        public bool IsTimestamp
        {
            get
            {
                bool result = FIsTimestamp;
                return result;
            }
        }

        [Browsable(false)] 
        public bool IsLong
        {
            get
            {
                bool result = FIsLong;
                return result;
            }
        }

        [Browsable(false)] 
        public string XMLSchemaCollectionCatalogName
        {
            get
            {
                string result = FXMLSchemaCollectionCatalogName;
                return result;
            }
        }

        [Browsable(false)] 
        public string XMLSchemaCollectionSchemaName
        {
            get
            {
                string result = FXMLSchemaCollectionSchemaName;
                return result;
            }
        }

        [Browsable(false)] 
        public string XMLSchemaCollectionName
        {
            get
            {
                string result = FXMLSchemaCollectionName;
                return result;
            }
        }

        [Browsable(false)] 
        public bool XMLTyped
        {
            get
            {
                bool result = FXMLTyped;
                return result;
            }
        }

        /// <summary>
        /// The unusual casing, as in UDTSchemaname and UDTCatalogname, is part of the public
        /// property names, so callers must use it exactly.
        /// </summary>
        [Browsable(false)] 
        public string UDTSchemaname
        {
            get
            {
                string result = FUDTSchemaname;
                return result;
            }
        }

        [Browsable(false)] 
        public string UDTName
        {
            get
            {
                string result = FUDTName;
                return result;
            }
        }

        [Browsable(false)] 
        public string UDTCatalogname
        {
            get
            {
                string result = FUDTCatalogname;
                return result;
            }
        }

        [Browsable(false)] 
        public string AssemblyTypename
        {
            get
            {
                string result = FAssemblyTypename;
                return result;
            }
        }

        public override void Dispose()
        {
            // Disposed_ turns a second Dispose call into a no-op, so base cleanup runs at most
            // once after it succeeds.
            if (!Disposed_)
            {
              base.Dispose();
              // The flag is set only after base.Dispose returns; if the base call throws, a later
              // Dispose will try again.
              Disposed_ = true;
            }
        }

    static TOLEDBFieldDesc()
    {
      // Runs the OLEDBAccessUni unit's static constructor before this class is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.OLEDBAccessUni).TypeHandle);
    }

    public TOLEDBFieldDesc(TData.MetaClass RecordSetClass)
        : base (RecordSetClass)
      {
      }

    }
}
