using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrModeleFichier
{
    /// <summary>
    /// A model whose source is a file (text, sheet) rather than a database: its fields come from
    /// the file (RemplirChampList, DonnerChampList).
    /// </summary>
    [TUnitName("mrModeleFichier")]
    public partial class TmrModeleFichier : mrModele.TmrModele
    {
        protected internal int FLigneLibelle;
        protected internal string FCheminFichier;

        public TmrModeleFichier(Component aOwner, mrModele.TmrModeleList aList, string aNom, bool aIsLight)
            : base(aOwner, aList, aNom, aIsLight)
        {
            FLigneLibelle = 0;
        }

        /// <summary>The line of the file that holds the fields' names (from 0); -1 when there is none.</summary>
        [Browsable(true)]
        public int LigneLibelle
        {
            get { return FLigneLibelle; }
            set { FLigneLibelle = value; }
        }

        protected internal int FPremLigneImport;

        /// <summary>The first line of the file that holds data (from 0).</summary>
        [Browsable(true)]
        public int PremLigneImport
        {
            get { return FPremLigneImport; }
            set { FPremLigneImport = value; }
        }

        /// <summary>The file the model reads.</summary>
        [Browsable(true)]
        public string CheminFichier
        {
            get { return FCheminFichier ?? ""; }
            set { FCheminFichier = value ?? ""; }
        }

        /// <summary>
        /// The file with its full path: a relative CheminFichier is taken from the folder of the
        /// project that owns the model.
        /// </summary>
        [Browsable(false)]
        public string CheminCompletFichier
        {
            get
            {
                string Result = CheminFichier;
                if (Result != "" && !System.IO.Path.IsPathRooted(Result))
                {
                    mrProjetReadOnly.TmrProjetReadOnly Projet = Borland.Vcl.TComponentHelper.get_Owner(this) as mrProjetReadOnly.TmrProjetReadOnly;
                    if (Projet != null)
                        Result = Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(Projet.CheminMySystem) + Result;
                }
                return Result;
            }
        }

        /// <summary>Fills the list of values of aChamp from the file; the kinds of file model read it their own way.</summary>
        public virtual bool RafraichirValeurList(mrChamp.TmrChamp aChamp)
        {
            return false;
        }

        /// <summary>Fills aChampList with the fields of the file for the table aOwner.</summary>
        public virtual void RemplirChampList(mrTable.TmrTable aOwner, mrChamp.TmrChampList aChampList)
        {
        }

        /// <summary>The names of the file's fields, as a comma list.</summary>
        public virtual string DonnerChampList()
        {
            return "";
        }

        /// <summary>
        /// Makes the column labels read from a file usable as source field names: a blank label
        /// becomes rs_Chp plus its one-based position, and a label met again gets "_" and a
        /// number until it is unique (case-insensitive).
        /// </summary>
        public static void ClassRenommerChampSourceModeleFichier(bvj Self, Borland.Vcl.TStringList aLibelleList)
        {
            int I, N;
            string Nom;
            Borland.Vcl.TStringList Vus = new Borland.Vcl.TStringList();
            try
            {
                for (I = 0; I <= aLibelleList.Count - 1; I++)
                {
                    Nom = Borland.Vcl.Units.SysUtils.Trim(aLibelleList.get_Strings(I));
                    if (Nom == "")
                        Nom = mrResourceString.Units.mrResourceString.rs_Chp + Borland.Vcl.Units.SysUtils.IntToStr(I + 1);
                    N = 1;
                    string Base = Nom;
                    while (Vus.IndexOf(Borland.Vcl.Units.SysUtils.UpperCase(Nom)) != -1)
                    {
                        N++;
                        Nom = Base + "_" + Borland.Vcl.Units.SysUtils.IntToStr(N);
                    }
                    Vus.Add(Borland.Vcl.Units.SysUtils.UpperCase(Nom));
                    aLibelleList.set_Strings(I, Nom);
                }
            }
            finally
            {
                Vus.Free();
            }
        }

        /// <summary>The class reference of TmrModeleFichier (fxd is its instance).</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class bvj : mrModele.TmrModele.ModeleCreator
        {
            public static bvj fxd;

            public bvj()
            {
                FInstanceTypeHandle = typeof(TmrModeleFichier).TypeHandle;
                FClassParent = mrModele.TmrModele.ModeleCreator.Instance;
            }

            static bvj()
            {
                fxd = new TmrModeleFichier.bvj();
            }

            public virtual object CreateInstance(Component aOwner, mrModele.TmrModeleList aList, string aNom, bool aIsLight)
            {
                return CreateOf(aOwner, aList, aNom, aIsLight);
            }
        }
    }
}
