/*
 * Supplies the MySQL implementation of the generic TUniProvider contract. Two capability checks
 * answer true, and a run of getters each return one fixed class reference taken from a MyDac type.
 * Five option getters build tables on first use and cache them in fields such as
 * FConnectionOptions; each table entry binds an option name to a numeric property id, a default
 * value and the class references it applies to. SetObjectProps writes one fixed property onto a
 * MySQL connection or dataset service object and then hands over to the base. The nested bku class
 * is this provider's class object: it records the instance type, reports the provider name "MySQL"
 * and constructs new providers on request.
 */
namespace Devart.UniDac.MySQL
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The attribute tags the class with a unit name string. Apart from the option lists, which it
    /// stores in fields it does not declare, the class keeps no state of its own.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("Devart.UniDac.MySQL.MySQLUniProvider")]
    public class TMySQLUniProvider : TUniProvider
    {
        

        /// <summary>
        /// Answers true unconditionally; no connection or option state is consulted, so the answer
        /// is the same for every instance.
        /// </summary>
        public override bool IsDatabaseSupported()
        {
            // The local-then-return shape is kept throughout this file; the value never changes
            // between calls.
            bool result = true;

            return result;
        }

        /// <summary>
        /// Like IsDatabaseSupported, this answers true unconditionally and depends on nothing else
        /// in the object.
        /// </summary>
        public override bool IsPortSupported()
        {
            bool result = true;

            return result;
        }

        /// <summary>
        /// The class-reference getters from here down all follow one pattern: read one static field
        /// of a MyDac type and return it, with no caching or checks. Each call reads the field
        /// again, so the result is whatever that field holds once its type has been initialized.
        /// </summary>
        public override Devart.Dac.TSQLParser.auo GetParserClass()
        {
            Devart.Dac.TSQLParser.auo result = Devart.MyDac.TMyUniParser.bkv.fms;

            return result;
        }

        /// <summary>
        /// bkt.fmq, returned here, is also the second target class in most entries of
        /// GetConnectionOptions. If this getter is pointed at another type, those option entries
        /// keep naming bkt.fmq unless they are changed as well.
        /// </summary>
        public override Devart.Dac.TCRConnectionParameters.awg GetConnectionParametersClass()
        {
            Devart.Dac.TCRConnectionParameters.awg result = Devart.MyDac.TMyConnectionParameters.bkt.fmq;

            return result;
        }

        /// <summary>
        /// Returns the pool manager class reference as stored, with no per-instance choice.
        /// </summary>
        public override Devart.Dac.TCRConnectionPoolManager.awf GetConnectionPoolingManagerClass()
        {
            Devart.Dac.TCRConnectionPoolManager.awf result = Devart.MyDac.TMyConnectionPoolManager.bki.fmf;

            return result;
        }

        /// <summary>
        /// bkk.fmh, returned here, is the first target class of every entry in
        /// GetConnectionOptions, and SetObjectProps tests objects against TMySQLConnection. Keep
        /// all three in step when the connection type changes.
        /// </summary>
        public override Devart.Dac.TCRConnection.avg GetConnectionClass()
        {
            Devart.Dac.TCRConnection.avg result = Devart.MyDac.TMySQLConnection.bkk.fmh;

            return result;
        }

        /// <summary>
        /// Returns the server enumerator class reference unchanged.
        /// </summary>
        public override Devart.Dac.TCRServerEnumerator.azx GetServerEnumeratorClass()
        {
            Devart.Dac.TCRServerEnumerator.azx result = Devart.MyDac.TMyServerEnumerator.bkw.fmu;

            return result;
        }

        /// <summary>
        /// Returns the transaction class reference unchanged.
        /// </summary>
        public override Devart.Dac.TCRTransaction.ave GetTransactionClass()
        {
            Devart.Dac.TCRTransaction.ave result = Devart.MyDac.TMySQLTransaction.bks.fmp;

            return result;
        }

        /// <summary>
        /// bkl.fmi is the only target class of the CommandTimeout entry built in GetSQLOptions.
        /// </summary>
        public override Devart.Dac.TCRCommand.avy GetCommandClass()
        {
            Devart.Dac.TCRCommand.avy result = Devart.MyDac.TMySQLCommand.bkl.fmi;

            return result;
        }

        /// <summary>
        /// bkr.fmo is the target class of every dataset option in GetDataSetOptions except
        /// CheckRowVersion.
        /// </summary>
        public override Devart.Dac.TCRRecordSet.axk GetRecordSetClass()
        {
            Devart.Dac.TCRRecordSet.axk result = Devart.MyDac.TMySQLRecordset.bkr.fmo;

            return result;
        }

        /// <summary>
        /// bkx.fmv is the target class of CheckRowVersion in GetDataSetOptions, and SetObjectProps
        /// checks for TCustomMyDataSetService.
        /// </summary>
        public override Devart.Dac.TDADataSetService.ayv GetDataSetServiceClass()
        {
            Devart.Dac.TDADataSetService.ayv result = Devart.MyDac.TCustomMyDataSetService.bkx.fmv;

            return result;
        }

        /// <summary>
        /// Returns the script processor class reference. The matching script option list is created
        /// empty in GetScriptOptions.
        /// </summary>
        public override Devart.Dac.TDAScriptProcessor.bad GetScriptProcessorClass()
        {
            Devart.Dac.TDAScriptProcessor.bad result = Devart.MyDac.TMyScriptProcessor.blb.fmz;

            return result;
        }

        /// <summary>
        /// blc.fna is the target class of all four entries in GetLoaderOptions.
        /// </summary>
        public override Devart.Dac.TCRLoader.bah GetLoaderClass()
        {
            Devart.Dac.TCRLoader.bah result = Devart.MyDac.TMySQLLoader.blc.fna;

            return result;
        }

        /// <summary>
        /// bld.fnb is the target class of all nine entries in GetDumpOptions.
        /// </summary>
        public override Devart.Dac.TDADumpProcessor.bam GetDumpProcessorClass()
        {
            Devart.Dac.TDADumpProcessor.bam result = Devart.MyDac.TCustomMyDumpProcessor.bld.fnb;

            return result;
        }

        /// <summary>
        /// Returns the metadata class reference unchanged.
        /// </summary>
        public override Devart.Dac.TCRMetaData.aza GetMetaDataClass()
        {
            Devart.Dac.TCRMetaData.aza result = Devart.MyDac.TMySQLMetaData.blf.fnd;

            return result;
        }

        /// <summary>
        /// blg.fne is also listed as the third target class of the Embedded connection option. That
        /// makes it the only non-MyDac class named in any option here.
        /// </summary>
        public override TConnectDialogService.baq GetConnectDialogServiceClass()
        {
            TConnectDialogService.baq result = TMyConnectDialogService.blg.fne;

            return result;
        }

        /// <summary>
        /// Returns the field type map class reference unchanged.
        /// </summary>
        public override Devart.Dac.TDAFieldTypeMap.axi GetFieldTypeMapClass()
        {
            Devart.Dac.TDAFieldTypeMap.axi result = Devart.MyDac.TCustomMyFieldTypeMap.blh.fnf;

            return result;
        }

        /// <summary>
        /// Returns the SQL formatter class reference; this comes from the same namespace as the
        /// provider rather than from MyDac.
        /// </summary>
        public override TUniSqlFormatter.bar GetSqlFormatterClass()
        {
            TUniSqlFormatter.bar result = TMySqlFormatter.bli.fng;

            return result;
        }

        /// <summary>
        /// Returns the converter manager class reference unchanged.
        /// </summary>
        public override Devart.Dac.TConverterManager.avk GetConverterManagerClass()
        {
            Devart.Dac.TConverterManager.avk result = Devart.MyDac.TMyConverterManager.bkg.fmd;

            return result;
        }

        /// <summary>
        /// At most one fixed property is written, chosen by the runtime type of Obj. A null Obj or
        /// an object of any other type matches neither branch and goes straight to the base call
        /// with its arguments untouched.
        /// </summary>
        public override void SetObjectProps(object Obj, Borland.Vcl.TStrings Options, bool SetAllProps)
        {
            // The `is` test also matches subclasses of TMySQLConnection, and the branch sets
            // property id 1032 to true on the object.
            if (Obj is Devart.MyDac.TMySQLConnection)
            {
                (Obj as Devart.MyDac.TMySQLConnection).SetProp(1032, true);
            }
            else
            {
                // This test is reached only when Obj is not a TMySQLConnection. It sets property
                // id 103 to false on TCustomMyDataSetService objects and their subclasses.
                if (Obj is Devart.MyDac.TCustomMyDataSetService)
                {
                    (Obj as Devart.MyDac.TCustomMyDataSetService).SetProp(103, false);
                }
            }
            // The fixed value is written before the base call runs. If the base call writes the
            // same property id afterwards, for instance from Options, its value is the one that
            // remains.
            base.SetObjectProps(Obj, Options, SetAllProps);
        }

        /// <summary>
        /// Lazy build: the first call creates and fills the list, and every later call returns that
        /// same cached object. Entries added to it by callers therefore persist for the life of
        /// this provider. Twenty-two options are added in the order written below.
        /// </summary>
        public override TOptionsList GetConnectionOptions()
        {
            TOptionsList result;
            // Only a null field triggers the build. A list that already exists, even an empty one,
            // is returned as is and never refilled.
            if (FConnectionOptions == null)
            {
                // The list is tagged with a provider name. It comes from GetProviderName on the
                // object the helper returns for this instance, passed through GetObjectValue and
                // cast to bku; bku's own override returns "MySQL". If that object were not a bku,
                // the `as` cast would yield null and the call would throw.
                FConnectionOptions = new TOptionsList((System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this)) as bku).GetProviderName());
                // Each block below takes a local alias of FConnectionOptions, so every Add goes
                // into the same list. The name, property id and class array are then passed
                // positionally to the option constructor.
                TOptionsList timeoutList = FConnectionOptions;
                string timeoutName = "ConnectionTimeout";
                // The property id is stored in the option entry as given; other blocks pair other
                // names with their own ids.
                int timeoutProp = 5;
                // The class array names the types this entry applies to. In this list that is the
                // connection class and, for most entries, the parameters class as well.
                Borland.Delphi.__na21253d601aa31a4612b438b[] timeoutClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                timeoutClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                timeoutClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                // The default is built from the sbyte 15 and converted to a variant through
                // VariantHelper.op_Implicit, so ConnectionTimeout defaults to 15. The boolean
                // after the default is true here, as it is for every two- or three-class entry in
                // this list.
                timeoutList.Add(new TIntegerOption(timeoutName, timeoutProp, timeoutClasses, Borland.Vcl.VariantHelper.op_Implicit((sbyte)15), true, null));
                TOptionsList charsetList = FConnectionOptions;
                string charsetName = "Charset";
                int charsetProp = 1009;
                Borland.Delphi.__na21253d601aa31a4612b438b[] charsetClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                charsetClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                charsetClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                // String options in this list default to the empty string.
                charsetList.Add(new TStringOption(charsetName, charsetProp, charsetClasses, "", true, null));
                TOptionsList useUnicodeList = FConnectionOptions;
                string useUnicodeName = "UseUnicode";
                int useUnicodeProp = 1018;
                Borland.Delphi.__na21253d601aa31a4612b438b[] useUnicodeClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                useUnicodeClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                useUnicodeClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                // Boolean defaults are passed as plain bools. UseUnicode defaults to false.
                useUnicodeList.Add(new TBooleanOption(useUnicodeName, useUnicodeProp, useUnicodeClasses, false, true, null));
                TOptionsList optimizedBigintList = FConnectionOptions;
                string optimizedBigintName = "OptimizedBigint";
                int optimizedBigintProp = 1033;
                // OptimizedBigint is bound to the connection class alone, so its array has one
                // slot instead of two.
                Borland.Delphi.__na21253d601aa31a4612b438b[] optimizedBigintClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                optimizedBigintClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                // Here the flag after the default is false. That holds for exactly the two
                // connection options bound only to the connection class, this one and
                // NullForZeroDelphiDate.
                optimizedBigintList.Add(new TBooleanOption(optimizedBigintName, optimizedBigintProp, optimizedBigintClasses, false, false, null));
                TOptionsList nullForZeroDateList = FConnectionOptions;
                // This name and id 1041 are separate from the dataset option NullForZeroDate with
                // id 1006; the two are not linked by anything in this file.
                string nullForZeroDateName = "NullForZeroDelphiDate";
                int nullForZeroDateProp = 1041;
                Borland.Delphi.__na21253d601aa31a4612b438b[] nullForZeroDateClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                nullForZeroDateClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                nullForZeroDateList.Add(new TBooleanOption(nullForZeroDateName, nullForZeroDateProp, nullForZeroDateClasses, false, false, null));
                TOptionsList compressList = FConnectionOptions;
                string compressName = "Compress";
                int compressProp = 1007;
                Borland.Delphi.__na21253d601aa31a4612b438b[] compressClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                compressClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                compressClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                compressList.Add(new TBooleanOption(compressName, compressProp, compressClasses, false, true, null));
                TOptionsList protocolList = FConnectionOptions;
                string protocolName = "Protocol";
                int protocolProp = 1011;
                Borland.Delphi.__na21253d601aa31a4612b438b[] protocolClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                protocolClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                protocolClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                // Enumerator options take the default value and the enum type instead of a
                // trailing null. Protocol defaults to TMyProtocol.mpDefault.
                protocolList.Add(new TEnumeratorOption(protocolName, protocolProp, protocolClasses, Devart.MyDac.TMyProtocol.mpDefault, typeof(Devart.MyDac.TMyProtocol), true));
                TOptionsList embeddedList = FConnectionOptions;
                string embeddedName = "Embedded";
                int embeddedProp = 1030;
                // Embedded is the only option with three target classes, the connect dialog
                // service being the third.
                Borland.Delphi.__na21253d601aa31a4612b438b[] embeddedClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[3];
                embeddedClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                embeddedClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                embeddedClasses[2] = TMyConnectDialogService.blg.fne;
                embeddedList.Add(new TBooleanOption(embeddedName, embeddedProp, embeddedClasses, false, true, null));
                TOptionsList directList = FConnectionOptions;
                string directName = "Direct";
                int directProp = 1031;
                Borland.Delphi.__na21253d601aa31a4612b438b[] directClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                directClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                directClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                // Direct is the only boolean connection option whose default is true.
                directList.Add(new TBooleanOption(directName, directProp, directClasses, true, true, null));
                TOptionsList embeddedParamsList = FConnectionOptions;
                string embeddedParamsName = "EmbeddedParams";
                int embeddedParamsProp = 1019;
                Borland.Delphi.__na21253d601aa31a4612b438b[] embeddedParamsClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                embeddedParamsClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                embeddedParamsClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                embeddedParamsList.Add(new TStringOption(embeddedParamsName, embeddedParamsProp, embeddedParamsClasses, "", true, null));
                TOptionsList interactiveList = FConnectionOptions;
                string interactiveName = "Interactive";
                int interactiveProp = 1042;
                Borland.Delphi.__na21253d601aa31a4612b438b[] interactiveClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                interactiveClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                interactiveClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                interactiveList.Add(new TBooleanOption(interactiveName, interactiveProp, interactiveClasses, false, true, null));
                TOptionsList sslCipherListList = FConnectionOptions;
                // The key is spelled exactly "SSLChipherList", so anything that looks up this
                // option by name must use that spelling.
                string sslCipherListName = "SSLChipherList";
                int sslCipherListProp = 1020;
                Borland.Delphi.__na21253d601aa31a4612b438b[] sslCipherListClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                sslCipherListClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                sslCipherListClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                sslCipherListList.Add(new TStringOption(sslCipherListName, sslCipherListProp, sslCipherListClasses, "", true, null));
                TOptionsList sslCACertList = FConnectionOptions;
                string sslCACertName = "SSLCACert";
                int sslCACertProp = 1021;
                Borland.Delphi.__na21253d601aa31a4612b438b[] sslCACertClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                sslCACertClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                sslCACertClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                sslCACertList.Add(new TStringOption(sslCACertName, sslCACertProp, sslCACertClasses, "", true, null));
                TOptionsList sslKeyList = FConnectionOptions;
                string sslKeyName = "SSLKey";
                int sslKeyProp = 1022;
                Borland.Delphi.__na21253d601aa31a4612b438b[] sslKeyClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                sslKeyClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                sslKeyClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                sslKeyList.Add(new TStringOption(sslKeyName, sslKeyProp, sslKeyClasses, "", true, null));
                TOptionsList sslCertList = FConnectionOptions;
                string sslCertName = "SSLCert";
                int sslCertProp = 1023;
                Borland.Delphi.__na21253d601aa31a4612b438b[] sslCertClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                sslCertClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                sslCertClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                sslCertList.Add(new TStringOption(sslCertName, sslCertProp, sslCertClasses, "", true, null));
                TOptionsList httpUrlList = FConnectionOptions;
                string httpUrlName = "HttpUrl";
                // The HTTP and proxy entries use ids in the 57 to 63 range, one per option in
                // declaration order, while the other connection options use ids in the thousands.
                int httpUrlProp = 57;
                Borland.Delphi.__na21253d601aa31a4612b438b[] httpUrlClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                httpUrlClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                httpUrlClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                httpUrlList.Add(new TStringOption(httpUrlName, httpUrlProp, httpUrlClasses, "", true, null));
                TOptionsList httpUsernameList = FConnectionOptions;
                string httpUsernameName = "HttpUsername";
                int httpUsernameProp = 58;
                Borland.Delphi.__na21253d601aa31a4612b438b[] httpUsernameClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                httpUsernameClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                httpUsernameClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                httpUsernameList.Add(new TStringOption(httpUsernameName, httpUsernameProp, httpUsernameClasses, "", true, null));
                TOptionsList httpPasswordList = FConnectionOptions;
                string httpPasswordName = "HttpPassword";
                int httpPasswordProp = 59;
                Borland.Delphi.__na21253d601aa31a4612b438b[] httpPasswordClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                httpPasswordClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                httpPasswordClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                httpPasswordList.Add(new TStringOption(httpPasswordName, httpPasswordProp, httpPasswordClasses, "", true, null));
                TOptionsList proxyHostnameList = FConnectionOptions;
                string proxyHostnameName = "ProxyHostname";
                int proxyHostnameProp = 60;
                Borland.Delphi.__na21253d601aa31a4612b438b[] proxyHostnameClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                proxyHostnameClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                proxyHostnameClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                proxyHostnameList.Add(new TStringOption(proxyHostnameName, proxyHostnameProp, proxyHostnameClasses, "", true, null));
                TOptionsList proxyPortList = FConnectionOptions;
                string proxyPortName = "ProxyPort";
                int proxyPortProp = 61;
                Borland.Delphi.__na21253d601aa31a4612b438b[] proxyPortClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                proxyPortClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                proxyPortClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                // ProxyPort is the second integer option in this list, after ConnectionTimeout,
                // and defaults to the variant 0.
                proxyPortList.Add(new TIntegerOption(proxyPortName, proxyPortProp, proxyPortClasses, Borland.Vcl.VariantHelper.op_Implicit((sbyte)0), true, null));
                TOptionsList proxyUsernameList = FConnectionOptions;
                string proxyUsernameName = "ProxyUsername";
                int proxyUsernameProp = 62;
                Borland.Delphi.__na21253d601aa31a4612b438b[] proxyUsernameClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                proxyUsernameClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                proxyUsernameClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                proxyUsernameList.Add(new TStringOption(proxyUsernameName, proxyUsernameProp, proxyUsernameClasses, "", true, null));
                TOptionsList proxyPasswordList = FConnectionOptions;
                string proxyPasswordName = "ProxyPassword";
                int proxyPasswordProp = 63;
                Borland.Delphi.__na21253d601aa31a4612b438b[] proxyPasswordClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[2];
                proxyPasswordClasses[0] = Devart.MyDac.TMySQLConnection.bkk.fmh;
                proxyPasswordClasses[1] = Devart.MyDac.TMyConnectionParameters.bkt.fmq;
                // ProxyPassword is the twenty-second and final entry; the list's order matches the
                // order of these Add calls.
                proxyPasswordList.Add(new TStringOption(proxyPasswordName, proxyPasswordProp, proxyPasswordClasses, "", true, null));
            }
            // The cached list is returned on every path, so callers share one instance rather than
            // receiving copies.
            result = FConnectionOptions;
            return result;
        }

        /// <summary>
        /// Same lazy pattern as GetConnectionOptions, but the list built here holds a single entry.
        /// </summary>
        public override TOptionsList GetSQLOptions()
        {
            TOptionsList result;
            if (FSQLOptions == null)
            {
                FSQLOptions = new TOptionsList((System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this)) as bku).GetProviderName());
                TOptionsList commandTimeoutList = FSQLOptions;
                string commandTimeoutName = "CommandTimeout";
                // CommandTimeout reuses id 1016, as the dataset list does. The two lists each
                // create their own option object bound to a different class.
                int commandTimeoutProp = 1016;
                Borland.Delphi.__na21253d601aa31a4612b438b[] commandTimeoutClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                commandTimeoutClasses[0] = Devart.MyDac.TMySQLCommand.bkl.fmi;
                // It defaults to the variant 0, and the flag after the default is false for every
                // entry in the SQL, dataset, loader and dump lists.
                commandTimeoutList.Add(new TIntegerOption(commandTimeoutName, commandTimeoutProp, commandTimeoutClasses, Borland.Vcl.VariantHelper.op_Implicit((sbyte)0), false, null));
            }
            result = FSQLOptions;
            return result;
        }

        /// <summary>
        /// Builds eight dataset options once and caches them, following the same pattern as the
        /// connection list.
        /// </summary>
        public override TOptionsList GetDataSetOptions()
        {
            TOptionsList result;
            if (FDataSetOptions == null)
            {
                FDataSetOptions = new TOptionsList((System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this)) as bku).GetProviderName());
                TOptionsList fetchAllList = FDataSetOptions;
                string fetchAllName = "FetchAll";
                int fetchAllProp = 22;
                Borland.Delphi.__na21253d601aa31a4612b438b[] fetchAllClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                fetchAllClasses[0] = Devart.MyDac.TMySQLRecordset.bkr.fmo;
                // FetchAll defaults to true and applies only to the recordset class.
                fetchAllList.Add(new TBooleanOption(fetchAllName, fetchAllProp, fetchAllClasses, true, false, null));
                TOptionsList commandTimeoutList = FDataSetOptions;
                string commandTimeoutName = "CommandTimeout";
                int commandTimeoutProp = 1016;
                Borland.Delphi.__na21253d601aa31a4612b438b[] commandTimeoutClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                commandTimeoutClasses[0] = Devart.MyDac.TMySQLRecordset.bkr.fmo;
                commandTimeoutList.Add(new TIntegerOption(commandTimeoutName, commandTimeoutProp, commandTimeoutClasses, Borland.Vcl.VariantHelper.op_Implicit((sbyte)0), false, null));
                TOptionsList fieldsAsStringList = FDataSetOptions;
                string fieldsAsStringName = "FieldsAsString";
                int fieldsAsStringProp = 1005;
                Borland.Delphi.__na21253d601aa31a4612b438b[] fieldsAsStringClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                fieldsAsStringClasses[0] = Devart.MyDac.TMySQLRecordset.bkr.fmo;
                fieldsAsStringList.Add(new TBooleanOption(fieldsAsStringName, fieldsAsStringProp, fieldsAsStringClasses, false, false, null));
                TOptionsList nullForZeroDateList = FDataSetOptions;
                string nullForZeroDateName = "NullForZeroDate";
                int nullForZeroDateProp = 1006;
                Borland.Delphi.__na21253d601aa31a4612b438b[] nullForZeroDateClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                nullForZeroDateClasses[0] = Devart.MyDac.TMySQLRecordset.bkr.fmo;
                // NullForZeroDate defaults to true here, whereas the connection-level
                // NullForZeroDelphiDate defaults to false.
                nullForZeroDateList.Add(new TBooleanOption(nullForZeroDateName, nullForZeroDateProp, nullForZeroDateClasses, true, false, null));
                TOptionsList checkRowVersionList = FDataSetOptions;
                string checkRowVersionName = "CheckRowVersion";
                int checkRowVersionProp = 101;
                Borland.Delphi.__na21253d601aa31a4612b438b[] checkRowVersionClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                checkRowVersionClasses[0] = Devart.MyDac.TCustomMyDataSetService.bkx.fmv;
                // CheckRowVersion is the one dataset option bound to the dataset service class
                // rather than the recordset class.
                checkRowVersionList.Add(new TBooleanOption(checkRowVersionName, checkRowVersionProp, checkRowVersionClasses, false, false, null));
                TOptionsList enableBooleanList = FDataSetOptions;
                string enableBooleanName = "EnableBoolean";
                int enableBooleanProp = 1014;
                Borland.Delphi.__na21253d601aa31a4612b438b[] enableBooleanClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                enableBooleanClasses[0] = Devart.MyDac.TMySQLRecordset.bkr.fmo;
                // EnableBoolean, CreateConnection and BinaryAsString all default to true.
                enableBooleanList.Add(new TBooleanOption(enableBooleanName, enableBooleanProp, enableBooleanClasses, true, false, null));
                TOptionsList createConnectionList = FDataSetOptions;
                string createConnectionName = "CreateConnection";
                int createConnectionProp = 1015;
                Borland.Delphi.__na21253d601aa31a4612b438b[] createConnectionClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                createConnectionClasses[0] = Devart.MyDac.TMySQLRecordset.bkr.fmo;
                createConnectionList.Add(new TBooleanOption(createConnectionName, createConnectionProp, createConnectionClasses, true, false, null));
                TOptionsList binaryAsStringList = FDataSetOptions;
                string binaryAsStringName = "BinaryAsString";
                int binaryAsStringProp = 1034;
                Borland.Delphi.__na21253d601aa31a4612b438b[] binaryAsStringClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                binaryAsStringClasses[0] = Devart.MyDac.TMySQLRecordset.bkr.fmo;
                binaryAsStringList.Add(new TBooleanOption(binaryAsStringName, binaryAsStringProp, binaryAsStringClasses, true, false, null));
            }
            // The cached dataset list is returned; after the first call, later calls skip
            // construction entirely.
            result = FDataSetOptions;
            return result;
        }

        /// <summary>
        /// Creates and caches an option list tagged with the provider name but adds no entries, so
        /// callers always receive an empty list.
        /// </summary>
        public override TOptionsList GetScriptOptions()
        {
            if (FScriptOptions == null)
            {
                FScriptOptions = new TOptionsList((System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this)) as bku).GetProviderName());
            }
            TOptionsList result = FScriptOptions;
            return result;
        }

        /// <summary>
        /// Builds the four loader options once, each bound only to the loader class.
        /// </summary>
        public override TOptionsList GetLoaderOptions()
        {
            TOptionsList result;
            if (FLoaderOptions == null)
            {
                FLoaderOptions = new TOptionsList((System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this)) as bku).GetProviderName());
                TOptionsList lockTableList = FLoaderOptions;
                string lockTableName = "LockTable";
                int lockTableProp = 1037;
                Borland.Delphi.__na21253d601aa31a4612b438b[] lockTableClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                lockTableClasses[0] = Devart.MyDac.TMySQLLoader.blc.fna;
                lockTableList.Add(new TBooleanOption(lockTableName, lockTableProp, lockTableClasses, false, false, null));
                TOptionsList delayedList = FLoaderOptions;
                string delayedName = "Delayed";
                int delayedProp = 1038;
                Borland.Delphi.__na21253d601aa31a4612b438b[] delayedClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                delayedClasses[0] = Devart.MyDac.TMySQLLoader.blc.fna;
                delayedList.Add(new TBooleanOption(delayedName, delayedProp, delayedClasses, false, false, null));
                TOptionsList rowsPerQueryList = FLoaderOptions;
                string rowsPerQueryName = "RowsPerQuery";
                int rowsPerQueryProp = 1039;
                Borland.Delphi.__na21253d601aa31a4612b438b[] rowsPerQueryClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                rowsPerQueryClasses[0] = Devart.MyDac.TMySQLLoader.blc.fna;
                // RowsPerQuery defaults to the variant 0, the only integer option in the loader
                // list.
                rowsPerQueryList.Add(new TIntegerOption(rowsPerQueryName, rowsPerQueryProp, rowsPerQueryClasses, Borland.Vcl.VariantHelper.op_Implicit((sbyte)0), false, null));
                TOptionsList duplicateKeysList = FLoaderOptions;
                string duplicateKeysName = "DuplicateKeys";
                int duplicateKeysProp = 1040;
                Borland.Delphi.__na21253d601aa31a4612b438b[] duplicateKeysClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                duplicateKeysClasses[0] = Devart.MyDac.TMySQLLoader.blc.fna;
                // DuplicateKeys is an enumerator option over _TMyDuplicateKeys with default
                // _dkNone.
                duplicateKeysList.Add(new TEnumeratorOption(duplicateKeysName, duplicateKeysProp, duplicateKeysClasses, Devart.MyDac._TMyDuplicateKeys._dkNone, typeof(Devart.MyDac._TMyDuplicateKeys), false));
            }
            result = FLoaderOptions;
            return result;
        }

        /// <summary>
        /// Builds the nine dump options once, each bound only to the dump processor class. They are
        /// added in list order, not in id order: ids 108 to 114 come first, then 104 and 105.
        /// </summary>
        public override TOptionsList GetDumpOptions()
        {
            TOptionsList result;
            if (FDumpOptions == null)
            {
                FDumpOptions = new TOptionsList((System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this)) as bku).GetProviderName());
                TOptionsList addLockList = FDumpOptions;
                string addLockName = "AddLock";
                int addLockProp = 108;
                Borland.Delphi.__na21253d601aa31a4612b438b[] addLockClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                addLockClasses[0] = Devart.MyDac.TCustomMyDumpProcessor.bld.fnb;
                addLockList.Add(new TBooleanOption(addLockName, addLockProp, addLockClasses, false, false, null));
                TOptionsList disableKeysList = FDumpOptions;
                string disableKeysName = "DisableKeys";
                int disableKeysProp = 109;
                Borland.Delphi.__na21253d601aa31a4612b438b[] disableKeysClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                disableKeysClasses[0] = Devart.MyDac.TCustomMyDumpProcessor.bld.fnb;
                disableKeysList.Add(new TBooleanOption(disableKeysName, disableKeysProp, disableKeysClasses, false, false, null));
                TOptionsList hexBlobList = FDumpOptions;
                string hexBlobName = "HexBlob";
                int hexBlobProp = 110;
                Borland.Delphi.__na21253d601aa31a4612b438b[] hexBlobClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                hexBlobClasses[0] = Devart.MyDac.TCustomMyDumpProcessor.bld.fnb;
                hexBlobList.Add(new TBooleanOption(hexBlobName, hexBlobProp, hexBlobClasses, false, false, null));
                TOptionsList useExtSyntaxList = FDumpOptions;
                string useExtSyntaxName = "UseExtSyntax";
                int useExtSyntaxProp = 111;
                Borland.Delphi.__na21253d601aa31a4612b438b[] useExtSyntaxClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                useExtSyntaxClasses[0] = Devart.MyDac.TCustomMyDumpProcessor.bld.fnb;
                // UseExtSyntax is the only boolean dump option that defaults to true.
                useExtSyntaxList.Add(new TBooleanOption(useExtSyntaxName, useExtSyntaxProp, useExtSyntaxClasses, true, false, null));
                TOptionsList useDelayedInsList = FDumpOptions;
                string useDelayedInsName = "UseDelayedIns";
                int useDelayedInsProp = 112;
                Borland.Delphi.__na21253d601aa31a4612b438b[] useDelayedInsClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                useDelayedInsClasses[0] = Devart.MyDac.TCustomMyDumpProcessor.bld.fnb;
                useDelayedInsList.Add(new TBooleanOption(useDelayedInsName, useDelayedInsProp, useDelayedInsClasses, false, false, null));
                TOptionsList commitBatchSizeList = FDumpOptions;
                string commitBatchSizeName = "CommitBatchSize";
                int commitBatchSizeProp = 113;
                Borland.Delphi.__na21253d601aa31a4612b438b[] commitBatchSizeClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                commitBatchSizeClasses[0] = Devart.MyDac.TCustomMyDumpProcessor.bld.fnb;
                // CommitBatchSize defaults to the variant 0.
                commitBatchSizeList.Add(new TIntegerOption(commitBatchSizeName, commitBatchSizeProp, commitBatchSizeClasses, Borland.Vcl.VariantHelper.op_Implicit((sbyte)0), false, null));
                TOptionsList insertTypeList = FDumpOptions;
                string insertTypeName = "InsertType";
                int insertTypeProp = 114;
                Borland.Delphi.__na21253d601aa31a4612b438b[] insertTypeClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                insertTypeClasses[0] = Devart.MyDac.TCustomMyDumpProcessor.bld.fnb;
                // InsertType is an enumerator option over _TMyInsertType with default _itInsert.
                insertTypeList.Add(new TEnumeratorOption(insertTypeName, insertTypeProp, insertTypeClasses, Devart.MyDac._TMyInsertType._itInsert, typeof(Devart.MyDac._TMyInsertType), false));
                TOptionsList backupTablesList = FDumpOptions;
                string backupTablesName = "BackupTables";
                int backupTablesProp = 104;
                Borland.Delphi.__na21253d601aa31a4612b438b[] backupTablesClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                backupTablesClasses[0] = Devart.MyDac.TCustomMyDumpProcessor.bld.fnb;
                // BackupTables (104) and BackupViews (105) close the list even though their ids
                // are lower than the earlier entries.
                backupTablesList.Add(new TBooleanOption(backupTablesName, backupTablesProp, backupTablesClasses, false, false, null));
                TOptionsList backupViewsList = FDumpOptions;
                string backupViewsName = "BackupViews";
                int backupViewsProp = 105;
                Borland.Delphi.__na21253d601aa31a4612b438b[] backupViewsClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
                backupViewsClasses[0] = Devart.MyDac.TCustomMyDumpProcessor.bld.fnb;
                backupViewsList.Add(new TBooleanOption(backupViewsName, backupViewsProp, backupViewsClasses, false, false, null));
            }
            result = FDumpOptions;
            return result;
        }

        /// <summary>
        /// Forces the class constructor of the MySQLUniProvider unit type to run before this type
        /// is first used. bku's static constructor in turn forces this one, so touching either type
        /// initializes the unit type as well.
        /// </summary>
        static TMySQLUniProvider()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.MySQL.Units.MySQLUniProvider).TypeHandle);
        }

        /// <summary>
        /// Passes the owner component to the base constructor and adds no initialization; the
        /// option lists remain null until their getters are first called.
        /// </summary>
        public TMySQLUniProvider(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Parameterless form used by bku's parameterless factory override; like the owner form, it
        /// leaves every option list unbuilt.
        /// </summary>
        public TMySQLUniProvider() : base()
        {
        }

        /// <summary>
        /// Class object for TMySQLUniProvider: it derives from TUniProvider.baa, identifies the
        /// instance type, supplies the provider name and creates provider instances.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class bku : TUniProvider.baa
        {
            public bku() : base()
            {
                // Records the type handle of TMySQLUniProvider as the type this class object
                // stands for.
                FInstanceTypeHandle = typeof(TMySQLUniProvider).TypeHandle;
                // Sets the parent class object to TUniProvider.baa.fbw, linking this one to the
                // base provider's class object.
                FClassParent = TUniProvider.baa.fbw;

            }

            /// <summary>
            /// Runs once per application domain before bku is first used. It creates the shared
            /// instance stored in fmr and then forces TMySQLUniProvider's class constructor.
            /// </summary>
            static bku()
            {
                // fmr is assigned before TMySQLUniProvider's class constructor is forced, so the
                // instance already exists by the time that chain runs.
                fmr = new TMySQLUniProvider.bku();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMySQLUniProvider).TypeHandle);
            }

            /// <summary>
            /// The name returned here is the string every option list in the provider is tagged
            /// with.
            /// </summary>
            public override string GetProviderName()
            {
                // The literal is fixed, so every option list of this provider carries the same
                // name.
                string result = "MySQL";

                return result;
            }

            /// <summary>
            /// Creates a new TMySQLUniProvider and hands the owner component on to its owner
            /// constructor; each call returns a separate instance typed as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result = new TMySQLUniProvider(AOwner);

                return result;
            }

            /// <summary>
            /// Parameterless overload: it creates a provider with no owner through the
            /// parameterless constructor, and each call yields a new instance.
            /// </summary>
            public override object __n44d8890f883820620ec58307()
            {
                object result = new TMySQLUniProvider();
                return result;
            }
        }
    }
}
