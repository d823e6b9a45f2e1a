/*
 * Builds the class-reference objects of the MySQL back-end's types. Each nested factory derives
 * from DelphiClassRef, puts the type handle of the class it makes in FInstanceTypeHandle, and
 * makes that class through CreateInstance overloads that pass their arguments unchanged to the
 * matching constructor. Each factory's static constructor stores one prototype of the factory,
 * then makes sure the made class's static constructor has run. Through FClassParent the API
 * factories form a chain: the client factory's parent is the base API prototype, and the embedded
 * and direct factories' parent is the client prototype. Because CreateInstance and GetLibraryName
 * are virtual, a caller holding a base factory reference gets the object and the library name of
 * the factory it actually has.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.MyDac
{
	[TUnitName("Devart.MyDac.MySqlApiUni")]
	public partial class TMySQLAPIClient : TMySQLAPI, IDisposable
	{
		/// <summary>
		/// Class reference for TMySQLAPIClient; as a MySQLAPIClass it can stand wherever the base
		/// API factory is expected, and it adds GetLibraryName for the factories below.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ClientLibraryInfo : TMySQLAPI.MySQLAPIClass
		{
			public ClientLibraryInfo()
			{
				// The base constructor has already set the handle to TMySQLAPI; this body runs
				// after it and overwrites it, so each subclass's constructor must set its own
				// handle again.
				FInstanceTypeHandle = typeof(TMySQLAPIClient).TypeHandle;
				// Reading the static field runs MySQLAPIClass's static constructor first if it has
				// not yet run, so the parent is the base prototype and not null here.
				FClassParent = TMySQLAPI.MySQLAPIClass.MySqlApiPrototype;
			}
			#region Class construction/destruction
			/// <summary>
			/// Public so that the embedded and direct factories can take it as their parent.
			/// </summary>
			public static ClientLibraryInfo MySqlApiClientPrototype;

			static ClientLibraryInfo()
			{
				MySqlApiClientPrototype = new ClientLibraryInfo();
				// Runs TMySQLAPIClient's static constructor if it has one that has not yet run;
				// touching this factory thus also prepares the class it makes.
				RuntimeHelpers.RunClassConstructor(typeof(TMySQLAPIClient).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// Overrides the base factory's CreateInstance, so a caller holding a MySQLAPIClass
			/// reference to this prototype gets a TMySQLAPIClient, typed only as object.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new TMySQLAPIClient();
				return result;
			}
			#endregion

			#region auxiliary users
			/// <summary>
			/// Name of the client library file; the embedded factory overrides it, the direct
			/// factory inherits it unchanged.
			/// </summary>
			protected internal virtual string GetLibraryName()
			{
				string result;
				result = "libmysql.dll";
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.MyDac.MySqlApiUni")]
	public partial class TMySQLAPI
	{
		/// <summary>
		/// Root of the API factory chain: unlike its subclasses it sets no FClassParent.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MySQLAPIClass : Borland.Delphi.DelphiClassRef
		{
			public MySQLAPIClass()
			{
				FInstanceTypeHandle = typeof(TMySQLAPI).TypeHandle;
			}
			#region Class construction/destruction
			/// <summary>
			/// Public so that ClientLibraryInfo can take it as its parent.
			/// </summary>
			public static MySQLAPIClass MySqlApiPrototype;

			static MySQLAPIClass()
			{
				MySqlApiPrototype = new MySQLAPIClass();
				RuntimeHelpers.RunClassConstructor(typeof(TMySQLAPI).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// Virtual, so the client, embedded and direct factories each replace it with one that
			/// makes their own class.
			/// </summary>
			public virtual object CreateInstance()
			{
				object result = new TMySQLAPI();
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.MyDac.MySqlApiUni")]
	public partial class TMySQLAPIEmbedded : TMySQLAPIClient
	{
		/// <summary>
		/// Class reference for TMySQLAPIEmbedded, a subclass of the client factory.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MySqlApiEmbeddedFactory : TMySQLAPIClient.ClientLibraryInfo
		{
			public MySqlApiEmbeddedFactory()
			{
				// Overwrites the handle that the client factory's constructor set; the three
				// constructors run base first, so the last assignment wins: TMySQLAPI, then
				// TMySQLAPIClient, then this.
				FInstanceTypeHandle = typeof(TMySQLAPIEmbedded).TypeHandle;
				// Parent is the client prototype, not the base API prototype.
				FClassParent = TMySQLAPIClient.ClientLibraryInfo.MySqlApiClientPrototype;
			}
			#region Class construction/destruction
			public static MySqlApiEmbeddedFactory MySqlApiEmbeddedPrototype;

			static MySqlApiEmbeddedFactory()
			{
				MySqlApiEmbeddedPrototype = new MySqlApiEmbeddedFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMySQLAPIEmbedded).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public override object CreateInstance()
			{
				object result = new TMySQLAPIEmbedded();
				return result;
			}
			#endregion

			#region auxiliary users
			/// <summary>
			/// Returns libmysqld.dll in place of the client factory's libmysql.dll.
			/// </summary>
			protected internal override string GetLibraryName()
			{
				string result;
				result = "libmysqld.dll";
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.MyDac.MySqlApiDirectUni")]
	public partial class TMySQLAPIDirect : TMySQLAPIClient, IDisposable
	{
		/// <summary>
		/// Class reference for TMySQLAPIDirect; it does not override GetLibraryName, so it reports
		/// libmysql.dll as the client factory does.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MySqlApiDirectFactory : TMySQLAPIClient.ClientLibraryInfo
		{
			/// <summary>
			/// Direct API factory. Its parent is the client factory's prototype: the direct API
			/// hands its calls on to the client library, so the chain runs direct -> client -> API.
			/// </summary>
			public MySqlApiDirectFactory()
			{
				FInstanceTypeHandle = typeof(TMySQLAPIDirect).TypeHandle;
				FClassParent = TMySQLAPIClient.ClientLibraryInfo.MySqlApiClientPrototype;
			}
			#region Class construction/destruction
			/// <summary>
			/// Private, unlike the three API prototypes above, so no other factory can take it as a
			/// parent.
			/// </summary>
			private static MySqlApiDirectFactory MySqlApiDirectPrototype;

			static MySqlApiDirectFactory()
			{
				MySqlApiDirectPrototype = new MySqlApiDirectFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMySQLAPIDirect).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public override object CreateInstance()
			{
				object result = new TMySQLAPIDirect();
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.MyDac.MySqlResultSetUni")]
	public partial class TMySqlResultSet : IDisposable
	{
		/// <summary>
		/// Class reference for TMySqlResultSet, with three overloads matching its three
		/// constructors; the compiler picks one by the argument list.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MySqlResultSetFactory : Borland.Delphi.DelphiClassRef
		{
			public MySqlResultSetFactory()
			{
				FInstanceTypeHandle = typeof(TMySqlResultSet).TypeHandle;
			}
			#region Class construction/destruction
			private static MySqlResultSetFactory MySqlResultSetPrototype;

			static MySqlResultSetFactory()
			{
				MySqlResultSetPrototype = new MySqlResultSetFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMySqlResultSet).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public virtual object CreateInstance(TMySqlSession session)
			{
				object result = new TMySqlResultSet(session);
				return result;
			}

			/// <summary>
			/// Fields, count and bind set go to the constructor as given; what they must satisfy is
			/// that constructor's rule.
			/// </summary>
			public virtual object CreateInstance(TMySqlSession session, TMySqlFieldInfo[] fields, int fieldCount, TMySqlBinds resultBind)
			{
				object result = new TMySqlResultSet(session, fields, fieldCount, resultBind);
				return result;
			}

			public virtual object CreateInstance()
			{
				object result = new TMySqlResultSet();
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.MyDac.MySqlSessionUni")]
	public partial class TMySqlSession : IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MySqlSessionFactory : Borland.Delphi.DelphiClassRef
		{
			/// <summary>
			/// Root factories such as this one set only the handle and no FClassParent.
			/// </summary>
			public MySqlSessionFactory()
			{
				FInstanceTypeHandle = typeof(TMySqlSession).TypeHandle;
			}
			#region Class construction/destruction
			private static MySqlSessionFactory MySqlSessionPrototype;

			static MySqlSessionFactory()
			{
				MySqlSessionPrototype = new MySqlSessionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMySqlSession).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public virtual object CreateInstance()
			{
				object result = new TMySqlSession();
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.MyDac.MySqlNetUni")]
	public partial class TMySqlNet : IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MySqlNetFactory : Borland.Delphi.DelphiClassRef
		{
			public MySqlNetFactory()
			{
				FInstanceTypeHandle = typeof(TMySqlNet).TypeHandle;
			}
			#region Class construction/destruction
			private static MySqlNetFactory MySqlNetPrototype;

			static MySqlNetFactory()
			{
				MySqlNetPrototype = new MySqlNetFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMySqlNet).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public virtual object CreateInstance()
			{
				object result = new TMySqlNet();
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.MyDac.MySqlErrorsUni")]
	public partial class EMySqlException : Exception
	{
		/// <summary>
		/// Class reference for EMySqlException with six overloads, one per constructor; for example
		/// CreateInstance(code, msg) calls EMySqlException(code, msg) and returns the exception
		/// unthrown.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MySqlExceptionFactory : Borland.Delphi.DelphiClassRef
		{
			public MySqlExceptionFactory()
			{
				FInstanceTypeHandle = typeof(EMySqlException).TypeHandle;
			}
			#region Class construction/destruction
			private static MySqlExceptionFactory MySqlExceptionPrototype;

			static MySqlExceptionFactory()
			{
				MySqlExceptionPrototype = new MySqlExceptionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(EMySqlException).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public virtual object CreateInstance(int ErrorCode)
			{
				object result = new EMySqlException(ErrorCode);
				return result;
			}

			public virtual object CreateInstance(int ErrorCode, string Msg)
			{
				object result = new EMySqlException(ErrorCode, Msg);
				return result;
			}

			public virtual object CreateInstance(int ErrorCode, object[] Args, string Msg)
			{
				object result = new EMySqlException(ErrorCode, Args, Msg);
				return result;
			}

			public virtual object CreateInstance()
			{
				object result = new EMySqlException();
				return result;
			}

			public virtual object CreateInstance(string message)
			{
				object result = new EMySqlException(message);
				return result;
			}

			/// <summary>
			/// Keeps the inner exception as the constructor stores it.
			/// </summary>
			public virtual object CreateInstance(string message, Exception innerException)
			{
				object result = new EMySqlException(message, innerException);
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.MyDac.MySqlSessionUni")]
	public partial class TSHA1Managed
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class Sha1ManagedFactory : Borland.Delphi.DelphiClassRef
		{
			public Sha1ManagedFactory()
			{
				FInstanceTypeHandle = typeof(TSHA1Managed).TypeHandle;
			}
			#region Class construction/destruction
			private static Sha1ManagedFactory Sha1ManagedPrototype;

			static Sha1ManagedFactory()
			{
				Sha1ManagedPrototype = new Sha1ManagedFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TSHA1Managed).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public virtual object CreateInstance()
			{
				object result = new TSHA1Managed();
				return result;
			}
			#endregion
		}
	}
}

namespace Devart.MyDac
{
	[TUnitName("Devart.MyDac.MySqlBindUni")]
	public partial class TMySqlBinds : System.IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MySqlBindsFactory : Borland.Delphi.DelphiClassRef
		{
			public MySqlBindsFactory()
			{
				FInstanceTypeHandle = typeof(TMySqlBinds).TypeHandle;
			}
			#region Class construction/destruction
			private static MySqlBindsFactory MySqlBindsPrototype;

			static MySqlBindsFactory()
			{
				MySqlBindsPrototype = new MySqlBindsFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMySqlBinds).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// Len goes unchanged to the TMySqlBinds constructor.
			/// </summary>
			public virtual object CreateInstance(int Len)
			{
				object result = new TMySqlBinds(Len);
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.MyDac.MySqlBindUni")]
	public partial class TMySqlBind
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MySqlBindFactory : Borland.Delphi.DelphiClassRef
		{
			public MySqlBindFactory()
			{
				FInstanceTypeHandle = typeof(TMySqlBind).TypeHandle;
			}
			#region Class construction/destruction
			private static MySqlBindFactory MySqlBindPrototype;

			static MySqlBindFactory()
			{
				MySqlBindPrototype = new MySqlBindFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMySqlBind).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public virtual object CreateInstance()
			{
				object result = new TMySqlBind();
				return result;
			}
			#endregion
		}
	}
}

namespace Devart.MyDac
{
	[TUnitName("Devart.MyDac.MySqlVioPipeUni")]
	public partial class TMySqlVioPipe : TCRVio
	{
		/// <summary>
		/// Class reference for TMySqlVioPipe, a subclass of TCRVio's factory.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class VioPipeFactory : TCRVio.TCRVioClass
		{
			public VioPipeFactory()
			{
				FInstanceTypeHandle = typeof(TMySqlVioPipe).TypeHandle;
				// Parent is TCRVio's prototype, read from its static field, which runs that
				// class's static constructor first if needed.
				FClassParent = TCRVio.TCRVioClass.VioPrototype;
			}
			#region Class construction/destruction
			private static VioPipeFactory VioPipePrototype;

			static VioPipeFactory()
			{
				VioPipePrototype = new VioPipeFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMySqlVioPipe).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// Host name, port and socket name go unchanged to the pipe's constructor.
			/// </summary>
			public virtual object CreateInstance(string hostname, int port, Borland.Delphi.AnsiString unix_socket)
			{
				object result = new TMySqlVioPipe(hostname, port, unix_socket);
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.MyDac.MySqlStmtUni")]
	public partial class TMySqlStmt : IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MySqlStmtFactory : Borland.Delphi.DelphiClassRef
		{
			public MySqlStmtFactory()
			{
				FInstanceTypeHandle = typeof(TMySqlStmt).TypeHandle;
			}
			#region Class construction/destruction
			private static MySqlStmtFactory MySqlStmtPrototype;

			static MySqlStmtFactory()
			{
				MySqlStmtPrototype = new MySqlStmtFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMySqlStmt).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// The statement is made for the given session, which is passed on as is.
			/// </summary>
			public virtual object CreateInstance(TMySqlSession session)
			{
				object result = new TMySqlStmt(session);
				return result;
			}
			#endregion
		}
	}
}
