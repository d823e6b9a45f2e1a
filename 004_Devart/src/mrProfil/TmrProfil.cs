using System;
using Borland.Delphi;

namespace mrProfil
{
    /// <summary>A user's profile for the product (the editions read it); the editor and the product it is for.</summary>
    [TUnitName("mrProfil")]
    public partial class TmrProfil
    {
        /// <summary>The editor and the product the profile is for.</summary>
        public mrConstante.TEditeurType Editeur;
        public mrConstante.TProduitType Produit;
    }
}
