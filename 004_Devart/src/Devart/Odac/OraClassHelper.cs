/*
 * Gives the OraClassesUni unit a class with Delphi-style object services. Instance members such as
 * Free, ClassType, FieldAddress and Dispatch pass this object to Borland.Delphi.TObjectHelper. The
 * static class methods take an OraClassHelperRef as Self and cast it to DelphiClassRef before
 * delegating. Its one piece of its own logic forwards an unprepare request to an OraRecordSet. A
 * static constructor runs the OraClassesUni unit's type initializer before any member of this
 * class is first used.
 */
namespace Devart.Odac {
    
    [Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
    public partial class OraClassHelper {
        
        /// <summary>
        /// Static entry that lets code holding only the class reference reach
        /// OraRecordSet.InternalUnPrepare. Self is not read, so any OraClassHelperRef, such as
        /// OraClassHelperRef.Instance, can be passed. Obj must be non-null, as it is dereferenced
        /// directly.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4)]
        public static void InternalUnPrepare(OraClassHelperRef Self, OraRecordSet Obj) {
            Obj.InternalUnPrepare();
        }
        
        /// <summary>
        /// Instance services from here on hand this object to TObjectHelper rather than doing any
        /// work of their own.
        /// </summary>
        public void Free() {
            Borland.Delphi.TObjectHelper.Free(this);
        }
        
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.DelphiClassRef))]
        public Borland.Delphi.DelphiClassRef ClassType() {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// Class methods like this one receive the class reference as Self; the cast to
        /// DelphiClassRef lets a single TObjectHelper routine serve every class's reference type.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4)]
        public static string ClassName(OraClassHelperRef Self) {
            return Borland.Delphi.TObjectHelper.ClassName(((Borland.Delphi.DelphiClassRef)(Self)));
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static bool ClassNameIs(OraClassHelperRef Self, [System.Runtime.InteropServices.InAttribute()] string Name) {
            return Borland.Delphi.TObjectHelper.ClassNameIs(((Borland.Delphi.DelphiClassRef)(Self)), Name);
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.DelphiClassRef))]
        public static Borland.Delphi.DelphiClassRef ClassParent(OraClassHelperRef Self) {
            return Borland.Delphi.TObjectHelper.ClassParent(((Borland.Delphi.DelphiClassRef)(Self)));
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static System.Type ClassInfo(OraClassHelperRef Self) {
            return Borland.Delphi.TObjectHelper.ClassInfo(((Borland.Delphi.DelphiClassRef)(Self)));
        }
        
        /// <summary>
        /// The check runs on the class that Self describes, so no instance of OraClassHelper is
        /// needed.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4)]
        public static bool InheritsFrom(OraClassHelperRef Self, Borland.Delphi.DelphiClassRef AClass) {
            return Borland.Delphi.TObjectHelper.InheritsFrom(((Borland.Delphi.DelphiClassRef)(Self)), AClass);
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static System.Reflection.MemberInfo MethodAddress(OraClassHelperRef Self, [System.Runtime.InteropServices.InAttribute()] string AName) {
            return Borland.Delphi.TObjectHelper.MethodAddress(((Borland.Delphi.DelphiClassRef)(Self)), AName);
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static string MethodName(OraClassHelperRef Self, System.Reflection.MemberInfo ACode) {
            return Borland.Delphi.TObjectHelper.MethodName(((Borland.Delphi.DelphiClassRef)(Self)), ACode);
        }
        
        /// <summary>
        /// Looks up a member of this instance by name through TObjectHelper; the In attribute marks
        /// AName as an input-only argument.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName) {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// RunClassConstructor runs a type initializer at most once, so triggering it again from
        /// here is harmless if the unit is already initialized.
        /// </summary>
        static OraClassHelper() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClassesUni).TypeHandle);
        }

        /// <summary>
        /// The class reference of OraClassHelper, which its class methods receive as Self.
        /// </summary>
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class OraClassHelperRef : Borland.Delphi.DelphiClassRef {
            /// <summary>
            /// Shared reference for callers that need an OraClassHelperRef to pass as Self; the
            /// class methods here do not read this field themselves.
            /// </summary>
            public static OraClassHelperRef Instance = new OraClassHelperRef();

            /// <summary>
            /// Stores OraClassHelper's type handle in the inherited FInstanceTypeHandle field,
            /// tying every new reference to this class.
            /// </summary>
            public OraClassHelperRef() {
                FInstanceTypeHandle = typeof(OraClassHelper).TypeHandle;
            }
        }
    }
}
