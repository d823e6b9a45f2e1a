using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace UAccueil
{
    /// <summary>
    /// The home (splash) form shown while a project loads: one label that tells what is being
    /// loaded. The loading code shows and hides it and changes the label through ChangerLabel.
    /// </summary>
    [TUnitName("UAccueil")]
    public partial class TfAccueil : TForm
    {
        protected internal TLabel FlblChargement;

        public TfAccueil(Component AOwner) : base(AOwner)
        {
            FlblChargement = new TLabel(this);
            FlblChargement.Parent = this;
            FlblChargement.Caption = "";
        }

        /// <summary>Shows aTexte in the label and lets the form repaint at once.</summary>
        public void ChangerLabel(string aTexte)
        {
            FlblChargement.Caption = aTexte ?? "";
            Borland.Vcl.Units.Forms.Application.ProcessMessages();
        }
    }
}
