/*
 * A component that holds one color value. It saves and restores that value as decimal text, and
 * can render it for HTML through a shared helper. The color lives in FCouleur, which the Couleur
 * property and each method read or write directly. The static constructor runs the unit's
 * initialization, and a nested factory creates instances from an owner and a list.
 */
using mrCouleur.Units;
using System;

namespace mrCouleur
{
    [global::Borland.Delphi.TUnitNameAttribute("mrCouleur")]
    public partial class TmrCouleur : global::mrComponent.TmrComponent
    {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal global::Borland.Vcl.TColor FCouleur;

        /*constructor TmrCouleur.Create(AOwner: TComponent; AList: TmrList);*/
        public TmrCouleur(System.ComponentModel.Component aOwner, global::mrComponent.TmrList aList) : base(aOwner, aList)
        {
        }
        /*procedure TmrCouleur.ChargerViaCommentaire(const ACommentaire: String);*/
        public void ChargerViaCommentaire(System.String aCommentaire)
        {
            // Parses the text as an integer. If the text is not an integer, StrToInt raises an
            // error before the assignment, so FCouleur keeps its old value.
            FCouleur = (global::Borland.Vcl.TColor)Borland.Vcl.Units.SysUtils.StrToInt(aCommentaire);
        }
        /*function TmrCouleur.Commentaire: String;*/
        public System.String Commentaire()
        {
            // The inverse of ChargerViaCommentaire, so a value round-trips, for example 255
            // becomes "255" and back to 255.
            System.String result = Borland.Vcl.Units.SysUtils.IntToStr((System.Int32)FCouleur);
            return result;
        }
        /*function TmrCouleur.HTML: String;*/
        public System.String HTML()
        {
            // The HTML form is produced entirely by CouleurToHTML.
            System.String result = mrCommun.Units.mrCommun.CouleurToHTML(FCouleur);
            return result;
        }
        /*property TmrCouleur.Couleur: TColor read FCouleur write FCouleur;*/
        [System.ComponentModel.BrowsableAttribute(true)]
        public Borland.Vcl.TColor Couleur
        {
            get
            {
                // Reads and writes the field directly, with no validation or change notification.
                Borland.Vcl.TColor result = FCouleur;
                return result;
            }
            set
            {
                FCouleur = value;
            }
        }
        static TmrCouleur()
        {
            // Runs the mrCouleur unit's class constructor before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrCouleur.Units.mrCouleur).TypeHandle);
        }
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public new class CouleurFactory : global::mrComponent.TmrComponent.bun
        {
            /// <summary>
            /// Holds the one factory instance, created by the static constructor below.
            /// </summary>
            public static CouleurFactory gir;
            public CouleurFactory()
            {
                FInstanceTypeHandle = typeof(TmrCouleur).TypeHandle;
                FClassParent = global::mrComponent.TmrComponent.bun.fwh;
            }
            static CouleurFactory()
            {
                gir = new TmrCouleur.CouleurFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrCouleur).TypeHandle);
            }
            public override System.Object CreateInstance(System.ComponentModel.Component aOwner, global::mrComponent.TmrList aList)
            {
                // Passes both the owner and the list through to the component's constructor.
                System.Object result = new TmrCouleur(aOwner, aList);
                return result;
            }
        }
    }
}
