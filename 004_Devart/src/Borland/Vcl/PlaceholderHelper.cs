/*
 * Holds a check-box state, disabled and header flags and an untyped data object, and exposes them
 * as properties hidden from the designer. Checked is a view over State: setting it stores
 * cbChecked or cbUnchecked, and reading it is true only for cbChecked. The static class-level
 * members take a PlaceholderHelperFactory as Self and pass it to TObjectHelper, as the instance
 * members pass this. The nested factory records the PlaceholderHelper type handle so it can stand
 * for the class as a DelphiClassRef.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
namespace Borland.Vcl
{
	internal partial class PlaceholderHelper
	{
		internal object FData;
		internal TCheckBoxState  FState;
		internal bool  FDisabled;
		internal bool  FHeader;
		/// <summary>
		/// Sets State to cbChecked for true and to cbUnchecked for false, so any earlier state,
		/// such as cbGrayed, is replaced.
		/// </summary>
		internal void  SetChecked(bool  Check)  {
			if (Check) FState = TCheckBoxState.cbChecked;
			else FState = TCheckBoxState.cbUnchecked;
		}
		/// <summary>
		/// Any state other than cbChecked, including cbGrayed, reads as false.
		/// </summary>
		internal bool  GetChecked()  {
			bool Result = FState == TCheckBoxState.cbChecked;
			return Result;
		}
		/// <summary>
		/// Fixed at cbUnchecked and independent of FState, so it does not reflect the current state
		/// of an instance.
		/// </summary>
		public static TCheckBoxState  GetDefaultState()  {
			TCheckBoxState Result = default(TCheckBoxState);
			Result = TCheckBoxState.cbUnchecked;
			return Result;
		}
		[Browsable(false)]
		public bool  Checked {
			get {
				bool Result = GetChecked();
				return Result;
			}
			set { SetChecked(value); }
		}
		
		[Browsable(false)]
		public TCheckBoxState  State {
			get {
				TCheckBoxState Result = FState;
				return Result;
			}
			set { FState = value; }
		}
		
		[Browsable(false)]
		public bool  Disabled {
			get {
				bool Result = FDisabled;
				return Result;
			}
			set { FDisabled = value; }
		}
		
		[Browsable(false)]
		public bool  Header {
			get {
				bool Result = FHeader;
				return Result;
			}
			set { FHeader = value; }
		}
		
		public void  Free()  {
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(DelphiClassRef))]
		public DelphiClassRef ClassType()  {
			return TObjectHelper.ClassType(this);
		}
		[TMethod(MethodKind.mkClassProcedure)]
		public static string  ClassName(PlaceholderHelperFactory Self)  {
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(MethodKind.mkClassProcedure)]
		public static bool  ClassNameIs(PlaceholderHelperFactory Self, [In] string  Name)  {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(MethodKind.mkClassProcedure)]
		[return: TAliasType(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(PlaceholderHelperFactory Self)  {
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(MethodKind.mkClassProcedure)]
		public static Type  ClassInfo(PlaceholderHelperFactory Self)  {
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(MethodKind.mkClassProcedure)]
		public static bool  InheritsFrom(PlaceholderHelperFactory Self, DelphiClassRef AClass)  {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(MethodKind.mkClassProcedure)]
		public static MemberInfo  MethodAddress(PlaceholderHelperFactory Self, [In] string  AName)  {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(MethodKind.mkClassProcedure)]
		public static string  MethodName(PlaceholderHelperFactory Self, MemberInfo  ACode)  {
			return TObjectHelper.MethodName(Self, ACode);
		}
		/// <summary>
		/// Looks up a field by name through TObjectHelper and returns the result as an untyped
		/// object.
		/// </summary>
		public object FieldAddress([In] string  AName)  {
			object Result = default(object);
			Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		public void  Dispatch(ref object  Message)  {
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Sets FInstanceTypeHandle in its constructor, which ties each factory instance to
		/// PlaceholderHelper for the class-level calls above.
		/// </summary>
		public class PlaceholderHelperFactory : DelphiClassRef {
			public PlaceholderHelperFactory() { FInstanceTypeHandle = typeof(PlaceholderHelper).TypeHandle; }
		}
	}
}
