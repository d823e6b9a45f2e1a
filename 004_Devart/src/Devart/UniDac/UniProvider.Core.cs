/*
 * Defines three parts: the provider base class every back-end derives from, a descriptor for one
 * registered back-end, and a registry that finds, loads and shares providers by name. GetProvider
 * matches a name against long or short names. If no class is registered yet, it runs the
 * provider's registration unit, then creates one shared instance per descriptor. A provider hands
 * out engine class references and lazily built option lists, which SetObjectProps reads to push
 * Name=Value settings into engine objects. Registration units call RegisterProvider at start-up
 * and UnRegisterProvider at finalization.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.UniDac
{
	/// <summary>Returns the provider an options holder resolves its option names against.</summary>
	public delegate TUniProvider TGetUniProviderFunc();

	/// <summary>
	/// Base of every back-end: names the engine classes (connection, command, record set, ...) the
	/// universal components create, and the option lists that reach them through SetObjectProps.
	/// </summary>
	[TUnitName("Devart.UniDac.UniProvider")]
	public abstract partial class TUniProvider : Component
	{
		/// <summary>
		/// Class reference for providers: derived references report the provider's name and create
		/// its component, and the registry stores these references.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class UniProviderClass : DelphiClassRef
		{
			public static UniProviderClass Instance;

			public UniProviderClass()
			{
				FInstanceTypeHandle = typeof(TUniProvider).TypeHandle;
			}

			static UniProviderClass()
			{
				Instance = new UniProviderClass();
			}

			/// <summary>The name a connection's ProviderName selects this provider by.</summary>
			public virtual string GetProviderName()
			{
				// The base name is empty, so a reference that does not override this registers
				// under an empty name.
				return "";
			}

			/// <summary>
			/// Both overloads go through CreateOf; the registry calls this one with a null owner.
			/// </summary>
			public virtual object CreateInstance(Component AOwner)
			{
				return CreateOf(AOwner);
			}

			public override object CreateInstance()
			{
				return CreateOf();
			}
		}

		protected internal TOptionsList FConnectionOptions;
		protected internal TOptionsList FSQLOptions;
		protected internal TOptionsList FDataSetOptions;
		protected internal TOptionsList FScriptOptions;
		protected internal TOptionsList FLoaderOptions;
		protected internal TOptionsList FDumpOptions;
		protected internal TOptionsList FTransactionOptions;

		public TUniProvider() : this(null)
		{
		}

		public TUniProvider(Component AOwner) : base()
		{
			TComponentHelper.Create(this, AOwner);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				TObjectHelper.Free(FConnectionOptions);
				TObjectHelper.Free(FSQLOptions);
				TObjectHelper.Free(FDataSetOptions);
				TObjectHelper.Free(FScriptOptions);
				TObjectHelper.Free(FLoaderOptions);
				TObjectHelper.Free(FDumpOptions);
				TObjectHelper.Free(FTransactionOptions);
			}
			base.Dispose(disposing);
		}

		public void Free()
		{
			Dispose();
		}

		/// <summary>
		/// Capability defaults a provider overrides: a server name is asked for but no database or
		/// port, and pooling and in/out parameters are allowed.
		/// </summary>
		public virtual bool IsServerSupported() { return true; }
		public virtual bool IsDatabaseSupported() { return false; }
		public virtual bool IsPortSupported() { return false; }
		public virtual bool IsDataSetNeedTransaction() { return false; }
		public virtual bool IsInOutParamSupported() { return true; }
		public virtual bool IsPoolingSupported() { return true; }
		public virtual bool NeedRecreateProcCall() { return false; }
		public virtual bool NeedComplexUpdateFieldDefList() { return false; }

		/// <summary>Parameter names are used as written unless a provider decorates them.</summary>
		public virtual string CheckParamName([In] string ParamName) { return ParamName; }

		public virtual string DefaultTableSchema() { return ""; }

		/// <summary>
		/// Each provider must name its own connection, command, record set, transaction and
		/// metadata classes; the other class getters fall back to shared defaults.
		/// </summary>
		public abstract TCRConnection.ConnectionClass GetConnectionClass();
		public abstract TCRCommand.CommandClass GetCommandClass();
		public abstract TCRRecordSet.RecordSetClass GetRecordSetClass();
		public abstract TCRTransaction.TransactionClass GetTransactionClass();
		public abstract TCRMetaData.MetaDataFactory GetMetaDataClass();

		public virtual TSQLParser.SqlParserClass GetParserClass() { return TSQLParser.SqlParserClass.Instance; }
		public virtual TCRConnectionParameters.ConnectionParametersClass GetConnectionParametersClass() { return TCRConnectionParameters.ConnectionParametersClass.Instance; }
		public virtual TCRConnectionPoolManager.ConnectionPoolManagerClass GetConnectionPoolingManagerClass() { return TCRConnectionPoolManager.ConnectionPoolManagerClass.Instance; }
		public virtual TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass() { return TCRServerEnumerator.ServerEnumeratorFactory.Prototype; }
		/// <summary>
		/// These two build a new factory object on each call, unlike the shared instances the other
		/// getters return.
		/// </summary>
		public virtual TDADataSetService.DataSetServiceFactory GetDataSetServiceClass() { return new TDADataSetService.DataSetServiceFactory(); }
		public virtual TDAScriptProcessor.ScriptProcessorClass GetScriptProcessorClass() { return TDAScriptProcessor.ScriptProcessorClass._instance; }
		public virtual TCRLoader.CRLoaderClass GetLoaderClass() { return TCRLoader.CRLoaderClass._instance; }
		public virtual TDADumpProcessor.DADumpProcessorClass GetDumpProcessorClass() { return TDADumpProcessor.DADumpProcessorClass._instance; }
		public virtual TCRAlerter.AlerterClass GetAlerterClass() { return TCRDummyAlerter.DummyAlerterClass._instance; }
		public virtual TDAFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass() { return new TDAFieldTypeMap.FieldTypeMapFactory(); }
		public virtual TConverterManager.ConverterManagerClass GetConverterManagerClass() { return TConverterManager.ConverterManagerClass.Instance; }
		public virtual TConnectDialogService.ConnectDialogServiceClass GetConnectDialogServiceClass() { return TConnectDialogService.ConnectDialogServiceClass._instance; }
		public virtual TUniSqlFormatter.UniSqlFormatterClass GetSqlFormatterClass() { return TUniSqlFormatter.UniSqlFormatterClass._instance; }

		[return: TAliasType(typeof(DelphiClassRef))]
		public virtual DelphiClassRef GetParamObjectClass(TDAParam Param)
		{
			// Parameter objects are unsupported unless a provider overrides both methods; the base
			// raises the unknown-data-type message.
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
		}

		public virtual TSharedObject CreateParamObject(TDAParam Param)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
		}

		/// <summary>
		/// The first call builds the list tagged with this provider's name; later calls return that
		/// same list, which Dispose frees.
		/// </summary>
		public virtual TOptionsList GetConnectionOptions() { return FConnectionOptions ?? (FConnectionOptions = NewOptionsList()); }
		public virtual TOptionsList GetSQLOptions() { return FSQLOptions ?? (FSQLOptions = NewOptionsList()); }
		public virtual TOptionsList GetDataSetOptions() { return FDataSetOptions ?? (FDataSetOptions = NewOptionsList()); }
		public virtual TOptionsList GetScriptOptions() { return FScriptOptions ?? (FScriptOptions = NewOptionsList()); }
		public virtual TOptionsList GetLoaderOptions() { return FLoaderOptions ?? (FLoaderOptions = NewOptionsList()); }
		public virtual TOptionsList GetDumpOptions() { return FDumpOptions ?? (FDumpOptions = NewOptionsList()); }
		public virtual TOptionsList GetTransactionOptions() { return FTransactionOptions ?? (FTransactionOptions = NewOptionsList()); }

		private TOptionsList NewOptionsList()
		{
			return new TOptionsList(ProviderName());
		}

		/// <summary>The name of this provider, from its class reference.</summary>
		public string ProviderName()
		{
			// If the class reference found for this instance is not a UniProviderClass, the name
			// is empty.
			UniProviderClass Meta = Borland.Delphi.Units.System.TypeOf(this) as UniProviderClass;
			return Meta == null ? "" : Meta.GetProviderName();
		}

		/// <summary>
		/// Applies the specific options of Options ("Name=Value" or "Provider.Name=Value"; lines
		/// of another provider are skipped) to Obj: every option of this provider whose internal
		/// classes include Obj's class is set through its OnAssignValue, else through Obj's
		/// SetProp(InternalIndex, Value). With SetAllProps, options missing from Options get their
		/// default value.
		/// </summary>
		public virtual void SetObjectProps(object Obj, TStrings Options, bool SetAllProps)
		{
			if (Obj == null)
				return;
			string Name = ProviderName();
			// All seven lists are walked in this order; calling the getters here also builds any
			// list not created yet.
			TOptionsList[] Lists = { GetConnectionOptions(), GetSQLOptions(), GetDataSetOptions(), GetScriptOptions(),
				GetLoaderOptions(), GetDumpOptions(), GetTransactionOptions() };
			foreach (TOptionsList List in Lists)
			{
				if (List == null)
					continue;
				for (int i = 0; i < ((TStrings)List).Count; i++)
				{
					TOption Option = List[i];
					// Options that do not apply to Obj's class are skipped, so one Options block
					// can configure several engine objects.
					if (!Option.IsOptionOf(Obj))
						continue;
					string Value;
					// A found value is converted to the option's native type first; with
					// SetAllProps false, an option absent from Options leaves Obj's current value
					// as it is.
					if (FindOptionValue(Options, Name, Option.OptionName, out Value))
						Option.Assign(Obj, Option.GetAsNative(Value));
					else if (SetAllProps)
						Option.Assign(Obj, Option.GetDefaultValue());
				}
			}
		}

		private static bool FindOptionValue(TStrings Options, string ProviderName, string OptionName, out string Value)
		{
			Value = "";
			if (Options == null)
				return false;
			for (int i = 0; i < Options.Count; i++)
			{
				string Prefix = "", Name = "", OptValue = "";
				Devart.UniDac.Units.UniProvider.ExtractOption(Options[i], ref Prefix, ref Name, ref OptValue);
				// A line with another provider's prefix is skipped, and an unprefixed line applies
				// to any provider. For example, with ProviderName MySQL, "Oracle.X=1" is ignored
				// while "MySQL.X=1" and "X=1" both match option X.
				if (Prefix != "" && !string.Equals(Prefix, ProviderName, StringComparison.OrdinalIgnoreCase))
					continue;
				// Only the name is trimmed and matched case-insensitively; the first matching line
				// wins, so a later duplicate is never read.
				if (string.Equals(Name.Trim(), OptionName, StringComparison.OrdinalIgnoreCase))
				{
					Value = OptValue;
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>One registered back-end: its names, the unit that registers it, and the shared instance.</summary>
	public partial class TUniProviderDesc
	{
		public partial class UniProviderDescClass
		{
			public static UniProviderDescClass _instance;
		}

		public string ProviderName = "";
		public string ProviderShortName = "";
		public string PackageName = "";
		public string AssemblyName = "";
		public string SiblingProduct = "";
		/// <summary>
		/// RegisterProvider sets ProviderClass and UnRegisterProvider clears it; Provider is the
		/// shared instance GetProvider creates from it.
		/// </summary>
		public TUniProvider.UniProviderClass ProviderClass;
		public TUniProvider Provider;

		public TUniProviderDesc()
		{
		}

		/// <summary>
		/// Runs the provider's registration unit (AssemblyName.Units.ShortNameUniProvider) when it is
		/// in this assembly, which registers the provider class.
		/// </summary>
		internal void LoadProvider()
		{
			// The unit's type name joins AssemblyName, ".Units." and ProviderShortName plus
			// "UniProvider"; passing false makes a missing type come back as null instead of
			// raising.
			Type Unit = typeof(TUniProviderDesc).Assembly.GetType(AssemblyName + ".Units." + ProviderShortName + "UniProvider", false);
			// Running the unit's class constructor is what registers the class; if it registers
			// none, ProviderClass stays null.
			if (Unit != null)
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(Unit.TypeHandle);
		}
	}

	/// <summary>The registry of providers (TUniProviderDesc items), looked up by provider name.</summary>
	public partial class TUniProviders
	{
		public TUniProviders() : base()
		{
		}

		public TUniProviderDesc FindProviderDesc(string ProviderName)
		{
			string Name = (ProviderName ?? "").Trim();
			// The list stays locked for the whole scan, and the finally block releases it even on
			// the early return.
			TList List = LockList();
			try
			{
				for (int i = 0; i < List.Count; i++)
				{
					TUniProviderDesc Desc = (TUniProviderDesc)List[i];
					// A name matches either the long or the short name, ignoring case, and the
					// first match in list order is returned.
					if (string.Equals(Desc.ProviderName, Name, StringComparison.OrdinalIgnoreCase)
						|| string.Equals(Desc.ProviderShortName, Name, StringComparison.OrdinalIgnoreCase))
						return Desc;
				}
				return null;
			}
			finally
			{
				UnlockList();
			}
		}

		public TUniProviderDesc RegisterProviderDesc(string ProviderName, string ProviderShortName, string PackageName, string AssemblyName, string SiblingProduct)
		{
			// An existing descriptor found by ProviderName (long or short) is reused and all its
			// names are overwritten; otherwise a new one is appended.
			TUniProviderDesc Desc = FindProviderDesc(ProviderName);
			if (Desc == null)
			{
				Desc = new TUniProviderDesc();
				Add(Desc);
			}
			Desc.ProviderName = ProviderName;
			Desc.ProviderShortName = ProviderShortName;
			Desc.PackageName = PackageName;
			Desc.AssemblyName = AssemblyName;
			Desc.SiblingProduct = SiblingProduct;
			return Desc;
		}

		public void RegisterProvider(TUniProvider.UniProviderClass ProviderClass)
		{
			string Name = ProviderClass.GetProviderName();
			// A provider without a descriptor gets one whose long and short names are both its
			// provider name; an existing descriptor keeps its names and only receives the class.
			TUniProviderDesc Desc = FindProviderDesc(Name) ?? RegisterProviderDesc(Name, Name, "", "", "");
			Desc.ProviderClass = ProviderClass;
		}

		public void UnRegisterProvider(TUniProvider.UniProviderClass ProviderClass)
		{
			// Cleared only if the descriptor still holds this very class reference, so a different
			// class registered later under the same name is left untouched.
			TUniProviderDesc Desc = FindProviderDesc(ProviderClass.GetProviderName());
			if (Desc != null && Desc.ProviderClass == ProviderClass)
			{
				// The shared instance goes with its class, so the next GetProvider needs a
				// registered class again.
				TObjectHelper.Free(Desc.Provider);
				Desc.Provider = null;
				Desc.ProviderClass = null;
			}
		}

		/// <summary>
		/// The shared provider named ProviderName, created on first use; loads the provider's unit
		/// when its class is not registered yet. Null for an unknown name or a provider that is not
		/// in the build.
		/// </summary>
		public TUniProvider GetProvider(string ProviderName)
		{
			TUniProviderDesc Desc = FindProviderDesc(ProviderName);
			if (Desc == null)
				return null;
			// Locking the descriptor, not the registry list, makes concurrent callers for the same
			// provider load the unit and create the instance under one lock and share the result.
			lock (Desc)
			{
				// Checked twice: the unit is loaded only when no class is registered, and if
				// loading registers none the result is null.
				if (Desc.ProviderClass == null)
					Desc.LoadProvider();
				if (Desc.ProviderClass == null)
					return null;
				if (Desc.Provider == null)
					Desc.Provider = (TUniProvider)Desc.ProviderClass.CreateInstance((Component)null);
				return Desc.Provider;
			}
		}

		public void Dispose()
		{
			TList List = LockList();
			try
			{
				// Each shared instance is freed while the list is locked; Clear runs after the
				// lock is released.
				for (int i = 0; i < List.Count; i++)
					TObjectHelper.Free(((TUniProviderDesc)List[i]).Provider);
			}
			finally
			{
				UnlockList();
			}
			Clear();
		}
	}
}
