// Stand-in for the Delphi for .NET unit Borland.Vcl.IB (InterBase Express base unit): EIBError, the
// error of the InterBase components, with its class reference, and the unit class.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
    public class EIBError : EDatabaseError
    {
        private readonly int FSQLCode;
        private readonly int FIBErrorCode;

        public EIBError() { }
        public EIBError(string message) : base(message) { }
        public EIBError(string message, Exception innerException) : base(message, innerException) { }
        public EIBError(int ASQLCode, string Msg) : base(Msg) { FSQLCode = ASQLCode; }
        public EIBError(int ASQLCode, int AIBErrorCode, string Msg) : base(Msg) { FSQLCode = ASQLCode; FIBErrorCode = AIBErrorCode; }

        public int SQLCode { get { return FSQLCode; } }
        public int IBErrorCode { get { return FIBErrorCode; } }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class apa : DatabaseErrorClassRef
        {
            public static apa eqw;

            static apa()
            {
                eqw = new apa();
                RuntimeHelpers.RunClassConstructor(typeof(EIBError).TypeHandle);
            }

            public apa() { FInstanceTypeHandle = typeof(EIBError).TypeHandle; }

            public virtual object CreateInstance(int ASQLCode, string Msg) { return CreateOf(ASQLCode, Msg); }
            public virtual object CreateInstance(int ASQLCode, int AIBErrorCode, string Msg) { return CreateOf(ASQLCode, AIBErrorCode, Msg); }
            public override object CreateInstance(string message) { return CreateOf(message); }
            public virtual object CreateInstance(string message, Exception innerException) { return CreateOf(message, innerException); }
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of IB.</summary>
    [TUnitName("Borland.Vcl.IB")]
    public static class IB
    {
    }
}
