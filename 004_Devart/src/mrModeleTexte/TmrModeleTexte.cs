/*
 * Describes a delimited text file as a model: it adds a one-character separator to the file model,
 * stores that separator in the model's XML, and reads one line of the file to list the fields.
 * InterneCharger and InterneSauver call the base first and then read or write the separator node;
 * a tab is written as #9 and turned back into a tab on load. RemplirChampList and DonnerChampList
 * open the file, keep one line and split it with the separator through DonnerListeMot. They then
 * either use the words as field names or number the fields when no header line is set.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using System.ComponentModel;
using Borland.Vcl.Units;
using Borland.Delphi.Common;


using mrComponent;
using mrCommun.Units;
using mrModeleTexte.Units;
using mrConstante;
using mrConstante.Units;
using mrModeleFichier;
using mrModele;
using mrTable;
using mrChamp;
using static mrConstante.Units.mrConstante;
using static mrCommun.Units.mrCommun;

namespace mrModeleTexte
{
    // -----------------------------------------------------------------------------

    public partial class TmrModeleTexte : TmrModeleFichier
    {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal char FSeparateur;

        // Ne pas enregistrer sadescendants, sinon il devient impossible
        // d'avoir des classes descendantes de TmrModeleTexte
        #region Nested type: ModeleTexteFactory

        [System.CLSCompliant(false), ComVisible(false)]
        public new class ModeleTexteFactory : bvj
        {
            /// <summary>The same reference as gas, under the name other callers read.</summary>
            public static ModeleTexteFactory Instance { get { return gas; } }
            /// <summary>
            /// Single factory instance, also exposed through Instance and built once by the static
            /// constructor.
            /// </summary>
            public static ModeleTexteFactory gas;
            static ModeleTexteFactory()
            {
                gas = new ModeleTexteFactory();
            }

            public ModeleTexteFactory()
            {
                // Binds the factory to TmrModeleTexte and links it to the base factory value
                // bvj.fxd.
                FInstanceTypeHandle = typeof (TmrModeleTexte).TypeHandle;
                FClassParent = bvj.fxd;
            }

            public override object CreateInstance(System.ComponentModel.Component aOwner, TmrModeleList aList, string aNom, bool aIsLight)
            {
                // Passes everything, including the aIsLight flag, to the only constructor.
                return new TmrModeleTexte(aOwner, aList, aNom, aIsLight);
            }
        }

        #endregion

        #region Accesseurs

        internal void SetSeparateur(char Value)
        {
            // Only a real change flags the model as modified; assigning the current separator
            // leaves it unmarked.
            if (FSeparateur != Value)
            {
                FSeparateur = Value;
                SetIsModified(true);
            }
        }

        [Browsable(false)]
        public char Separateur
        {
            get { return FSeparateur; }
            set { SetSeparateur(value); }
        }

        #endregion

        //// ---------------------------------------------------------------------
        public TmrModeleTexte(System.ComponentModel.Component aOwner, TmrModeleList aList, string aNom, bool aIsLight) : base(aOwner, aList, aNom, aIsLight)
        {
        }

        //// ---------------------------------------------------------------------
        protected internal override TModeleNature GetNature()
        {
            // A text model always reports the file nature.
            return TModeleNature.mnFichier;
        }

        protected internal override void InterneCharger(IXMLNode aXMLNode, TGererErreurChargement aGererErreurChargement)
        {
            string nomSeparateur;
            // Base loading runs first, so the inherited settings are in place before the separator
            // is read.
            base.InterneCharger(aXMLNode, aGererErreurChargement);

            nomSeparateur = aXMLNode.ChildNodes[cCleSeparateur].Text;
            // A missing or empty separator text falls back to a space. Otherwise each #9 becomes a
            // tab and only the first character is kept: #9 gives a tab, and a text of ;, gives ;.
            if ((((nomSeparateur==null)?0:nomSeparateur.Length) == 0))
                FSeparateur = ' ';
            else
                FSeparateur = SysUtils.StringReplace(nomSeparateur, "#9", "	", TReplaceFlags.rfReplaceAll)[0];
        }

        //// ---------------------------------------------------------------------
        protected internal override void InterneSauver(IXMLNode aXMLNode)
        {
            IXMLNode separateurNode;

            base.InterneSauver(aXMLNode);

            // Appends the separator node after the nodes the base has written.
            separateurNode = aXMLNode.AddChild(cCleSeparateur, -1);
            // A tab is written as #9, the form InterneCharger turns back into a tab.
            separateurNode.Text = SysUtils.StringReplace(FSeparateur.ToString(), "	", "#9", TReplaceFlags.rfReplaceAll);
        }

        //// ---------------------------------------------------------------------
        public override int ImageIndex(string aNomTV)
        {
            int result;
            // tvSource maps to 52 and the six listed views map to 11; any other name gives 60,
            // after a modal message that shows the unrecognized name.
            if (System.String.Compare(aNomTV, "tvSource") == 0)
                result = 52;
            else if ((System.String.Compare(aNomTV, "tvDossier") == 0) | (System.String.Compare(aNomTV, "tvModele") == 0) | (System.String.Compare(aNomTV, "lvResultat") == 0) | (System.String.Compare(aNomTV, "tvModeleUtilisateur") == 0) | (System.String.Compare(aNomTV, "tvConn") == 0) | (System.String.Compare(aNomTV, "tvTable") == 0))
                result = 11;
            else
            {
                result = 60;
                Borland.Vcl.Units.Dialogs.ShowMessage("TmrModeleTexte.ImageIndex, composant non reconnu : " + aNomTV);
            }
            return result;
        }

        public override int SelectedIndex(string aNomTV)
        {
            int result;
            // Same mapping as ImageIndex, except that the listed views give 12 instead of 11.
            if (System.String.Compare(aNomTV, "tvSource") == 0)
                result = 52;
            else if ((System.String.Compare(aNomTV, "tvDossier") == 0) | (System.String.Compare(aNomTV, "tvModele") == 0) | (System.String.Compare(aNomTV, "lvResultat") == 0) | (System.String.Compare(aNomTV, "tvModeleUtilisateur") == 0) | (System.String.Compare(aNomTV, "tvConn") == 0) | (System.String.Compare(aNomTV, "tvTable") == 0))
                result = 12;
            else
            {
                result = 60;
                Borland.Vcl.Units.Dialogs.ShowMessage("TmrModeleTexte.SelectedIndex, composant non reconnu : " + aNomTV);
            }
            return result;
        }

        //// ---------------------------------------------------------------------
        public override void RemplirChampList(TmrTable aOwner, TmrChampList aChampList)
        {
            int i;
            TStringList Texte, tabLigne;
            System.IO.StreamReader sr;
            string line = null;

            Texte = new TStringList();
            tabLigne = new TStringList();

            // The path comes from CheminCompletFichier; the reader is freed as soon as the one
            // needed line has been read.
            sr = GetReader(CheminCompletFichier);

            // Reads PremLigneImport lines when no header line is set (LigneLibelle is -1) and
            // LigneLibelle lines otherwise, keeping the last line read: with LigneLibelle 3, the
            // third line of the file is split. A count of zero leaves line null.
            if (LigneLibelle == -1)
                for (i = 0; i < PremLigneImport - 1 + 1; i++)
                {
                    line = sr.ReadLine();
                }
            else
                for (i = 0; i < LigneLibelle - 1 + 1; i++)
                {
                    line = sr.ReadLine();
                }
            TObjectHelper.Free(sr);
            // DonnerListeMot splits the kept line on the separator into Texte.
            DonnerListeMot(Separateur, line, ref Texte);
            for (i = 0; i < (Texte.Count - 1) + 1; i++)
            {
                // With no header line the names are built from rs_Chp and the 1-based position, so
                // three words give rs_Chp followed by 1, 2 and 3; with a header line the words
                // themselves become the names.
                if (LigneLibelle == -1)
                    tabLigne.Add(mrResourceString.Units.mrResourceString.rs_Chp + SysUtils.IntToStr(i + 1));
                else
                    tabLigne.Add(Texte.get_Strings(i));
            }
            // Gestion des modèles physiques
            if (LigneLibelle > -1)
                ClassRenommerChampSourceModeleFichier((object)TObjectHelper.ClassType(this) as TmrModeleTexte.ModeleTexteFactory, tabLigne);
            for (i = 0; i < (tabLigne.Count - 1) + 1; i++)
            {
                // Every field is created as a string of size 50, whatever the file holds.
                aChampList.Add(new TmrChamp(aOwner, aChampList, tabLigne.get_Strings(i), TChampType.ctString, 50));
            }
            // Both working lists are freed once their names have been copied into new fields in
            // aChampList.
            Texte.Free();
            tabLigne.Free();
        }

        public override string DonnerChampList()
        {
            int i;
            TStringList Texte, tabLigne;
            string result;
            System.IO.StreamReader sr;
            string line = null;
            
            Texte = new TStringList();
            tabLigne = new TStringList();

            // Reads the same line as RemplirChampList, following the same LigneLibelle and
            // PremLigneImport rule.
            sr = GetReader(CheminCompletFichier);

            if (LigneLibelle == -1)
                for (i = 0; i < PremLigneImport - 1 + 1; i++)
                {
                    line = sr.ReadLine();
                }
            else
                for (i = 0; i < LigneLibelle - 1 + 1; i++)
                {
                    line = sr.ReadLine();
                }
            TObjectHelper.Free(sr);
            DonnerListeMot(Separateur, line, ref Texte);
            // Returns the names in TStringList comma-text form, numbered when there is no header
            // line; unlike RemplirChampList, no renaming is applied.
            if (LigneLibelle == -1)
            {
                for (i = 0; i < (Texte.Count - 1) + 1; i++)
                {
                    tabLigne.Add(mrResourceString.Units.mrResourceString.rs_Chp + SysUtils.IntToStr(i + 1));
                }
                result = tabLigne.CommaText;
            }
            else
                result = Texte.CommaText;
            tabLigne.Free();
            Texte.Free();
            return result;
        }
    }
}
