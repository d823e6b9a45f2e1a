/*
 * Holds the connection settings specific to this provider on top of the shared connection
 * parameter base. It lets shared code copy, compare, describe and set those settings without
 * knowing the type. AssignTo and SetProp write the fields, while Equals and ConnectParamsToString
 * read them. Each of these methods hands anything it does not handle to the base class. A nested
 * factory builds instances, so shared code can create this type without naming it.
 */
namespace Devart.Sdac
{
	using Borland.Delphi;
	using Borland.Vcl;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using Devart.Dac;
	using Devart.Dac.Units;
	using Devart.Sdac.Units;

	[TUnitName("Devart.Sdac.MSConnectionPoolUni")]
	public class TMSConnectionParameters : TCRConnectionParameters
	{

		/// <summary>
		/// Provider fields are copied only when Dest is this same type, and both version fields are
		/// copied whatever Provider is. The base copy runs afterwards in every case, so a
		/// destination of a parent type still receives the shared settings.
		/// </summary>
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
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
			}
			base.AssignTo(Dest);
		}

		protected internal override string ConnectParamsToString()
		{
			string result;

			// Only the database is added to the base text, through a %s placeholder. For example,
			// Database "Sales" appends "Database=Sales\r" after whatever the base produced, and no
			// other field of this class appears in the string.
			result = base.ConnectParamsToString();
			result += CRFunctions._Format("Database=%s\r", new object[] { Database });
			return result;
		}

		public override bool Equals(TCRConnectionParameters Obj)
		{
			TMSConnectionParameters MSObj;
			bool result;

			// When Obj is not this type, the base result is returned unchanged and the fields here
			// are never compared.
			result = base.Equals(Obj);
			if (result && (Obj is TMSConnectionParameters))
			{
				MSObj = Obj as TMSConnectionParameters;
				// Text settings are compared through _CompareText and the others by ==; the two
				// version fields are left out here.
				result = (CRFunctions._CompareText(Database, MSObj.Database) == 0) && 
					(MSObj.Port == Port) && (MSObj.IsolationLevel == IsolationLevel) && 
					(MSObj.Authentication == Authentication) && (MSObj.Provider == Provider) && 
					(MSObj.QuotedIdentifier == QuotedIdentifier) && (CRFunctions._CompareText(MSObj.Language, Language) == 0) && 
					(MSObj.Encrypt == Encrypt) && (MSObj.PersistSecurityInfo == PersistSecurityInfo) && 
					(MSObj.AutoTranslate == AutoTranslate) && (CRFunctions._CompareText(MSObj.NetworkLibrary, NetworkLibrary) == 0) && 
					(CRFunctions._CompareText(MSObj.ApplicationName, ApplicationName) == 0) && (CRFunctions._CompareText(MSObj.WorkstationID, WorkstationID) == 0) && 
					(MSObj.PacketSize == PacketSize) && (MSObj.TrustServerCertificate == TrustServerCertificate);
				if (result)
				{
					// Only the version field the chosen provider uses is compared. Two prCompact
					// objects with different NativeClientVersion values still count as equal, and
					// for any other provider neither version is checked.
					if (Provider == TOLEDBProvider.prCompact)
						result = MSObj.CompactVersion == CompactVersion;
					else
						if (Provider == TOLEDBProvider.prNativeClient)
							result = MSObj.NativeClientVersion == NativeClientVersion;
				}
			}
			return result;
		}

		public override bool SetProp(int Prop, [In] [Variant] object Value)
		{
			bool result;

			// Each recognized id returns true; any other id goes to the base class, and its answer
			// is returned instead.
			result = true;
			switch (Prop)
			{
				case 38: Database = Convert.ToString(Value); break;
				case 39: Port = Convert.ToInt32(Value); break;
				// The enum cases unbox Value directly rather than converting it. Value must
				// therefore already hold that enum or its underlying integer, and a string here
				// throws InvalidCastException instead of being parsed.
				case 35: IsolationLevel = (TCRIsolationLevel)Value; break;
				case 1002: Authentication = (TMSAuthentication)Value; break;
				case 1016: QuotedIdentifier = Convert.ToBoolean(Value); break;
				case 1017: Language = Convert.ToString(Value); break;
				case 1018: Encrypt = Convert.ToBoolean(Value); break;
				case 1019: NetworkLibrary = Convert.ToString(Value); break;
				case 1020: PacketSize = Convert.ToInt32(Value); break;
				case 1023: ApplicationName = Convert.ToString(Value); break;
				case 1024: WorkstationID = Convert.ToString(Value); break;
				case 1026: AutoTranslate = Convert.ToBoolean(Value); break;
				case 1028: Provider = (TOLEDBProvider)Value; break;
				case 1030: PersistSecurityInfo = Convert.ToBoolean(Value); break;
				case 1043: TrustServerCertificate = Convert.ToBoolean(Value); break;
				case 1056: CompactVersion = (TCompactVersion)Value; break;
				case 1059: NativeClientVersion = (TNativeClientVersion)Value; break;

				default:
					result = base.SetProp(Prop, Value);
					break;
			}
			return result;
		}

		/// <summary>
		/// Runs the class constructor of MSConnectionPoolUni before this type is first used, so
		/// that unit's static setup is already in place.
		/// </summary>
		static TMSConnectionParameters()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MSConnectionPoolUni).TypeHandle);
		}

		public TMSConnectionParameters()
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MSConnectionParametersFactory : TCRConnectionParameters.ConnectionParametersClass
		{

			public MSConnectionParametersFactory()
			{
				FInstanceTypeHandle = typeof(TMSConnectionParameters).TypeHandle;
				FClassParent = eut;
			}

			static MSConnectionParametersFactory()
			{
				// The factory instance is stored before the outer class's static setup is forced
				// to run.
				flk = new MSConnectionParametersFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMSConnectionParameters).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result;

				// Each call returns a new object with default settings; nothing is shared between
				// instances.
				result = new TMSConnectionParameters();
				return result;
			}

		}

	}

}
