/*
 * Holds a key-size range as three public integers with nothing here checking how they relate; the
 * remaining members forward Delphi object-model operations such as Free, class-name and parent
 * queries, method lookup and message dispatch to TObjectHelper, passing either this instance or a
 * KeySizesClassRef.
 */
namespace Devart.Dac {
   using System.Runtime.InteropServices;
   using Borland.Delphi;
   
   
   [TUnitNameAttribute("Devart.Dac.CRSymmetricAlgorithm")]
   public partial class TKeySizes {
      
      /// <summary>
      /// Public fields with no validation, so callers can set MaxSize below MinSize.
      /// </summary>
      public int MaxSize;
      
      public int MinSize;
      
      public int SkipSize;
      
      /// <summary>
      /// Release goes through TObjectHelper rather than IDisposable.
      /// </summary>
      public void Free() {
         TObjectHelper.Free(this);
      }
      
      [return: Borland.Delphi.TAliasTypeAttribute(typeof(DelphiClassRef))]
      public DelphiClassRef ClassType() {
         return TObjectHelper.ClassType(this);
      }
      
      /// <summary>
      /// Class-level helpers take the class reference as Self instead of an instance.
      /// </summary>
      [TMethodAttribute(4)]
      public static string ClassName(KeySizesClassRef Self) {
         return TObjectHelper.ClassName(Self);
      }
      
      [TMethodAttribute(4)]
      public static bool ClassNameIs(KeySizesClassRef Self, [In()] string Name) {
         return TObjectHelper.ClassNameIs(Self, Name);
      }
      
      [TMethodAttribute(4)]
      [return: Borland.Delphi.TAliasTypeAttribute(typeof(DelphiClassRef))]
      public static DelphiClassRef ClassParent(KeySizesClassRef Self) {
         return TObjectHelper.ClassParent(Self);
      }
      
      [TMethodAttribute(4)]
      public static System.Type ClassInfo(KeySizesClassRef Self) {
         return TObjectHelper.ClassInfo(Self);
      }
      
      [TMethodAttribute(4)]
      public static bool InheritsFrom(KeySizesClassRef Self, DelphiClassRef AClass) {
         return TObjectHelper.InheritsFrom(Self, AClass);
      }
      
      [TMethodAttribute(4)]
      public static System.Reflection.MemberInfo MethodAddress(KeySizesClassRef Self, [In()] string AName) {
         return TObjectHelper.MethodAddress(Self, AName);
      }
      
      [TMethodAttribute(4)]
      public static string MethodName(KeySizesClassRef Self, System.Reflection.MemberInfo ACode) {
         return TObjectHelper.MethodName(Self, ACode);
      }
      
      public object FieldAddress([In()] string AName) {
         return TObjectHelper.FieldAddress(this, AName);
      }
      
      public void Dispatch(ref object Message) {
         TObjectHelper.Dispatch(this, ref Message);
      }
   }
}
