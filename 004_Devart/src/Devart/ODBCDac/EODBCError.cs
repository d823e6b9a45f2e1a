/*
 * Carries an ODBC failure as an EDAError, with the driver's state text and native error code
 * stored beside the base code and message. IsKeyViolation decides from the stored state alone,
 * IsFatalError returns false, and Dispose only sets a flag.
 */
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using System;
using System.ComponentModel;

namespace Devart.ODBCDac
{
    public partial class EODBCError : EDAError, IDisposable
    {
        internal string FState;
        internal int FNativeErrorCode;

        public EODBCError(int ErrorCode, string ErrorMsg, string State, int NativeErrorCode) : base(ErrorCode, ErrorMsg)
        {
            FErrorCode = ErrorCode;
            FState = State;
            FNativeErrorCode = NativeErrorCode;
        }

        protected internal bool Disposed_;
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Disposed_ = true;
            }
        }

        public void Free()
        {
            Dispose();
        }

        public override bool IsFatalError()
        {
            bool Result = false;
            return Result;
        }

        public override bool IsKeyViolation()
        {
            // True when the helper comparison of the selected part of FState with "23" returns
            // zero; the native error code plays no part.
            bool Result = Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(FState, 1, 2), "23") == 0;
            return Result;
        }

        [BrowsableAttribute(false)]
        public string State
        {
            get
            {
                string Result = FState;
                return Result;
            }
        }

    }
}
