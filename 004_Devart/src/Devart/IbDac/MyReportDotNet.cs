/*
 * Sets up class descriptors for the data access types in this namespace. Each nested ClassInfo
 * class has one static descriptor object. That object records the runtime type it describes and,
 * in most cases, the descriptor of that type's parent class, and it builds new objects through
 * CreateInstance overloads that mirror the described type's constructors. Some descriptors point
 * to others: the command descriptor returns parser, SQL info and map-rules descriptors, and the
 * loader descriptor returns record-set and column descriptors. A few add behaviour of their own:
 * the record-set rule for complex field types, the lock-guarded shared pool manager, and the
 * loader's insert mode.
 */
namespace Devart.IbDac
{
    using Devart.IbDac;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Devart.IbDac.Units;
    using Devart.Dac;
    using System.Text;
    using Borland.Vcl;
    using System;

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
    public partial class TGDSCommand : TCRCommand
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class CommandClassInfo : TCRCommand.CommandClass
        {
            /// <summary>
            /// Declared with new, so this field hides the inherited one.
            /// TGDSCommand.CommandClassInfo.Instance is this descriptor, while
            /// TCRCommand.CommandClass.Instance still holds the general command descriptor that the
            /// constructor below links to.
            /// </summary>
            public static new CommandClassInfo Instance;

            /// <summary>
            /// Records TGDSCommand as the type this descriptor builds. It also stores the general
            /// command descriptor as its parent, so the two are linked through FClassParent rather
            /// than by a field shared between them.
            /// </summary>
            public CommandClassInfo()
            {
                FInstanceTypeHandle = typeof(TGDSCommand).TypeHandle;
                FClassParent = TCRCommand.CommandClass.Instance;
            }

            /// <summary>
            /// Instance is assigned before TGDSCommand's type initializer is forced, so static code
            /// in TGDSCommand that reads this descriptor finds it already set. RunClassConstructor
            /// does nothing further if that initializer has already run.
            /// </summary>
            static CommandClassInfo()
            {
                Instance = new TGDSCommand.CommandClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TGDSCommand).TypeHandle);
            }

            /// <summary>
            /// Returns a new TGDSCommand built with no arguments, typed as object; callers cast it
            /// to the command type they need.
            /// </summary>
            public override object CreateInstance()
            {
                return new TGDSCommand();
            }

            /// <summary>
            /// Returns the shared SQL info prototype instead of creating one, so every call gives
            /// back the same factory object.
            /// </summary>
            public override TSQLInfo.SQLInfoFactory GetSQLInfoClass()
            {
                return TIBCSQLInfo.SqlInfoFactory.Prototype;
            }

            /// <summary>
            /// Returns Default2, the parser descriptor declared further down in this file, so
            /// commands described here are parsed with TIBCParser. It is the same object on every
            /// call once ParserClassInfo's static initializer has run.
            /// </summary>
            public override TSQLParser.SqlParserClass GetParserClass()
            {
                return TIBCParser.ParserClassInfo.Default2;
            }

            /// <summary>
            /// Returns the shared map-rules factory, the same object on each call, rather than a
            /// new rules object per command.
            /// </summary>
            public override TCRMapRules.MapRulesClass GetMapRulesClass()
            {
                return TIBCMapRules.MapRulesFactory.Instance;
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCParserUni")]
    public partial class TIBCParser : TSQLParser
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class ParserClassInfo : TSQLParser.SqlParserClass
        {
            /// <summary>
            /// The single parser descriptor. It has its own name instead of hiding the base field,
            /// so the base parser descriptor and this one each stay reachable through their own
            /// static.
            /// </summary>
            public static ParserClassInfo Default2;

            /// <summary>
            /// Ties this descriptor to TIBCParser and sets the general parser descriptor as its
            /// parent.
            /// </summary>
            public ParserClassInfo()
            {
                FInstanceTypeHandle = typeof(TIBCParser).TypeHandle;
                FClassParent = TSQLParser.SqlParserClass.Instance;
            }

            /// <summary>
            /// Default2 is set first and then TIBCParser's type initializer is run, so static code
            /// in the parser sees a non-null descriptor.
            /// </summary>
            static ParserClassInfo()
            {
                Default2 = new TIBCParser.ParserClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TIBCParser).TypeHandle);
            }

            /// <summary>
            /// Builds a parser over the SQL text given; the text is passed through unchanged.
            /// </summary>
            public override object CreateInstance(string Text)
            {
                return new TIBCParser(Text);
            }

            /// <summary>
            /// AEncoding defaults to null and is passed to the parser's constructor as given, so
            /// that constructor decides what a null encoding means for reading the stream.
            /// </summary>
            public override object CreateInstance(TStream Stream, Encoding AEncoding = null)
            {
                return new TIBCParser(Stream, AEncoding);
            }

            /// <summary>
            /// Builds a parser with no text or stream attached.
            /// </summary>
            public override object CreateInstance()
            {
                return new TIBCParser();
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCDataTypeMapUni")]
    public partial class TIBCConverterManager : TConverterManager
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class ConverterManagerClassInfo : TConverterManager.ConverterManagerClass
        {
            /// <summary>
            /// Hides the inherited Instance, so this name yields the converter manager descriptor
            /// for this namespace while the base field keeps the general one.
            /// </summary>
            public static new ConverterManagerClassInfo Instance;

            /// <summary>
            /// Links this descriptor to TIBCConverterManager and to the general converter manager
            /// descriptor as parent.
            /// </summary>
            public ConverterManagerClassInfo()
            {
                FInstanceTypeHandle = typeof(TIBCConverterManager).TypeHandle;
                FClassParent = TConverterManager.ConverterManagerClass.Instance;
            }

            /// <summary>
            /// Assigns Instance before forcing the manager's type initializer, the same order used
            /// by every descriptor in this file.
            /// </summary>
            static ConverterManagerClassInfo()
            {
                Instance = new TIBCConverterManager.ConverterManagerClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TIBCConverterManager).TypeHandle);
            }

            /// <summary>
            /// Each call creates a separate converter manager; nothing here caches or shares it.
            /// </summary>
            public override object CreateInstance()
            {
                return new TIBCConverterManager();
            }

            /// <summary>
            /// Returns a fixed number that is the same on every call and does not depend on
            /// instance state or any connection.
            /// </summary>
            public override ushort GetDBProvider()
            {
                return 400;
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
    public partial class TSQLDA : IDisposable
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class SqlDaClassInfo : Borland.Delphi.DelphiClassRef
        {
            /// <summary>
            /// This descriptor derives straight from DelphiClassRef, so its constructor sets only
            /// the type handle and leaves FClassParent unset.
            /// </summary>
            public static SqlDaClassInfo Instance;

            public SqlDaClassInfo()
            {
                FInstanceTypeHandle = typeof(TSQLDA).TypeHandle;
            }

            /// <summary>
            /// Instance is in place before TSQLDA's type initializer runs.
            /// </summary>
            static SqlDaClassInfo()
            {
                Instance = new TSQLDA.SqlDaClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLDA).TypeHandle);
            }

            /// <summary>
            /// Passes the connection and the SQLVAR type straight to TSQLDA's constructor. Being
            /// virtual, it lets a derived descriptor substitute another descriptor-area type
            /// without changing callers.
            /// </summary>
            public virtual object CreateInstance(TGDSConnection Connection, TXSQLVARType SQLVARType)
            {
                return new TSQLDA(Connection, SQLVARType);
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
    public partial class TGDSConnection : TCRConnection
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class ConnectionClassInfo : TCRConnection.ConnectionClass
        {
            /// <summary>
            /// Hides the base Instance; the base field still refers to the general connection
            /// descriptor used as parent below.
            /// </summary>
            public static new ConnectionClassInfo Instance;

            /// <summary>
            /// Marks TGDSConnection as the built type and chains to the general connection
            /// descriptor.
            /// </summary>
            public ConnectionClassInfo()
            {
                FInstanceTypeHandle = typeof(TGDSConnection).TypeHandle;
                FClassParent = TCRConnection.ConnectionClass.Instance;
            }

            /// <summary>
            /// Sets Instance, then makes sure TGDSConnection's static state is initialised.
            /// </summary>
            static ConnectionClassInfo()
            {
                Instance = new TGDSConnection.ConnectionClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TGDSConnection).TypeHandle);
            }

            /// <summary>
            /// Returns an unopened TGDSConnection built with no arguments; nothing about a server
            /// is passed in here.
            /// </summary>
            public override object CreateInstance()
            {
                return new TGDSConnection();
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
    public partial class TGDSDatabaseInfo : IDisposable
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class DatabaseInfoClassInfo : Borland.Delphi.DelphiClassRef
        {
            /// <summary>
            /// Standalone descriptor without a parent link, because its base is DelphiClassRef
            /// directly.
            /// </summary>
            public static DatabaseInfoClassInfo Instance;

            public DatabaseInfoClassInfo()
            {
                FInstanceTypeHandle = typeof(TGDSDatabaseInfo).TypeHandle;
            }

            /// <summary>
            /// Instance is set before the described type's initializer runs.
            /// </summary>
            static DatabaseInfoClassInfo()
            {
                Instance = new TGDSDatabaseInfo.DatabaseInfoClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TGDSDatabaseInfo).TypeHandle);
            }

            /// <summary>
            /// Each call yields a fresh TGDSDatabaseInfo; the descriptor keeps no reference to it.
            /// </summary>
            public virtual object CreateInstance()
            {
                return new TGDSDatabaseInfo();
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
    public partial class TGDSRecordSet : TCRRecordSet
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class GDSRecordSetClass : TCRRecordSet.RecordSetClass
        {
            /// <summary>
            /// Hides the base Instance. The loader's GetRecordSetClass further down returns this
            /// field, so changing it affects loaders as well as ordinary record sets.
            /// </summary>
            public static new GDSRecordSetClass Instance;

            /// <summary>
            /// Points this descriptor at TGDSRecordSet and at the general record-set descriptor as
            /// parent.
            /// </summary>
            public GDSRecordSetClass()
            {
                FInstanceTypeHandle = typeof(TGDSRecordSet).TypeHandle;
                FClassParent = TCRRecordSet.RecordSetClass.Instance;
            }

            /// <summary>
            /// Instance is assigned before TGDSRecordSet's initializer is forced, so the loader and
            /// other readers never see it null once this type is initialised.
            /// </summary>
            static GDSRecordSetClass()
            {
                Instance = new TGDSRecordSet.GDSRecordSetClass();
                RuntimeHelpers.RunClassConstructor(typeof(TGDSRecordSet).TypeHandle);
            }

            /// <summary>
            /// Creates an empty record set with no command or connection attached.
            /// </summary>
            public override object CreateInstance()
            {
                return new TGDSRecordSet();
            }

            /// <summary>
            /// Example: DataType 23 gives true straight from the list, while DataType 5 is not
            /// listed, so the result is whatever the base rule returns for 5. The list can only add
            /// complex types. A type the base calls complex still returns true here, because any
            /// false from the list falls through to the base.
            /// </summary>
            public override bool IsComplexFieldType(ushort DataType)
            {
                // The base rule is consulted only when the code is not 17. A base override
                // therefore never sees code 17 from this method.
                // The long strings and bytes (20, 23, 26) are fetched through the fetch block too
                // and kept in the string heap.
                bool result = DataType == 17 || DataType == 20 || DataType == 23 || DataType == 26;
                // Reached only when none of the four listed codes matched; a true from the list is
                // final and the base is never asked.
                if (!result)
                {
                    result = base.IsComplexFieldType(DataType);
                }
                return result;
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
    public partial class TIBCFieldDesc : TCRFieldDesc
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class FieldDescClassInfo : TCRFieldDesc.FieldDescClassBase
        {
            /// <summary>
            /// Hides the inherited Instance; the general field-descriptor descriptor stays in the
            /// base field and is used as the parent.
            /// </summary>
            public static new FieldDescClassInfo Instance;

            /// <summary>
            /// Records TIBCFieldDesc as the built type and chains to the base field descriptor
            /// class.
            /// </summary>
            public FieldDescClassInfo()
            {
                FInstanceTypeHandle = typeof(TIBCFieldDesc).TypeHandle;
                FClassParent = TCRFieldDesc.FieldDescClassBase.Instance;
            }

            /// <summary>
            /// Sets Instance first, then runs TIBCFieldDesc's type initializer.
            /// </summary>
            static FieldDescClassInfo()
            {
                Instance = new TIBCFieldDesc.FieldDescClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TIBCFieldDesc).TypeHandle);
            }

            /// <summary>
            /// Creates a blank field descriptor; its name, type and size are filled in by whoever
            /// requests it.
            /// </summary>
            public override object CreateInstance()
            {
                return new TIBCFieldDesc();
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
    public partial class TSQLVARAccessor
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class SqlVarAccessorClassInfo : Borland.Delphi.DelphiClassRef
        {
            /// <summary>
            /// Descriptor without a parent link, since it derives from DelphiClassRef alone.
            /// </summary>
            public static SqlVarAccessorClassInfo Instance;

            public SqlVarAccessorClassInfo()
            {
                FInstanceTypeHandle = typeof(TSQLVARAccessor).TypeHandle;
            }

            /// <summary>
            /// Instance is assigned before the accessor type's initializer runs.
            /// </summary>
            static SqlVarAccessorClassInfo()
            {
                Instance = new TSQLVARAccessor.SqlVarAccessorClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLVARAccessor).TypeHandle);
            }

            /// <summary>
            /// The accessor is built around the TSQLDA passed as AOwner; this method does not check
            /// it for null.
            /// </summary>
            public virtual object CreateInstance(TSQLDA AOwner)
            {
                return new TSQLVARAccessor(AOwner);
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
    public partial class TIBCBlob : TCompressedBlob
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class BlobClassInfo : TCompressedBlob.CompressedBlobFactory
        {
            /// <summary>
            /// Hides the base Instance so the compressed-blob factory remains reachable through the
            /// base field as this descriptor's parent.
            /// </summary>
            public static new BlobClassInfo Instance;

            /// <summary>
            /// Ties the descriptor to TIBCBlob and to the compressed-blob factory as parent.
            /// </summary>
            public BlobClassInfo()
            {
                FInstanceTypeHandle = typeof(TIBCBlob).TypeHandle;
                FClassParent = TCompressedBlob.CompressedBlobFactory.Instance;
            }

            /// <summary>
            /// Sets Instance before forcing TIBCBlob's static initialisation.
            /// </summary>
            static BlobClassInfo()
            {
                Instance = new TIBCBlob.BlobClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TIBCBlob).TypeHandle);
            }

            /// <summary>
            /// Raw database and transaction handles are passed through as native-sized integers;
            /// this method does not validate them.
            /// </summary>
            public virtual object CreateInstance(nint DbHandle, nint TrHandle)
            {
                return new TIBCBlob(DbHandle, TrHandle);
            }

            /// <summary>
            /// The same kind of blob, built from connection and transaction objects instead of raw
            /// handles.
            /// </summary>
            public virtual object CreateInstance(TGDSConnection Connection, TGDSTransaction Transaction)
            {
                return new TIBCBlob(Connection, Transaction);
            }

            /// <summary>
            /// IsUnicode defaults to false and goes straight to the blob constructor; this is the
            /// only overload that takes no database context.
            /// </summary>
            public override object CreateInstance(bool IsUnicode = false)
            {
                return new TIBCBlob(IsUnicode);
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
    public partial class TGDSTransaction : TCRTransaction
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class TransactionClassInfo : TCRTransaction.TransactionClass
        {
            /// <summary>
            /// Hides the base Instance; the general transaction descriptor stays in the base field
            /// for the parent link.
            /// </summary>
            public static new TransactionClassInfo Instance;

            /// <summary>
            /// Chains this transaction descriptor to the general one and records TGDSTransaction as
            /// its type.
            /// </summary>
            public TransactionClassInfo()
            {
                FInstanceTypeHandle = typeof(TGDSTransaction).TypeHandle;
                FClassParent = TCRTransaction.TransactionClass.Instance;
            }

            /// <summary>
            /// Instance is in place before TGDSTransaction's initializer runs.
            /// </summary>
            static TransactionClassInfo()
            {
                Instance = new TGDSTransaction.TransactionClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TGDSTransaction).TypeHandle);
            }

            /// <summary>
            /// Returns a new transaction object with no connection attached yet.
            /// </summary>
            public override object CreateInstance()
            {
                return new TGDSTransaction();
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCErrorUni")]
    public partial class EIBCError : EDAError, IDisposable
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class ErrorClassInfo : EDAError.DAErrorFactory
        {
            /// <summary>
            /// Hides the base Instance; the general error factory remains in the base field and
            /// becomes the parent.
            /// </summary>
            public static new ErrorClassInfo Instance;

            /// <summary>
            /// Links the error descriptor to EIBCError and to the general error factory.
            /// </summary>
            public ErrorClassInfo()
            {
                FInstanceTypeHandle = typeof(EIBCError).TypeHandle;
                FClassParent = EDAError.DAErrorFactory.Instance;
            }

            /// <summary>
            /// Sets Instance, then runs EIBCError's static initialisation.
            /// </summary>
            static ErrorClassInfo()
            {
                Instance = new EIBCError.ErrorClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(EIBCError).TypeHandle);
            }

            /// <summary>
            /// The four values are passed in order to EIBCError's constructor. The two ints and the
            /// two strings are positional, so swapping two arguments of the same type still
            /// compiles and silently yields a different error.
            /// </summary>
            public virtual object CreateInstance(int ErrorCode, int ErrorNumber, string ErrorMsg, string SQLErrorMsg)
            {
                return new EIBCError(ErrorCode, ErrorNumber, ErrorMsg, SQLErrorMsg);
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCArrayUni")]
    public partial class TCustomIBCArray : TDBObject
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class ArrayClassInfo : TDBObject.DBObjectPrototypeBase
        {
            /// <summary>
            /// Hides the inherited Instance; the general database-object prototype stays in the
            /// base field as the parent.
            /// </summary>
            public static new ArrayClassInfo Instance;

            /// <summary>
            /// Records TCustomIBCArray as the built type and chains to the database-object
            /// prototype.
            /// </summary>
            public ArrayClassInfo()
            {
                FInstanceTypeHandle = typeof(TCustomIBCArray).TypeHandle;
                FClassParent = TDBObject.DBObjectPrototypeBase.Instance;
            }

            /// <summary>
            /// Instance is assigned before the array type's initializer is forced.
            /// </summary>
            static ArrayClassInfo()
            {
                Instance = new TCustomIBCArray.ArrayClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomIBCArray).TypeHandle);
            }

            /// <summary>
            /// Builds an array from raw handles alone, with no table or column named.
            /// </summary>
            public virtual object CreateInstance(nint DbHandle, nint TrHandle)
            {
                return new TCustomIBCArray(DbHandle, TrHandle);
            }

            /// <summary>
            /// Same as the handle overload but also names the table and column, passed as given.
            /// </summary>
            public virtual object CreateInstance(nint DbHandle, nint TrHandle, string TableName, string ColumnName)
            {
                return new TCustomIBCArray(DbHandle, TrHandle, TableName, ColumnName);
            }

            /// <summary>
            /// Object-based variant of the previous overload: connection and transaction objects
            /// take the place of the raw handles.
            /// </summary>
            public virtual object CreateInstance(TGDSConnection Connection, TGDSTransaction Transaction, string TableName, string ColumnName)
            {
                return new TCustomIBCArray(Connection, Transaction, TableName, ColumnName);
            }

            /// <summary>
            /// The parameterless override creates an array with no database context at all.
            /// </summary>
            public override object CreateInstance()
            {
                return new TCustomIBCArray();
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCArrayUni")]
    public partial class TDescAccessor
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class DescAccessorClassInfo : Borland.Delphi.DelphiClassRef
        {
            /// <summary>
            /// Descriptor with no parent link, derived directly from DelphiClassRef.
            /// </summary>
            public static DescAccessorClassInfo Instance;

            public DescAccessorClassInfo()
            {
                FInstanceTypeHandle = typeof(TDescAccessor).TypeHandle;
            }

            /// <summary>
            /// Instance is set before TDescAccessor's type initializer runs.
            /// </summary>
            static DescAccessorClassInfo()
            {
                Instance = new TDescAccessor.DescAccessorClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TDescAccessor).TypeHandle);
            }

            /// <summary>
            /// Desc is a native-sized value passed through unchanged, together with the
            /// descriptor-area type that says how it is laid out; this method does not check it.
            /// </summary>
            public virtual object CreateInstance(TARRAYDESCType ArrayDescType, nint Desc)
            {
                return new TDescAccessor(ArrayDescType, Desc);
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCArrayUni")]
    public partial class TIBCArrayType : TObjectType
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class ArrayTypeClassInfo : TObjectType.ObjectTypePrototypeBase
        {
            /// <summary>
            /// Hides the base Instance; the general object-type prototype stays in the base field
            /// and is used as the parent.
            /// </summary>
            public static new ArrayTypeClassInfo Instance;

            /// <summary>
            /// Points this descriptor at TIBCArrayType and at the object-type prototype as parent.
            /// </summary>
            public ArrayTypeClassInfo()
            {
                FInstanceTypeHandle = typeof(TIBCArrayType).TypeHandle;
                FClassParent = TObjectType.ObjectTypePrototypeBase.Instance;
            }

            /// <summary>
            /// Instance exists before TIBCArrayType's static initialisation runs.
            /// </summary>
            static ArrayTypeClassInfo()
            {
                Instance = new TIBCArrayType.ArrayTypeClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TIBCArrayType).TypeHandle);
            }

            /// <summary>
            /// NeedDescribe defaults to true and is forwarded unchanged; passing false asks the
            /// constructor to skip the describe step it controls.
            /// </summary>
            public virtual object CreateInstance(nint DbHandle, nint TrHandle, string TableName, string ColumnName, bool NeedDescribe = true)
            {
                return new TIBCArrayType(DbHandle, TrHandle, TableName, ColumnName, NeedDescribe);
            }

            /// <summary>
            /// Same as the handle version, with connection and transaction objects and the same
            /// NeedDescribe default of true.
            /// </summary>
            public virtual object CreateInstance(TGDSConnection Connection, TGDSTransaction Transaction, string TableName, string ColumnName, bool NeedDescribe = true)
            {
                return new TIBCArrayType(Connection, Transaction, TableName, ColumnName, NeedDescribe);
            }

            /// <summary>
            /// Creates an array type with no table, column or database context.
            /// </summary>
            public override object CreateInstance()
            {
                return new TIBCArrayType();
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
    public partial class TIBCParamDesc : TParamDesc
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class ParamDescClassInfo : TParamDesc.SelfClass
        {
            /// <summary>
            /// Hides the base Instance; the general parameter descriptor, exposed by the base as
            /// SelfClass.Instance, stays available as the parent.
            /// </summary>
            public static new ParamDescClassInfo Instance;

            /// <summary>
            /// Records TIBCParamDesc as the built type and links to SelfClass.Instance as parent.
            /// </summary>
            public ParamDescClassInfo()
            {
                FInstanceTypeHandle = typeof(TIBCParamDesc).TypeHandle;
                FClassParent = TParamDesc.SelfClass.Instance;
            }

            /// <summary>
            /// Instance is set before TIBCParamDesc's initializer runs.
            /// </summary>
            static ParamDescClassInfo()
            {
                Instance = new TIBCParamDesc.ParamDescClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TIBCParamDesc).TypeHandle);
            }

            /// <summary>
            /// Returns a blank parameter descriptor built with no arguments.
            /// </summary>
            public override object CreateInstance()
            {
                return new TIBCParamDesc();
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCArrayUni")]
    public partial class TIBCArrayUtils
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class ArrayUtilsClassInfo : Borland.Delphi.DelphiClassRef
        {
            /// <summary>
            /// Descriptor with no parent link, since it derives only from DelphiClassRef.
            /// </summary>
            public static ArrayUtilsClassInfo Instance;

            public ArrayUtilsClassInfo()
            {
                FInstanceTypeHandle = typeof(TIBCArrayUtils).TypeHandle;
            }

            /// <summary>
            /// Instance is assigned first, then TIBCArrayUtils' static initialisation is forced.
            /// </summary>
            static ArrayUtilsClassInfo()
            {
                Instance = new TIBCArrayUtils.ArrayUtilsClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TIBCArrayUtils).TypeHandle);
            }

            /// <summary>
            /// Each call returns a new TIBCArrayUtils built with no arguments.
            /// </summary>
            public virtual object CreateInstance()
            {
                return new TIBCArrayUtils();
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
    public partial class TGDSAlerterThread : TThread
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class AlerterThreadClassInfo : TThread.ThreadClass
        {
            /// <summary>
            /// Hides the base Instance; the general thread descriptor remains in the base field as
            /// parent.
            /// </summary>
            public static new AlerterThreadClassInfo Instance;

            /// <summary>
            /// Chains the alerter-thread descriptor to the general thread descriptor.
            /// </summary>
            public AlerterThreadClassInfo()
            {
                FInstanceTypeHandle = typeof(TGDSAlerterThread).TypeHandle;
                FClassParent = TThread.ThreadClass.Instance;
            }

            /// <summary>
            /// Instance is set before the thread type's initializer runs.
            /// </summary>
            static AlerterThreadClassInfo()
            {
                Instance = new TGDSAlerterThread.AlerterThreadClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TGDSAlerterThread).TypeHandle);
            }

            /// <summary>
            /// Creates a thread bound to the given alerter and event group number; both are passed
            /// through unchecked.
            /// </summary>
            public virtual object CreateInstance(TGDSAlerter Alerter, int EventGroup)
            {
                return new TGDSAlerterThread(Alerter, EventGroup);
            }
        }
    }

    internal partial class ClassFactoryHolder
    {
        [CLSCompliant(false), ComVisible(false)]
        protected internal partial class ClassFactoryHolderInfo : Borland.Delphi.DelphiClassRef
        {
            /// <summary>
            /// ClassFactoryHolder is internal, so this descriptor is only usable from this
            /// assembly.
            /// </summary>
            public static ClassFactoryHolderInfo Instance;

            public ClassFactoryHolderInfo()
            {
                // Only the type handle is set; there is no parent descriptor because the base is
                // DelphiClassRef.
                FInstanceTypeHandle = typeof(ClassFactoryHolder).TypeHandle;
            }

            /// <summary>
            /// Instance is assigned before ClassFactoryHolder's type initializer is forced.
            /// </summary>
            static ClassFactoryHolderInfo()
            {
                Instance = new ClassFactoryHolder.ClassFactoryHolderInfo();
                RuntimeHelpers.RunClassConstructor(typeof(ClassFactoryHolder).TypeHandle);
            }

            /// <summary>
            /// Returns a new holder on each call; the descriptor does not keep it.
            /// </summary>
            public virtual object CreateInstance()
            {
                return new ClassFactoryHolder();
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCConnectionPoolUni")]
    public partial class TIBCConnectionPoolManager : TCRConnectionPoolManager
    {
        /// <summary>
        /// Every pool this manager creates is a TIBCLocalConnectionPool tied to this manager.
        /// </summary>
        protected internal override TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)
        {
            return new TIBCLocalConnectionPool(this, ConnectionParameters);
        }

        [CLSCompliant(false), ComVisible(false)]
        public partial class ConnectionPoolManagerClassInfo : TCRConnectionPoolManager.ConnectionPoolManagerClass
        {
            /// <summary>
            /// Hides the base Instance; the general pool-manager descriptor stays in the base field
            /// as parent.
            /// </summary>
            public static new ConnectionPoolManagerClassInfo Instance;

            /// <summary>
            /// Links this descriptor to TIBCConnectionPoolManager and to the general pool-manager
            /// descriptor.
            /// </summary>
            public ConnectionPoolManagerClassInfo()
            {
                FInstanceTypeHandle = typeof(TIBCConnectionPoolManager).TypeHandle;
                FClassParent = TCRConnectionPoolManager.ConnectionPoolManagerClass.Instance;
            }

            /// <summary>
            /// Instance is set first, then TIBCConnectionPoolManager's static state is initialised.
            /// </summary>
            static ConnectionPoolManagerClassInfo()
            {
                Instance = new TIBCConnectionPoolManager.ConnectionPoolManagerClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TIBCConnectionPoolManager).TypeHandle);
            }

            /// <summary>
            /// The shared manager is created at most once, under LockPoolManagerCreate, so two
            /// threads arriving together do not build two managers. SQLMonitorClass is applied only
            /// when the manager is created; a later call with another monitor class leaves the
            /// existing manager's setting alone. The connection itself is fetched after the lock is
            /// released.
            /// </summary>
            public override TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, TCustomDASQLMonitor.MonitorClass SQLMonitorClass)
            {
                IBCConnectionPoolUni.LockPoolManagerCreate.Enter();
                try
                {
                    if (IBCConnectionPoolUni.ConnectionPoolManager == null)
                    {
                        // If this constructor throws, the field stays null, the finally block
                        // still releases the lock, and the next call tries again.
                        IBCConnectionPoolUni.ConnectionPoolManager = new TIBCConnectionPoolManager();
                        IBCConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
                    }
                }
                finally
                {
                    IBCConnectionPoolUni.LockPoolManagerCreate.Leave();
                }
                // The work goes to the shared manager in IBCConnectionPoolUni, not to this
                // descriptor, so every caller draws from the same manager's pools.
                return IBCConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
            }

            /// <summary>
            /// Builds a separate manager instance; unlike GetConnection, this does not touch the
            /// shared field.
            /// </summary>
            public override object CreateInstance()
            {
                return new TIBCConnectionPoolManager();
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCConnectionPoolUni")]
    public partial class TIBCLocalConnectionPool : TCRLocalConnectionPool
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class LocalConnectionPoolClassInfo : TCRLocalConnectionPool.LocalConnectionPoolClassBase
        {
            /// <summary>
            /// Hides the base Instance; the general local-pool descriptor stays in the base field
            /// as parent.
            /// </summary>
            public static new LocalConnectionPoolClassInfo Instance;

            /// <summary>
            /// Records TIBCLocalConnectionPool as the built type and chains to the general
            /// local-pool descriptor.
            /// </summary>
            public LocalConnectionPoolClassInfo()
            {
                FInstanceTypeHandle = typeof(TIBCLocalConnectionPool).TypeHandle;
                FClassParent = TCRLocalConnectionPool.LocalConnectionPoolClassBase.Instance;
            }

            /// <summary>
            /// Instance is set before the pool type's initializer runs.
            /// </summary>
            static LocalConnectionPoolClassInfo()
            {
                Instance = new TIBCLocalConnectionPool.LocalConnectionPoolClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TIBCLocalConnectionPool).TypeHandle);
            }

            /// <summary>
            /// Passes the manager and the connection parameters on in the same order as the
            /// manager's own CreateCRConnectionPool.
            /// </summary>
            public override object CreateInstance(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
            {
                return new TIBCLocalConnectionPool(Manager, ConnectionParameters);
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCServicesUni")]
    public partial class TIBCServerEnumerator : TCRServerEnumerator
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class ServerEnumeratorClassInfo : TCRServerEnumerator.ServerEnumeratorFactory
        {
            /// <summary>
            /// This descriptor's singleton is named Prototype, matching the base factory's field,
            /// which it hides; the base Prototype becomes the parent below.
            /// </summary>
            public static new ServerEnumeratorClassInfo Prototype;

            /// <summary>
            /// Links this descriptor to TIBCServerEnumerator and to the general enumerator factory.
            /// </summary>
            public ServerEnumeratorClassInfo()
            {
                FInstanceTypeHandle = typeof(TIBCServerEnumerator).TypeHandle;
                FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.Prototype;
            }

            /// <summary>
            /// Prototype is assigned before TIBCServerEnumerator's type initializer is forced.
            /// </summary>
            static ServerEnumeratorClassInfo()
            {
                Prototype = new TIBCServerEnumerator.ServerEnumeratorClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TIBCServerEnumerator).TypeHandle);
            }

            /// <summary>
            /// Each call returns a new enumerator built with no arguments.
            /// </summary>
            public override object CreateInstance()
            {
                return new TIBCServerEnumerator();
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCServicesUni")]
    public partial class TCustomIBCDataSetService : TDADataSetService
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class DataSetServiceClassInfo : TDADataSetService.DataSetServiceFactory
        {
            /// <summary>
            /// Hides the base Instance; the general dataset-service factory stays in the base field
            /// as parent.
            /// </summary>
            public static new DataSetServiceClassInfo Instance;

            /// <summary>
            /// Chains this descriptor to the general dataset-service factory and records
            /// TCustomIBCDataSetService as its type.
            /// </summary>
            public DataSetServiceClassInfo()
            {
                FInstanceTypeHandle = typeof(TCustomIBCDataSetService).TypeHandle;
                FClassParent = TDADataSetService.DataSetServiceFactory.Instance;
            }

            /// <summary>
            /// Instance is set before the service type's initializer runs.
            /// </summary>
            static DataSetServiceClassInfo()
            {
                Instance = new TCustomIBCDataSetService.DataSetServiceClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomIBCDataSetService).TypeHandle);
            }

            /// <summary>
            /// The service is built around the dataset passed as AOwner.
            /// </summary>
            public override object CreateInstance(TMemDataSet AOwner)
            {
                return new TCustomIBCDataSetService(AOwner);
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCServicesUni")]
    public partial class TCustomIBCDataSetUpdater : TDADataSetUpdater
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class DataSetUpdaterClassInfo : TDADataSetUpdater.DataSetUpdaterFactory
        {
            /// <summary>
            /// Hides the base Instance; the general updater factory remains in the base field and
            /// becomes the parent.
            /// </summary>
            public static new DataSetUpdaterClassInfo Instance;

            /// <summary>
            /// Links this descriptor to TCustomIBCDataSetUpdater and to the general updater
            /// factory.
            /// </summary>
            public DataSetUpdaterClassInfo()
            {
                FInstanceTypeHandle = typeof(TCustomIBCDataSetUpdater).TypeHandle;
                FClassParent = TDADataSetUpdater.DataSetUpdaterFactory.Instance;
            }

            /// <summary>
            /// Instance is assigned first, then the updater type's static initialisation is forced.
            /// </summary>
            static DataSetUpdaterClassInfo()
            {
                Instance = new TCustomIBCDataSetUpdater.DataSetUpdaterClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomIBCDataSetUpdater).TypeHandle);
            }

            /// <summary>
            /// The updater takes the general TDataSetService as its owner, not the more specific
            /// service type used by the generator below.
            /// </summary>
            public override object CreateInstance(TDataSetService AOwner)
            {
                return new TCustomIBCDataSetUpdater(AOwner);
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCServicesUni")]
    public partial class TCustomIBCSQLGenerator : TDASQLGenerator
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class SqlGeneratorClassInfo : TDASQLGenerator.SQLGeneratorFactory
        {
            /// <summary>
            /// The singleton is named Prototype, hiding the base factory's field of the same name,
            /// which is used as the parent.
            /// </summary>
            public static new SqlGeneratorClassInfo Prototype;

            /// <summary>
            /// Ties this descriptor to TCustomIBCSQLGenerator and to the general SQL generator
            /// factory.
            /// </summary>
            public SqlGeneratorClassInfo()
            {
                FInstanceTypeHandle = typeof(TCustomIBCSQLGenerator).TypeHandle;
                FClassParent = TDASQLGenerator.SQLGeneratorFactory.Prototype;
            }

            /// <summary>
            /// Prototype is set before the generator type's initializer runs.
            /// </summary>
            static SqlGeneratorClassInfo()
            {
                Prototype = new TCustomIBCSQLGenerator.SqlGeneratorClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomIBCSQLGenerator).TypeHandle);
            }

            /// <summary>
            /// The generator is built around the dataset service given as AOwner.
            /// </summary>
            public override object CreateInstance(TDADataSetService AOwner)
            {
                return new TCustomIBCSQLGenerator(AOwner);
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCScriptProcessorUni")]
    public abstract partial class TCustomIBCScriptProcessor : TDAScriptProcessor
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class ScriptProcessorClassInfo : TDAScriptProcessor.ScriptProcessorClass
        {
            /// <summary>
            /// The singleton uses the name _instance, matching the base field it hides; that base
            /// field is read as the parent below.
            /// </summary>
            public static new ScriptProcessorClassInfo _instance;

            /// <summary>
            /// Records TCustomIBCScriptProcessor as the described type and links to the general
            /// script-processor descriptor.
            /// </summary>
            public ScriptProcessorClassInfo()
            {
                FInstanceTypeHandle = typeof(TCustomIBCScriptProcessor).TypeHandle;
                FClassParent = TDAScriptProcessor.ScriptProcessorClass._instance;
            }

            /// <summary>
            /// _instance is set before the processor type's static initialisation is forced.
            /// </summary>
            static ScriptProcessorClassInfo()
            {
                _instance = new TCustomIBCScriptProcessor.ScriptProcessorClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomIBCScriptProcessor).TypeHandle);
            }

            public override object CreateInstance(TDAScript Owner)
            {
                return Activator.CreateInstance(typeof(TCustomIBCScriptProcessor), Owner);
            }
        }
    }
}
namespace Devart.IbDac
{
    using Devart.Dac;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
    public partial class TGDSLoader : TCRLoader
    {
        /// <summary>
        /// Holds the insert mode set through SetProp. Until then it keeps the enum's default value,
        /// so GetInsertHead uses the base head unless the mode has been set to _imUpdateOrInsert.
        /// </summary>
        protected internal _TIBCInsertMode FInsertMode;

        /// <summary>
        /// InsertMode (1030); imUpdateOrInsert updates the row whose key exists.
        /// </summary>
        public override bool SetProp(int Prop, [Borland.Vcl.Variant] object Value)
        {
            // Any other property number goes to the base loader unchanged, so this override only
            // intercepts 1030 and leaves every other property as before.
            if (Prop != 1030)
                return base.SetProp(Prop, Value);
            // The value goes through Convert.ToInt32 and a cast, and the enum range is not
            // checked. A null value converts to 0, and a value of 99 is stored as 99;
            // GetInsertHead then falls back to the base head because 99 is not _imUpdateOrInsert.
            // A string that is not a number makes Convert throw.
            FInsertMode = (_TIBCInsertMode)Convert.ToInt32(Value);
            return true;
        }

        protected internal override string GetInsertHead()
        {
            // Only the update-or-insert mode changes the statement head; every other value,
            // including values outside the enum, uses the base loader's head. The returned text
            // ends with a space, like a prefix for the text that follows it.
            return FInsertMode == _TIBCInsertMode._imUpdateOrInsert ? "UPDATE OR INSERT INTO " : base.GetInsertHead();
        }

        [CLSCompliant(false), ComVisible(false)]
        public partial class LoaderClassInfo : TCRLoader.CRLoaderClass
        {
            /// <summary>
            /// Hides the base _instance; the general loader descriptor stays in the base field as
            /// the parent.
            /// </summary>
            public static new LoaderClassInfo _instance;

            /// <summary>
            /// Records TGDSLoader as the built type and chains to the general loader descriptor.
            /// </summary>
            public LoaderClassInfo()
            {
                FInstanceTypeHandle = typeof(TGDSLoader).TypeHandle;
                FClassParent = TCRLoader.CRLoaderClass._instance;
            }

            /// <summary>
            /// _instance is assigned before TGDSLoader's type initializer is forced.
            /// </summary>
            static LoaderClassInfo()
            {
                _instance = new TGDSLoader.LoaderClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TGDSLoader).TypeHandle);
            }

            /// <summary>
            /// The loader builds its rows through the same record set descriptor used elsewhere, so
            /// loaded fields follow the complex-type rule in GDSRecordSetClass.IsComplexFieldType.
            /// </summary>
            protected internal override TCRRecordSet.RecordSetClass GetRecordSetClass()
            {
                return TGDSRecordSet.GDSRecordSetClass.Instance;
            }

            /// <summary>
            /// Returns a new loader whose insert mode holds the enum's default until SetProp
            /// changes it.
            /// </summary>
            public override object CreateInstance()
            {
                return new TGDSLoader();
            }

            /// <summary>
            /// Returns the column descriptor declared just below, so each column this loader
            /// creates is a TGDSLoaderColumn.
            /// </summary>
            public override TCRLoaderColumn.CRLoaderColumnClass GetColumnClass()
            {
                return TGDSLoaderColumn.LoaderColumnClassInfo._instance;
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
    public partial class TGDSLoaderColumn : TCRLoaderColumn
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class LoaderColumnClassInfo : TCRLoaderColumn.CRLoaderColumnClass
        {
            /// <summary>
            /// Hides the base _instance; the general loader-column descriptor remains in the base
            /// field as parent.
            /// </summary>
            public static new LoaderColumnClassInfo _instance;

            /// <summary>
            /// Links this descriptor to TGDSLoaderColumn and to the general loader-column
            /// descriptor.
            /// </summary>
            public LoaderColumnClassInfo()
            {
                FInstanceTypeHandle = typeof(TGDSLoaderColumn).TypeHandle;
                FClassParent = TCRLoaderColumn.CRLoaderColumnClass._instance;
            }

            /// <summary>
            /// _instance is set before the column type's static initialisation is forced, so
            /// GetColumnClass above never hands out null once this type is initialised.
            /// </summary>
            static LoaderColumnClassInfo()
            {
                _instance = new TGDSLoaderColumn.LoaderColumnClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TGDSLoaderColumn).TypeHandle);
            }

            /// <summary>
            /// Each call creates a blank loader column built with no arguments.
            /// </summary>
            public override object CreateInstance()
            {
                return new TGDSLoaderColumn();
            }
        }
    }

    [Borland.Delphi.TUnitName("Devart.IbDac.IBCServicesUni")]
    public partial class TCustomIBCDumpProcessor : TDADumpProcessor
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class DumpProcessorClassInfo : TDADumpProcessor.DADumpProcessorClass
        {
            /// <summary>
            /// Hides the base _instance; the general dump-processor descriptor stays in the base
            /// field and is used as the parent.
            /// </summary>
            public static new DumpProcessorClassInfo _instance;

            /// <summary>
            /// Records TCustomIBCDumpProcessor as the built type and chains to the general
            /// dump-processor descriptor.
            /// </summary>
            public DumpProcessorClassInfo()
            {
                FInstanceTypeHandle = typeof(TCustomIBCDumpProcessor).TypeHandle;
                FClassParent = TDADumpProcessor.DADumpProcessorClass._instance;
            }

            /// <summary>
            /// _instance is in place before the dump processor's type initializer runs.
            /// </summary>
            static DumpProcessorClassInfo()
            {
                _instance = new TCustomIBCDumpProcessor.DumpProcessorClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomIBCDumpProcessor).TypeHandle);
            }

            /// <summary>
            /// The processor is built around the TDADump passed as Owner; this method does not
            /// check it for null.
            /// </summary>
            public override object CreateInstance(TDADump Owner)
            {
                return new TCustomIBCDumpProcessor(Owner);
            }
        }
    }
}
