/*
 * Typed list of TmrModele items that answers questions about the whole set. It reports whether a
 * property holds one value across all items, whether every destination has one type, whether any
 * item is modified, and at which index a tree name sits. Each query walks the items through the
 * typed indexer, which casts the base list's entries, and returns as soon as one item decides the
 * answer. GetNomParDefaut maps a factory instance to a default-name resource string.
 * AvertissementSansChargementEtTransformationData gathers models that transform data and asks the
 * user to confirm.
 */
namespace mrModele
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using mrComponent;
    using mrConstante;
    using mrModeleConso;
    using mrModeleDW;
    using mrModeleExcel;
    using mrModeleTexte;
    using mrResourceString.Units;

    public partial class TmrModeleList : TmrList
    {
        internal TmrModele GetItem(int Index)
        {
            // Every typed accessor in the class goes through this cast, so a base entry that is
            // not a TmrModele raises InvalidCastException.
            return (TmrModele) base[Index];
        }

        /// <summary>
        /// Returns the first item's nature when all items share it, mnHeterogene as soon as one
        /// differs, and mnSimple for an empty list. Example: natures [A, A, B] give mnHeterogene
        /// when the third item is compared, while [A, A] give A.
        /// </summary>
        internal TModeleNature GetNature()
        {
            int num2;
            TModeleNature mnSimple = TModeleNature.mnSimple;
            if (this.Count > 0)
            {
                mnSimple = this[0].Nature;
            }
            // The loop is a Delphi-style for from 1 to Count-1. num2 is moved one past the last
            // index so the do-while stops after handling it, and the guard skips the body when
            // there is nothing to compare.
            if (this.Count > 1)
            {
                int num3 = 1;
                num2 = this.Count - 1;
                int i = num3;
                if (num2 >= i)
                {
                    num2++;
                    do
                    {
                        if (this[i].Nature != mnSimple)
                        {
                            mnSimple = TModeleNature.mnHeterogene;
                            break;
                        }
                        i++;
                    }
                    while (i != num2);
                }
            }
            return mnSimple;
        }

        /// <summary>
        /// The class reference is compared with each factory singleton by object.Equals. Any other
        /// class, null included, falls back to rs_ModeleSimple.
        /// </summary>
        protected internal override string GetNomParDefaut(DelphiClassRef aClass)
        {
            string rs_ModeleSimple;
            if (object.Equals(aClass, TmrModeleExcel.ModeleExcelFactory.Instance))
            {
                rs_ModeleSimple = mrResourceString.rs_ModeleExcel;
            }
            else if (object.Equals(aClass, TmrModeleTexte.ModeleTexteFactory.Instance))
            {
                rs_ModeleSimple = mrResourceString.rs_ModeleTexte;
            }
            else if (object.Equals(aClass, TmrModeleConso.ModeleConsoFactory.Instance))
            {
                rs_ModeleSimple = mrResourceString.rs_ModeleConso;
            }
            else
            {
                rs_ModeleSimple = mrResourceString.rs_ModeleSimple;
            }
            return rs_ModeleSimple;
        }

        /// <summary>
        /// Returns true for zero or one item. Otherwise it compares each later description with the
        /// first one using an ordinal comparison, so "Abc" and "abc" count as different. The
        /// IsMeme* methods below follow the same pattern for their own property.
        /// </summary>
        public bool IsMemeDescription()
        {
            int num2;
            if (this.Count < 2)
            {
                return true;
            }
            string description = this[0].Description;
            int num3 = 1;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if (string.CompareOrdinal(this[i].Description, description) != 0)
                    {
                        return false;
                    }
                    i++;
                }
                while (i != num2);
            }
            return true;
        }

        /// <summary>
        /// Each TimeOut is compared with the first item's value through TDateTime's != operator.
        /// </summary>
        public bool IsMemeTimeOut()
        {
            int num2;
            if (this.Count < 2)
            {
                return true;
            }
            TDateTime f = this[0].TimeOut;
            int num3 = 1;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if (this[i].TimeOut != f)
                    {
                        return false;
                    }
                    i++;
                }
                while (i != num2);
            }
            return true;
        }

        public bool IsMemeIsChargement()
        {
            int num2;
            if (this.Count < 2)
            {
                return true;
            }
            bool isChargement = this[0].IsChargement;
            int num3 = 1;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if (this[i].IsChargement != isChargement)
                    {
                        return false;
                    }
                    i++;
                }
                while (i != num2);
            }
            return true;
        }

        public bool IsMemeFrequenceMAJ()
        {
            int num2;
            if (this.Count < 2)
            {
                return true;
            }
            TFrequenceMAJType frequenceMAJ = this[0].FrequenceMAJ;
            int num3 = 1;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if (this[i].FrequenceMAJ != frequenceMAJ)
                    {
                        return false;
                    }
                    i++;
                }
                while (i != num2);
            }
            return true;
        }

        public bool IsMemeDateMAJ()
        {
            int num2;
            if (this.Count < 2)
            {
                return true;
            }
            TDateTime dateMAJ = this[0].DateMAJ;
            int num3 = 1;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if (this[i].DateMAJ != dateMAJ)
                    {
                        return false;
                    }
                    i++;
                }
                while (i != num2);
            }
            return true;
        }

        /// <summary>
        /// Same ordinal check as IsMemeDescription, applied to destination paths, so paths that
        /// differ only in case count as different.
        /// </summary>
        public bool IsMemeCheminDestination()
        {
            int num2;
            if (this.Count < 2)
            {
                return true;
            }
            string checminDestination = this[0].CheminDestination;
            int num3 = 1;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if (string.CompareOrdinal(this[i].CheminDestination, checminDestination) != 0)
                    {
                        return false;
                    }
                    i++;
                }
                while (i != num2);
            }
            return true;
        }

        /// <summary>
        /// Unlike the IsMeme* checks, an empty list returns false here. The method needs at least
        /// one item, and every DestinationType must equal iDW. IsDestinationTousCSV applies the
        /// same rule with iCSV.
        /// </summary>
        public bool IsDestinationTousDW()
        {
            int num2;
            bool flag = false;
            if (this.Count == 0)
            {
                return flag;
            }
            int num3 = 0;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if (this[i].DestinationType != TModeleDestinationType.iDW)
                    {
                        return false;
                    }
                    i++;
                }
                while (i != num2);
            }
            flag = true;
            return flag;
        }

        public bool IsDestinationTousCSV()
        {
            int num2;
            bool flag = false;
            if (this.Count == 0)
            {
                return flag;
            }
            int num3 = 0;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if (this[i].DestinationType != TModeleDestinationType.iCSV)
                    {
                        return false;
                    }
                    i++;
                }
                while (i != num2);
            }
            flag = true;
            return flag;
        }

        /// <summary>
        /// Only TmrModeleDW items are tested and the others are ignored. An empty list, or one with
        /// no DW items, therefore returns true, and the method returns false at the first DW item
        /// that includes the ETL source.
        /// </summary>
        public bool IsInclureSourceETLTousNon()
        {
            int num2;
            int num3 = 0;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if ((this[i] is TmrModeleDW) && this[i].IsInclureSourceETL)
                    {
                        return false;
                    }
                    i++;
                }
                while (i != num2);
            }
            return true;
        }

        /// <summary>
        /// Mirror of the previous check: returns true unless some TmrModeleDW item has
        /// IsInclureSourceETL false. With no DW items, both methods return true at once.
        /// </summary>
        public bool IsInclureSourceETLTousOui()
        {
            int num2;
            int num3 = 0;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if ((this[i] is TmrModeleDW) && !this[i].IsInclureSourceETL)
                    {
                        return false;
                    }
                    i++;
                }
                while (i != num2);
            }
            return true;
        }

        /// <summary>
        /// Returns true as soon as one item reports IsModified. It returns false for an empty list,
        /// or once the index passes the last item without a match.
        /// </summary>
        public bool IsExiteModified()
        {
            int num2;
            bool flag = false;
            int num3 = 0;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                while (!this[i].IsModified)
                {
                    i++;
                    if (i == num2)
                    {
                        return flag;
                    }
                }
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Builds a temporary TmrModeleList of the models whose HasChampTransformeData is true.
        /// When there is no match, it returns true without showing anything.
        /// </summary>
        public bool AvertissementSansChargementEtTransformationData(bool aIsUniquementModeleSansChargement)
        {
            int num2;
            TmrModeleList items;
            int num4;
            bool flag = true;
            items = new TmrModeleList();
            int num3 = 0;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    // With the flag true, a model whose IsChargement is true is skipped even if it
                    // transforms data. With the flag false, every transforming model is collected.
                    if ((!aIsUniquementModeleSansChargement || !this[i].IsChargement) && this[i].HasChampTransformeData())
                    {
                        items.Add(this[i]);
                    }
                    i++;
                }
                while (i != num2);
            }
            if (items.Count > 0)
            {
                string str = "";
                int num5 = 0;
                num4 = items.Count - 1;
                int j = num5;
                if (num4 >= j)
                {
                    num4++;
                    do
                    {
                        // Each tree name follows a leading CRLF, so two models give "\r\n" + name1
                        // + "\r\n" + name2 as the detail text after the list label.
                        str = str + "\r\n" + items[j].NomArbre("");
                        j++;
                    }
                    while (j != num4);
                }
                string rs_ModeleSansChargementAvecTransformationData = mrResourceString.rs_ModeleSansChargementAvecTransformationData;
                object[] args = new object[] { mrEditeur.Units.mrEditeur.GetNomData(), mrEditeur.Units.mrEditeur.GetNomBuilder(TTableurType.tExcel) };
                // The message fills the resource format with the data name and the Excel builder
                // name. The result is true only when the dialog returns 6, so any other answer
                // gives false.
                flag = mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(rs_ModeleSansChargementAvecTransformationData, args), TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0, mrResourceString.rs_ListeMod + " : " + str, "") == 6;
            }
            items.Free();
            return flag;
        }

        /// <summary>
        /// Linear search by tree name with an ordinal comparison. The entry equal to aModeleExclus
        /// by object.Equals is skipped, so a caller can test whether another model already uses a
        /// name. Returns the first matching index, or -1.
        /// </summary>
        public int IndexOfNomArbre(string aNomArbre, [DefaultParameterValue(null)] TmrModele aModeleExclus)
        {
            int num3 = 0;
            int num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if (!object.Equals(this[i], aModeleExclus) && (string.CompareOrdinal(this[i].NomArbre(""), aNomArbre) == 0))
                    {
                        return i;
                    }
                    i++;
                }
                while (i != num2);
            }
            return -1;
        }

        /// <summary>
        /// Delegates to the base GetByNom with false as its last argument and casts the result. A
        /// null result stays null.
        /// </summary>
        public TmrModele GetByNom(string aNom, TmrModele aModeleExclu)
        {
            return (TmrModele) base.GetByNom(aNom, aModeleExclu, false);
        }

        [BrowsableAttribute(false), IndexerName("Items")]
        public TmrModele this[int Index]
        {
            get
            {
                return this.GetItem(Index);
            }
        }

        [BrowsableAttribute(false)]
        public TModeleNature Nature
        {
            get
            {
                return this.GetNature();
            }
        }

        /// <summary>
        /// Runs the class constructor of mrModele.Units.mrModele before this type's static state is
        /// used.
        /// </summary>
        static TmrModeleList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
        }
    }
}
