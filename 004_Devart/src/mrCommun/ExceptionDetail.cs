using System;
using Borland.Delphi;

namespace mrCommun
{
    /// <summary>
    /// An error for the user with its details apart: Message is shown, Detail (the message of the
    /// error underneath, a file, an SQL text) is offered beside it.
    /// </summary>
    [TUnitName("mrCommun")]
    public class ExceptionDetail : Exception
    {
        protected internal string FDetail;

        public ExceptionDetail(string aMessage, string aDetail = "")
            : base(aMessage)
        {
            FDetail = aDetail ?? "";
        }

        public string Detail
        {
            get { return FDetail; }
            set { FDetail = value ?? ""; }
        }
    }
}
