using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.UniDac
{
	/// <summary>An engine error as the universal components raise it; the original error stays as InnerError.</summary>
	[TUnitName("Devart.UniDac.Uni")]
	public class EUniError : EDAError
	{
		protected internal EDAError FInnerError;

		public EUniError(EDAError E) : base(E.ErrorCode, E.Message)
		{
			FInnerError = E;
			FComponent = E.Component;
		}

		public EDAError InnerError { get { return FInnerError; } }

		public override bool IsFatalError() { return FInnerError != null && FInnerError.IsFatalError(); }
		public override bool IsKeyViolation() { return FInnerError != null && FInnerError.IsKeyViolation(); }

		public void Free()
		{
		}
	}

	/// <summary>Reaches the provider of a universal connection for the classes that hold one.</summary>
	[TUnitName("Devart.UniDac.Uni")]
	public class TUniUtils
	{
		[CLSCompliant(false), ComVisible(false)]
		public class UniUtilsClassInfo : DelphiClassRef
		{
			public static UniUtilsClassInfo Instance;

			public UniUtilsClassInfo()
			{
				FInstanceTypeHandle = typeof(TUniUtils).TypeHandle;
			}

			static UniUtilsClassInfo()
			{
				Instance = new UniUtilsClassInfo();
			}
		}

		public static bool CanGetProvider(UniUtilsClassInfo Self, TUniConnection Connection)
		{
			return Connection != null && Connection.CanGetProvider();
		}

		/// <summary>The connection's provider; raises when the connection has none.</summary>
		public static TUniProvider GetProvider(UniUtilsClassInfo Self, TUniConnection Connection)
		{
			if (Connection == null)
				throw new EDAError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"));
			return Connection.GetProvider();
		}
	}

	/// <summary>A parameter of a universal query or statement.</summary>
	[TUnitName("Devart.UniDac.Uni")]
	public class TUniParam : TDAParam
	{
		[CLSCompliant(false), ComVisible(false)]
		public new class UniParamClass : TDAParamClass
		{
			public static new UniParamClass Instance;

			public UniParamClass()
			{
				FInstanceTypeHandle = typeof(TUniParam).TypeHandle;
				FClassParent = TDAParamClass.Instance;
			}

			static UniParamClass()
			{
				Instance = new UniParamClass();
			}

			public override object CreateInstance(TCollection Collection)
			{
				return new TUniParam(Collection);
			}
		}

		public TUniParam(TCollection Collection) : base(Collection)
		{
		}
	}

	/// <summary>
	/// A macro of a universal connection: {Name} in SQL expands to Value, when Condition (the name
	/// of another macro or of a provider, e.g. "SQLite") is empty or active.
	/// </summary>
	[TUnitName("Devart.UniDac.Uni")]
	public class TUniMacro : TCollectionItem
	{
		[CLSCompliant(false), ComVisible(false)]
		public class UniMacroClass : CollectionItemClassRef
		{
			public static new UniMacroClass Instance;

			public UniMacroClass()
			{
				FInstanceTypeHandle = typeof(TUniMacro).TypeHandle;
			}

			static UniMacroClass()
			{
				Instance = new UniMacroClass();
			}

			public override object CreateInstance(TCollection Collection)
			{
				return new TUniMacro(Collection);
			}
		}

		protected internal string FName = "";
		protected internal string FValue = "";
		protected internal string FCondition = "";

		public TUniMacro(TCollection Collection) : base(Collection)
		{
		}

		public string Name { get { return FName; } set { FName = value ?? ""; Changed(false); } }
		public string Value { get { return FValue; } set { FValue = value ?? ""; Changed(false); } }
		public string Condition { get { return FCondition; } set { FCondition = value ?? ""; Changed(false); } }

		public override void Assign(MarshalByRefObject Source)
		{
			TUniMacro M = Source as TUniMacro;
			if (M == null)
			{
				base.Assign(Source);
				return;
			}
			FName = M.FName;
			FValue = M.FValue;
			FCondition = M.FCondition;
			Changed(false);
		}
	}

	/// <summary>The macros of a universal connection; any change makes the connection detect them again.</summary>
	[TUnitName("Devart.UniDac.Uni")]
	public class TUniMacros : TCollection
	{
		protected internal TUniConnection FConnection;

		public TUniMacros(TUniConnection Connection) : base(TUniMacro.UniMacroClass.Instance)
		{
			FConnection = Connection;
		}

		public new TUniMacro this[int Index] { get { return (TUniMacro)GetItem(Index); } }

		protected override MarshalByRefObject GetOwner()
		{
			return FConnection;
		}

		protected internal override void Update(TCollectionItem Item)
		{
			if (FConnection != null)
				FConnection.FMacrosChanged = true;
		}

		public TUniMacro FindMacro([In] string Name)
		{
			for (int i = 0; i < Count; i++)
				if (string.Equals(this[i].Name, Name, StringComparison.OrdinalIgnoreCase))
					return this[i];
			return null;
		}

		public TUniMacro MacroByName([In] string Name)
		{
			TUniMacro Result = FindMacro(Name);
			if (Result == null)
				throw new EDAError(Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SMacroNotFound"), Name));
			return Result;
		}

		public void Free()
		{
			Clear();
		}
	}

	/// <summary>The statement component of the universal datasets: its SQL goes through the connection's macros.</summary>
	[TUnitName("Devart.UniDac.Uni")]
	public class TUniSQL : TCustomDASQL
	{
		[CLSCompliant(false), ComVisible(false)]
		public class UniSqlFactory : SqlClassId
		{
			public static new UniSqlFactory Instance;

			public UniSqlFactory()
			{
				FInstanceTypeHandle = typeof(TUniSQL).TypeHandle;
				FClassParent = SqlClassId.Instance;
			}

			static UniSqlFactory()
			{
				Instance = new UniSqlFactory();
			}

			public override object CreateInstance(Component Owner)
			{
				return new TUniSQL(Owner);
			}
		}

		/// <summary>With UniSQL on, the connection's macros and the provider's escapes are expanded in the SQL.</summary>
		protected internal bool FEnableUniSQL = true;

		public TUniSQL(Component Owner) : base(Owner)
		{
		}

		/// <summary>
		/// Brings the connection's active macros up to date before the SQL is used, so a macro
		/// error (cyclic conditions) is raised as it is.
		/// </summary>
		protected internal void CheckUniMacros()
		{
			TUniConnection Connection = UsedConnection() as TUniConnection;
			if (FEnableUniSQL && Connection != null && Connection.CanGetProvider())
			{
				Connection.CheckSqlFormatter();
				if (Connection.FMacrosChanged)
					Connection.DetectActiveMacros();
			}
		}

		protected internal override void ExpandFinalSQL(ref string SQL)
		{
			TUniConnection Connection = UsedConnection() as TUniConnection;
			if (FEnableUniSQL && Connection != null)
				Connection.ExpandMacros(ref SQL);
		}

		protected internal override TDAParams CreateParamsObject()
		{
			return new TUniParams(this);
		}

		/// <summary>The provider's errors are raised as EUniError, as the universal datasets raise them.</summary>
		protected internal override void InternalExecute(int Iters)
		{
			try
			{
				base.InternalExecute(Iters);
			}
			catch (Exception E)
			{
				Units.Uni.HandleInternalError(E);
			}
		}

		public override void Prepare()
		{
			try
			{
				base.Prepare();
			}
			catch (Exception E)
			{
				Units.Uni.HandleInternalError(E);
			}
		}

		/// <summary>Parameter changes drop what was resolved from them; nothing is cached here.</summary>
		protected internal void ResetParamRefs()
		{
		}
	}

	/// <summary>A query on a universal connection.</summary>
	[TUnitName("Devart.UniDac.Uni")]
	public class TUniQuery : TCustomUniDataSet
	{
		public TUniQuery(Component Owner) : base(Owner)
		{
		}

		/// <summary>Executes the SQL (a statement that returns no rows, or a query).</summary>
		public void ExecSQL()
		{
			Execute();
		}
	}

	/// <summary>The rows of one table of a universal connection (SELECT * FROM TableName).</summary>
	[TUnitName("Devart.UniDac.Uni")]
	public class TUniTable : TCustomUniDataSet
	{
		protected internal string FTableName = "";

		public TUniTable(Component Owner) : base(Owner)
		{
		}

		public string TableName
		{
			get { return FTableName; }
			set
			{
				if (value == FTableName)
					return;
				Close();
				FTableName = value ?? "";
				SQL.Text = FTableName == "" ? "" : "SELECT * FROM " + FTableName;
			}
		}
	}

	public partial class TCustomUniDataSet
	{
		[CLSCompliant(false), ComVisible(false)]
		public class DataSetClassFactory : CustomDataSetClassFactory
		{
			public static new DataSetClassFactory Instance;

			public DataSetClassFactory()
			{
				FInstanceTypeHandle = typeof(TCustomUniDataSet).TypeHandle;
				FClassParent = CustomDataSetClassFactory.Instance;
			}

			static DataSetClassFactory()
			{
				Instance = new DataSetClassFactory();
			}
		}
	}
}
