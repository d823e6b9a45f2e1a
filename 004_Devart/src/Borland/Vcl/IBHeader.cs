/*
 * Defines three exception types, EIBClientError, EIBInterBaseError and EIBInterBaseRoleError,
 * which add no members to EIBError but give callers distinct types to catch. Each has the same set
 * of constructors, and every constructor passes its arguments unchanged to the matching EIBError
 * constructor. Each static constructor forces the Borland.Vcl.Units.IB type initializer to run
 * before the exception type is first used.
 */
namespace Borland.Vcl {
    using System;
    using System.Runtime.CompilerServices;
    using Borland.Vcl.Units;

    [Borland.Delphi.TUnitNameAttribute("Borland.Vcl.IB")]
    public partial class EIBClientError : EIBError {
        /// <summary>
        /// RunClassConstructor runs IB's static constructor at most once per application domain, so
        /// this ties IB's initialization to the first use of this exception type.
        /// </summary>
        static EIBClientError() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IB).TypeHandle);
        }
        
        public EIBClientError(int ASQLCode, string Msg) : 
                base(ASQLCode, Msg) {
        }
        
        /// <summary>
        /// Takes a separate error code alongside the SQL code; the two-argument overload above
        /// passes only the SQL code.
        /// </summary>
        public EIBClientError(int ASQLCode, int AIBErrorCode, string Msg) : 
                base(ASQLCode, AIBErrorCode, Msg) {
        }
        
        /// <summary>
        /// Implicitly calls EIBError's parameterless constructor, so the message and codes are
        /// whatever that constructor leaves.
        /// </summary>
        public EIBClientError() {
        }
        
        public EIBClientError(string message) : 
                base(message) {
        }
        
        public EIBClientError(string message, System.Exception innerException) : 
                base(message, innerException) {
        }
    }
    [Borland.Delphi.TUnitNameAttribute("Borland.Vcl.IB")]
    public partial class EIBInterBaseError : EIBError {
        /// <summary>
        /// Whichever of the three types is used first triggers IB's initializer, and the others
        /// then find it already run.
        /// </summary>
        static EIBInterBaseError() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IB).TypeHandle);
        }
        
        public EIBInterBaseError(int ASQLCode, string Msg) : 
                base(ASQLCode, Msg) {
        }
        
        public EIBInterBaseError(int ASQLCode, int AIBErrorCode, string Msg) : 
                base(ASQLCode, AIBErrorCode, Msg) {
        }
        
        public EIBInterBaseError() {
        }
        
        public EIBInterBaseError(string message) : 
                base(message) {
        }
        
        public EIBInterBaseError(string message, System.Exception innerException) : 
                base(message, innerException) {
        }
    }
    [Borland.Delphi.TUnitNameAttribute("Borland.Vcl.IB")]
    public partial class EIBInterBaseRoleError : EIBError {
        static EIBInterBaseRoleError() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IB).TypeHandle);
        }
        
        public EIBInterBaseRoleError(int ASQLCode, string Msg) : 
                base(ASQLCode, Msg) {
        }
        
        public EIBInterBaseRoleError(int ASQLCode, int AIBErrorCode, string Msg) : 
                base(ASQLCode, AIBErrorCode, Msg) {
        }
        
        public EIBInterBaseRoleError() {
        }
        
        public EIBInterBaseRoleError(string message) : 
                base(message) {
        }
        
        public EIBInterBaseRoleError(string message, System.Exception innerException) : 
                base(message, innerException) {
        }
    }
}
