/*
 * Extends the shared connection-parameter set with SQL Server options, so pooled connections can
 * be copied, compared and configured by numeric property id. AssignTo copies each option field to
 * another TMSConnectionParameters before the base copy runs. Equals decides whether two parameter
 * sets describe the same connection, and SetProp routes an id and a value to the matching
 * property. ConnectParamsToString appends the database name to the base text. The nested
 * MSConnectionParametersFactory exposes one shared Instance that creates new parameter objects.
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
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Devart.Sdac.MSConnectionPoolUni")]    
    public partial class TMSConnectionParameters : TCRConnectionParameters
    {
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            // When Dest is any other type, none of these fields are copied and only the base part
            // is assigned.
            if (Dest is TMSConnectionParameters)
            {
                (Dest as TMSConnectionParameters).Database = Database;
                (Dest as TMSConnectionParameters).Port = Port;
                (Dest as TMSConnectionParameters).IsolationLevel = IsolationLevel;
                (Dest as TMSConnectionParameters).Authentication = Authentication;
                (Dest as TMSConnectionParameters).Provider = Provider;
                (Dest as TMSConnectionParameters).CompactVersion = CompactVersion;
                (Dest as TMSConnectionParameters).NativeClientVersion = NativeClientVersion;
                (Dest as TMSConnectionParameters).QuotedIdentifier = QuotedIdentifier;
                (Dest as TMSConnectionParameters).Language = Language;
                (Dest as TMSConnectionParameters).Encrypt = Encrypt;
                (Dest as TMSConnectionParameters).PersistSecurityInfo = PersistSecurityInfo;
                (Dest as TMSConnectionParameters).AutoTranslate = AutoTranslate;
                (Dest as TMSConnectionParameters).NetworkLibrary = NetworkLibrary;
                (Dest as TMSConnectionParameters).ApplicationName = ApplicationName;
                (Dest as TMSConnectionParameters).WorkstationID = WorkstationID;
                (Dest as TMSConnectionParameters).PacketSize = PacketSize;
                (Dest as TMSConnectionParameters).TrustServerCertificate = TrustServerCertificate;
                (Dest as TMSConnectionParameters).ForceCreateDatabase = ForceCreateDatabase;
                (Dest as TMSConnectionParameters).ApplicationIntent = ApplicationIntent;
            }
            // The base copy runs after the SQL Server fields, for every Dest type.
            base.AssignTo(Dest);
        }

        public override string ConnectParamsToString()
        {
            string Result;

            // Format substitutes the database name for %s, and the entry ends with a carriage
            // return; for Database "Sales" the text gains "Database=Sales\r" after the base part.
            Result = base.ConnectParamsToString() + SysUtils.Format("Database=%s\r", new object[] { Database });
            return Result;
        }

        public override bool Equals(TCRConnectionParameters Obj)
        {
            bool Result;

            TMSConnectionParameters p;

            // Starts from the base comparison; if that fails or Obj is not a
            // TMSConnectionParameters, the base result is returned unchanged.
            Result = base.Equals(Obj);
            if (Result && Obj is TMSConnectionParameters)
            {
                p = (Obj as TMSConnectionParameters);
                // CompareText makes Database, Language, NetworkLibrary, ApplicationName and
                // WorkstationID match regardless of letter case, while the other options must be
                // exactly equal.
                Result = (SysUtils.CompareText(Database, p.Database) == 0 && p.Port == Port && 
                (p.IsolationLevel == IsolationLevel) && (p.Authentication == Authentication) && 
                (p.Provider == Provider) && (p.QuotedIdentifier == QuotedIdentifier) && 
                (SysUtils.CompareText(p.Language, Language) == 0) && (p.Encrypt == Encrypt) &&
                (p.PersistSecurityInfo == PersistSecurityInfo) && (p.AutoTranslate == AutoTranslate) && 
                (SysUtils.CompareText(p.NetworkLibrary, NetworkLibrary) == 0) && 
                (SysUtils.CompareText(p.ApplicationName, ApplicationName) == 0) && 
                (SysUtils.CompareText(p.WorkstationID, WorkstationID) == 0) && (p.PacketSize == PacketSize) && 
                (p.TrustServerCertificate == TrustServerCertificate) && (p.ForceCreateDatabase == ForceCreateDatabase) 
                && (p.ApplicationIntent == ApplicationIntent) 
                );
                if (Result)
                {
                    // Provider is already known to be equal here. Only the version field for that
                    // provider is compared: CompactVersion for prCompact and NativeClientVersion
                    // for prNativeClient. With any other provider both versions are ignored.
                    if (Provider == TOLEDBProvider.prCompact)
                        Result = p.CompactVersion == CompactVersion;
                    else 
                        if (Provider == TOLEDBProvider.prNativeClient)
                        Result = p.NativeClientVersion == NativeClientVersion;
                }
            }
            return Result;
        }

        public override bool SetProp(int Prop, [In] [Variant] object Value)
        {
            bool Result;

            // Result stays true for every id handled in this switch; only ids passed on to the
            // base decide their own result.
            Result = true;
            switch (Prop) {
            case 35:
                // Enum-typed options are unboxed with a direct cast rather than converted, so
                // Value must hold a compatible boxed value; the other cases go through Convert.
                IsolationLevel = (TCRIsolationLevel)Value;
                break;
            case 38:
                Database = Convert.ToString(Value);
                break;
            case 39:
                Port = Convert.ToInt32(Value);
                break;
            case 1002:
                Authentication = (TMSAuthentication)Value;
                break;
            case 1016:
                QuotedIdentifier = Convert.ToBoolean(Value);
                break;
            // Ids above 1016 are written as offsets from it, and only the offsets listed here are
            // handled; any gap falls to the default branch.
            case 1016 + 1:
                Language = Convert.ToString(Value);
                break;
            case 1016 + 2:
                Encrypt = Convert.ToBoolean(Value);
                break;
            case 1016 + 3:
                NetworkLibrary = Convert.ToString(Value);
                break;
            case 1016 + 4:
                PacketSize = Convert.ToInt32(Value);
                break;
            case 1016 + 7:
                ApplicationName = Convert.ToString(Value);
                break;
            case 1016 + 8:
                WorkstationID = Convert.ToString(Value);
                break;
            case 1016 + 10:
                AutoTranslate = Convert.ToBoolean(Value);
                break;
            case 1016 + 12:
                Provider = (TOLEDBProvider)Value;
                break;
            case 1016 + 14:
                PersistSecurityInfo = Convert.ToBoolean(Value);
                break;
            case 1016 + 27:
                TrustServerCertificate = Convert.ToBoolean(Value);
                break;
            case 1016 + 40:
                CompactVersion = (TCompactVersion)Value;
                break;
            case 1016 + 43:
                NativeClientVersion = (TNativeClientVersion)Value;
                break;
            case 1016 + 56:
                ForceCreateDatabase = Convert.ToBoolean(Value);
                break;
            case 1016 + 57:
                ApplicationIntent = (TApplicationIntent)Value;
                break;
            default:
                // Any unknown id goes to the base class, whose return value becomes the result.
                Result = base.SetProp(Prop, Value);
                break;
            }
            return Result;
        }

      static TMSConnectionParameters()
      {
        // Runs the MSConnectionPoolUni unit's static constructor first, so unit-level setup comes
        // before any use of this class.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.MSConnectionPoolUni).TypeHandle);
      }

    public TMSConnectionParameters() : 
            base()
      {
      }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class MSConnectionParametersFactory : Devart.Dac.TCRConnectionParameters.ConnectionParametersClass
        {
            /// <summary>
            /// The single shared factory, created by the static constructor below.
            /// </summary>
            public static new MSConnectionParametersFactory Instance;

            public MSConnectionParametersFactory()
                : base()
            {
                FInstanceTypeHandle = typeof(Devart.Sdac.TMSConnectionParameters).TypeHandle;
                // Links this factory to the base factory's Instance as its parent class reference.
                FClassParent = Devart.Dac.TCRConnectionParameters.ConnectionParametersClass.Instance;
            }

            static MSConnectionParametersFactory()
            {
                Instance = new Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory();
                // TMSConnectionParameters' static constructor runs only after Instance is in
                // place.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.TMSConnectionParameters).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result;

                // Each call returns a new, default-constructed parameter object.
                result = new Devart.Sdac.TMSConnectionParameters();
                return result;
            }
        }
    }
}
