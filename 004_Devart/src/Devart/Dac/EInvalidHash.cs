/*
 * Exception type for an invalid hash in the CREncryption unit, adding Delphi TObject and Exception
 * members to a .NET Exception. Each member delegates: instance members hand this object to
 * ExceptionHelper or TObjectHelper, and static members hand over the class reference Self of type
 * EInvalidHashClassRef. The static constructor runs the CREncryption unit's initializer, so state
 * set up there is ready first. The constructors pass message and inner exception straight to
 * System.Exception.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Devart.Dac.Units;
namespace Devart.Dac
{
	[TUnitName("Devart.Dac.CREncryption")]
	public partial class EInvalidHash : Exception
	{
		/// <summary>
		/// Args is a params array, so callers can list format values inline; the result comes back
		/// as a return value with no throw here.
		/// </summary>
		[TMethod(MethodKind.mkLocal)]
		public static Exception CreateFmt(EInvalidHashClassRef Self, [In] string Msg, [In] params object[] Args)
		{
			return ExceptionHelper.CreateFmt(Self, Msg, Args);
		}
		
		[TMethod(MethodKind.mkLocal)]
		public static Exception CreateHelp(EInvalidHashClassRef Self, [In] string Msg, int AHelpContext)
		{
			return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}
		
		[TMethod(MethodKind.mkLocal)]
		public static Exception CreateFmtHelp(EInvalidHashClassRef Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}
		
		/// <summary>
		/// Hides the inherited HResult property with a method of the same name, so callers read it
		/// with call syntax.
		/// </summary>
		public int HResult()
		{
			return ExceptionHelper.HResult(this);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(DelphiClassRef))]
		public DelphiClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Static methods take Self explicitly because no receiving instance exists for class-level
		/// queries.
		/// </summary>
		[TMethod(MethodKind.mkLocal)]
		public static string ClassName(EInvalidHashClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(MethodKind.mkLocal)]
		public static bool ClassNameIs(EInvalidHashClassRef Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(MethodKind.mkLocal)]
		[return: TAliasType(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(EInvalidHashClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(MethodKind.mkLocal)]
		public static Type ClassInfo(EInvalidHashClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(MethodKind.mkLocal)]
		public static bool InheritsFrom(EInvalidHashClassRef Self, DelphiClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(MethodKind.mkLocal)]
		public static MemberInfo MethodAddress(EInvalidHashClassRef Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(MethodKind.mkLocal)]
		public static string MethodName(EInvalidHashClassRef Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		/// <summary>
		/// The ref parameter lets TObjectHelper replace the message object seen by the caller.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Runs the CREncryption unit's type initializer before this type is used; a second call
		/// has no effect once that initializer has run.
		/// </summary>
		static EInvalidHash()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CREncryption).TypeHandle);
		}
		
		/// <summary>
		/// Standard three-constructor set that only forwards to Exception and adds no fields.
		/// </summary>
		public EInvalidHash()
		{
		}
		
		public EInvalidHash(string message) : base(message)
		{
		}
		
		public EInvalidHash(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
