using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace mrCommun
{
    /// <summary>
    /// The form that shows the details of a message (the Detail of an ExceptionDetail) when the
    /// user asks for them: a read-only text. mrCommun keeps the one in use in
    /// mrCommun_fDetailClickForm.
    /// </summary>
    [TUnitName("mrCommun")]
    public partial class TDetailClickForm : TForm
    {
        protected internal string FDetail;

        public TDetailClickForm(Component AOwner) : base(AOwner)
        {
            FDetail = "";
        }

        /// <summary>The details shown.</summary>
        public string Detail
        {
            get { return FDetail; }
            set { FDetail = value ?? ""; }
        }
    }
}
