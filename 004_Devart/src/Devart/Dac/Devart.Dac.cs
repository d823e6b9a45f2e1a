/*
 * Holds HTTP header and credential strings for THeaderInfo: the local mail address, program,
 * cookie, referer, user id and password, plus proxy credentials. Persistence and object behaviour
 * are handed to TPersistentHelper and TObjectHelper, with the instance or metaclass passed in as
 * the subject. The explicit interface members route back into the protected virtual methods. The
 * static constructor runs the CRHttp unit's initialization before the type is used. The nested
 * THeaderInfoClass keeps a singleton Instance and creates new THeaderInfo objects on request.
 */
namespace Devart.Dac {
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitNameAttribute("Devart.Dac.CRHttp")]
    public partial class THeaderInfo : MarshalByRefObject, __n529e580687b6b2426e710764 {
        /// <summary>
        /// Each property is hidden from browsing and reads or writes its F-field unchanged, with no
        /// validation, so a null or empty value is stored and returned as given.
        /// </summary>
        [BrowsableAttribute(false)]
        public string LocalMailAddress {
            get {
                string result = FLocalAddress;
                return result;
            }
            set {
                FLocalAddress = value;
            }
        }

        [BrowsableAttribute(false)]
        public string LocalProgram {
            get {
                string result = FLocalProgram;
                return result;
            }
            set {
                FLocalProgram = value;
            }
        }

        [BrowsableAttribute(false)]
        public string Cookie {
            get {
                string result = FCookie;
                return result;
            }
            set {
                FCookie = value;
            }
        }

        [BrowsableAttribute(false)]
        public string Referer {
            get {
                string result = FReferer;
                return result;
            }
            set {
                FReferer = value;
            }
        }

        [BrowsableAttribute(false)]
        public string UserId {
            get {
                string result = FUserId;
                return result;
            }
            set {
                FUserId = value;
            }
        }

        /// <summary>
        /// Password and ProxyPassword are held as plain strings in fields and returned exactly as
        /// they were set.
        /// </summary>
        [BrowsableAttribute(false)]
        public string Password {
            get {
                string result = FPassword;
                return result;
            }
            set {
                FPassword = value;
            }
        }

        [BrowsableAttribute(false)]
        public string ProxyUserId {
            get {
                string result = FProxyUserId;
                return result;
            }
            set {
                FProxyUserId = value;
            }
        }

        [BrowsableAttribute(false)]
        public string ProxyPassword {
            get {
                string result = FProxyPassword;
                return result;
            }
            set {
                FProxyPassword = value;
            }
        }

        /// <summary>
        /// Subclasses can override this; the interface member below calls it, so an override also
        /// takes effect when the object is used through the interface.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }

        /// <summary>
        /// Explicit interface implementation that only forwards to the virtual AssignTo, so
        /// interface callers reach the same overridable logic.
        /// </summary>
        void __n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer) {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void __n529e580687b6b2426e710764.DefineProperties(TFiler Filer) {
            this.DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner() {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject __n529e580687b6b2426e710764.GetOwner() {
            return this.GetOwner();
        }

        /// <summary>
        /// All construction-time setup is delegated to TPersistentHelper.Create with this instance.
        /// </summary>
        public THeaderInfo() {
            TPersistentHelper.Create(this);
        }


        /// <summary>
        /// Copying from Source is done entirely by TPersistentHelper.Assign; this class body copies
        /// no properties itself.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source) {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual string GetNamePath() {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner(this);
        }

        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType() {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These class-level methods are static and take a THeaderInfoClass metaclass as Self
        /// instead of an instance, then defer to TObjectHelper.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(THeaderInfoClass Self) {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(THeaderInfoClass Self, [InAttribute()] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(THeaderInfoClass Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4u)]
        public static Type ClassInfo(THeaderInfoClass Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(THeaderInfoClass Self, __na21253d601aa31a4612b438b AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(THeaderInfoClass Self, [InAttribute()] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(THeaderInfoClass Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// FieldAddress and Dispatch act on this instance through TObjectHelper; Dispatch may
        /// replace Message because it is passed by ref.
        /// </summary>
        public object FieldAddress([InAttribute()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the CRHttp unit's class constructor to run first, so unit-level initialization is
        /// done before any THeaderInfo member is used.
        /// </summary>
        static THeaderInfo() {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRHttp).TypeHandle);
        }

        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public partial class THeaderInfoClass : __na21253d601aa31a4612b438b {
            public THeaderInfoClass() {
                // Records THeaderInfo as the type this metaclass describes.
                FInstanceTypeHandle = typeof(THeaderInfo).TypeHandle;
            }

            static THeaderInfoClass() {
                // The singleton Instance is created before THeaderInfo's static constructor is
                // triggered, so it exists when that chain, which also initializes CRHttp, runs.
                Instance = new THeaderInfo.THeaderInfoClass();
                RuntimeHelpers.RunClassConstructor(typeof(THeaderInfo).TypeHandle);
            }

            public virtual object CreateInstance() {
                // Each call returns a new THeaderInfo built with the parameterless constructor.
                object result = new THeaderInfo();
                return result;
            }
        }
    }
}
