/*
 * Gives the mrRangeWeb unit a helper class whose one piece of logic calls
 * TmrMasque.ClassChargerMasqueAffichage with TmrMasqueWeb.WebMasqueFactory.eql. The remaining
 * members are Delphi-style object services that hand this object, or a HelperWebRef, to
 * Borland.Delphi.TObjectHelper. The static constructor makes the mrRangeWeb unit initializer run
 * before the class is first used.
 */
namespace mrRangeWeb {
    
    [Borland.Delphi.TUnitNameAttribute("mrRangeWeb")]
    public partial class TmrHelperWeb {
        
        /// <summary>
        /// Declared as an instance method, but it reads no instance state. It passes the factory
        /// member eql and a null second argument straight to the TmrMasque class method.
        /// </summary>
        public void ChargerMasqueAffichageWeb() {
            mrMasque.TmrMasque.ClassChargerMasqueAffichage(TmrMasqueWeb.WebMasqueFactory.eql, null);
        }
        
        /// <summary>
        /// Free and ClassType pass this instance to TObjectHelper and add nothing of their own.
        /// </summary>
        public void Free() {
            Borland.Delphi.TObjectHelper.Free(this);
        }
        
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.DelphiClassRef))]
        public Borland.Delphi.DelphiClassRef ClassType() {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// Class methods take a HelperWebRef as Self and cast it to DelphiClassRef, so the same
        /// TObjectHelper routine can serve every class's reference type.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4)]
        public static string ClassName(HelperWebRef Self) {
            return Borland.Delphi.TObjectHelper.ClassName(((Borland.Delphi.DelphiClassRef)(Self)));
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static bool ClassNameIs(HelperWebRef Self, [System.Runtime.InteropServices.InAttribute()] string Name) {
            return Borland.Delphi.TObjectHelper.ClassNameIs(((Borland.Delphi.DelphiClassRef)(Self)), Name);
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.DelphiClassRef))]
        public static Borland.Delphi.DelphiClassRef ClassParent(HelperWebRef Self) {
            return Borland.Delphi.TObjectHelper.ClassParent(((Borland.Delphi.DelphiClassRef)(Self)));
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static System.Type ClassInfo(HelperWebRef Self) {
            return Borland.Delphi.TObjectHelper.ClassInfo(((Borland.Delphi.DelphiClassRef)(Self)));
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static bool InheritsFrom(HelperWebRef Self, Borland.Delphi.DelphiClassRef AClass) {
            return Borland.Delphi.TObjectHelper.InheritsFrom(((Borland.Delphi.DelphiClassRef)(Self)), AClass);
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static System.Reflection.MemberInfo MethodAddress(HelperWebRef Self, [System.Runtime.InteropServices.InAttribute()] string AName) {
            return Borland.Delphi.TObjectHelper.MethodAddress(((Borland.Delphi.DelphiClassRef)(Self)), AName);
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static string MethodName(HelperWebRef Self, System.Reflection.MemberInfo ACode) {
            return Borland.Delphi.TObjectHelper.MethodName(((Borland.Delphi.DelphiClassRef)(Self)), ACode);
        }
        
        public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName) {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// RunClassConstructor triggers the mrRangeWeb unit type's initializer at most once, before
        /// the first use of TmrHelperWeb.
        /// </summary>
        static TmrHelperWeb() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrRangeWeb.Units.mrRangeWeb).TypeHandle);
        }
    }
}
