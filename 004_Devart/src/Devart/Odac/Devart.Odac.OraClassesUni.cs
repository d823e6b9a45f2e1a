/*
 * Defines, for the Oracle classes in Devart.Odac, nested prototype objects that act as class
 * references. Each prototype records the runtime type handle of the class it builds and creates
 * new instances through CreateInstance overloads that match that class's constructors. Most
 * prototypes also link to a parent prototype through FClassParent. Each static constructor
 * publishes one shared Instance and then forces the described class's own static constructor to
 * run. A few prototypes add behaviour: OraFieldTypes classifies numeric field type codes as blob
 * or complex, OraCommandPrototype supplies the SQL-info, parser and mapping-rules factories, and
 * OraParserPrototype adds keyword and column checks on top of the generic parser factory.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.Odac
{
	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraRecordSet : TOCIRecordSet
	{
		/// <summary>
		/// Class-reference object for OraRecordSet. Besides creating record sets, it decides from a
		/// numeric field type code alone whether a field is blob or complex, so the answer never
		/// depends on any record-set instance.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class OraFieldTypes: Devart.Dac.TCRRecordSet.RecordSetClass 
		{
		    /// <summary>
		    /// Single shared prototype, assigned once by the static constructor. Because it is
		    /// declared new, it hides the base Instance: code that reads RecordSetClass.Instance
		    /// gets the generic prototype, not this one.
		    /// </summary>
		    public static new OraFieldTypes Instance;
			/// <summary>
			/// Sets the type that CreateInstance builds and chains this prototype to the generic
			/// record-set prototype, read here from its Instance field.
			/// </summary>
			public OraFieldTypes()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraRecordSet).TypeHandle;
				FClassParent = Devart.Dac.TCRRecordSet.RecordSetClass.Instance;
			}

            /// <summary>
            /// Order matters here. Instance is assigned before RunClassConstructor forces
            /// OraRecordSet's static initialization, so that initialization already finds a
            /// non-null Instance if it reads it. RunClassConstructor does nothing if that static
            /// constructor has already run.
            /// </summary>
            static OraFieldTypes()
            {
                Instance = new OraFieldTypes();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraRecordSet).TypeHandle);
            }

			/// <summary>
			/// Returns a fresh OraRecordSet typed as object; callers cast it to the type they
			/// expect.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new OraRecordSet();
				return result;
			}

			/// <summary>
			/// Returns true for codes 13, 14, 30, 102 to 105 and 123, and false for every other
			/// code, 0 included.
			/// </summary>
			public override bool IsBlobFieldType(ushort DataType)
			{
				bool result;
				// The unsigned casts turn each range test into a single comparison. DataType - 13
				// is computed as int, so for DataType 5 it is -8, which becomes 4294967288 as a
				// uint and fails the < 2u test; only 13 and 14 pass. In the same way,
				// (uint)(DataType - 102) < 4u accepts 102, 103, 104 and 105.
				if (((uint) (DataType - 13) < 2u) || (DataType == 30) || ((uint) (DataType - 102) < 4u) || (DataType == 123))
					result = true;
				else
					result = false;
				return result;
			}

			/// <summary>
			/// A code is complex if it matches one of the switch cases, falls in 109 to 113 or 115
			/// to 116, or is a blob code according to IsBlobFieldType. So every blob code is also
			/// complex.
			/// </summary>
			public override bool IsComplexFieldType(ushort DataType)
			{
				bool result;
				// Example: 20 hits a case and returns true. For 110 the default branch gives 110 -
				// 109 = 1, which is below 5, so the result is true. For 114 the first test gives
				// 5, which is not below 5, and 114 - 115 wraps to a huge uint, so the result comes
				// from IsBlobFieldType(114), which is false.
				switch (DataType)
				{
					case 15:
					case 16:
					case 17:
					case 18:
					case 20:
					case 23:
					case 26:
					case 32:
						result = true;
						break;
					default:
						// Both range tests must fail before the blob check is consulted; passing
						// either one makes the result true.
						if (((uint) (DataType - 109) >= 5u) && ((uint) (DataType - 115) >= 2u))
							result = IsBlobFieldType(DataType);
						else
							result = true;
						break;
				}

				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraCursor : Devart.Dac.TCRCursor
	{
		/// <summary>
		/// Class-reference object for OraCursor. It adds no behaviour beyond creating cursors and
		/// chaining to the generic cursor prototype.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraCursorPrototype: Devart.Dac.TCRCursor.TCRCursorClass 
		{
		    public static new OraCursorPrototype Instance;
			public OraCursorPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraCursor).TypeHandle;
				FClassParent = Devart.Dac.TCRCursor.TCRCursorClass.Instance;
			}

            /// <summary>
            /// Same order as in the other prototypes: Instance is set first, then OraCursor's
            /// static constructor is forced.
            /// </summary>
            static OraCursorPrototype()
            {
                Instance = new OraCursorPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraCursor).TypeHandle);
            }

			public override object CreateInstance()
			{
				object result = new OraCursor();
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraErrorUni")]
	public partial class OraError2 : EOraError, IDisposable
	{
		/// <summary>
		/// Error factory for OraError2. Its parent link is the Prototype member of DAErrorFactory,
		/// not an Instance member.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraErrorPrototype: Devart.Dac.EDAError.DAErrorFactory 
		{
		    public static new OraErrorPrototype Instance;
			public OraErrorPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraError2).TypeHandle;
				// This parent is read from DAErrorFactory.Prototype, while the sibling prototypes
				// read their parent from Instance.
				FClassParent = Devart.Dac.EDAError.DAErrorFactory.Prototype;
			}

            static OraErrorPrototype()
            {
                Instance = new OraErrorPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraError2).TypeHandle);
            }

			/// <summary>
			/// Declared virtual rather than override, so it adds an overload taking an error code,
			/// a message and a component marked with a null default. Each call builds a new
			/// OraError2 from exactly these three arguments.
			/// </summary>
			public virtual object CreateInstance(int ErrorCode, string Msg, [DefaultParameterValue(null)] object Component)
			{
				object result = new OraError2(ErrorCode, Msg, Component);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraCommand : Devart.Dac.TCRCommand
	{
		/// <summary>
		/// Command prototype. Besides creating OraCommand objects, it hands out the factories for
		/// SQL information, parsing and type mapping, so changing one of these return values
		/// changes what a caller of this prototype receives.
		/// </summary>
		[CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraCommandPrototype: Devart.Dac.TCRCommand.CommandClass 
		{
		    public static new OraCommandPrototype Instance;
			public OraCommandPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraCommand).TypeHandle;
				FClassParent = Devart.Dac.TCRCommand.CommandClass.Instance;
			}

            static OraCommandPrototype()
            {
                Instance = new OraCommandPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraCommand).TypeHandle);
            }

			public override object CreateInstance()
			{
				object result = new OraCommand();
				return result;
			}

			/// <summary>
			/// Returns the shared factory TOCISQLInfo.SqlInfoClassFactory.Prototype on every call
			/// instead of building a new one.
			/// </summary>
			public override TSQLInfo.SQLInfoFactory GetSQLInfoClass()
			{
				TSQLInfo.SQLInfoFactory result = TOCISQLInfo.SqlInfoClassFactory.Prototype;
				return result;
			}

			/// <summary>
			/// Returns OraParserPrototype.Instance, defined below, whose CreateInstance overloads
			/// build OraParser2 objects. This ties the parser factory used for commands to that
			/// prototype's extra name checks.
			/// </summary>
			public override TSQLParser.SqlParserClass GetParserClass()
			{
				TSQLParser.SqlParserClass result = OraParser2.OraParserPrototype.Instance;
				return result;
			}

			/// <summary>
			/// Mapping rules come from the shared TOraMapRules.MapRulesClassFactory.Instance, and
			/// the same object is returned on each call.
			/// </summary>
			public override TCRMapRules.MapRulesClass GetMapRulesClass()
			{
				TCRMapRules.MapRulesClass result = TOraMapRules.MapRulesClassFactory.Instance;
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraParserUni")]
	public partial class OraParser2 : TOraParser
	{
		/// <summary>
		/// Parser prototype. It creates OraParser2 from text, from a stream or empty, and layers
		/// extra keyword checks over the generic parser factory.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class OraParserPrototype: Devart.Dac.TSQLParser.SqlParserClass 
		{
		    public static new OraParserPrototype Instance;
			public OraParserPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraParser2).TypeHandle;
				FClassParent = Devart.Dac.TSQLParser.SqlParserClass.Instance;
			}

            static OraParserPrototype()
            {
                Instance = new OraParserPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraParser2).TypeHandle);
            }

			/// <summary>
			/// Always returns true, whatever the state or input.
			/// </summary>
			public virtual bool IsNumericMacroNameAllowed()
			{
				bool result = true;
				return result;
			}

			/// <summary>
			/// Returns true when the base check accepts Code or when Code equals 1025. Any other
			/// code the base rejects stays false.
			/// </summary>
			public virtual bool IsSelectModifier(int Code)
			{
				bool result;
				int Modifier = 0;
				// Modifier only carries a 0 or 1 flag into the boolean result.
				if ((base.IsSelectModifier(Code)) || (Code == 1025))
					Modifier = 1;
				result = Modifier != 0;
				return result;
			}

			/// <summary>
			/// Adds three names to the base set. The result is true when the base check accepts
			/// UpperedName, or when __n5c13c701d68c16d38d30a747 returns 0 for UpperedName and one
			/// of SYSDATE, USER or UID.
			/// </summary>
			public virtual bool IsFunctionOrConst([In] string UpperedName)
			{
				bool result;
				// The base check runs first. Because || stops at the first true operand, the three
				// literal tests run only when the base returns false.
				if ((base.IsFunctionOrConst(UpperedName)) || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(UpperedName, "SYSDATE") == 0) || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(UpperedName, "USER") == 0) || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(UpperedName, "UID") == 0))
					result = true;
				else
					result = false;
				return result;
			}

			/// <summary>
			/// Unlike IsFunctionOrConst, this check does not consult the base class. Only
			/// __n5c13c701d68c16d38d30a747 returning 0 for UpperedName and ROWID makes it true.
			/// </summary>
			public virtual bool IsQuasiColumn([In] string UpperedName)
			{
				bool result;
				if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(UpperedName, "ROWID") == 0))
					result = true;
				else
					result = false;
				return result;
			}

			/// <summary>
			/// The three CreateInstance overloads match the OraParser2 constructors: from text,
			/// from a stream with an encoding, or with no arguments.
			/// </summary>
			public override object CreateInstance([In] string Text)
			{
				object result = new OraParser2(Text);
				return result;
			}

			/// <summary>
			/// AEncoding is passed through unchanged, including its null default.
			/// </summary>
			public override object CreateInstance([In] Borland.Vcl.TStream Stream, [DefaultParameterValue(null)] Encoding AEncoding)
			{
				object result = new OraParser2(Stream, AEncoding);
				return result;
			}

			public override object CreateInstance()
			{
				object result = new OraParser2();
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraDataTypeMapUni")]
	public partial class OraConverterManager2 : TOraConverterManager
	{
		/// <summary>
		/// Converter-manager prototype. Besides creating OraConverterManager2, it reports a fixed
		/// provider code through GetDBProvider.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraConverterManagerPrototype: Devart.Dac.TConverterManager.ConverterManagerClass 
		{
		    public static new OraConverterManagerPrototype Instance;
			public OraConverterManagerPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraConverterManager2).TypeHandle;
				FClassParent = Devart.Dac.TConverterManager.ConverterManagerClass.Instance;
			}

            static OraConverterManagerPrototype()
            {
                Instance = new OraConverterManagerPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraConverterManager2).TypeHandle);
            }

			public override object CreateInstance()
			{
				object result = new OraConverterManager2();
				return result;
			}

			/// <summary>
			/// Returns the constant 100 on every call, independent of any instance.
			/// </summary>
			public override ushort GetDBProvider()
			{
				ushort result = 100;
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraDataTypeMapUni")]
	public partial class OraDataConverters : TOraDataConverters
	{
		/// <summary>
		/// Prototype for OraDataConverters, chained to the generic converter-context prototype.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraDataConvertersPrototype: Devart.Dac.TDataConverters.ConverterContext 
		{
		    public static new OraDataConvertersPrototype Instance;
			public OraDataConvertersPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraDataConverters).TypeHandle;
				FClassParent = Devart.Dac.TDataConverters.ConverterContext.Instance;
			}

            static OraDataConvertersPrototype()
            {
                Instance = new OraDataConvertersPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraDataConverters).TypeHandle);
            }

			public override object CreateInstance()
			{
				object result = new OraDataConverters();
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraSharedObject : Devart.Dac.TSharedObject
	{
		/// <summary>
		/// Prototype for OraSharedObject with a parameterless factory. Its parent is the
		/// TSharedObjectClass prototype, the same parent that the OraDateTime and
		/// OraTypedSharedObject prototypes below use.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraSharedObjectPrototype: Devart.Dac.TSharedObject.TSharedObjectClass 
		{
		    public static new OraSharedObjectPrototype Instance;
			public OraSharedObjectPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraSharedObject).TypeHandle;
				FClassParent = Devart.Dac.TSharedObject.TSharedObjectClass.Instance;
			}

            static OraSharedObjectPrototype()
            {
                Instance = new OraSharedObjectPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraSharedObject).TypeHandle);
            }

			public override object CreateInstance()
			{
				object result = new OraSharedObject();
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraHandle : IDisposable
	{
		/// <summary>
		/// Derives directly from DelphiClassRef, so it sets no FClassParent and has no parent
		/// prototype. The collection, change-descriptor, change-tracker, change-notifier and
		/// exception prototypes follow the same pattern.
		/// </summary>
		[CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraHandlePrototype: DelphiClassRef 
		{
		    public static new OraHandlePrototype Instance;
			public OraHandlePrototype()
			{
				// Only the type handle is set; there is no parent link to assign.
				FInstanceTypeHandle = typeof(Devart.Odac.OraHandle).TypeHandle;
			}

            static OraHandlePrototype()
            {
                Instance = new OraHandlePrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraHandle).TypeHandle);
            }

			public virtual object CreateInstance()
			{
				object result = new OraHandle();
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraNestedTable : OraCollection
	{
		/// <summary>
		/// Nested-table prototype, derived from the collection prototype. Its CreateInstance
		/// overrides the collection one, so a call through an OraCollectionPrototype reference that
		/// holds this Instance yields an OraNestedTable.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class OraNestedTablePrototype: Devart.Odac.OraCollection.OraCollectionPrototype 
		{
		    public static new OraNestedTablePrototype Instance;
			public OraNestedTablePrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraNestedTable).TypeHandle;
				FClassParent = Devart.Odac.OraCollection.OraCollectionPrototype.Instance;
			}

            static OraNestedTablePrototype()
            {
                Instance = new OraNestedTablePrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraNestedTable).TypeHandle);
            }

			/// <summary>
			/// OCIColl is handed unchanged to the OraNestedTable constructor; no check on the
			/// handle's value happens here.
			/// </summary>
			public override object CreateInstance(nint OCIColl)
			{
				object result = new OraNestedTable(OCIColl);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraCollection : IDisposable
	{
		/// <summary>
		/// Root of the collection prototype chain. OraNestedTablePrototype and OraVarrayPrototype
		/// both derive from it and override its virtual CreateInstance.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraCollectionPrototype: DelphiClassRef 
		{
		    public static new OraCollectionPrototype Instance;
			public OraCollectionPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraCollection).TypeHandle;
			}

            static OraCollectionPrototype()
            {
                Instance = new OraCollectionPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraCollection).TypeHandle);
            }

			/// <summary>
			/// Declared virtual so the nested-table and varray prototypes can build their own types
			/// from the same handle argument.
			/// </summary>
			public virtual object CreateInstance(nint OCIColl)
			{
				object result = new OraCollection(OCIColl);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraChangeDescriptor : IDisposable
	{
		/// <summary>
		/// Change-descriptor prototype. CreateInstance takes a native descriptor handle and passes
		/// it unchanged to the OraChangeDescriptor constructor.
		/// </summary>
		[CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraChangeDescriptorPrototype: DelphiClassRef 
		{
		    public static new OraChangeDescriptorPrototype Instance;
			public OraChangeDescriptorPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraChangeDescriptor).TypeHandle;
			}

            static OraChangeDescriptorPrototype()
            {
                Instance = new OraChangeDescriptorPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraChangeDescriptor).TypeHandle);
            }

			public virtual object CreateInstance(nint ChangeDescriptor)
			{
				object result = new OraChangeDescriptor(ChangeDescriptor);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraVarray : OraCollection
	{
		/// <summary>
		/// Varray prototype, the second child of the collection prototype next to the nested-table
		/// one, with the same handle-taking factory.
		/// </summary>
		[CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraVarrayPrototype: Devart.Odac.OraCollection.OraCollectionPrototype 
		{
		    public static new OraVarrayPrototype Instance;
			public OraVarrayPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraVarray).TypeHandle;
				FClassParent = Devart.Odac.OraCollection.OraCollectionPrototype.Instance;
			}

            static OraVarrayPrototype()
            {
                Instance = new OraVarrayPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraVarray).TypeHandle);
            }

			public override object CreateInstance(nint OCIColl)
			{
				object result = new OraVarray(OCIColl);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraChangeTracker
	{
		/// <summary>
		/// Change-tracker prototype. Its factory takes a handle parameter named ChangeDescriptor,
		/// as the descriptor and notifier prototypes do, and passes it through unchanged.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class OraChangeTrackerPrototype: DelphiClassRef 
		{
		    public static new OraChangeTrackerPrototype Instance;
			public OraChangeTrackerPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraChangeTracker).TypeHandle;
			}

            static OraChangeTrackerPrototype()
            {
                Instance = new OraChangeTrackerPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraChangeTracker).TypeHandle);
            }

			public virtual object CreateInstance(nint ChangeDescriptor)
			{
				object result = new OraChangeTracker(ChangeDescriptor);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraChangeNotifier : IDisposable
	{
		/// <summary>
		/// Change-notifier prototype following the same handle-taking pattern as the
		/// change-descriptor and change-tracker prototypes.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class OraChangeNotifierPrototype: DelphiClassRef 
		{
		    public static new OraChangeNotifierPrototype Instance;
			public OraChangeNotifierPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraChangeNotifier).TypeHandle;
			}

            static OraChangeNotifierPrototype()
            {
                Instance = new OraChangeNotifierPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraChangeNotifier).TypeHandle);
            }

			public virtual object CreateInstance(nint ChangeDescriptor)
			{
				object result = new OraChangeNotifier(ChangeDescriptor);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraConnection : Devart.Dac.TCRConnection
	{
		/// <summary>
		/// Connection prototype with a parameterless factory, chained to the generic connection
		/// prototype.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class OraConnectionPrototype: Devart.Dac.TCRConnection.ConnectionClass 
		{
		    public static new OraConnectionPrototype Instance;
			public OraConnectionPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraConnection).TypeHandle;
				FClassParent = Devart.Dac.TCRConnection.ConnectionClass.Instance;
			}

            static OraConnectionPrototype()
            {
                Instance = new OraConnectionPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraConnection).TypeHandle);
            }

			public override object CreateInstance()
			{
				object result = new OraConnection();
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraParamDesc : TOraParamDesc
	{
		/// <summary>
		/// Parameter-description prototype, chained to the Instance of TParamDesc.SelfClass.
		/// </summary>
		[CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraParamDescPrototype: Devart.Dac.TParamDesc.SelfClass 
		{
		    public static new OraParamDescPrototype Instance;
			public OraParamDescPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraParamDesc).TypeHandle;
				FClassParent = Devart.Dac.TParamDesc.SelfClass.Instance;
			}

            static OraParamDescPrototype()
            {
                Instance = new OraParamDescPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraParamDesc).TypeHandle);
            }

			public override object CreateInstance()
			{
				object result = new OraParamDesc();
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraCompressedBlob : TOraLob
	{
		/// <summary>
		/// Compressed-blob prototype whose CreateInstance takes the service context handle ASvcCtx.
		/// OraStreamBlobPrototype derives from it and builds stream blobs from the same argument.
		/// </summary>
		[CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraCompressedBlobPrototype: Devart.Dac.TCompressedBlob.CompressedBlobFactory 
		{
		    public static new OraCompressedBlobPrototype Instance;
			public OraCompressedBlobPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraCompressedBlob).TypeHandle;
				FClassParent = Devart.Dac.TCompressedBlob.CompressedBlobFactory.Instance;
			}

            static OraCompressedBlobPrototype()
            {
                Instance = new OraCompressedBlobPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraCompressedBlob).TypeHandle);
            }

			/// <summary>
			/// ASvcCtx is passed unchanged to the OraCompressedBlob constructor.
			/// </summary>
			public override object CreateInstance(nint ASvcCtx)
			{
				object result = new OraCompressedBlob(ASvcCtx);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraCallUni")]
	public partial class OraException : Exception
	{
		/// <summary>
		/// Exception prototype with three CreateInstance overloads matching the usual Exception
		/// constructors: no arguments, a message, and a message with an inner exception.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraExceptionPrototype: DelphiClassRef 
		{
		    public static new OraExceptionPrototype Instance;
			public OraExceptionPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraException).TypeHandle;
			}

            static OraExceptionPrototype()
            {
                Instance = new OraExceptionPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraException).TypeHandle);
            }

			public virtual object CreateInstance()
			{
				object result = new OraException();
				return result;
			}

			public virtual object CreateInstance(string message)
			{
				object result = new OraException(message);
				return result;
			}

			/// <summary>
			/// innerException is passed through as given, so a null value produces an exception
			/// without an inner exception.
			/// </summary>
			public virtual object CreateInstance(string message, Exception innerException)
			{
				object result = new OraException(message, innerException);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraDateTime : TOraTimeStamp
	{
		/// <summary>
		/// Prototype for OraDateTime. Although OraDateTime derives from TOraTimeStamp, this
		/// prototype's parent link is the TSharedObjectClass prototype.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class OraTypedValuePrototype: Devart.Dac.TSharedObject.TSharedObjectClass 
		{
		    public static new OraTypedValuePrototype Instance;
			public OraTypedValuePrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraDateTime).TypeHandle;
				FClassParent = Devart.Dac.TSharedObject.TSharedObjectClass.Instance;
			}

            static OraTypedValuePrototype()
            {
                Instance = new OraTypedValuePrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraDateTime).TypeHandle);
            }

			/// <summary>
			/// DataType is passed straight to the OraDateTime constructor; no check on its value
			/// happens here.
			/// </summary>
			public override object CreateInstance(ushort DataType)
			{
				object result = new OraDateTime(DataType);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraObjectsUni")]
	public partial class OraObjectTypeList : TObjectTypes
	{
		/// <summary>
		/// Prototype for OraObjectTypeList. Its parent link is the ThreadListBaseFactory prototype
		/// held in __nb235c1e93c71e7796b98d39c.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraThreadListPrototype: Borland.Vcl.TThreadList.ThreadListBaseFactory 
		{
		    public static new OraThreadListPrototype Instance;
			public OraThreadListPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraObjectTypeList).TypeHandle;
				FClassParent = Borland.Vcl.TThreadList.ThreadListBaseFactory.__nb235c1e93c71e7796b98d39c;
			}

            static OraThreadListPrototype()
            {
                Instance = new OraThreadListPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraObjectTypeList).TypeHandle);
            }

			public override object CreateInstance()
			{
				object result = new OraObjectTypeList();
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraObjectsUni")]
	public partial class OraObjectType : TOraType
	{
		/// <summary>
		/// Object-type prototype with three ways to build an OraObjectType: from a connection and a
		/// name, from a service context handle and a name, or with no arguments.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraObjectTypePrototype: Devart.Dac.TObjectType.ObjectTypePrototypeBase 
		{
		    public static new OraObjectTypePrototype Instance;
			public OraObjectTypePrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraObjectType).TypeHandle;
				FClassParent = Devart.Dac.TObjectType.ObjectTypePrototypeBase.Instance;
			}

            static OraObjectTypePrototype()
            {
                Instance = new OraObjectTypePrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraObjectType).TypeHandle);
            }

			/// <summary>
			/// Both the connection and the name go unchanged to the OraObjectType constructor.
			/// </summary>
			public virtual object CreateInstance(Devart.Dac.TCRConnection Connection, string Name)
			{
				object result = new OraObjectType(Connection, Name);
				return result;
			}

			/// <summary>
			/// Takes a raw service context handle instead of a TCRConnection, for callers that hold
			/// only the handle.
			/// </summary>
			public virtual object CreateInstance(nint SvcCtx, string Name)
			{
				object result = new OraObjectType(SvcCtx, Name);
				return result;
			}

			public override object CreateInstance()
			{
				object result = new OraObjectType();
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraObjectsUni")]
	public partial class OraDBObject : TOraObject
	{
		/// <summary>
		/// Root of the database-object prototype chain. OraRefObjectPrototype and
		/// OraTypedObjectPrototype derive from it, OraSubTypedObjectPrototype derives from the
		/// typed one, and each overrides CreateInstance(OraObjectType).
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class OraDBObjectPrototype: Devart.Dac.TDBObject.DBObjectPrototypeBase 
		{
		    public static new OraDBObjectPrototype Instance;
			public OraDBObjectPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraDBObject).TypeHandle;
				FClassParent = Devart.Dac.TDBObject.DBObjectPrototypeBase.Instance;
			}

            static OraDBObjectPrototype()
            {
                Instance = new OraDBObjectPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraDBObject).TypeHandle);
            }

			/// <summary>
			/// ObjectType is marked with a null default and is passed straight to the OraDBObject
			/// constructor.
			/// </summary>
			public virtual object CreateInstance([DefaultParameterValue(null)] OraObjectType ObjectType)
			{
				object result = new OraDBObject(ObjectType);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraObjectsUni")]
	public partial class OraRefObject : OraDBObject
	{
		/// <summary>
		/// Ref-object prototype, chained to the database-object prototype.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class OraRefObjectPrototype: Devart.Odac.OraDBObject.OraDBObjectPrototype 
		{
		    public static new OraRefObjectPrototype Instance;
			public OraRefObjectPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraRefObject).TypeHandle;
				FClassParent = Devart.Odac.OraDBObject.OraDBObjectPrototype.Instance;
			}

            static OraRefObjectPrototype()
            {
                Instance = new OraRefObjectPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraRefObject).TypeHandle);
            }

			/// <summary>
			/// Called through an OraDBObjectPrototype reference that holds this prototype's
			/// Instance, this override builds an OraRefObject instead of an OraDBObject.
			/// </summary>
			public override object CreateInstance(OraObjectType ObjectType)
			{
				object result = new OraRefObject(ObjectType);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraObjectsUni")]
	public partial class OraTypedObject : OraDBObject
	{
		/// <summary>
		/// Typed-object prototype, a child of the database-object prototype and the parent of the
		/// subtyped-object prototype.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class OraTypedObjectPrototype: Devart.Odac.OraDBObject.OraDBObjectPrototype 
		{
		    public static new OraTypedObjectPrototype Instance;
			public OraTypedObjectPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraTypedObject).TypeHandle;
				FClassParent = Devart.Odac.OraDBObject.OraDBObjectPrototype.Instance;
			}

            static OraTypedObjectPrototype()
            {
                Instance = new OraTypedObjectPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraTypedObject).TypeHandle);
            }

			public override object CreateInstance([DefaultParameterValue(null)] OraObjectType ObjectType)
			{
				object result = new OraTypedObject(ObjectType);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraObjectsUni")]
	public partial class OraSubTypedObject : OraTypedObject
	{
		/// <summary>
		/// Subtyped-object prototype, one level below the typed-object prototype.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class OraSubTypedObjectPrototype: Devart.Odac.OraTypedObject.OraTypedObjectPrototype 
		{
		    public static new OraSubTypedObjectPrototype Instance;
			public OraSubTypedObjectPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraSubTypedObject).TypeHandle;
				// With this parent link the chain runs from OraSubTypedObject to OraTypedObject to
				// OraDBObject, then to DBObjectPrototypeBase.
				FClassParent = Devart.Odac.OraTypedObject.OraTypedObjectPrototype.Instance;
			}

            static OraSubTypedObjectPrototype()
            {
                Instance = new OraSubTypedObjectPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraSubTypedObject).TypeHandle);
            }

			public override object CreateInstance([DefaultParameterValue(null)] OraObjectType ObjectType)
			{
				object result = new OraSubTypedObject(ObjectType);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraStreamBlob : OraCompressedBlob
	{
		/// <summary>
		/// Stream-blob prototype, derived from the compressed-blob prototype and chained to its
		/// Instance.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class OraStreamBlobPrototype: Devart.Odac.OraCompressedBlob.OraCompressedBlobPrototype 
		{
		    public static new OraStreamBlobPrototype Instance;
			public OraStreamBlobPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraStreamBlob).TypeHandle;
				FClassParent = Devart.Odac.OraCompressedBlob.OraCompressedBlobPrototype.Instance;
			}

            static OraStreamBlobPrototype()
            {
                Instance = new OraStreamBlobPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraStreamBlob).TypeHandle);
            }

			/// <summary>
			/// Overrides the compressed-blob factory, so the same ASvcCtx argument yields an
			/// OraStreamBlob instead.
			/// </summary>
			public override object CreateInstance(nint ASvcCtx)
			{
				object result = new OraStreamBlob(ASvcCtx);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class OraTypedSharedObject : Devart.Dac.TSharedObject
	{
		/// <summary>
		/// Typed shared-object prototype. Like the OraDateTime prototype, it takes a DataType code
		/// and shares the TSharedObjectClass parent.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class OraTypedSharedObjectPrototype: Devart.Dac.TSharedObject.TSharedObjectClass 
		{
		    public static new OraTypedSharedObjectPrototype Instance;
			public OraTypedSharedObjectPrototype()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraTypedSharedObject).TypeHandle;
				FClassParent = Devart.Dac.TSharedObject.TSharedObjectClass.Instance;
			}

            static OraTypedSharedObjectPrototype()
            {
                Instance = new OraTypedSharedObjectPrototype();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraTypedSharedObject).TypeHandle);
            }

			/// <summary>
			/// DataType is passed unchanged to the OraTypedSharedObject constructor.
			/// </summary>
			public override object CreateInstance(ushort DataType)
			{
				object result = new OraTypedSharedObject(DataType);
				return result;
			}
		}
	}
}
