// Types of the OraServices unit that its callers use and no file declared.
using System;
using System.Linq;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.Odac
{
	/// <summary>Lists the Oracle servers this machine knows.</summary>
	[TUnitName("Devart.Odac.OraServices")]
	public partial class TOraServerEnumerator : TCRServerEnumerator
	{
		/// <summary>
		/// Factory descriptor that creates TOraServerEnumerator objects; FClassParent links it to
		/// the base enumerator factory's Prototype, so it sits under that factory as a child
		/// descriptor.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class OraServerEnumeratorClass : TCRServerEnumerator.ServerEnumeratorFactory
		{
			public static OraServerEnumeratorClass Instance;

			/// <summary>
			/// Builds the one shared Instance before the class's static field is first read, so
			/// Instance is never null when accessed.
			/// </summary>
			static OraServerEnumeratorClass()
			{
				Instance = new OraServerEnumeratorClass();
			}

			public OraServerEnumeratorClass()
			{
				FInstanceTypeHandle = typeof(TOraServerEnumerator).TypeHandle;
				FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.Prototype;
			}

			public override object CreateInstance()
			{
				return new TOraServerEnumerator();
			}
		}
	}

	[TUnitName("Devart.Odac.OraScriptProcessorUni")]
	public partial class TCustomOraScriptProcessor : TDAScriptProcessor
	{
		public TCustomOraScriptProcessor(TDAScript Owner) : base(Owner)
		{
		}

		/// <summary>
		/// Same descriptor pattern for script processors: CreateInstance(Owner) builds a
		/// TCustomOraScriptProcessor bound to the given script, and its parent is the base
		/// processor descriptor's _instance.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class ScriptProcessorDescriptorBase : TDAScriptProcessor.ScriptProcessorClass
		{
			public static ScriptProcessorDescriptorBase Instance;

			public ScriptProcessorDescriptorBase()
			{
				FInstanceTypeHandle = typeof(TCustomOraScriptProcessor).TypeHandle;
				FClassParent = TDAScriptProcessor.ScriptProcessorClass._instance;
			}

			static ScriptProcessorDescriptorBase()
			{
				Instance = new ScriptProcessorDescriptorBase();
			}

			public override object CreateInstance(TDAScript Owner)
			{
				return new TCustomOraScriptProcessor(Owner);
			}
		}
	}
}

namespace Devart.Odac
{
	/// <summary>The dataset service of an Oracle dataset: its key sequence and LOB update settings.</summary>
	public partial class TCustomOraDataSetService
	{
		/// <summary>
		/// Property ids that SetProp handles itself; any other id is passed on to base.SetProp
		/// unchanged.
		/// </summary>
		private const int qoKeySequence = 101;
		private const int qoSequenceMode = 102;
		private const int prTemporaryLobUpdate = 1026;

		protected internal string FKeySequence = "";
		protected internal TSequenceMode FSequenceMode;
		protected internal bool FTemporaryLobUpdate;

		public TCustomOraDataSetService(TMemDataSet AOwner) : base(AOwner)
		{
		}

		public TCustomOraDataSetUpdater Updater
		{
			get { return FUpdater as TCustomOraDataSetUpdater; }
		}

		/// <summary>
		/// Returns true when the id is handled here. Conversion failures surface as exceptions: a
		/// sequence-mode value of 300 makes Convert.ToByte throw OverflowException, and a string
		/// such as "yes" makes Convert.ToBoolean throw FormatException.
		/// </summary>
		public override bool SetProp(int Prop, object Value)
		{
			switch (Prop)
			{
				case qoKeySequence:
					// Convert.ToString turns a null Value into an empty string, so FKeySequence is
					// not set to null.
					FKeySequence = Convert.ToString(Value) ?? "";
					return true;
				case qoSequenceMode:
					FSequenceMode = (TSequenceMode)Convert.ToByte(Value);
					return true;
				case prTemporaryLobUpdate:
					FTemporaryLobUpdate = Convert.ToBoolean(Value);
					return true;
				default:
					return base.SetProp(Prop, Value);
			}
		}

		public bool GetTemporaryLobUpdate()
		{
			return FTemporaryLobUpdate;
		}

		public string GetKeyFields()
		{
			TCustomDADataSet dataSet = FDataSet as TCustomDADataSet;
			// Returns "" when the owning dataset is not a TCustomDADataSet.
			return dataSet != null ? dataSet.KeyFields : "";
		}

		protected internal virtual bool CompatibilityMode()
		{
			return false;
		}

		/// <summary>The field a key sequence fills: the first key field, when a sequence is set.</summary>
		public Borland.Vcl.TField KeyGeneratorField
		{
			get
			{
				// With no key sequence set, there is no generator field, whatever the key fields
				// are.
				if (FKeySequence == "")
					return null;
				// KeyFields "ID; NAME" splits on ';' or ',' into "ID" and " NAME", each trimmed,
				// so "ID" is taken; an empty KeyFields yields null.
				string first = GetKeyFields().Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).FirstOrDefault();
				return first == null ? null : FDataSet.FindField(first);
			}
		}
	}
}

namespace Devart.Odac
{
	public partial class TCustomOraDataSetUpdater
	{
		/// <summary>Lock the record and check it has not changed before it is edited (TCheckMode.cmException).</summary>
		public bool CheckOnLock
		{
			get { return FCheckOnLock; }
			set { FCheckOnLock = value; }
		}
	}
}
