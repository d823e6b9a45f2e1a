/*
 * Turns a TCREncryptor's Encrypt and Decrypt methods into TEncryptionMethod and TDecryptionMethod
 * delegates that callers can hold and invoke later. Both static methods ignore Self and bind the
 * delegate to Obj, so the returned delegate keeps Obj reachable and each call works on that one
 * instance. The dephelpers region passes the standard object services on to TObjectHelper. The
 * static constructor forces the CREncryption unit's static setup to run first.
 */
using System;
using System.Data.Common;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Dac
{
	[TUnitNameAttribute("Devart.Dac.CREncryption")]
	public partial class TCREncryptorUtils
	{
		public TCREncryptorUtils()
		{
		}
		
		/// <summary>
		/// The delegate is bound here, so a null Obj fails at this call rather than when the
		/// delegate is later invoked.
		/// </summary>
		[TMethodAttribute(4u)]
		public static TEncryptionMethod Encryptor(TCREncryptorUtils.MetaClass Self, TCREncryptor Obj)
		{
			TEncryptionMethod result = new TEncryptionMethod(Obj.Encrypt);
			return result;
		}
		[TMethodAttribute(4u)]
		public static TDecryptionMethod Decryptor(TCREncryptorUtils.MetaClass Self, TCREncryptor Obj)
		{
			TDecryptionMethod result = new TDecryptionMethod(Obj.Decrypt);
			return result;
		}
		
		#region dephelpers

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethodAttribute(4u)]
        public static string ClassName(MetaClass Self)
        {
			return TObjectHelper.ClassName(Self);
		}
		[TMethodAttribute(4u)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
        {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(MetaClass Self)
        {
			return TObjectHelper.ClassParent(Self);
		}
		[TMethodAttribute(4u)]
        public static Type ClassInfo(MetaClass Self)
        {
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethodAttribute(4u)]
        public static bool InheritsFrom(MetaClass Self, __na21253d601aa31a4612b438b AClass)
        {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethodAttribute(4u)]
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the static constructor of CREncryption to run before this class is first used.
		/// </summary>
		static TCREncryptorUtils()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CREncryption).TypeHandle);
		}
		
		#endregion
	}
}
