/*
 * Models PostgreSQL server messages as exceptions that keep every ErrorResponse field, plus a list
 * that collects a reply's notices. Fatal and key-violation checks read only the severity and the
 * SQLSTATE text, so an error built with the short constructor is judged by its severity alone.
 * TPgErrors is a plain wrapper around a list, and its Free does the same as Clear.
 */
using System;
using System.Collections.Generic;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.PgDac
{
    /// <summary>
    /// Severity of a server message (the S field of ErrorResponse and NoticeResponse).
    /// </summary>
    public enum TPgSeverity
    {
        sError,
        sFatal,
        sPanic,
        sWarning,
        sNotice,
        sDebug,
        sInfo,
        sLog
    }

    /// <summary>
    /// A PostgreSQL error or notice: the SQLSTATE code and the fields the server sent.
    /// </summary>
    [TUnitName("Devart.PgDac.PgErrorUni")]
    public partial class EPgError : EDAError
    {
        protected internal TPgSeverity FSeverity;
        protected internal string FPgErrorCode = "";
        protected internal string FDetailMsg = "";
        protected internal string FHint = "";
        protected internal string FCallStack = "";
        protected internal string FFileName = "";
        protected internal string FProcedureName = "";
        protected internal int FPosition;
        protected internal int FLineNumber;

        /// <summary>
        /// Only severity and message are set here, so the code and every detail field stay empty
        /// strings, and the position and line number stay zero.
        /// </summary>
        public EPgError(TPgSeverity Severity, string Msg) : base(0, Msg)
        {
            FSeverity = Severity;
        }

        /// <summary>
        /// Null text arguments become empty strings, so the getters and the StartsWith call in
        /// IsFatalError never see null.
        /// </summary>
        public EPgError(TPgSeverity Severity, string ErrorCode, string Msg, string DetailMsg, string Hint, string CallStack,
            string FileName, string ProcedureName, int Position, int LineNumber) : base(0, Msg)
        {
            FSeverity = Severity;
            FPgErrorCode = ErrorCode ?? "";
            FDetailMsg = DetailMsg ?? "";
            FHint = Hint ?? "";
            FCallStack = CallStack ?? "";
            FFileName = FileName ?? "";
            FProcedureName = ProcedureName ?? "";
            FPosition = Position;
            FLineNumber = LineNumber;
        }

        public TPgSeverity Severity { get { return FSeverity; } }
        /// <summary>
        /// Declared with new, so it hides the inherited ErrorCode rather than overriding it; code
        /// that holds the object as EDAError reads the base member, not this SQLSTATE text.
        /// </summary>
        public new string ErrorCode { get { return FPgErrorCode; } }
        public string DetailMsg { get { return FDetailMsg; } }
        public string Hint { get { return FHint; } }
        public string CallStack { get { return FCallStack; } }
        public string FileName { get { return FFileName; } }
        public string ProcedureName { get { return FProcedureName; } }
        public int Position { get { return FPosition; } }
        public int LineNumber { get { return FLineNumber; } }

        /// <summary>
        /// A FATAL or PANIC message ends the session; class 08 codes are connection failures.
        /// </summary>
        public override bool IsFatalError()
        {
            // For example, code 08006 counts as fatal even at ERROR severity, while an empty code
            // leaves the decision to FATAL or PANIC.
            return FSeverity == TPgSeverity.sFatal || FSeverity == TPgSeverity.sPanic || FPgErrorCode.StartsWith("08");
        }

        /// <summary>
        /// unique_violation (23505).
        /// </summary>
        public override bool IsKeyViolation()
        {
            // This is an exact string match, so any other class 23 constraint code returns false.
            return FPgErrorCode == "23505";
        }

        /// <summary>
        /// Has an empty body; the object holds nothing that needs releasing.
        /// </summary>
        public void Free()
        {
        }
    }

    /// <summary>
    /// The notices of one server reply, handed to OnNotice.
    /// </summary>
    [TUnitName("Devart.PgDac.PgErrorUni")]
    public partial class TPgErrors
    {
        /// <summary>
        /// Keeps the errors in the order Add received them, and the indexer reads them in that same
        /// order.
        /// </summary>
        protected internal List<EPgError> FList = new List<EPgError>();

        public int Count { get { return FList.Count; } }

        public EPgError this[int Index] { get { return FList[Index]; } }

        public void Add(EPgError Error)
        {
            FList.Add(Error);
        }

        public void Clear()
        {
            FList.Clear();
        }

        /// <summary>
        /// Does exactly what Clear does; the list object itself is kept.
        /// </summary>
        public void Free()
        {
            FList.Clear();
        }
    }
}
