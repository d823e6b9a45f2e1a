/*
 * Manages one SQL Server connection through OLE DB COM interfaces. Connect picks a provider class,
 * writes the settings into it as property sets, initializes the data source and opens a session
 * whose ISessionProperties is used by later calls such as GetSchemaRowset and Enlist. Settings
 * live in F-prefixed fields filled by the constructor defaults and by SetProp; most are read only
 * when Connect builds the property sets, so a change takes effect on the next connection. Failing
 * COM status codes go through Check into OLEDBError, which turns the provider's error records into
 * EOLEDBError or EMSError objects and either raises them or passes them to the OnInfoMessage
 * handler. The Compact provider has its own path: it detects the file version, sends Compact init
 * and session properties, and can create a missing database file.
 */
namespace Devart.Sdac {
    using System;
    using Borland.Delphi;
    using Borland.Vcl;
    using Devart.Dac;
    using Devart.Sdac.Units;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Borland.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
    public partial class TOLEDBConnection : Devart.Dac.TCRConnection {
        
        /// <summary>
        /// Data source object created by TryCreateProvider. CheckIsValid treats a non-null value as
        /// a live connection, and ReleaseInterfaces releases it and sets it to null.
        /// </summary>
        protected internal Devart.Sdac.Units.OLEDBCUni.IDBInitialize FIDBInitialize;
        
        /// <summary>
        /// Queried from FIDBInitialize in Connect. Connection and data source property sets in this
        /// class are applied through it, and SetDatabase uses it to switch the current catalog
        /// while it is set.
        /// </summary>
        protected internal Devart.Sdac.Units.OLEDBCUni.IDBProperties FIDBProperties;
        
        /// <summary>
        /// Session factory, either queried in Connect or supplied through SetIDBCreateSession; a
        /// session asking for ISessionProperties is created from it.
        /// </summary>
        protected internal Devart.Sdac.Units.OLEDBCUni.IDBCreateSession FIDBCreateSession;
        
        /// <summary>
        /// Session object. ApplySessionProperties writes session properties into it, and
        /// GetSchemaRowset and Enlist query other interfaces from it, so it must be set before
        /// those calls.
        /// </summary>
        protected internal Devart.Sdac.Units.OLEDBCUni.ISessionProperties FISessionProperties;
        
        /// <summary>
        /// Set by Enlist when joining an external transaction; UnEnlist uses it to leave and does
        /// nothing while it is null.
        /// </summary>
        protected internal Devart.Sdac.Units.OLEDBCUni.ITransactionJoin FITransactionJoin;
        
        /// <summary>
        /// One reusable command, created by the first ExecSQL call and freed in Dispose.
        /// </summary>
        protected internal Devart.Dac.TCRCommand FCommand;
        
        protected internal string FDatabase;
        
        /// <summary>
        /// auWindows makes SetConnectionProperties send integrated security, and auServer makes it
        /// send a user name and password; the constructor starts at auServer.
        /// </summary>
        protected internal Devart.Sdac.TMSAuthentication FAuthentication;
        
        protected internal Devart.Sdac.TOLEDBProvider FProvider;
        
        /// <summary>
        /// Requested Compact file version. With cvAuto, DetectCompactVersion or the fallback order
        /// in Connect chooses the provider class.
        /// </summary>
        protected internal Devart.Sdac.TCompactVersion FCompactVersion;
        
        protected internal Devart.Sdac.TNativeClientVersion FNativeClientVersion;
        
        /// <summary>
        /// SetConnectionProperties reads 0 as 1433 and appends any other port to the server name
        /// after a comma.
        /// </summary>
        protected internal int FPort;
        
        protected internal int FConnectionTimeout;
        
        /// <summary>
        /// Mirrors the session's SET QUOTED_IDENTIFIER state. It starts true, and Connect and
        /// SetIDBCreateSession send the statement only when it is false.
        /// </summary>
        protected internal bool FQuotedIdentifier;
        
        protected internal string FLanguage;
        
        protected internal bool FAutoTranslate;
        
        /// <summary>
        /// When true, SetConnectionProperties sends it in a property set of its own, so a rejected
        /// value is reported as a wrong Encrypt value.
        /// </summary>
        protected internal bool FEncrypt;
        
        protected internal bool FPersistSecurityInfo;
        
        protected internal string FNetworkLibrary;
        
        protected internal int FPacketSize;
        
        protected internal string FApplicationName;
        
        protected internal string FWorkstationID;
        
        protected internal string FInitialFileName;
        
        protected internal string FFailoverPartner;
        
        protected internal bool FMultipleActiveResultSets;
        
        protected internal bool FTrustServerCertificate;
        
        /// <summary>
        /// A non-empty value requests a password change at login. SetConnectionProperties accepts
        /// it only when FProviderId is a Native Client class and throws otherwise.
        /// </summary>
        protected internal string FOldPassword;
        
        /// <summary>
        /// This and the Compact settings after it keep the constructor defaults that
        /// ApplyCompactInitProperties compares against, and that method sends a value only when it
        /// differs. CreateCompactDatabase sends all of them whatever their values.
        /// </summary>
        protected internal int FMaxDatabaseSize;
        
        protected internal int FMaxBufferSize;
        
        protected internal string FTempFileDirectory;
        
        protected internal int FTempFileMaxSize;
        
        protected internal int FDefaultLockEscalation;
        
        protected internal int FDefaultLockTimeout;
        
        protected internal int FAutoShrinkThreshold;
        
        protected internal int FFlushInterval;
        
        /// <summary>
        /// ApplyCompactSessionProperties sends this as 0 for asynchronous or 1 for synchronous
        /// commit.
        /// </summary>
        protected internal Devart.Sdac.TCompactCommitMode FTransactionCommitMode;
        
        /// <summary>
        /// Compact session lock settings, sent by ApplyCompactSessionProperties only when they
        /// differ from 2000 and 100.
        /// </summary>
        protected internal int FLockTimeout;
        
        protected internal int FLockEscalation;
        
        /// <summary>
        /// Compact open mode. imReadWrite sends nothing, and each other value maps to an integer
        /// under property 63 in ApplyCompactInitProperties.
        /// </summary>
        protected internal Devart.Sdac.TMSInitMode FInitMode;
        
        /// <summary>
        /// Starts as the system default LCID; it is sent for Compact only after it has been changed
        /// from that value.
        /// </summary>
        protected internal uint FLocaleIdentifier;
        
        /// <summary>
        /// Server and provider description strings, exposed through the read-only properties and
        /// version getters near the end of the class.
        /// </summary>
        protected internal string FDBMSName;
        
        protected internal string FDBMSVer;
        
        protected internal int FDBMSPrimaryVer;
        
        protected internal string FProviderFriendlyName;
        
        protected internal string FProviderVer;
        
        protected internal int FProviderPrimaryVer;
        
        /// <summary>
        /// Class id of the provider that TryCreateProvider actually created. ProviderIsNativeClient
        /// checks it for the Native Client options, and CreateCompactDatabase creates its admin
        /// object from it.
        /// </summary>
        protected internal System.Guid FProviderId;
        
        /// <summary>
        /// Cache for GetServerEdition; an empty value means the edition has not been read yet.
        /// </summary>
        protected internal string FServerEdition;

        /// <summary>
        /// Cached column metadata; Disconnect frees it and sets it to null.
        /// </summary>
        protected internal Devart.Dac.TFieldDescs FColumnsRowsetFieldDescs;
        
        /// <summary>
        /// Cached metadata recordset, freed and set to null together with FColumnsRowsetFieldDescs
        /// in Disconnect.
        /// </summary>
        protected internal Devart.Sdac.TOLEDBRecordSet FColumnsMetaInfo;
        
        protected internal int FFldCatalogNameIdx;
        
        protected internal int FFldSchemaNameIdx;
        
        protected internal int FFldTableNameIdx;
        
        protected internal int FFldColumnNameIdx;
        
        protected internal int FFldFieldNameIdx;
        
        protected internal int FFldPrecisionIdx;
        
        protected internal int FFldScaleIdx;
        
        protected internal int FFldGuidIdx;
        
        protected internal int FFldColumnNumberIdx;
        
        protected internal int FFldIsAutoIncIdx;
        
        protected internal int FFldTypeIdx;
        
        protected internal int FFldFlagsIdx;
        
        protected internal int FFldColumnSizeIdx;
        
        protected internal int FFldComputeModeIdx;
        
        protected internal int FFldXMLSchemaCollCatalogNameIdx;
        
        protected internal int FFldXMLSchemaCollSchemaNameIdx;
        
        protected internal int FFldXMLSchemaCollNameIdx;
        
        protected internal int FFldAssemblyTypenameIdx;
        
        protected internal int FFldUDTNameIdx;
        
        protected internal int FFldUDTSchemanameIdx;
        
        protected internal int FFldUDTCatalognameIdx;
        
        /// <summary>
        /// A single info-message handler. OLEDBError calls it with an EMSError when the status is 0
        /// and the provider left server messages.
        /// </summary>
        protected internal Devart.Sdac.TMSInfoMessageProc FOnInfoMessage;
        
        protected internal bool FWideMemos;
        
        /// <summary>
        /// When true and the provider is not Compact, Connect runs SET LOCK_TIMEOUT with
        /// FDefaultLockTimeout after the session opens.
        /// </summary>
        protected internal bool FSetLockTimeout;
        
        /// <summary>
        /// Drops the COM references held for this connection, releases the internal transaction's
        /// interfaces, and sets the fields to null so later null checks in CheckIsValid,
        /// SetDatabase and a repeated call see no connection. Disconnect calls it only for a native
        /// connection, because after AssignConnect the same objects belong to the source
        /// connection. Connect and SetIDBCreateSession call it on failure to undo a partial setup.
        /// </summary>
        protected internal void ReleaseInterfaces() {
            if ((FISessionProperties != null)) {
                Marshal.ReleaseComObject(FISessionProperties);
            }
            if ((FIDBInitialize != null)) {
                Marshal.ReleaseComObject(FIDBInitialize);
            }
            if ((FIDBProperties != null)) {
                Marshal.ReleaseComObject(FIDBProperties);
            }
            if ((FIDBCreateSession != null)) {
                Marshal.ReleaseComObject(FIDBCreateSession);
            }
            (((object)GetInternalTransaction()) as Devart.Sdac.TOLEDBTransaction).ReleaseInterfaces();
            // Setting the fields to null after ReleaseComObject stops later code from using
            // released wrappers and makes a second call skip all the releases.
            FISessionProperties = null;
            FIDBInitialize = null;
            FIDBProperties = null;
            FIDBCreateSession = null;
        }
        
        /// <summary>
        /// Asks the session's IDBSchemaRowset for the rowset of one schema GUID and returns it as
        /// IRowset. The restrictions are passed as an unmanaged block of 16-byte variant slots. A
        /// null array passes a count of zero, and empty string entries in the array passed in are
        /// replaced in place. A failing GetRowset raises through Check before any result is
        /// returned.
        /// </summary>
        protected internal Devart.Sdac.Units.OLEDBCUni.IRowset GetSchemaRowset(
                    [System.Runtime.InteropServices.In()] System.Guid Schema, object[] rgRestrictions) {
            int i;
            int iMax;
            if ((rgRestrictions == null)) {
                iMax = -1;
            }
            else {
                iMax = (rgRestrictions.Length - 1);
            }
            // Restrictions of variant type 8 whose value compares equal to an empty string become
            // Null before marshaling; all other values pass through unchanged.
            for (i = 0; (i <= iMax); i++) {
                if (((Borland.Vcl.Units.Variants.VarType(Borland.Vcl.OleVariantHelper.op_Implicit(rgRestrictions[i])) == 8) 
                            && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.OleVariantHelper.op_Implicit(rgRestrictions[i]), "") 
                            == 0))) {
                    rgRestrictions[i] = ((object)(Borland.Vcl.OleVariantHelper.op_Implicit(Borland.Vcl.Units.Variants.Null())));
                }
            }
            object schemaRowsetInstance;
            Devart.Sdac.Units.OLEDBAccessUni.QueryIntf(SessionProperties, typeof(Devart.Sdac.Units.OLEDBCUni.IDBSchemaRowset).TypeHandle, out schemaRowsetInstance);
            Devart.Sdac.Units.OLEDBCUni.IDBSchemaRowset dBSchemaRowset = schemaRowsetInstance as Devart.Sdac.Units.OLEDBCUni.IDBSchemaRowset;
            // There are 16 bytes per slot, so three restrictions give cb 48 with slots at offsets
            // 0, 16 and 32; a null array gives cb 0.
            int cb = (16 * ((rgRestrictions == null) ? 0 : (rgRestrictions.Length)));
            System.IntPtr pRestrictions = System.Runtime.InteropServices.Marshal.AllocHGlobal(cb);
            object instance;
            try {
                // Zero-filling first leaves every slot an empty variant, so the cleanup loop in
                // finally can clear all slots even if filling stopped part way.
                Devart.Dac.Units.MemUtils.FillChar(pRestrictions, cb, 0);
                int iMax1;
                if ((rgRestrictions == null)) {
                    iMax1 = -1;
                }
                else {
                    iMax1 = (rgRestrictions.Length - 1);
                }
                for (i = 0; (i <= iMax1); i++) {
                    Devart.Dac.Units.MemUtils.SetOleVariant(Devart.Dac.Units.CRFunctions.PtrOffset(pRestrictions, (16 * i)), rgRestrictions[i]);
                }
                // The count passed must match the number of slots written. The requested interface
                // is IRowset and the result arrives in instance; a failing status raises here, and
                // the memory is still cleaned up.
                this.Check(dBSchemaRowset.GetRowset(null, Schema, ((uint)((rgRestrictions == null) ? 0 : (rgRestrictions.Length))), pRestrictions, Devart.Sdac.Units.OLEDBCUni.IID_IRowset, 0, System.IntPtr.Zero, out instance), Component, null, System.IntPtr.Zero);
            }
            finally {
                int iMax2;
                if ((rgRestrictions == null)) {
                    iMax2 = -1;
                }
                else {
                    iMax2 = (rgRestrictions.Length - 1);
                }
                // Each slot is cleared before the block is freed, so variant data that
                // SetOleVariant stored there is cleared as well.
                for (i = 0; (i <= iMax2); i++) {
                    Devart.Dac.Units.MemUtils.OleVarClear(Devart.Dac.Units.CRFunctions.PtrOffset(pRestrictions, (16 * i)));
                }
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pRestrictions);
            }
            Devart.Sdac.Units.OLEDBCUni.IRowset tmp = instance as Devart.Sdac.Units.OLEDBCUni.IRowset;
            instance = null;
            return tmp;
        }
        
        /// <summary>
        /// Writes the connection settings into FIDBProperties before Initialize. Several property
        /// sets are applied one after another: general DBINIT values, then server init values, then
        /// Encrypt, NetworkLibrary and PacketSize each on its own, so a rejected value can be named
        /// in the error. The Compact provider takes a separate path and returns early. Each set is
        /// freed in a finally block, and an exception from any step stops the steps after it.
        /// </summary>
        protected internal void SetConnectionProperties() {
            if ((FProvider 
                        == Devart.Sdac.TOLEDBProvider.prCompact)) {
                ApplyCompactInitProperties(this);
                return;
            }
            Devart.Sdac.TOLEDBPropertiesSet propertiesSet = new Devart.Sdac.TOLEDBPropertiesSet(this, Devart.Sdac.Units.OLEDBCUni.DBPROPSET_DBINIT);
            try {
                int port;
                // A port of 0 means the 1433 default here, so a connection whose port was never
                // set builds the same data source string as one set explicitly to 1433.
                port = FPort;
                if ((port == 0)) {
                    port = 1433;
                }
                // With a server name, the port is appended only when it is not 1433 and the name
                // has no comma: 'srv' with port 1500 becomes 'srv,1500', 'srv,1600' is sent as it
                // is, and 'srv' with port 1433 stays 'srv'.
                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FServer, "") != 0)) {
                    if (((port == 1433) 
                                || (Borland.Delphi.Units.System.Pos(",", FServer) > 0))) {
                        propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.DBPROP_INIT_DATASOURCE, FServer, false);
                    }
                    else {
                        propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.DBPROP_INIT_DATASOURCE, (FServer + ("," + Borland.Vcl.Units.SysUtils.IntToStr(port))), false);
                    }
                }
                else {
                    // Without a server name, '(local)' is the data source. This test reads FPort
                    // directly, so FPort 1433 gives '(local)' and FPort 2000 gives '(local),2000'.
                    if ((FPort == 1433)) {
                        propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.DBPROP_INIT_DATASOURCE, "(local)", false);
                    }
                    else {
                        propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.DBPROP_INIT_DATASOURCE, ("(local)," + Borland.Vcl.Units.SysUtils.IntToStr(port)), false);
                    }
                }
                propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.DBPROP_INIT_CATALOG, FDatabase, false);
                propertiesSet.AddPropInt(Devart.Sdac.Units.OLEDBCUni.DBPROP_INIT_TIMEOUT, FConnectionTimeout);
                // auWindows adds the integrated security property with an empty string value and
                // sends no credentials. auServer sends credentials. Any other authentication value
                // adds neither.
                switch (FAuthentication) {
                    case Devart.Sdac.TMSAuthentication.auWindows:
                        propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.DBPROP_AUTH_INTEGRATED, "", false);
                        break;
                    case Devart.Sdac.TMSAuthentication.auServer:
                        // When the user name and the password are both empty, the login uses user
                        // 'sa' and no password property is added.
                        if (((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FUsername, "") == 0) 
                                    && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FPassword, "") == 0))) {
                            propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.DBPROP_AUTH_USERID, "sa", false);
                        }
                        else {
                            propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.DBPROP_AUTH_USERID, FUsername, false);
                            propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.DBPROP_AUTH_PASSWORD, FPassword, false);
                        }
                        break;
                }
                // Added only when true; when false, nothing is put into the set.
                if (FPersistSecurityInfo) {
                    propertiesSet.AddPropBool(Devart.Sdac.Units.OLEDBCUni.DBPROP_AUTH_PERSIST_SENSITIVE_AUTHINFO, FPersistSecurityInfo, false);
                }
                // DBPROMPT_NOPROMPT asks the provider not to prompt for missing login values; the
                // location property is sent as 0.
                propertiesSet.AddPropSmallInt(Devart.Sdac.Units.OLEDBCUni.DBPROP_INIT_PROMPT, Devart.Sdac.Units.OLEDBCUni.DBPROMPT_NOPROMPT);
                propertiesSet.AddPropInt(Devart.Sdac.Units.OLEDBCUni.DBPROP_INIT_LOCATION, 0);
                propertiesSet.SetProperties(FIDBProperties);
            }
            finally {
                propertiesSet.Free();
            }
            // Second set: properties from the SQL Server init property set, applied in one
            // SetProperties call.
            propertiesSet = new Devart.Sdac.TOLEDBPropertiesSet(this, Devart.Sdac.Units.OLEDBCUni.DBPROPSET_SQLSERVERDBINIT);
            try {
                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FWorkstationID, "") != 0)) {
                    propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.SSPROP_INIT_WSID, FWorkstationID, false);
                }
                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FApplicationName, "") != 0)) {
                    propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.SSPROP_INIT_APPNAME, FApplicationName, false);
                }
                else {
                    // With no application name given, the executable's file name without its
                    // directory is sent. GetModuleFileName with handle 0 reads the current
                    // process's module path into a buffer of 360 characters.
                    System.Text.StringBuilder ModuleName = new System.Text.StringBuilder(360);
                    string moduleFileName;
                    try {
                        uint length = 360;
                        Borland.Vcl.Units.Windows.GetModuleFileName(0, ModuleName, length);
                        moduleFileName = Borland.Vcl.Units.SysUtils.ExtractFileName(ModuleName.ToString());
                    }
                    finally {
                        Borland.Delphi.TObjectHelper.Free(ModuleName);
                    }
                    propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.SSPROP_INIT_APPNAME, moduleFileName, false);
                }
                // The language is added only when it is non-empty; AutoTranslate is sent every
                // time, true by default.
                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FLanguage, "") != 0)) {
                    propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.SSPROP_INIT_CURRENTLANGUAGE, FLanguage, true);
                }
                propertiesSet.AddPropBool(Devart.Sdac.Units.OLEDBCUni.SSPROP_INIT_AUTOTRANSLATE, FAutoTranslate, true);
                // These options are added only when FProviderId is a Native Client class: the
                // MultipleActiveResultSets flag under property id 16u, the trust-certificate flag,
                // and the old password under property id 19u, each only when set.
                if (Devart.Sdac.Units.OLEDBAccessUni.ProviderIsNativeClient(FProviderId)) {
                    if (FMultipleActiveResultSets) {
                        propertiesSet.AddPropBool(16u, FMultipleActiveResultSets, false);
                    }
                    if (FTrustServerCertificate) {
                        propertiesSet.AddPropBool(Devart.Sdac.Units.OLEDBCUni.SSPROP_INIT_TRUST_SERVER_CERTIFICATE, FTrustServerCertificate, false);
                    }
                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FOldPassword, "") != 0)) {
                        propertiesSet.AddPropStr(19u, FOldPassword, false);
                    }
                }
                else {
                    // With any other provider, an old password throws before Initialize runs, so
                    // no login is attempted.
                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FOldPassword, "") 
                                != 0)) {
                        throw new Exception("Provider must be SQL Native Client for changing password");
                    }
                }
                // The initial file name goes under property id 12u and the failover partner under
                // its named id, each only when non-empty.
                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FInitialFileName, "") != 0)) {
                    propertiesSet.AddPropStr(12u, FInitialFileName, false);
                }
                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FFailoverPartner, "") != 0)) {
                    propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.SSPROP_INIT_FAILOVERPARTNER, FFailoverPartner, false);
                }
                propertiesSet.SetProperties(FIDBProperties);
            }
            finally {
                propertiesSet.Free();
            }
            // Encrypt is applied in its own set and only when true. If the provider rejects it,
            // AddInfoToErr adds 'Wrong Encrypt value' to the exception, which is then rethrown.
            if (FEncrypt) {
                propertiesSet = new Devart.Sdac.TOLEDBPropertiesSet(this, Devart.Sdac.Units.OLEDBCUni.DBPROPSET_SQLSERVERDBINIT);
                try {
                    propertiesSet.AddPropBool(Devart.Sdac.Units.OLEDBCUni.SSPROP_INIT_ENCRYPT, FEncrypt, false);
                    try {
                        propertiesSet.SetProperties(FIDBProperties);
                    }
                    catch (System.Exception encryptException) {
                        Borland.Delphi.Units.System.LastError = encryptException;
                        System.Exception error = encryptException;
                        Devart.Sdac.Units.OLEDBAccessUni.AddInfoToErr(ref error, "Wrong Encrypt value", new object[0]);
                        throw error;
                    }
                }
                finally {
                    propertiesSet.Free();
                }
            }
            // NetworkLibrary follows the same pattern: it is applied only when non-empty, and a
            // rejection is reported as 'Wrong NetworkLibrary value'.
            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FNetworkLibrary, "") != 0)) {
                propertiesSet = new Devart.Sdac.TOLEDBPropertiesSet(this, Devart.Sdac.Units.OLEDBCUni.DBPROPSET_SQLSERVERDBINIT);
                try {
                    propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.SSPROP_INIT_NETWORKLIBRARY, FNetworkLibrary, true);
                    try {
                        propertiesSet.SetProperties(FIDBProperties);
                    }
                    catch (System.Exception networkLibraryException) {
                        Borland.Delphi.Units.System.LastError = networkLibraryException;
                        System.Exception error = networkLibraryException;
                        Devart.Sdac.Units.OLEDBAccessUni.AddInfoToErr(ref error, "Wrong NetworkLibrary value", new object[0]);
                        throw error;
                    }
                }
                finally {
                    propertiesSet.Free();
                }
            }
            // PacketSize (4096 by default) is sent on every non-Compact connect in its own set,
            // and a rejection gets the 'Wrong PacketSize value' note.
            propertiesSet = new Devart.Sdac.TOLEDBPropertiesSet(this, Devart.Sdac.Units.OLEDBCUni.DBPROPSET_SQLSERVERDBINIT);
            try {
                propertiesSet.AddPropInt(Devart.Sdac.Units.OLEDBCUni.SSPROP_INIT_PACKETSIZE, FPacketSize);
                try {
                    propertiesSet.SetProperties(FIDBProperties);
                }
                catch (System.Exception packetSizeException) {
                    Borland.Delphi.Units.System.LastError = packetSizeException;
                    System.Exception error = packetSizeException;
                    Devart.Sdac.Units.OLEDBAccessUni.AddInfoToErr(ref error, "Wrong PacketSize value", new object[0]);
                    throw error;
                }
            }
            finally {
                propertiesSet.Free();
            }
        }
        
        /// <summary>
        /// Stores the flag and, only while connected, sends the matching SET QUOTED_IDENTIFIER
        /// through ExecSQL. When not connected, Connect applies the stored value after the session
        /// opens.
        /// </summary>
        protected internal void SetQuotedIdentifier(
                    [System.Runtime.InteropServices.In()] bool Value) {
            FQuotedIdentifier = Value;
            if (FConnected) {
                if (Value) {
                    ExecSQL("SET QUOTED_IDENTIFIER ON");
                }
                else {
                    ExecSQL("SET QUOTED_IDENTIFIER OFF");
                }
            }
        }
        
        /// <summary>
        /// Replaces Dest's contents with new TOLEDBFieldDesc objects. Name, type, length, scale,
        /// field numbers, size, offsets and the required, read-only, key, fixed and hidden flags
        /// are copied field by field, so Dest shares no descriptor objects with Source. An empty
        /// Source leaves Dest empty.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        protected internal static void AssignFieldDescs(Devart.Sdac.TOLEDBConnection.ConnectionSelfRef Self, Devart.Dac.TFieldDescs Source, Devart.Dac.TFieldDescs Dest) {
            int i;
            Dest.Clear();
            // Capacity is set to Source.Count after Clear, so adding the copies does not regrow
            // the list.
            Dest.Capacity = Source.Count;
            for (i = 0; (i <= (Source.Count - 1)); i++) {
                Devart.Sdac.TOLEDBFieldDesc Descripter = ((object)Source[i]) as Devart.Sdac.TOLEDBFieldDesc;
                Devart.Sdac.TOLEDBFieldDesc DescDescripter = new Devart.Sdac.TOLEDBFieldDesc();
                // The copy is added to Dest first, and its fields are then filled on the object
                // already in the list.
                Dest.Add(DescDescripter);
                DescDescripter.Name = Descripter.Name;
                DescDescripter.ActualName = Descripter.ActualName;
                DescDescripter.DataType = Descripter.DataType;
                DescDescripter.SubDataType = Descripter.SubDataType;
                DescDescripter.Length = Descripter.Length;
                DescDescripter.Scale = Descripter.Scale;
                DescDescripter.FieldNo = Descripter.FieldNo;
                DescDescripter.ActualFieldNo = Descripter.ActualFieldNo;
                DescDescripter.Size = Descripter.Size;
                DescDescripter.Offset = Descripter.Offset;
                DescDescripter.DataOffset = Descripter.DataOffset;
                DescDescripter.Required = Descripter.Required;
                DescDescripter.ReadOnly = Descripter.ReadOnly;
                DescDescripter.IsKey = Descripter.IsKey;
                DescDescripter.Fixed = Descripter.Fixed;
                DescDescripter.Hidden = Descripter.Hidden;
            }
        }
        
        /// <summary>
        /// Delegates to the base handler. OLEDBError calls it only when OnError is assigned, and it
        /// raises the error afterwards if Fail is still true.
        /// </summary>
        public override void DoError(System.Exception E, ref bool Fail) {
            base.DoError(E, ref Fail);
        }
        
        /// <summary>
        /// Creates a new Compact database file at FDatabase through the provider's
        /// IDBDataSourceAdmin; Connect calls it when Initialize reports the file missing. It builds
        /// two DBPROPSET records in unmanaged memory: a DBINIT set with the data source path, and a
        /// Compact set with ten required properties copied from the connection settings. All three
        /// blocks are freed in finally, and the data source object that is created is discarded.
        /// </summary>
        protected internal unsafe void CreateCompactDatabase() {
            System.IntPtr DBPropSetPtr = System.IntPtr.Zero;
            System.IntPtr DBPropPtr = System.IntPtr.Zero;
            Devart.Sdac.Units.OLEDBAccessUni.PDBProp PDBProp;
            Devart.Sdac.Units.OLEDBAccessUni.PDBPropSet PDBPropSet;
            int Status;
            System.IntPtr ConnectProps = System.IntPtr.Zero;
            Devart.Sdac.Units.OLEDBCUni.IDBDataSourceAdmin DataSourceAdmin;
            object dataSource;
            try {
                object instance;
                // The admin object comes from the class id that TryCreateProvider recorded, so the
                // file is created by the same provider version that Connect is using. The status
                // is checked only after the interface is cast.
                Status = Borland.Vcl.Units.ActiveX.CoCreateInstance(FProviderId, null, Borland.Vcl.Units.ActiveX.CLSCTX_INPROC_SERVER, Devart.Sdac.Units.OLEDBCUni.IID_IDBDataSourceAdmin, out instance);
                DataSourceAdmin = instance as Devart.Sdac.Units.OLEDBCUni.IDBDataSourceAdmin;
                this.Check(Status, Component, null, System.IntPtr.Zero);
                // Each DBPROP record here takes 52 bytes. ConnectProps holds one record, and the
                // 520-byte DBPropPtr block holds ten records at offsets 0, 52, 104 and so on up to
                // 468.
                ConnectProps = System.Runtime.InteropServices.Marshal.AllocHGlobal(52);
                Devart.Dac.Units.MemUtils.FillChar(ConnectProps, 52, 0);
                PDBProp = ((Devart.Sdac.Units.OLEDBAccessUni.PDBProp)(ConnectProps));
                PDBProp.dwPropertyID = Devart.Sdac.Units.OLEDBCUni.DBPROP_INIT_DATASOURCE;
                PDBProp.dwOptions = Devart.Sdac.Units.OLEDBCUni.DBPROPOPTIONS_REQUIRED;
                PDBProp.vValue = Borland.Vcl.OleVariantHelper.op_Implicit(FDatabase);
                DBPropPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(520);
                Devart.Dac.Units.MemUtils.FillChar(DBPropPtr, 520, 0);
                PDBProp = ((Devart.Sdac.Units.OLEDBAccessUni.PDBProp)(DBPropPtr));
                PDBProp.dwPropertyID = 508u;
                PDBProp.dwOptions = Devart.Sdac.Units.OLEDBCUni.DBPROPOPTIONS_REQUIRED;
                // The boolean goes through VarAsBooleanType, and the integer settings below are
                // converted to variant type 3 before being stored in vValue.
                PDBProp.vValue = Borland.Vcl.OleVariantHelper.op_Implicit(Devart.Sdac.Units.OLEDBAccessUni.VarAsBooleanType(FEncrypt));
                PDBProp = ((Devart.Sdac.Units.OLEDBAccessUni.PDBProp)(Devart.Dac.Units.CRFunctions.PtrOffset(DBPropPtr, 52)));
                PDBProp.dwPropertyID = 507u;
                PDBProp.dwOptions = Devart.Sdac.Units.OLEDBCUni.DBPROPOPTIONS_REQUIRED;
                // The password is stored as it is, including an empty string; unlike
                // ApplyCompactInitProperties, this set sends it whatever its value.
                PDBProp.vValue = Borland.Vcl.OleVariantHelper.op_Implicit(FPassword);
                PDBProp = ((Devart.Sdac.Units.OLEDBAccessUni.PDBProp)(Devart.Dac.Units.CRFunctions.PtrOffset(DBPropPtr, (52 
                                * 2))));
                PDBProp.dwPropertyID = 523u;
                PDBProp.dwOptions = Devart.Sdac.Units.OLEDBCUni.DBPROPOPTIONS_REQUIRED;
                PDBProp.vValue = Borland.Vcl.OleVariantHelper.op_Implicit(Borland.Vcl.Units.Variants.VarAsType(Borland.Vcl.VariantHelper.op_Implicit(FMaxDatabaseSize), 3));
                PDBProp = ((Devart.Sdac.Units.OLEDBAccessUni.PDBProp)(Devart.Dac.Units.CRFunctions.PtrOffset(DBPropPtr, (52 
                                * 3))));
                PDBProp.dwPropertyID = 506u;
                PDBProp.dwOptions = Devart.Sdac.Units.OLEDBCUni.DBPROPOPTIONS_REQUIRED;
                PDBProp.vValue = Borland.Vcl.OleVariantHelper.op_Implicit(Borland.Vcl.Units.Variants.VarAsType(Borland.Vcl.VariantHelper.op_Implicit(FMaxBufferSize), 3));
                PDBProp = ((Devart.Sdac.Units.OLEDBAccessUni.PDBProp)(Devart.Dac.Units.CRFunctions.PtrOffset(DBPropPtr, (52 
                                * 4))));
                PDBProp.dwPropertyID = 510u;
                PDBProp.dwOptions = Devart.Sdac.Units.OLEDBCUni.DBPROPOPTIONS_REQUIRED;
                PDBProp.vValue = Borland.Vcl.OleVariantHelper.op_Implicit(FTempFileDirectory);
                PDBProp = ((Devart.Sdac.Units.OLEDBAccessUni.PDBProp)(Devart.Dac.Units.CRFunctions.PtrOffset(DBPropPtr, (52 
                                * 5))));
                PDBProp.dwPropertyID = 526u;
                PDBProp.dwOptions = Devart.Sdac.Units.OLEDBCUni.DBPROPOPTIONS_REQUIRED;
                PDBProp.vValue = Borland.Vcl.OleVariantHelper.op_Implicit(Borland.Vcl.Units.Variants.VarAsType(Borland.Vcl.VariantHelper.op_Implicit(FTempFileMaxSize), 3));
                PDBProp = ((Devart.Sdac.Units.OLEDBAccessUni.PDBProp)(Devart.Dac.Units.CRFunctions.PtrOffset(DBPropPtr, (52 
                                * 6))));
                PDBProp.dwPropertyID = 509u;
                PDBProp.dwOptions = Devart.Sdac.Units.OLEDBCUni.DBPROPOPTIONS_REQUIRED;
                PDBProp.vValue = Borland.Vcl.OleVariantHelper.op_Implicit(Borland.Vcl.Units.Variants.VarAsType(Borland.Vcl.VariantHelper.op_Implicit(FDefaultLockEscalation), 3));
                PDBProp = ((Devart.Sdac.Units.OLEDBAccessUni.PDBProp)(Devart.Dac.Units.CRFunctions.PtrOffset(DBPropPtr, (52 
                                * 7))));
                PDBProp.dwPropertyID = 511u;
                PDBProp.dwOptions = Devart.Sdac.Units.OLEDBCUni.DBPROPOPTIONS_REQUIRED;
                PDBProp.vValue = Borland.Vcl.OleVariantHelper.op_Implicit(Borland.Vcl.Units.Variants.VarAsType(Borland.Vcl.VariantHelper.op_Implicit(FDefaultLockTimeout), 3));
                PDBProp = ((Devart.Sdac.Units.OLEDBAccessUni.PDBProp)(Devart.Dac.Units.CRFunctions.PtrOffset(DBPropPtr, (52 
                                * 8))));
                PDBProp.dwPropertyID = 514u;
                PDBProp.dwOptions = Devart.Sdac.Units.OLEDBCUni.DBPROPOPTIONS_REQUIRED;
                PDBProp.vValue = Borland.Vcl.OleVariantHelper.op_Implicit(Borland.Vcl.Units.Variants.VarAsType(Borland.Vcl.VariantHelper.op_Implicit(FAutoShrinkThreshold), 3));
                PDBProp = ((Devart.Sdac.Units.OLEDBAccessUni.PDBProp)(Devart.Dac.Units.CRFunctions.PtrOffset(DBPropPtr, (52 
                                * 9))));
                PDBProp.dwPropertyID = 518u;
                PDBProp.dwOptions = Devart.Sdac.Units.OLEDBCUni.DBPROPOPTIONS_REQUIRED;
                PDBProp.vValue = Borland.Vcl.OleVariantHelper.op_Implicit(Borland.Vcl.Units.Variants.VarAsType(Borland.Vcl.VariantHelper.op_Implicit(FFlushInterval), 3));
                // Two DBPROPSET entries sit side by side. Entry 0 points at ConnectProps with a
                // count of 1, and entry 1 points at DBPropPtr with a count of 10. The 2u passed to
                // CreateDataSource is that entry count.
                DBPropSetPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(Devart.Sdac.Units.OLEDBCUni.DBPROPSET) * 2);
                Devart.Dac.Units.MemUtils.FillChar(DBPropSetPtr, sizeof(Devart.Sdac.Units.OLEDBCUni.DBPROPSET) * 2, 0);
                PDBPropSet = ((Devart.Sdac.Units.OLEDBAccessUni.PDBPropSet)(DBPropSetPtr));
                PDBPropSet.guidPropertySet = Devart.Sdac.Units.OLEDBCUni.DBPROPSET_DBINIT;
                PDBPropSet.rgProperties = ConnectProps;
                PDBPropSet.cProperties = 1;
                PDBPropSet = ((Devart.Sdac.Units.OLEDBAccessUni.PDBPropSet)(Devart.Dac.Units.CRFunctions.PtrOffset(DBPropSetPtr, sizeof(Devart.Sdac.Units.OLEDBCUni.DBPROPSET))));
                PDBPropSet.guidPropertySet = Devart.Sdac.Units.OLEDBCUni.DBPROPSET_SSCE_DBINIT;
                PDBPropSet.rgProperties = DBPropPtr;
                PDBPropSet.cProperties = 10;
                // A failing CreateDataSource raises through Check; the finally block still frees
                // the unmanaged blocks.
                this.Check(DataSourceAdmin.CreateDataSource(2u, DBPropSetPtr, null, Devart.Sdac.Units.OLEDBCUni.IID_IUnknown, out dataSource), Component, null, System.IntPtr.Zero);
            } finally {
                // Only the file creation matters here: the new data source object is dropped, and
                // Connect calls Initialize again on its own FIDBInitialize.
                dataSource = null;
                if ((DBPropSetPtr != System.IntPtr.Zero)) {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(DBPropSetPtr);
                }
                if ((DBPropPtr != System.IntPtr.Zero)) {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(DBPropPtr);
                }
                if ((ConnectProps != System.IntPtr.Zero)) {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(ConnectProps);
                }
            }
        }
        
        /// <summary>
        /// Joins the session to an external transaction. It reads the isolation level from the
        /// transaction's property 35, maps it to the matching OLE DB isolation constant, and calls
        /// JoinTransaction with no options. The join interface is kept in FITransactionJoin so that
        /// UnEnlist can leave the transaction later.
        /// </summary>
        protected internal override void Enlist(Devart.Dac.TMTSTransaction Transaction) {
            int OLETxLevel;
            int Options;
            object isolationLevelVariant = null;
            Transaction.GetProp(35, out isolationLevelVariant);
            Devart.Dac.TCRIsolationLevel Level = ((Devart.Dac.TCRIsolationLevel)(((byte)(Borland.Vcl.VariantHelper.op_Implicit(isolationLevelVariant)))));
            switch (Level) {
                case Devart.Dac.TCRIsolationLevel.ilReadCommitted:
                    OLETxLevel = Devart.Sdac.Units.OLEDBAccessUni.ISOLATIONLEVEL_READCOMMITTED;
                    break;
                case Devart.Dac.TCRIsolationLevel.ilReadUnCommitted:
                    OLETxLevel = Devart.Sdac.Units.OLEDBAccessUni.ISOLATIONLEVEL_READUNCOMMITTED;
                    break;
                case Devart.Dac.TCRIsolationLevel.ilRepeatableRead:
                    OLETxLevel = Devart.Sdac.Units.OLEDBAccessUni.ISOLATIONLEVEL_REPEATABLEREAD;
                    break;
                case Devart.Dac.TCRIsolationLevel.ilIsolated:
                    OLETxLevel = Devart.Sdac.Units.OLEDBAccessUni.ISOLATIONLEVEL_SERIALIZABLE;
                    break;
                // An unmapped level triggers an assertion and falls back to isolation level 0.
                default:
                    Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 4853);
                    OLETxLevel = 0;
                    break;
            }
            // Options 0 and a null ITransactionOptions leave the join options to the provider.
            Options = 0;
            Devart.Sdac.Units.OLEDBCUni.ITransactionOptions TxOptions = null;
            object instance;
            Devart.Sdac.Units.OLEDBAccessUni.QueryIntf(FISessionProperties, typeof(Devart.Sdac.Units.OLEDBCUni.ITransactionJoin).TypeHandle, out instance);
            FITransactionJoin = instance as Devart.Sdac.Units.OLEDBCUni.ITransactionJoin;
            this.Check(FITransactionJoin.JoinTransaction(Transaction.MTSTransaction, OLETxLevel, ((uint)(Options)), TxOptions), Component, null, System.IntPtr.Zero);
        }
        
        /// <summary>
        /// Leaves the transaction by joining null with zero level and zero options. It is skipped
        /// when Enlist never obtained the join interface.
        /// </summary>
        protected internal override void UnEnlist(Devart.Dac.TMTSTransaction Transaction) {
            if ((FITransactionJoin != null)) {
                this.Check(FITransactionJoin.JoinTransaction(null, 0, 0u, null), Component, null, System.IntPtr.Zero);
            }
        }
        
        /// <summary>
        /// Re-exposes the base EnableBCD and EnableFMTBCD flags at protected internal level without
        /// changing their behaviour.
        /// </summary>
        protected internal new bool EnableBCD {
            get {
                bool tempResult = base.EnableBCD;
                return tempResult;
            }
            set {
                base.EnableBCD = value;
            }
        }
        
        protected internal new bool EnableFMTBCD {
            get {
                bool tempResult_2 = base.EnableFMTBCD;
                return tempResult_2;
            }
            set {
                base.EnableFMTBCD = value;
            }
        }
        
        /// <summary>
        /// Sets the starting values: the prSQL provider, server authentication, port 1433, a 15
        /// connection timeout, packet size 4096, and quoted identifiers on. The Compact defaults
        /// (128, 640, 128, 100, 2000, 60, 10, and lock values 2000 and 100) equal the thresholds in
        /// ApplyCompactInitProperties and ApplyCompactSessionProperties, so those methods do not
        /// send values that are left unchanged.
        /// </summary>
        public TOLEDBConnection() {
            FCommand = null;
            FAuthentication = Devart.Sdac.TMSAuthentication.auServer;
            FProvider = Devart.Sdac.TOLEDBProvider.prSQL;
            FCompactVersion = Devart.Sdac.TCompactVersion.cvAuto;
            FNativeClientVersion = Devart.Sdac.TNativeClientVersion.ncAuto;
            FPort = 1433;
            FDatabase = "";
            FQuotedIdentifier = true;
            FPacketSize = 4096;
            FAutoTranslate = true;
            FConnectionTimeout = 15;
            FOldPassword = "";
            FFailoverPartner = "";
            FMaxDatabaseSize = 128;
            FMaxBufferSize = 640;
            FTempFileDirectory = "";
            FTempFileMaxSize = 128;
            FDefaultLockEscalation = 100;
            FDefaultLockTimeout = 2000;
            FAutoShrinkThreshold = 60;
            FFlushInterval = 10;
            FTransactionCommitMode = Devart.Sdac.TCompactCommitMode.cmAsynchCommit;
            FLockTimeout = 2000;
            FLockEscalation = 100;
            FInitMode = Devart.Sdac.TMSInitMode.imReadWrite;
            FLocaleIdentifier = Borland.Vcl.Units.Windows.GetSystemDefaultLCID();
        }
        
        /// <summary>
        /// Disconnects first so the COM objects are released while the command still exists, then
        /// frees the shared ExecSQL command. Disposed_ guards against running this twice.
        /// </summary>
        public override void Dispose() {
            if (!(Disposed_)) {
                Disconnect();
                Borland.Delphi.TObjectHelper.Free(FCommand);
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Returns the command factory for this provider; shared command code uses it to create
        /// TOLEDBCommand objects.
        /// </summary>
        public override Devart.Dac.TCRCommand.CommandClass GetCommandClass() {
            Devart.Dac.TCRCommand.CommandClass tempResult = Devart.Sdac.TOLEDBCommand.CommandFactory.Instance;
            return tempResult;
        }
        
        /// <summary>
        /// Returns the class info that creates TOLEDBTransaction objects; ReleaseInterfaces relies
        /// on the internal transaction being of that type.
        /// </summary>
        public override Devart.Dac.TCRTransaction.TransactionClass GetTransactionClass() {
            Devart.Dac.TCRTransaction.TransactionClass tempResult_2 = Devart.Sdac.TOLEDBTransaction.OledbTransactionClassInfo.Instance;
            return tempResult_2;
        }
        
        /// <summary>
        /// Success 0 and the DB_S_ERRORSOCCURRED code pass silently. Under the Compact provider,
        /// status 265948 is ignored as well. Any other status goes to OLEDBError, which raises
        /// unless an OnError handler clears Fail, so callers treat a return from Check as success.
        /// </summary>
        public void Check(
                    [System.Runtime.InteropServices.In()] [Borland.Vcl.HRESULT()] int Status, object Component, [System.Runtime.InteropServices.DefaultParameterValue(null)] Devart.Dac.TAnalyzeMethod AnalyzeMethod, [System.Runtime.InteropServices.In()] System.IntPtr Arg) {
            switch (Status) {
                case 0:
                    break;
                case Devart.Sdac.Units.OLEDBCUni.DB_S_ERRORSOCCURRED:
                    break;
                default:
                    if (((FProvider != Devart.Sdac.TOLEDBProvider.prCompact) 
                                || (Status != 265948))) {
                        this.OLEDBError(Status, Component, AnalyzeMethod, Arg);
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Turns an HRESULT plus the thread's OLE DB error records into an exception. For status 0
        /// with an info handler set, it passes the server messages to OnInfoMessage instead. Status
        /// 0 does nothing when no handler is set or when no server messages are found. Records that
        /// carry ISQLServerErrorInfo become an EMSError whose text joins all their messages;
        /// otherwise an EOLEDBError carries the description or a formatted code. Each record is
        /// also added as a child item to the exception's FErrors list.
        /// </summary>
        public void OLEDBError(
                    [System.Runtime.InteropServices.In()] [Borland.Vcl.HRESULT()] int ErrorCode, object Component, [System.Runtime.InteropServices.DefaultParameterValue(null)] Devart.Dac.TAnalyzeMethod AnalyzeMethod, [System.Runtime.InteropServices.In()] System.IntPtr Arg) {
            Devart.Sdac.Units.OLEDBCUni.IErrorRecords ErrorRecs = null;
            Devart.Sdac.Units.OLEDBCUni.ISQLServerErrorInfo SSErrInfoObj = null;
            string ErrorStr = null;
            Devart.Sdac.Units.OLEDBAccessUni.SSERRORINFO ErrorInfo = default(Devart.Sdac.Units.OLEDBAccessUni.SSERRORINFO);
            if (((ErrorCode != 0) 
                        || (FOnInfoMessage != null))) {
                string ErrorSQLInfo = "";
                uint RecsCount = 0;
                uint I;
                System.Exception E = null;
                object instance;
                System.IntPtr PSSErrorInfo;
                System.IntPtr PSSErrorBuff;
                Devart.Sdac.Units.OLEDBAccessUni.SSERRORINFO SSInfo;
                Devart.Sdac.Units.OLEDBCUni.IErrorInfo PErrorInfo;
                // GetErrorInfo(0) fetches the error object left on this thread by the last failing
                // call; if there is none, only the code is available below.
                if ((Devart.Sdac.Units.OLEDBIntfUni.GetErrorInfo(0, out PErrorInfo) == 0)) {
                    PErrorInfo.GetDescription(out ErrorStr);
                    ErrorRecs = ((Devart.Sdac.Units.OLEDBCUni.IErrorRecords)(PErrorInfo));
                    if ((ErrorRecs != null)) {
                        ErrorRecs.GetRecordCount(out RecsCount);
                    }
                    if ((RecsCount > 0)) {
                        for (I = (RecsCount - 1); (I != uint.MaxValue); I--) {
                            if ((ErrorRecs.GetCustomErrorObject(I, Devart.Sdac.Units.OLEDBCUni.IID_ISQLServerErrorInfo, out instance) == 0)) {
                                SSErrInfoObj = instance as Devart.Sdac.Units.OLEDBCUni.ISQLServerErrorInfo;
                            }
                            instance = null;
                            if (((SSErrInfoObj != null) 
                                        && ((SSErrInfoObj.GetErrorInfo(out PSSErrorInfo, out PSSErrorBuff) == 0) 
                                        && (PSSErrorInfo != System.IntPtr.Zero)))) {
                                SSInfo = ((Devart.Sdac.Units.OLEDBAccessUni.SSERRORINFO)(System.Runtime.InteropServices.Marshal.PtrToStructure(PSSErrorInfo, typeof(Devart.Sdac.Units.OLEDBAccessUni.SSERRORINFO))));
                                // The first record found with server info, which is the highest
                                // index, supplies ErrorInfo. Later messages are prepended, so
                                // records 0, 1 and 2 give 'message0 CR LF message1 CR LF
                                // message2'.
                                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ErrorSQLInfo, "") 
                                            == 0)) {
                                    ErrorInfo = SSInfo;
                                    ErrorSQLInfo = GetErrorMessage(SSInfo);
                                }
                                else {
                                    ErrorSQLInfo = (GetErrorMessage(SSInfo) + ("\r\n" + ErrorSQLInfo));
                                }
                                // Both buffers returned by GetErrorInfo are freed as COM memory
                                // once the structure has been copied out.
                                Devart.Sdac.Units.OLEDBAccessUni.FreeCoMem(PSSErrorBuff);
                                Devart.Sdac.Units.OLEDBAccessUni.FreeCoMem(PSSErrorInfo);
                            }
                        }
                        if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ErrorSQLInfo, "") 
                                    != 0)) {
                            E = new Devart.Sdac.EMSError(ErrorInfo, ErrorCode, ErrorSQLInfo);
                        }
                    }
                }
                // Fallback when no server messages were found: status 0 returns quietly, and any
                // other code becomes a plain EOLEDBError.
                if ((E == null)) {
                    if ((ErrorCode == 0)) {
                        return;
                    }
                    // An empty provider description is replaced by a message that shows the code
                    // in upper-case hex followed by 'h'.
                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ErrorStr, "") == 0)) {
                        ErrorStr = Devart.Dac.Units.CRFunctions._Format("OLE DB error occured. Code %Xh", new object[] {
                                    ((System.ValueType)(ErrorCode))});
                    }
                    // For this one code, a line is added saying that CoInitialize has not been
                    // called.
                    if ((ErrorCode == -2147221008)) {
                        ErrorStr = (ErrorStr + ".\r\nCoInitialize has not been called.");
                    }
                    E = new Devart.Sdac.EOLEDBError(ErrorCode, ErrorStr);
                }
                // The caller's analyzer can turn the code and Arg into extra text, which
                // AddInfoToErr attaches to the exception.
                if ((AnalyzeMethod != null)) {
                    string AdditionalErrorInfo = AnalyzeMethod(ErrorCode, Arg);
                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(AdditionalErrorInfo, "") 
                                != 0)) {
                        Devart.Sdac.Units.OLEDBAccessUni.AddInfoToErr(ref E, AdditionalErrorInfo, new object[0]);
                    }
                }
                (E as Devart.Sdac.EOLEDBError).Component = Component as System.ComponentModel.Component;
                (E as Devart.Sdac.EOLEDBError).FOLEDBErrorCode = ErrorCode;
                // A second pass in forward order builds one child per record: an EMSError with
                // code 0 and the record's own message when server info is present, otherwise a
                // copy of the top-level code and text. When GetBasicErrorInfo succeeds, it
                // overwrites the child's code and interface id.
                if ((RecsCount > 0)) {
                    for (I = 0; (I <= (RecsCount - 1)); I++) {
                        if ((ErrorRecs.GetCustomErrorObject(I, Devart.Sdac.Units.OLEDBCUni.IID_ISQLServerErrorInfo, out instance) == 0)) {
                            SSErrInfoObj = instance as Devart.Sdac.Units.OLEDBCUni.ISQLServerErrorInfo;
                            Devart.Sdac.EOLEDBError ErrorItem;
                            if (((SSErrInfoObj != null) 
                                        && ((SSErrInfoObj.GetErrorInfo(out PSSErrorInfo, out PSSErrorBuff) == 0) 
                                        && (PSSErrorInfo != System.IntPtr.Zero)))) {
                                SSInfo = ReadErrorInfo(PSSErrorInfo);
                                ErrorItem = new Devart.Sdac.EMSError(SSInfo, 0, SSInfo.pwszMessage);
                                Devart.Sdac.Units.OLEDBAccessUni.FreeCoMem(PSSErrorBuff);
                                Devart.Sdac.Units.OLEDBAccessUni.FreeCoMem(PSSErrorInfo);
                            }
                            else {
                                ErrorItem = new Devart.Sdac.EOLEDBError(ErrorCode, ErrorStr);
                            }
                            (E as Devart.Sdac.EOLEDBError).FErrors.FList.Add(ErrorItem);
                            Devart.Sdac.Units.OLEDBCUni.ERRORINFO BasicErrorInfo;
                            if ((ErrorRecs.GetBasicErrorInfo(I, out BasicErrorInfo) == 0)) {
                                ErrorItem.FOLEDBErrorCode = BasicErrorInfo.hrError;
                                ErrorItem.Fiid = BasicErrorInfo.iid;
                            }
                        }
                    }
                }
                // Info path: status 0 reaches here only with a handler set and an EMSError built,
                // because the method returns earlier otherwise. The handler gets the error, and
                // the error is freed afterwards even if the handler throws.
                if (((ErrorCode == 0) 
                            && (FOnInfoMessage != null))) {
                    if ((E == null)) {
                        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 3792);
                    }
                    try {
                        FOnInfoMessage(((Devart.Sdac.EMSError)(E)));
                    }
                    finally {
                        Borland.Delphi.TObjectHelper.Free(E);
                    }
                }
                else {
                    // Error path: Fail starts true, and DoError may clear it when an OnError
                    // handler is assigned. If Fail is still true, E is raised; otherwise Abort
                    // raises the silent abort exception and E is freed in finally.
                    bool Fail = true;
                    try {
                        if ((OnError != null)) {
                            this.DoError(((Devart.Dac.EDAError)(E)), ref Fail);
                        }
                        if (Fail) {
                            throw E;
                        }
                        Borland.Vcl.Units.SysUtils.Abort();
                    }
                    finally {
                        if (!(Fail)) {
                            Borland.Delphi.TObjectHelper.Free(E);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Opens the connection in a fixed order: create the provider, get IDBProperties, write the
        /// settings, Initialize, set data source properties, create the session, set session
        /// properties, read connection properties, then call base.Connect and set the flags. It
        /// does nothing when already connected. An EFailOver is caught and swallowed without
        /// releasing anything; any other failure releases the interfaces obtained so far and
        /// rethrows.
        /// </summary>
        public override void Connect(
                    [System.Runtime.InteropServices.In()] string ConnectString) {
            if (!(FConnected)) {
                try {
                    int Status = 0;
                    object instance;
                    switch (FProvider) {
                        case Devart.Sdac.TOLEDBProvider.prAuto:
                            // prAuto tries CLSID_SQLNCLI11, CLSID_SQLNCLI10, CLSID_SQLNCLI and
                            // then CLSID_SQLOLEDB, stopping at the first class that is registered.
                            Status = TryCreateProvider(this, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLNCLI11, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLNCLI10, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLNCLI, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLOLEDB);
                            break;
                        case Devart.Sdac.TOLEDBProvider.prSQL:
                            Status = TryCreateProvider(this, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLOLEDB);
                            break;
                        case Devart.Sdac.TOLEDBProvider.prNativeClient:
                            switch (FNativeClientVersion) {
                                case Devart.Sdac.TNativeClientVersion.ncAuto:
                                    Status = TryCreateProvider(this, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLNCLI11, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLNCLI10, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLNCLI);
                                    break;
                                case Devart.Sdac.TNativeClientVersion.nc2005:
                                    Status = TryCreateProvider(this, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLNCLI);
                                    break;
                                case Devart.Sdac.TNativeClientVersion.nc2008:
                                    Status = TryCreateProvider(this, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLNCLI10);
                                    break;
                                case Devart.Sdac.TNativeClientVersion.nc2012:
                                    Status = TryCreateProvider(this, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLNCLI11);
                                    break;
                                default:
                                    Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 4250);
                                    break;
                            }
                            break;
                        case Devart.Sdac.TOLEDBProvider.prCompact:
                            // DetectCompactVersion may replace cvAuto with the version read from
                            // the file header. It raises when the file does not match an
                            // explicitly chosen version.
                            Devart.Sdac.TCompactVersion CVer = FCompactVersion;
                            DetectCompactVersion(this, ref CVer);
                            switch (CVer) {
                                case Devart.Sdac.TCompactVersion.cvAuto:
                                    Status = TryCreateProvider(this, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLSERVERCE_4_0, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLSERVERCE_3_5, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLSERVERCE_3_0);
                                    break;
                                case Devart.Sdac.TCompactVersion.cv30:
                                    Status = TryCreateProvider(this, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLSERVERCE_3_0);
                                    break;
                                case Devart.Sdac.TCompactVersion.cv35:
                                    Status = TryCreateProvider(this, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLSERVERCE_3_5);
                                    break;
                                case Devart.Sdac.TCompactVersion.cv40:
                                    Status = TryCreateProvider(this, Devart.Sdac.Units.OLEDBCUni.CLSID_SQLSERVERCE_4_0);
                                    break;
                                default:
                                    Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 4265);
                                    break;
                            }
                            break;
                        default:
                            Borland.Vcl.Units.Db.DatabaseError("Wrong provider name", null);
                            break;
                    }
                    // Only 'class not registered' gets the 'not installed' message; other creation
                    // failures go through Check.
                    if ((Status == Devart.Sdac.Units.OLEDBCUni.REGDB_E_CLASSNOTREG)) {
                        Borland.Vcl.Units.Db.DatabaseError("Required provider is not installed", null);
                    }
                    else {
                        this.Check(Status, Component, null, System.IntPtr.Zero);
                    }
                    object propertiesInstance;
                    // IDBProperties must be obtained before SetConnectionProperties, which writes
                    // every init property through it.
                    Devart.Sdac.Units.OLEDBAccessUni.QueryIntf(FIDBInitialize, typeof(Devart.Sdac.Units.OLEDBCUni.IDBProperties).TypeHandle, out propertiesInstance);
                    FIDBProperties = propertiesInstance as Devart.Sdac.Units.OLEDBCUni.IDBProperties;
                    SetConnectionProperties();
                    // Initialize uses the properties written just above; a rejected login or a
                    // missing file shows up in this status.
                    Status = FIDBInitialize.Initialize();
                    // For Compact, this status is routed through OLEDBError to get the provider's
                    // message. A message containing 'The database file cannot be found' makes
                    // Connect create the file and call Initialize again; any other message is
                    // rethrown. The status of the retry is checked below like a first attempt.
                    if (((Status 
                                == -2147467259) 
                                && (FProvider == Devart.Sdac.TOLEDBProvider.prCompact))) {
                        try {
                            this.OLEDBError(Status, Component, null, System.IntPtr.Zero);
                        }
                        catch (Devart.Sdac.EOLEDBError OLEDBException) {
                            Borland.Delphi.Units.System.LastError = OLEDBException;
                            if ((Borland.Delphi.Units.System.Pos("The database file cannot be found", OLEDBException.Message) > 0)) {
                                CreateCompactDatabase();
                                Status = FIDBInitialize.Initialize();
                            }
                            else {
                                throw;
                            }
                            Borland.Delphi.Units.System.LastError = null;
                        }
                    }
                    this.Check(Status, Component, null, System.IntPtr.Zero);
                    // Data source properties can only be set after Initialize, so they come after
                    // the status check rather than in SetConnectionProperties.
                    ApplyDataSourceProperties(this);
                    object createSessionInstance;
                    Devart.Sdac.Units.OLEDBAccessUni.QueryIntf(FIDBInitialize, typeof(Devart.Sdac.Units.OLEDBCUni.IDBCreateSession).TypeHandle, out createSessionInstance);
                    FIDBCreateSession = createSessionInstance as Devart.Sdac.Units.OLEDBCUni.IDBCreateSession;
                    this.Check(FIDBCreateSession.CreateSession(null, Devart.Sdac.Units.OLEDBCUni.IID_ISessionProperties, out instance), Component, null, System.IntPtr.Zero);
                    FISessionProperties = instance as Devart.Sdac.Units.OLEDBCUni.ISessionProperties;
                    // Session properties need FISessionProperties, so they are applied straight
                    // after CreateSession.
                    ApplySessionProperties(this);
                    GetConnectionProperties();
                    base.Connect(ConnectString);
                    // SetQuotedIdentifier and ExecSQL run SQL through this connection, and
                    // SetQuotedIdentifier sends nothing unless FConnected is true, so the flags
                    // are set before the statements below.
                    FConnected = true;
                    FNativeConnection = true;
                    if (!(FQuotedIdentifier)) {
                        SetQuotedIdentifier(FQuotedIdentifier);
                    }
                    if (((FProvider != Devart.Sdac.TOLEDBProvider.prCompact) 
                                && FSetLockTimeout)) {
                        ExecSQL(("SET LOCK_TIMEOUT " + Borland.Vcl.Units.SysUtils.IntToStr(FDefaultLockTimeout)));
                    }
                }
                catch (Devart.Dac.EFailOver failOverException) {
                    Borland.Delphi.Units.System.LastError = failOverException;
                    Borland.Delphi.Units.System.LastError = null;
                }
                catch (System.Exception connectException) {
                    Borland.Delphi.Units.System.LastError = connectException;
                    ReleaseInterfaces();
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Releases the COM objects only for a native connection, leaving objects borrowed through
        /// AssignConnect to their owner. It then clears FConnected and frees the cached column
        /// metadata. It does nothing when not connected.
        /// </summary>
        public override void Disconnect() {
            if (FConnected) {
                if (FNativeConnection) {
                    ReleaseInterfaces();
                }
                FConnected = false;
                // FreeAndNil takes a reference to an object variable, so each field goes through a
                // local and is read back as null.
                object columnsMetaInfo = FColumnsMetaInfo;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref columnsMetaInfo);
                FColumnsMetaInfo = columnsMetaInfo as Devart.Sdac.TOLEDBRecordSet;
                object columnsRowsetFieldDescs = FColumnsRowsetFieldDescs;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref columnsRowsetFieldDescs);
                FColumnsRowsetFieldDescs = columnsRowsetFieldDescs as Devart.Dac.TFieldDescs;
            }
        }
        
        /// <summary>
        /// Copies connection settings from another TOLEDBConnection after the base copy; settings
        /// not listed here keep this object's own values. Source must be a TOLEDBConnection.
        /// </summary>
        public override void Assign(Devart.Dac.TCRConnection Source) {
            base.Assign(Source);
            Devart.Sdac.TOLEDBConnection src = ((object)Source) as Devart.Sdac.TOLEDBConnection;
            FConnectionTimeout = src.FConnectionTimeout;
            FDatabase = src.FDatabase;
            FAuthentication = src.FAuthentication;
            FPort = src.FPort;
            FProvider = src.FProvider;
            FQuotedIdentifier = src.FQuotedIdentifier;
            FLanguage = src.FLanguage;
            FEncrypt = src.FEncrypt;
            FPersistSecurityInfo = src.FPersistSecurityInfo;
            FAutoTranslate = src.FAutoTranslate;
            FNetworkLibrary = src.FNetworkLibrary;
            FApplicationName = src.FApplicationName;
            FWorkstationID = src.FWorkstationID;
            FPacketSize = src.FPacketSize;
            FMaxDatabaseSize = src.FMaxDatabaseSize;
            FTrustServerCertificate = src.FTrustServerCertificate;
        }
        
        /// <summary>
        /// Shares another connection's live COM objects instead of opening a new one. It
        /// disconnects, copies the settings, takes the session and data source references and the
        /// internal transaction state, and marks the connection open but not native, so Disconnect
        /// will not release objects the source owns. Passing this object does nothing, and a null
        /// Source only disconnects.
        /// </summary>
        public override void AssignConnect(Devart.Dac.TCRConnection Source) {
            if (!(object.Equals(Source, this))) {
                Disconnect();
                if ((Source != null)) {
                    Devart.Sdac.TOLEDBConnection Src = ((object)Source) as Devart.Sdac.TOLEDBConnection;
                    Assign(Src);
                    FISessionProperties = Src.FISessionProperties;
                    FIDBInitialize = Src.FIDBInitialize;
                    FIDBProperties = Src.FIDBProperties;
                    FIDBCreateSession = Src.FIDBCreateSession;
                    FInternalTransaction.AssignConnect(Src.FInternalTransaction);
                    FConnected = true;
                    FNativeConnection = false;
                }
            }
        }
        
        /// <summary>
        /// Returns the session factory currently held, which is null when not connected.
        /// </summary>
        public Devart.Sdac.Units.OLEDBCUni.IDBCreateSession GetIDBCreateSession() {
            Devart.Sdac.Units.OLEDBCUni.IDBCreateSession tempResult = FIDBCreateSession;
            return tempResult;
        }
        
        /// <summary>
        /// Connects on top of a session factory supplied by the caller: it creates a session from
        /// it, marks the connection open and applies a false quoted-identifier setting. It asserts
        /// that the connection is not already open. On failure, ReleaseInterfaces clears everything
        /// taken and the exception is rethrown.
        /// </summary>
        public void SetIDBCreateSession(Devart.Sdac.Units.OLEDBCUni.IDBCreateSession CreateSession) {
            if (FConnected) {
                Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 4398);
            }
            try {
                FIDBCreateSession = CreateSession;
                object instance;
                this.Check(FIDBCreateSession.CreateSession(null, Devart.Sdac.Units.OLEDBCUni.IID_ISessionProperties, out instance), Component, null, System.IntPtr.Zero);
                FISessionProperties = instance as Devart.Sdac.Units.OLEDBCUni.ISessionProperties;
                FConnected = true;
                if (!(FQuotedIdentifier)) {
                    SetQuotedIdentifier(FQuotedIdentifier);
                }
            }
            catch (System.Exception sessionException) {
                Borland.Delphi.Units.System.LastError = sessionException;
                ReleaseInterfaces();
                throw;
            }
        }
        
        /// <summary>
        /// Runs one statement through a lazily created TOLEDBCommand bound to this connection. The
        /// same command is reused for later calls, and its cursor is set back to inactive in
        /// finally, even when Execute throws, so the next call can reuse it.
        /// </summary>
        public void ExecSQL([System.Runtime.InteropServices.In()] string Text) {
            if ((FCommand == null)) {
                FCommand = new Devart.Sdac.TOLEDBCommand();
                (((object)FCommand) as Devart.Sdac.TOLEDBCommand).FConnection = this;
            }
            Devart.Dac.TCRCommand Command = FCommand;
            Command.SetSQL(Text);
            try {
                Command.Execute(1);
            }
            finally {
                FCommand.SetCursorState(Devart.Dac.TCursorState.csInactive);
            }
        }
        
        /// <summary>
        /// Version getters return the cached DBMS and provider strings; the full server version is
        /// the DBMS name, a space and the version.
        /// </summary>
        public override string GetServerVersion() {
            string tempResult = DBMSVer;
            return tempResult;
        }
        
        public override string GetServerVersionFull() {
            string tempResult_2 = (DBMSName + (" " + DBMSVer));
            return tempResult_2;
        }
        
        public override string GetClientVersion() {
            string tempResult_3 = ProviderVer;
            return tempResult_3;
        }
        
        /// <summary>
        /// Returns the server edition, cached in FServerEdition. Compact always reports 'compact
        /// edition'. Otherwise the first call runs SERVERPROPERTY('EDITION') through a temporary
        /// recordset and reads the first field of the first row as an ANSI string. When there is no
        /// row or the value is null, the cache stays empty and the next call queries again.
        /// </summary>
        public string GetServerEdition() {
            if ((FProvider 
                        == Devart.Sdac.TOLEDBProvider.prCompact)) {
                FServerEdition = "compact edition";
            }
            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FServerEdition, "") == 0)) {
                Devart.Sdac.TOLEDBRecordSet Qry = new Devart.Sdac.TOLEDBRecordSet();
                try {
                    Qry.SetConnection(this);
                    Qry.SetProp(22, Borland.Vcl.VariantHelper.op_Implicit(true));
                    Qry.SetSQL("SELECT CAST(SERVERPROPERTY(\'EDITION\') AS VARCHAR(128))");
                    Qry.Open();
                    System.IntPtr Buffer = System.IntPtr.Zero;
                    // The record buffer is freed in the inner finally, and the recordset is closed
                    // and freed in the outer one, so a failing query leaks neither.
                    Qry.AllocRecBuf(out Buffer);
                    try {
                        ((Devart.Dac.TCRRecordSet)(Qry)).GetNextRecord(Buffer);
                        if ((!(Qry.Eof) 
                                    && !(Qry.GetNull(1, Buffer)))) {
                            FServerEdition = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Devart.Dac.Units.CRFunctions.PtrOffset(Buffer, 0));
                        }
                    }
                    finally {
                        if ((Buffer != System.IntPtr.Zero)) {
                            Qry.FreeRecBuf(Buffer);
                        }
                    }
                }
                finally {
                    ((Devart.Dac.TCRRecordSet)(Qry)).Close();
                    Qry.Free();
                }
            }
            string tempResult_4 = FServerEdition;
            return tempResult_4;
        }
        
        public bool IsSQLAzureEdition() {
            // Lower-cases the edition and tests for an exact match with 'sql azure'; it may run
            // the edition query on the first call.
            bool tempResult_5 = (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.SysUtils.LowerCase(GetServerEdition()), "sql azure") == 0);
            return tempResult_5;
        }
        
        public override bool CanChangeDatabase() {
            // Compact connections report false, so callers do not switch catalogs on a file-based
            // database.
            bool tempResult_6 = (FProvider != Devart.Sdac.TOLEDBProvider.prCompact);
            return tempResult_6;
        }
        
        /// <summary>
        /// Maps numeric property ids to fields. Ids above 1014 are handled as offsets from 1014:
        /// for example, Prop 1028 is case 14 (FProvider) and Prop 1039 is case 25
        /// (FMaxDatabaseSize), the same ids GetProp reads. Unknown ids go to the base class, and
        /// its result is returned. Most values are only stored for the next Connect; the database
        /// is applied at once through SetDatabase, and quoted identifiers are applied live when
        /// connected.
        /// </summary>
        public override bool SetProp(int Prop, [System.Runtime.InteropServices.In()] [Borland.Vcl.Variant] object Value) {
            bool Result = true;
            switch (Prop) {
                case 38:
                    SetDatabase(Borland.Vcl.VariantHelper.op_Implicit(Value));
                    break;
                case 39:
                    FPort = Borland.Vcl.VariantHelper.op_Implicit(Value);
                    break;
                case 1002:
                    FAuthentication = ((Devart.Sdac.TMSAuthentication)(Value));
                    break;
                default:
                    switch ((Prop - 1014)) {
                        case 0:
                            FConnectionTimeout = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 2:
                            // SQL is sent only when the new value differs from the stored one, so
                            // repeating the same value issues no statement.
                            if ((FQuotedIdentifier != Borland.Vcl.VariantHelper.op_Implicit(Value))) {
                                SetQuotedIdentifier(Borland.Vcl.VariantHelper.op_Implicit(Value));
                            }
                            break;
                        case 3:
                            FLanguage = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 4:
                            FEncrypt = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 5:
                            FNetworkLibrary = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 6:
                            FPacketSize = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 9:
                            FApplicationName = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 10:
                            FWorkstationID = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 12:
                            FAutoTranslate = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 14:
                            FProvider = ((Devart.Sdac.TOLEDBProvider)(Value));
                            break;
                        case 16:
                            FPersistSecurityInfo = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 17:
                            FInitialFileName = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 18:
                            FMultipleActiveResultSets = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 24:
                            FOldPassword = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 25:
                            FMaxDatabaseSize = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 26:
                            FFailoverPartner = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 29:
                            FTrustServerCertificate = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 30:
                            FTempFileDirectory = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 31:
                            FTempFileMaxSize = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 32:
                            FDefaultLockEscalation = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 33:
                            FDefaultLockTimeout = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 34:
                            FAutoShrinkThreshold = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 35:
                            FMaxBufferSize = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 36:
                            FFlushInterval = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 37:
                            FTransactionCommitMode = ((Devart.Sdac.TCompactCommitMode)(((byte)(Borland.Vcl.VariantHelper.op_Implicit(Value)))));
                            break;
                        case 38:
                            FLockTimeout = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 39:
                            FLockEscalation = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 40:
                            FInitMode = ((Devart.Sdac.TMSInitMode)(((byte)(Borland.Vcl.VariantHelper.op_Implicit(Value)))));
                            break;
                        case 41:
                            FWideMemos = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 42:
                            FCompactVersion = ((Devart.Sdac.TCompactVersion)(Value));
                            break;
                        case 44:
                            FSetLockTimeout = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        case 45:
                            FNativeClientVersion = ((Devart.Sdac.TNativeClientVersion)(Value));
                            break;
                        case 56:
                            FLocaleIdentifier = Borland.Vcl.VariantHelper.op_Implicit(Value);
                            break;
                        default:
                            Result = base.SetProp(Prop, Value);
                            break;
                    }
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// Reads back the database, authentication, port, timeout, provider and MaxDatabaseSize;
        /// every other id, including settings SetProp accepts here, is answered by the base class.
        /// </summary>
        public override bool GetProp(int Prop, [Borland.Vcl.Variant] out object Value) {
            bool Result = true;
            switch (Prop) {
                case 38:
                    Value = Borland.Vcl.VariantHelper.op_Implicit(FDatabase);
                    break;
                case 1002:
                    Value = FAuthentication;
                    break;
                case 39:
                    Value = Borland.Vcl.VariantHelper.op_Implicit(FPort);
                    break;
                case 1014:
                    Value = Borland.Vcl.VariantHelper.op_Implicit(FConnectionTimeout);
                    break;
                case 1028:
                    Value = FProvider;
                    break;
                case 1039:
                    Value = Borland.Vcl.VariantHelper.op_Implicit(FMaxDatabaseSize);
                    break;
                default:
                    Result = base.GetProp(Prop, out Value);
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// Changes the database name. While connected, an empty name raises. When IDBProperties
        /// exists, the normalized name is pushed as the current catalog before the field is
        /// updated, so a rejected change leaves FDatabase as it was. When not connected, only the
        /// field changes, and it is used at the next Connect.
        /// </summary>
        public void SetDatabase([System.Runtime.InteropServices.In()] string Value) {
            if ((FConnected 
                        && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, "") == 0))) {
                Borland.Vcl.Units.Db.DatabaseError("Changing database name to default value is not allowed", null);
            }
            if ((FIDBProperties != null)) {
                Devart.Sdac.TOLEDBPropertiesSet propertiesSet = new Devart.Sdac.TOLEDBPropertiesSet(this, Devart.Sdac.Units.OLEDBCUni.DBPROPSET_DATASOURCE);
                try {
                    propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.DBPROP_CURRENTCATALOG, Devart.Sdac.Units.OLEDBAccessUni.OLEDBSQLInfo.NormalizeName(Value, false, false), false);
                    propertiesSet.SetProperties(FIDBProperties);
                }
                finally {
                    propertiesSet.Free();
                }
            }
            FDatabase = Value;
        }
        
        /// <summary>
        /// Without a data source object the connection is reported invalid. Otherwise a
        /// comment-only statement is sent through ExecSQL as a round trip, and any exception from
        /// it marks the connection invalid instead of propagating.
        /// </summary>
        public override bool CheckIsValid() {
            FIsValid = (FIDBInitialize != null);
            if (FIsValid) {
                try {
                    ExecSQL("/* Check connection */");
                }
                catch (System.Exception checkException) {
                    Borland.Delphi.Units.System.LastError = checkException;
                    FIsValid = false;
                    Borland.Delphi.Units.System.LastError = null;
                }
            }
            bool tempResult_11 = FIsValid;
            return tempResult_11;
        }
        
        /// <summary>
        /// The session interface obtained in Connect or SetIDBCreateSession; it is null after
        /// ReleaseInterfaces.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public Devart.Sdac.Units.OLEDBCUni.ISessionProperties SessionProperties {
            get {
                Devart.Sdac.Units.OLEDBCUni.ISessionProperties tempResult_12 = FISessionProperties;
                return tempResult_12;
            }
        }
        
        /// <summary>
        /// The data source property interface that SetConnectionProperties and SetDatabase write
        /// through; it is null when not connected.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public Devart.Sdac.Units.OLEDBCUni.IDBProperties DBProperties {
            get {
                Devart.Sdac.Units.OLEDBCUni.IDBProperties tempResult_13 = FIDBProperties;
                return tempResult_13;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public string DBMSName {
            get {
                string tempResult_14 = FDBMSName;
                return tempResult_14;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public string DBMSVer {
            get {
                string tempResult_15 = FDBMSVer;
                return tempResult_15;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public int DBMSPrimaryVer {
            get {
                int tempResult_16 = FDBMSPrimaryVer;
                return tempResult_16;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public string ProviderFriendlyName {
            get {
                string tempResult_17 = FProviderFriendlyName;
                return tempResult_17;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public string ProviderVer {
            get {
                string tempResult_18 = FProviderVer;
                return tempResult_18;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public int ProviderPrimaryVer {
            get {
                int tempResult_19 = FProviderPrimaryVer;
                return tempResult_19;
            }
        }
        
        /// <summary>
        /// Synchronized accessors lock on this instance, so reads and writes of the handler field
        /// do not interleave.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Devart.Sdac.TMSInfoMessageProc get_OnInfoMessage() {
            Devart.Sdac.TMSInfoMessageProc tempResult_20 = FOnInfoMessage;
            return tempResult_20;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnInfoMessage(Devart.Sdac.TMSInfoMessageProc Value) {
            FOnInfoMessage = Value;
        }
        
        /// <summary>
        /// Holds one handler rather than a list: add replaces any existing handler, and remove
        /// clears the field only when the given delegate is the one stored.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public event Devart.Sdac.TMSInfoMessageProc OnInfoMessage {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnInfoMessage(value);
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if ((((object)get_OnInfoMessage()) == ((object)value))) {
                    set_OnInfoMessage(null);
                }
            }
        }
        
        /// <summary>
        /// Copies the unmanaged SSERRORINFO structure into a managed value; the caller frees the
        /// unmanaged buffers afterwards.
        /// </summary>
        private static Devart.Sdac.Units.OLEDBAccessUni.SSERRORINFO ReadErrorInfo(System.IntPtr Err) {
            Devart.Sdac.Units.OLEDBAccessUni.SSERRORINFO tempResult = ((Devart.Sdac.Units.OLEDBAccessUni.SSERRORINFO)(System.Runtime.InteropServices.Marshal.PtrToStructure(Err, typeof(Devart.Sdac.Units.OLEDBAccessUni.SSERRORINFO))));
            return tempResult;
        }
        
        /// <summary>
        /// Returns the message text of an already marshaled structure; OLEDBError joins these for
        /// multi-record errors.
        /// </summary>
        private static string GetErrorMessage([System.Runtime.InteropServices.In()] Devart.Sdac.Units.OLEDBAccessUni.SSERRORINFO ErrInfo) {
            string tempResult_2 = ErrInfo.pwszMessage;
            return tempResult_2;
        }
        
        /// <summary>
        /// Compact replacement for SetConnectionProperties. The first set sends the database file
        /// path as the data source, plus the open mode and locale when they are not the defaults; a
        /// rejection is reported as 'Wrong Database file'. The second set sends the password when
        /// non-empty and each Compact size or lock setting that differs from its constructor
        /// default.
        /// </summary>
        private static void ApplyCompactInitProperties([System.Runtime.InteropServices.In()] Devart.Sdac.TOLEDBConnection Self) {
            Devart.Sdac.TOLEDBPropertiesSet propertiesSet;
            propertiesSet = new Devart.Sdac.TOLEDBPropertiesSet(Self, Devart.Sdac.Units.OLEDBCUni.DBPROPSET_DBINIT);
            try {
                propertiesSet.AddPropStr(Devart.Sdac.Units.OLEDBCUni.DBPROP_INIT_DATASOURCE, Self.FDatabase, true);
                // imReadWrite is filtered out here, so the provider's own default applies; the
                // other modes send 1, 12 or 4 under property 63.
                if ((Self.FInitMode != Devart.Sdac.TMSInitMode.imReadWrite)) {
                    switch (Self.FInitMode) {
                        case Devart.Sdac.TMSInitMode.imReadOnly:
                            propertiesSet.AddPropInt(63u, 1);
                            break;
                        case Devart.Sdac.TMSInitMode.imReadWrite:
                            propertiesSet.AddPropInt(63u, 3);
                            break;
                        case Devart.Sdac.TMSInitMode.imExclusive:
                            propertiesSet.AddPropInt(63u, 12);
                            break;
                        case Devart.Sdac.TMSInitMode.imShareRead:
                            propertiesSet.AddPropInt(63u, 4);
                            break;
                        default:
                            Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 3892);
                            break;
                    }
                }
                // The locale goes under property 186 only when it differs from the system default
                // LCID that the constructor stored.
                if ((Self.FLocaleIdentifier != Borland.Vcl.Units.Windows.GetSystemDefaultLCID())) {
                    propertiesSet.AddPropUInt(186u, Self.FLocaleIdentifier);
                }
                try {
                    propertiesSet.SetProperties(Self.FIDBProperties);
                }
                catch (System.Exception databaseFileException) {
                    Borland.Delphi.Units.System.LastError = databaseFileException;
                    System.Exception error = databaseFileException;
                    Devart.Sdac.Units.OLEDBAccessUni.AddInfoToErr(ref error, "Wrong Database file", new object[0]);
                    throw error;
                }
            }
            finally {
                propertiesSet.Free();
            }
            propertiesSet = new Devart.Sdac.TOLEDBPropertiesSet(Self, Devart.Sdac.Units.OLEDBCUni.DBPROPSET_SSCE_DBINIT);
            try {
                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Self.FPassword, "") != 0)) {
                    propertiesSet.AddPropStr(507u, Self.FPassword, false);
                }
                if ((Self.FMaxDatabaseSize != 128)) {
                    propertiesSet.AddPropInt(523u, Self.FMaxDatabaseSize);
                }
                if ((Self.FMaxBufferSize != 640)) {
                    propertiesSet.AddPropInt(506u, Self.FMaxBufferSize);
                }
                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Self.FTempFileDirectory, "") != 0)) {
                    propertiesSet.AddPropStr(510u, Self.FTempFileDirectory, false);
                }
                if ((Self.FTempFileMaxSize != 128)) {
                    propertiesSet.AddPropInt(526u, Self.FTempFileMaxSize);
                }
                if ((Self.FDefaultLockEscalation != 100)) {
                    propertiesSet.AddPropInt(509u, Self.FDefaultLockEscalation);
                }
                if ((Self.FDefaultLockTimeout != 2000)) {
                    propertiesSet.AddPropInt(511u, Self.FDefaultLockTimeout);
                }
                if ((Self.FAutoShrinkThreshold != 60)) {
                    propertiesSet.AddPropInt(514u, Self.FAutoShrinkThreshold);
                }
                if ((Self.FFlushInterval != 10)) {
                    propertiesSet.AddPropInt(518u, Self.FFlushInterval);
                }
                propertiesSet.SetProperties(Self.FIDBProperties);
            }
            finally {
                propertiesSet.Free();
            }
        }
        
        /// <summary>
        /// Writes session properties after CreateSession. Compact goes to
        /// ApplyCompactSessionProperties. Other providers get the auto-commit isolation level, read
        /// from the internal transaction's property 35 and converted to its OLE DB value. An
        /// internal transaction must exist, which the assertion checks.
        /// </summary>
        private static void ApplySessionProperties([System.Runtime.InteropServices.In()] Devart.Sdac.TOLEDBConnection Self) {
            ConnectionPropertyBag PropertyBag = default(ConnectionPropertyBag);
            object isolationLevelValue = null;
            if ((Self.FProvider == Devart.Sdac.TOLEDBProvider.prCompact)) {
                ApplyCompactSessionProperties(Self, ref PropertyBag);
            }
            else {
                PropertyBag.OLEDBProperties = new Devart.Sdac.TOLEDBPropertiesSet(Self, Devart.Sdac.Units.OLEDBCUni.DBPROPSET_SESSION);
                try {
                    if ((Self.GetInternalTransaction() == null)) {
                        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 4129);
                    }
                    Self.GetInternalTransaction().GetProp(35, out isolationLevelValue);
                    PropertyBag.OLEDBProperties.AddPropInt(Devart.Sdac.Units.OLEDBCUni.DBPROP_SESS_AUTOCOMMITISOLEVELS, Devart.Sdac.Units.OLEDBAccessUni.ConvertIsolationLevelToOLEDBIsoLevel(((Devart.Dac.TCRIsolationLevel)(isolationLevelValue))));
                    PropertyBag.OLEDBProperties.SetProperties(Self.FISessionProperties);
                }
                finally {
                    PropertyBag.OLEDBProperties.Free();
                }
            }
        }
        
        /// <summary>
        /// Sends Compact session settings. Lock timeout and escalation are sent only when they
        /// differ from 2000 and 100, and the commit mode is sent as 0 or 1. The set is freed in
        /// finally even when SetProperties throws.
        /// </summary>
        private static void ApplyCompactSessionProperties([System.Runtime.InteropServices.In()] Devart.Sdac.TOLEDBConnection Self, [System.Runtime.InteropServices.In()] ref ConnectionPropertyBag PropertyBag) {
            PropertyBag.OLEDBProperties = new Devart.Sdac.TOLEDBPropertiesSet(Self, Devart.Sdac.Units.OLEDBCUni.DBPROPSET_SSCE_SESSION);
            try {
                if ((Self.FLockTimeout != 2000)) {
                    PropertyBag.OLEDBProperties.AddPropInt(513u, Self.FLockTimeout);
                }
                if ((Self.FLockEscalation != 100)) {
                    PropertyBag.OLEDBProperties.AddPropInt(524u, Self.FLockEscalation);
                }
                switch (Self.FTransactionCommitMode) {
                    case Devart.Sdac.TCompactCommitMode.cmAsynchCommit:
                        PropertyBag.OLEDBProperties.AddPropInt(512u, 0);
                        break;
                    case Devart.Sdac.TCompactCommitMode.cmSynchCommit:
                        PropertyBag.OLEDBProperties.AddPropInt(512u, 1);
                        break;
                    default:
                        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 4112);
                        break;
                }
                PropertyBag.OLEDBProperties.SetProperties(Self.FISessionProperties);
            }
            finally {
                PropertyBag.OLEDBProperties.Free();
            }
        }
        
        /// <summary>
        /// For non-Compact providers, sets the boolean data source property 237 to true after
        /// Initialize; Compact connections skip it.
        /// </summary>
        private static void ApplyDataSourceProperties([System.Runtime.InteropServices.In()] Devart.Sdac.TOLEDBConnection Self) {
            if ((Self.FProvider != Devart.Sdac.TOLEDBProvider.prCompact)) {
                Devart.Sdac.TOLEDBPropertiesSet propertiesSet = new Devart.Sdac.TOLEDBPropertiesSet(Self, Devart.Sdac.Units.OLEDBCUni.DBPROPSET_DATASOURCE);
                try {
                    propertiesSet.AddPropBool(237u, true, false);
                    propertiesSet.SetProperties(Self.FIDBProperties);
                }
                finally {
                    propertiesSet.Free();
                }
            }
        }
        
        /// <summary>
        /// Tries each class id in order until CoCreateInstance returns something other than
        /// class-not-registered, and records that id in FProviderId. FIDBInitialize is overwritten
        /// on every attempt. For ids A and B where A is not registered and B succeeds, the result
        /// is B's status with B as the provider. When none is registered, the last
        /// class-not-registered status is returned and FProviderId is left unchanged.
        /// </summary>
        [return: Borland.Vcl.HRESULT()]
        private static int TryCreateProvider([System.Runtime.InteropServices.In()] Devart.Sdac.TOLEDBConnection Self, [System.Runtime.InteropServices.In()] params System.Guid[] clsid) {
            int Status = 0;
            int I = 0;
            int iMax = ((clsid == null) ? -1 : (clsid.Length - 1));
            for (I = 0; (I <= iMax); I++) {
                object instance;
                Status = Borland.Vcl.Units.ActiveX.CoCreateInstance(clsid[I], null, Borland.Vcl.Units.ActiveX.CLSCTX_INPROC_SERVER, Devart.Sdac.Units.OLEDBCUni.IID_IDBInitialize, out instance);
                Self.FIDBInitialize = instance as Devart.Sdac.Units.OLEDBCUni.IDBInitialize;
                if ((Status != Devart.Sdac.Units.OLEDBCUni.REGDB_E_CLASSNOTREG)) {
                    Self.FProviderId = clsid[I];
                    break;
                }
            }
            return Status;
        }
        
        /// <summary>
        /// Reads the Compact version from the database file when it exists. The 32-bit value at
        /// offset 16 is matched against three known identifiers, each mapped to a version. Files
        /// shorter than 20 bytes, unknown identifiers and read errors leave CompactVer unchanged. A
        /// proven version that differs from an explicitly chosen FCompactVersion raises a
        /// DatabaseError.
        /// </summary>
        private static void DetectCompactVersion([System.Runtime.InteropServices.In()] Devart.Sdac.TOLEDBConnection Self, ref Devart.Sdac.TCompactVersion CompactVer) {
            Borland.Vcl.TFileStream f;
            bool IsVersionProved = false;
            uint Identifier = default(uint);
            if (Borland.Vcl.Units.SysUtils.FileExists(Self.FDatabase)) {
                try {
                    f = new Borland.Vcl.TFileStream(Self.FDatabase, 64);
                    try {
                        // The 4 bytes at offset 16 need at least 20 bytes; the early return still
                        // passes through finally, which frees the stream.
                        if ((f.Size < 20)) {
                            Borland.Delphi.Units.System.LastError = null;
                            return;
                        }
                        f.Seek(16L, Borland.Vcl.TSeekOrigin.soBeginning);
                        f.ReadBuffer(ref Identifier, 4);
                        switch (Identifier) {
                            case 3505053:
                                CompactVer = Devart.Sdac.TCompactVersion.cv35;
                                IsVersionProved = true;
                                break;
                            case 3004180:
                                CompactVer = Devart.Sdac.TCompactVersion.cv30;
                                IsVersionProved = true;
                                break;
                            case 4000000:
                                CompactVer = Devart.Sdac.TCompactVersion.cv40;
                                IsVersionProved = true;
                                break;
                        }
                    }
                    finally {
                        f.Free();
                    }
                }
                catch (System.Exception readException) {
                    Borland.Delphi.Units.System.LastError = readException;
                    Borland.Delphi.Units.System.LastError = null;
                }
                if (((IsVersionProved 
                            && (Self.FCompactVersion != Devart.Sdac.TCompactVersion.cvAuto)) 
                            && (Self.FCompactVersion != CompactVer))) {
                    Borland.Vcl.Units.Db.DatabaseError("The database file cannot be open with the current version of SQL Server Compact Edition", null);
                }
            }
        }
        
        /// <summary>
        /// Runs the type initializer of OLEDBAccessUni before this class is used, so the shared
        /// constants and helpers it sets up are ready when the connection code first uses them.
        /// </summary>
        static TOLEDBConnection() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.OLEDBAccessUni).TypeHandle);
        }
    }
}
