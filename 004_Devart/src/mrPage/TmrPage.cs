/*
 * Models one report page as a grid of rows and columns that holds placed reports, merged cell
 * ranges, per-row and per-column sizes, and background and visibility settings. Each property
 * setter stores a value only when it differs from the current one, then sets IsModified on the
 * owner, so the owner must be a TmrReporting. The first three constructors and Charger (the XML
 * load) end with AdapterBootstrap. AdapterBootstrap widens a grid of fewer than 12 columns to
 * exactly 12 by scaling report positions, merges and column sizes, then drops merges that clash
 * with earlier ones. Clone copies a page and rebuilds each report from its comment text.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace mrPage
{
    //
    // TmrPage
    //

    [TUnitNameAttribute("mrPage")]
    public partial class TmrPage : mrComponent.TmrComponent
    {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal global::Borland.Vcl.TColor FCouleurFond;
        /// <summary>
        /// Background image text. Null and empty count as the same value when SetImageFond looks
        /// for a change.
        /// </summary>
        protected internal string FImageFond;
        protected internal global::mrConstante.TAlignementHorzType FImageFondAlignHorz;
        protected internal global::mrConstante.TAlignementVertType FImageFondAlignVert;
        protected internal global::mrConstante.TRepetitionType FImageFondRepetition;
        /// <summary>
        /// Full-width flag. It is saved and loaded as a boolean in text form.
        /// </summary>
        protected internal bool FIsCentPourcent;
        protected internal bool FIsVisible;
        /// <summary>
        /// Column count. AdapterBootstrap raises any value below 12 to 12 and leaves larger values
        /// unchanged.
        /// </summary>
        protected internal int FNombreColonne;
        /// <summary>
        /// Row count. RepositionnerReport adds one to it when the grid has no free cell left.
        /// </summary>
        protected internal int FNombreLigne;
        /// <summary>
        /// CSS text for the page. Null and empty compare as equal in SetStyleCSS.
        /// </summary>
        protected internal string FStyleCSS;
        /// <summary>
        /// Merged ranges, each with a first and last row and column. A report may sit in a merge's
        /// top-left cell but not in its other cells, as RepositionnerReport checks.
        /// </summary>
        protected internal global::mrFusion.TmrFusionList FmrFusionList;
        protected internal global::mrReport.TmrReportList FmrReportList;
        /// <summary>
        /// One size entry per column. MultiplierTailleColonnes replaces this whole list object, so
        /// a reference held from before AdapterBootstrap runs can point to a released list.
        /// </summary>
        protected internal global::mrTaille.TmrTailleList FmrTailleColonneList;
        /// <summary>
        /// One size entry per row. Charger pads this list up to FNombreLigne.
        /// </summary>
        protected internal global::mrTaille.TmrTailleList FmrTailleLigneList;

        #region Private

        /// <summary>
        /// Change-only setter: assigning the current value leaves the owner's flag untouched. It
        /// changes only the count; row sizes and reports are not adjusted. The cast throws if the
        /// owner is not a TmrReporting.
        /// </summary>
        internal void SetNombreLigne([In] int Value)
        {
            if (FNombreLigne != Value)
            {
                FNombreLigne = Value;
                ((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsModified = true;
            };
        }

        /// <summary>
        /// Same rule as SetNombreLigne. Column sizes, merges and reports are left as they are, and
        /// AdapterBootstrap does not run.
        /// </summary>
        internal void SetNombreColonne([In] int Value)
        {
            if (FNombreColonne != Value)
            {
                FNombreColonne = Value;
                ((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsModified = true;
            };
        }

        internal void SetIsVisible([In] bool Value)
        {
            if (FIsVisible != Value)
            {
                FIsVisible = Value;
                ((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsModified = true;
            };
        }

        /// <summary>
        /// Stores the color as given. CouleurFondHTML converts it again on each read.
        /// </summary>
        internal void SetCouleurFond([In] Borland.Vcl.TColor Value)
        {
            if (FCouleurFond != Value)
            {
                FCouleurFond = Value;
                ((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsModified = true;
            };
        }

        /// <summary>
        /// Null and empty compare as equal here. Assigning one while the field holds the other
        /// neither stores the new value nor flags a change.
        /// </summary>
        internal void SetImageFond([In] String Value)
        {
            if (string.CompareOrdinal(FImageFond ?? "", Value ?? "") != 0)
            {
                FImageFond = Value;
                ((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsModified = true;
            };
        }

        /// <summary>
        /// Enum setter with the same change test and modified flag as the setters above.
        /// </summary>
        internal void SetImageFondRepetition([In] mrConstante.TRepetitionType Value)
        {
            if (FImageFondRepetition != Value)
            {
                FImageFondRepetition = Value;
                ((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsModified = true;
            };
        }

        internal void SetImageFondAlignHorz([In] mrConstante.TAlignementHorzType Value)
        {
            if (FImageFondAlignHorz != Value)
            {
                FImageFondAlignHorz = Value;
                ((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsModified = true;
            };
        }

        internal void SetImageFondAlignVert([In] mrConstante.TAlignementVertType Value)
        {
            if (FImageFondAlignVert != Value)
            {
                FImageFondAlignVert = Value;
                ((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsModified = true;
            };
        }

        /// <summary>
        /// Finds a home for report by scanning rows top to bottom, and columns left to right within
        /// each row. It takes the first cell where report.List has no report and no merge covers
        /// the cell other than at its top-left. Example: with a merge over rows 1-2 and columns
        /// 1-2, cell (1,1) stays usable while (1,2), (2,1) and (2,2) are skipped. On success it
        /// moves the report there and shows an information message with the row and column.
        /// </summary>
        internal void RepositionnerReport(mrReport.TmrReport report)
        {
            int i = 0;
            int j = 0;
            int k = 0;
            int l = 0;
            int m = 0;
            bool IsTrouve = false;
            int LigneCourante = 0;
            int ColonneCourante = 0;
            bool FusionTrouvee = false;
            for (LigneCourante = 1; LigneCourante <= FNombreLigne; LigneCourante++)
            {
                for (ColonneCourante = 1; ColonneCourante <= FNombreColonne; ColonneCourante++)
                {
                    // Occupancy is read from the report's own list, which is cast to
                    // TmrReportList, not from FmrReportList.
                    if (((mrReport.TmrReportList)(report.List)).get_ByLigneColonne(LigneCourante, ColonneCourante) == null)
                    {
                        FusionTrouvee = false;
                        for (i = 0; i <= FmrFusionList.Count - 1; i++)
                        {
                            k = FmrFusionList[i].PremiereLigne;
                            l = FmrFusionList[i].DerniereLigne;
                            j = FmrFusionList[i].PremiereColonne;
                            m = FmrFusionList[i].DerniereColonne;
                            // Tests whether the cell lies inside this merge's row and column
                            // range, bounds included.
                            if ((((LigneCourante>=k)&&(LigneCourante<=l))&&(ColonneCourante>=j))&&(ColonneCourante<=m))
                            {
                                // A cell inside the range that is not the merge's top-left cell is
                                // hidden by the merge, so the scan moves to the next cell.
                                if ((LigneCourante!=k) || (ColonneCourante!=j))
                                {
                                    FusionTrouvee = true;
                                    break;
                                };
                            };
                        }
                        if (!FusionTrouvee)
                        {
                            report.PositionLigne = LigneCourante;
                            report.PositionColonne = ColonneCourante;
                            mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ReportRepositionne, new object[] { Borland.Vcl.Units.SysUtils.IntToStr(LigneCourante), Borland.Vcl.Units.SysUtils.IntToStr(ColonneCourante) }), Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK), 0);
                            IsTrouve = true;
                            // Ends the column loop. IsTrouve then ends the row loop, so only the
                            // first free cell is used.
                            break;
                        };
                    };
                }
                if (IsTrouve)
                    break;
            }
            // No free cell was found. The method only appends a row and its default size. The
            // report keeps its old position, and the owner is not flagged as modified.
            if (!IsTrouve)
            {
                FNombreLigne++;
                FmrTailleLigneList.Add(new mrTaille.TmrTaille(this,FmrTailleLigneList));
            };
        }

        /// <summary>
        /// Converts the stored color with CouleurToHTML on every call; no result is cached.
        /// </summary>
        internal string GetCouleurFondHTML()
        {
            string Result = "";
            Result = mrCommun.Units.mrCommun.CouleurToHTML(FCouleurFond);
            return Result;
        }

        internal void SetIsCentPourcent([In] bool Value)
        {
            if (FIsCentPourcent != Value)
            {
                FIsCentPourcent = Value;
                ((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsModified = true;
            };
        }

        /// <summary>
        /// Null and empty compare as equal, as in SetImageFond.
        /// </summary>
        internal void SetStyleCSS([In] String Value)
        {
            if (string.CompareOrdinal(FStyleCSS ?? "", Value ?? "") != 0)
            {
                FStyleCSS = Value;
                ((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsModified = true;
            };
        }

        /// <summary>
        /// Brings a grid of fewer than 12 columns up to 12. For counts 1, 2, 3, 4 and 6, each old
        /// column becomes 12/n new columns. Example with 3 columns: MultiplierColonnes(4) moves
        /// column 2 to column 5, and MultiplierTailleColonnes(4, 3) turns three sizes into twelve.
        /// Counts 7 to 11 only get default sizes appended up to 12, with positions unchanged.
        /// Counts above 12 are left alone.
        /// </summary>
        internal void AdapterBootstrap_CreerColonneManquante()
        {
            if (FNombreColonne != 12)
            {
                if (FNombreColonne == 1)
                {
                    MultiplierColonnes(12);
                    MultiplierTailleColonnes(12, 1);
                }
                else
                if (FNombreColonne == 2)
                {
                    MultiplierColonnes(6);
                    MultiplierTailleColonnes(6, 2);
                }
                else
                if (FNombreColonne == 3)
                {
                    MultiplierColonnes(4);
                    MultiplierTailleColonnes(4, 3);
                }
                else
                if (FNombreColonne == 4)
                {
                    MultiplierColonnes(3);
                    MultiplierTailleColonnes(3, 4);
                }
                else
                if ((FNombreColonne==5)||(FNombreColonne==6))
                {
                    // Five columns are doubled like six. One size entry is added first so
                    // MultiplierTailleColonnes finds six groups, which leaves columns 11 and 12
                    // empty after the doubling.
                    MultiplierColonnes(2);
                    if (FNombreColonne == 5)
                        FmrTailleColonneList.Add(new mrTaille.TmrTaille(this,FmrTailleColonneList));
                    MultiplierTailleColonnes(2, 6);
                };
                // Also runs after the cases above, where the size list already holds 12 entries.
                // FNombreColonne is changed only here; the scaling calls leave it untouched.
                if (FNombreColonne <= 12)
                {
                    while (FmrTailleColonneList.Count < 12)
                    {
                        FmrTailleColonneList.Add(new mrTaille.TmrTaille(this,FmrTailleColonneList));
                    }
                    FNombreColonne = 12;
                };
            };
        }

        /// <summary>
        /// Walks the merges from the last one down to index 1 and removes any merge that
        /// IsIncompatible reports against an earlier merge. The later merge of a clashing pair is
        /// the one removed, and index 0 is never removed. Walking backward keeps the indices still
        /// to be visited valid after Delete. Example with three merges where merge 2 clashes with
        /// merge 0: merge 2 is released and deleted, then merge 1 is checked against merge 0.
        /// </summary>
        internal void AdapterBootstrap_SupprimerFusionIncompatible()
        {
            int i = 0;
            int j = 0;
            for (i = FmrFusionList.Count - 1; i >= 1; i--)
            {
                bool IsIncompatibleTrouve = false;
                // Checks only earlier merges, so each pair is tested once, from the later merge's
                // side.
                for (j = i - 1; j >= 0; j--)
                {
                    if (FmrFusionList[i].IsIncompatible(FmrFusionList[j]))
                    {
                        IsIncompatibleTrouve = true;
                        break;
                    };
                }
                if (IsIncompatibleTrouve)
                {
                    // The merge is released first, then its slot is removed from the list.
                    FmrFusionList[i].Liberer();
                    FmrFusionList.Delete(i);
                };
            }
        }

        /// <summary>
        /// True only when the owner's mrPageEntete is this page. object.Equals gives false when
        /// that header is null.
        /// </summary>
        internal bool GetIsEntete()
        {
            bool Result = false;
            Result = object.Equals((object)(((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).mrPageEntete), (object)this);
            return Result;
        }

        /// <summary>
        /// Returns the first merge still tagged -1 whose top-left cell is the given one, or null if
        /// there is none. The tag test stops a merge from being scaled a second time once
        /// MultiplierColonnes has moved it.
        /// </summary>
        private mrFusion.TmrFusion ChercherFusionNonTraitee(int aPremiereLigne, int aPremiereColonne)
        {
            mrFusion.TmrFusion Result = null;
            int i = 0;
            for (i = 0; i <= FmrFusionList.Count - 1; i++)
            {
                if ((FmrFusionList[i].MyTag == -1) && (FmrFusionList[i].PremiereLigne == aPremiereLigne) && (FmrFusionList[i].PremiereColonne == aPremiereColonne))
                {
                    Result = FmrFusionList[i];
                    break;
                };
            }
            return Result;
        }

        /// <summary>
        /// Rescales every column position by aFacteur, so old column c becomes the run from c*f-f+1
        /// to c*f. MyTag marks a merge as done: every merge starts at -1 and becomes 0 once scaled.
        /// Example with f = 3: a report at column 2 moves to column 4, and a merge starting at its
        /// cell over columns 2-3 becomes columns 4-9. A report with no merge gets a new merge over
        /// columns 4-6, so it still spans its widened cell.
        /// </summary>
        private void MultiplierColonnes(int aFacteur)
        {
            int i = 0;
            mrFusion.TmrFusion vmrFusion = null;
            for (i = 0; i <= FmrFusionList.Count - 1; i++)
                FmrFusionList[i].MyTag = -1;
            for (i = 0; i <= FmrReportList.Count - 1; i++)
            {
                vmrFusion = ChercherFusionNonTraitee(FmrReportList[i].PositionLigne, FmrReportList[i].PositionColonne);
                if (vmrFusion != null)
                {
                    vmrFusion.PremiereColonne = vmrFusion.PremiereColonne * aFacteur - aFacteur + 1;
                    vmrFusion.DerniereColonne = vmrFusion.DerniereColonne * aFacteur;
                    vmrFusion.MyTag = 0;
                }
                else
                    FmrFusionList.Add(new mrFusion.TmrFusion(FmrReportList[i].PositionLigne, FmrReportList[i].PositionColonne * aFacteur - aFacteur + 1, FmrReportList[i].PositionLigne, FmrReportList[i].PositionColonne * aFacteur));
                // The report is moved only after the merge lookup, because the lookup needs its
                // old position.
                FmrReportList[i].PositionColonne = FmrReportList[i].PositionColonne * aFacteur - aFacteur + 1;
            }
            // Merges that no report matched are scaled here in the same way.
            for (i = 0; i <= FmrFusionList.Count - 1; i++)
            {
                if (FmrFusionList[i].MyTag == -1)
                {
                    vmrFusion = FmrFusionList[i];
                    vmrFusion.PremiereColonne = vmrFusion.PremiereColonne * aFacteur - aFacteur + 1;
                    vmrFusion.DerniereColonne = vmrFusion.DerniereColonne * aFacteur;
                    vmrFusion.MyTag = 0;
                };
            }
        }

        /// <summary>
        /// Builds a new column-size list of aFacteur*aGroupe entries. Each of the first aGroupe old
        /// sizes is kept once and followed by aFacteur-1 default sizes. Example with factor 6 and
        /// group 2: sizes [a, b] become a, five defaults, b, five defaults. The old list must hold
        /// at least aGroupe entries.
        /// </summary>
        private void MultiplierTailleColonnes(int aFacteur, int aGroupe)
        {
            mrTaille.TmrTailleList vTailleList = new mrTaille.TmrTailleList();
            int i = 0;
            int j = 0;
            for (i = 0; i <= aGroupe - 1; i++)
            {
                vTailleList.Add(new mrTaille.TmrTaille(this, vTailleList, FmrTailleColonneList[i].Taille));
                for (j = 1; j <= aFacteur - 1; j++)
                    vTailleList.Add(new mrTaille.TmrTaille(this, vTailleList));
            }
            // The old list is released and the field now points to the new list.
            FmrTailleColonneList.Liberer();
            FmrTailleColonneList = vTailleList;
        }

        #endregion

        #region Protected

        /// <summary>
        /// Same change-only rule, applied to the inherited name; null and empty count as equal.
        /// </summary>
        protected internal override void SetNom([In] String Value)
        {
            if (string.CompareOrdinal(Value ?? "", GetNom() ?? "") != 0)
            {
                base.SetNom(Value);
                ((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsModified = true;
            };
        }

        /// <summary>
        /// Compares the whole comma text, so any change in the translations sets the owner's
        /// modified flag.
        /// </summary>
        protected internal override void SetmrTraductionListCommaText([In] String Value)
        {
            if (string.CompareOrdinal(GetmrTraductionListCommaText() ?? "", Value ?? "") != 0)
            {
                base.SetmrTraductionListCommaText(Value);
                ((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsModified = true;
            };
        }

        /// <summary>
        /// Asks the base class for the label in the current mrLangue of the owning TmrReporting.
        /// </summary>
        protected internal string GetLibelle()
        {
            string Result = "";
            Result = base.GetLibelle(((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).mrLangue);
            return Result;
        }

        #endregion
        #region Public

        /// <summary>
        /// Starts from the mrConstante defaults, with one row-size entry and one column-size entry.
        /// AdapterBootstrap then normalizes the columns in the same way as after a load.
        /// </summary>
        public TmrPage(Component aOwner) : base(aOwner)
        {
            this.FNombreLigne = mrConstante.Units.mrConstante.cDefautNombreLigne;
            this.FNombreColonne = mrConstante.Units.mrConstante.cDefautNombreColonne;
            this.FIsVisible = mrConstante.Units.mrConstante.cDefautPageIsVisible;
            this.FIsCentPourcent = mrConstante.Units.mrConstante.cDefautPageIsCentPourcent;
            this.FStyleCSS =  "";
            this.FCouleurFond = mrConstante.Units.mrConstante.cDefautPageCouleurFond;
            this.FImageFond =  "";
            this.FImageFondRepetition = mrConstante.Units.mrConstante.cDefautFondRepetition;
            this.FImageFondAlignHorz = mrConstante.Units.mrConstante.cDefautAlignementHorizontal;
            this.FImageFondAlignVert = mrConstante.Units.mrConstante.cDefautAlignementVertical;
            this.FmrReportList = new mrReport.TmrReportList();
            this.FmrFusionList = new mrFusion.TmrFusionList();
            this.FmrTailleLigneList = new mrTaille.TmrTailleList();
            this.FmrTailleLigneList.Add(new mrTaille.TmrTaille(this,this.FmrTailleLigneList));
            this.FmrTailleColonneList = new mrTaille.TmrTailleList();
            this.FmrTailleColonneList.Add(new mrTaille.TmrTaille(this,this.FmrTailleColonneList));
            this.AdapterBootstrap();
        }

        /// <summary>
        /// Same setup as the constructor above, but passes the list to the base constructor.
        /// </summary>
        public TmrPage(Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList)
        {
            this.FNombreLigne = mrConstante.Units.mrConstante.cDefautNombreLigne;
            this.FNombreColonne = mrConstante.Units.mrConstante.cDefautNombreColonne;
            this.FIsVisible = mrConstante.Units.mrConstante.cDefautPageIsVisible;
            this.FIsCentPourcent = mrConstante.Units.mrConstante.cDefautPageIsCentPourcent;
            this.FStyleCSS =  "";
            this.FCouleurFond = mrConstante.Units.mrConstante.cDefautPageCouleurFond;
            this.FImageFond =  "";
            this.FImageFondRepetition = mrConstante.Units.mrConstante.cDefautFondRepetition;
            this.FImageFondAlignHorz = mrConstante.Units.mrConstante.cDefautAlignementHorizontal;
            this.FImageFondAlignVert = mrConstante.Units.mrConstante.cDefautAlignementVertical;
            this.FmrReportList = new mrReport.TmrReportList();
            this.FmrFusionList = new mrFusion.TmrFusionList();
            this.FmrTailleLigneList = new mrTaille.TmrTailleList();
            this.FmrTailleLigneList.Add(new mrTaille.TmrTaille(this,this.FmrTailleLigneList));
            this.FmrTailleColonneList = new mrTaille.TmrTailleList();
            this.FmrTailleColonneList.Add(new mrTaille.TmrTaille(this,this.FmrTailleColonneList));
            this.AdapterBootstrap();
        }

        /// <summary>
        /// Same setup again, with a name. Clone uses this constructor and then overwrites every
        /// field set here.
        /// </summary>
        public TmrPage(Component aOwner, mrComponent.TmrList aList,  String aNom) : base(aOwner, aList, aNom)
        {
            this.FNombreLigne = mrConstante.Units.mrConstante.cDefautNombreLigne;
            this.FNombreColonne = mrConstante.Units.mrConstante.cDefautNombreColonne;
            this.FIsVisible = mrConstante.Units.mrConstante.cDefautPageIsVisible;
            this.FIsCentPourcent = mrConstante.Units.mrConstante.cDefautPageIsCentPourcent;
            this.FStyleCSS =  "";
            this.FCouleurFond = mrConstante.Units.mrConstante.cDefautPageCouleurFond;
            this.FImageFond =  "";
            this.FImageFondRepetition = mrConstante.Units.mrConstante.cDefautFondRepetition;
            this.FImageFondAlignHorz = mrConstante.Units.mrConstante.cDefautAlignementHorizontal;
            this.FImageFondAlignVert = mrConstante.Units.mrConstante.cDefautAlignementVertical;
            this.FmrReportList = new mrReport.TmrReportList();
            this.FmrFusionList = new mrFusion.TmrFusionList();
            this.FmrTailleLigneList = new mrTaille.TmrTailleList();
            this.FmrTailleLigneList.Add(new mrTaille.TmrTaille(this,this.FmrTailleLigneList));
            this.FmrTailleColonneList = new mrTaille.TmrTailleList();
            this.FmrTailleColonneList.Add(new mrTaille.TmrTaille(this,this.FmrTailleColonneList));
            this.AdapterBootstrap();
        }

        /// <summary>
        /// Sets no fields, creates no lists and does not run AdapterBootstrap, unlike the three
        /// constructors above.
        /// </summary>
        public TmrPage(Component aOwner, mrComponent.TmrList aList, String aNom, String aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
        {
        }

        /// <summary>
        /// Also sets no fields and creates no lists itself.
        /// </summary>
        public TmrPage()
        {
        }

        /// <summary>
        /// Order matters here: the columns are widened first, so the incompatibility test sees the
        /// merges in their 12-column form.
        /// </summary>
        public void AdapterBootstrap()
        {
            this.AdapterBootstrap_CreerColonneManquante();
            this.AdapterBootstrap_SupprimerFusionIncompatible();
        }

        /// <summary>
        /// Builds a page on aNouvelOwner in this page's list, with a new name, then overwrites the
        /// constructor's defaults with this page's fields. Merges are cloned one by one. Reports
        /// are rebuilt from their comment text. Both size lists are first cleared of the
        /// constructor's entries, so the clone's sizes match this page entry for entry.
        /// </summary>
        public TmrPage Clone(Component aNouvelOwner,  String aNom)
        {
            TmrPage Result = null;
            int i = 0;
            mrReport.TmrReport report = null;
            Result = new TmrPage(aNouvelOwner, this.FList, aNom);
            Result.FNombreLigne = this.FNombreLigne;
            Result.FNombreColonne = this.FNombreColonne;
            Result.FIsVisible = this.FIsVisible;
            Result.FIsCentPourcent = this.FIsCentPourcent;
            Result.FStyleCSS = this.FStyleCSS;
            Result.FCouleurFond = this.FCouleurFond;
            Result.FImageFond = this.FImageFond;
            Result.FImageFondRepetition = this.FImageFondRepetition;
            Result.FImageFondAlignHorz = this.FImageFondAlignHorz;
            Result.FImageFondAlignVert = this.FImageFondAlignVert;
            for (i = 0; i <= this.FmrFusionList.Count - 1; i++)
                Result.mrFusionList.Add(this.FmrFusionList[i].Clone());
            for (i = 0; i <= this.FmrReportList.Count - 1; i++)
            {
                // Each copied report is owned by the owner of this page's owner, not by
                // aNouvelOwner's owner.
                report = new mrReport.TmrReport(Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this)), (mrComponent.TmrList)Result.mrReportList, this.FmrReportList[i].Nom);
                report.PositionLigne = this.FmrReportList[i].PositionLigne;
                report.PositionColonne = this.FmrReportList[i].PositionColonne;
                // Copies the report's content by writing its comment with the same arguments
                // Sauver uses and loading that text into the new report.
                report.ChargerViaCommentaire(null, this.FmrReportList[i].Commentaire(1, 1, 1, 1, "", false, false, false), true, false, null, null, null);
                Result.mrReportList.Add(report);
            }
            // Clearing first removes the default entry the constructor added, which would
            // otherwise shift every copied size by one.
            Result.mrTailleLigneList.Clear();
            for (i = 0; i <= this.FmrTailleLigneList.Count - 1; i++)
                Result.mrTailleLigneList.Add(this.FmrTailleLigneList[i].Clone(Result,Result.mrTailleLigneList));
            Result.mrTailleColonneList.Clear();
            for (i = 0; i <= this.FmrTailleColonneList.Count - 1; i++)
                Result.mrTailleColonneList.Add(this.FmrTailleColonneList[i].Clone(Result,Result.mrTailleColonneList));
            return Result;
        }

        /// <summary>
        /// Releases the report list, the merge list and both size lists, then runs the inherited
        /// Liberer.
        /// </summary>
        public override void Liberer()
        {
            this.FmrReportList.Liberer();
            this.FmrFusionList.Liberer();
            this.FmrTailleLigneList.Liberer();
            this.FmrTailleColonneList.Liberer();
            base.Liberer();
        }

        /// <summary>
        /// Replaces the page's state from aXMLNode. Row and column counts go through StrToInt,
        /// which raises an error on text that is not an integer. Visibility, full width and color
        /// fall back to defaults on bad text, and enum settings keep their current value when their
        /// text is empty. Size lists are padded up to the counts and never trimmed here. The method
        /// ends with AdapterBootstrap, so a page saved with 4 columns comes back with 12.
        /// </summary>
        public void Charger(Borland.Vcl.IXMLNode aXMLNode, mrComponent.TGererErreurChargement aGererErreurChargement,  String aIndexPage)
        {
            int i = 0;
            int vNombre = 0;
            Borland.Vcl.IXMLNode vXMLNode = null;
            mrReport.TmrReport vmrReport = null;
            this.FNom = Borland.Vcl.OleVariantHelper.op_Implicit(aXMLNode[mrConstante.Units.mrConstante.cCleNom]);
            this.FNombreLigne = Borland.Vcl.Units.SysUtils.StrToInt(aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleNombreLigne)].Text);
            this.FNombreColonne = Borland.Vcl.Units.SysUtils.StrToInt(aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleNombreColonne)].Text);
            this.FIsVisible = Borland.Vcl.Units.SysUtils.StrToBoolDef(aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cClePageIsVisible)].Text, mrConstante.Units.mrConstante.cDefautPageIsVisible, false);
            this.FIsCentPourcent = Borland.Vcl.Units.SysUtils.StrToBoolDef(aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cClePageIsCentPourcent)].Text, mrConstante.Units.mrConstante.cDefautPageIsCentPourcent, false);
            this.FStyleCSS = aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleStyleCSS)].Text;
            this.FCouleurFond = (Borland.Vcl.TColor)(Borland.Vcl.Units.SysUtils.StrToIntDef(aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cClePageCouleurFond)].Text, (int)(mrConstante.Units.mrConstante.cDefautPageCouleurFond)));
            this.FImageFond = aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cClePageImageFond)].Text;
            // Enums are read by name through GetEnumValue, matching the GetEnumName form that
            // Sauver writes.
            if (!string.IsNullOrEmpty(aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleImageFondRepetition)].Text))
                this.FImageFondRepetition = (mrConstante.TRepetitionType)(Borland.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TRepetitionType), aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleImageFondRepetition)].Text));
            if (!string.IsNullOrEmpty(aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleHorz)].Text))
                this.FImageFondAlignHorz = (mrConstante.TAlignementHorzType)(Borland.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAlignementHorzType), aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleHorz)].Text));
            if (!string.IsNullOrEmpty(aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleVert)].Text))
                this.FImageFondAlignVert = (mrConstante.TAlignementVertType)(Borland.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAlignementVertType), aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleVert)].Text));
            this.FmrReportList.Vider(false);
            vXMLNode = aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleReportList)];
            vNombre = vXMLNode.ChildNodes.Count;
            for (i = 0; i <= vNombre - 1; i++)
            {
                // Each report is owned by the owner of this page's owner and is attached to
                // FmrReportList.
                vmrReport = new mrReport.TmrReport(Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this)), (mrComponent.TmrList)this.FmrReportList, Borland.Vcl.OleVariantHelper.op_Implicit(vXMLNode.ChildNodes[(object)(i)][mrConstante.Units.mrConstante.cCleNom]));
                this.FmrReportList.Add(vmrReport);
                vmrReport.PositionLigne = Borland.Vcl.Units.SysUtils.StrToInt(Borland.Vcl.OleVariantHelper.op_Implicit(vXMLNode.ChildNodes[(object)(i)][mrConstante.Units.mrConstante.cCleLigne]));
                vmrReport.PositionColonne = Borland.Vcl.Units.SysUtils.StrToInt(Borland.Vcl.OleVariantHelper.op_Implicit(vXMLNode.ChildNodes[(object)(i)][mrConstante.Units.mrConstante.cCleColonne]));
                // Builds the identifier from the page index, row and column. Example: aIndexPage
                // "2" with a report at row 3, column 4 gives condition_p2l3c4.
                vmrReport.Identifiant = "condition_p"+aIndexPage+"l"+Borland.Vcl.Units.SysUtils.IntToStr(vmrReport.PositionLigne)+"c"+Borland.Vcl.Units.SysUtils.IntToStr(vmrReport.PositionColonne);
                // The report body is the node's text. Template replacement goes through
                // RemplacerModeleDossierDiffuse on the owning TmrReporting.
                vmrReport.ChargerViaCommentaire(null, vXMLNode.ChildNodes[(object)(i)].Text, true, false, null, aGererErreurChargement, new mrReport.TRemplacerModele(((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).RemplacerModeleDossierDiffuse));
            }
            this.FmrFusionList.Vider();
            this.FmrFusionList.Charger(aXMLNode.ChildNodes[(object)("TmrFusionList")]);
            this.FmrTailleLigneList.Vider(false);
            vXMLNode = aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleTailleLigneList)];
            // A saved list shorter than NombreLigne is padded with default sizes. With no saved
            // entries, one default is created per row.
            if (vXMLNode.HasChildNodes)
            {
                this.FmrTailleLigneList.Charger(this, vXMLNode);
                if (this.FmrTailleLigneList.Count < this.FNombreLigne)
                {
                    vNombre = this.FNombreLigne - this.FmrTailleLigneList.Count;
                    for (i = 1; i <= vNombre; i++)
                        this.FmrTailleLigneList.Add(new mrTaille.TmrTaille(this,this.FmrTailleLigneList));
                };
            }
            else
            {
                for (i = 0; i <= this.FNombreLigne - 1; i++)
                    this.FmrTailleLigneList.Add(new mrTaille.TmrTaille(this,this.FmrTailleLigneList));
            }
            this.FmrTailleColonneList.Vider(false);
            vXMLNode = aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleTailleColonneList)];
            // Columns are handled the same way, using FNombreColonne.
            if (vXMLNode.HasChildNodes)
            {
                this.FmrTailleColonneList.Charger(this, vXMLNode);
                if (this.FmrTailleColonneList.Count < this.FNombreColonne)
                {
                    vNombre = this.FNombreColonne - this.FmrTailleColonneList.Count;
                    for (i = 1; i <= vNombre; i++)
                        this.FmrTailleColonneList.Add(new mrTaille.TmrTaille(this,this.FmrTailleColonneList));
                };
            }
            else
            {
                for (i = 0; i <= this.FNombreColonne - 1; i++)
                    this.FmrTailleColonneList.Add(new mrTaille.TmrTaille(this,this.FmrTailleColonneList));
            }
            this.FmrTraductionList.Clear();
            vNombre = aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleTraduction)].ChildNodes.Count;
            // Each translation child gives an id and a value, stored as a name=value entry. A
            // repeated id overwrites the earlier value.
            for (i = 0; i <= vNombre - 1; i++)
            {
                ((Borland.Vcl.TStrings)(this.FmrTraductionList)).set_Values(Borland.Vcl.OleVariantHelper.op_Implicit(aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleTraduction)].ChildNodes[(object)(i)][mrConstante.Units.mrConstante.cCleId]), Borland.Vcl.OleVariantHelper.op_Implicit(aXMLNode.ChildNodes[(object)(mrConstante.Units.mrConstante.cCleTraduction)].ChildNodes[(object)(i)][mrConstante.Units.mrConstante.cCleValeur]));
            }
            // Moves an entry stored under the key None to cAucune. The None value is used when the
            // literal key Aucune has no value; otherwise the value stored under rs_Aucune is
            // copied. None is then deleted and the owner flagged as modified, so loading can
            // itself mark the report as changed.
            if (((Borland.Vcl.TStrings)(this.FmrTraductionList)).IndexOfName("None") != -1)
            {
                if (string.IsNullOrEmpty(((Borland.Vcl.TStrings)(this.FmrTraductionList)).get_Values("Aucune")))
                    ((Borland.Vcl.TStrings)(this.FmrTraductionList)).set_Values(mrConstante.Units.mrConstante.cAucune, ((Borland.Vcl.TStrings)(this.FmrTraductionList)).get_Values("None"));
                else
                    ((Borland.Vcl.TStrings)(this.FmrTraductionList)).set_Values(mrConstante.Units.mrConstante.cAucune, ((Borland.Vcl.TStrings)(this.FmrTraductionList)).get_Values(mrResourceString.Units.mrResourceString.rs_Aucune));
                this.FmrTraductionList.Delete(((Borland.Vcl.TStrings)(this.FmrTraductionList)).IndexOfName("None"));
                ((mrReporting.TmrReporting)(object)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsModified = true;
            };
            // Runs last because it rescales the positions, merges and sizes just loaded.
            this.AdapterBootstrap();
        }

        /// <summary>
        /// Writes the page as one TmrPage child of aXMLNode, in the form Charger reads: the name
        /// as attribute, the settings as child texts, the reports (attributes name, row and column,
        /// text the report's comment), merges, sizes and translations.
        /// </summary>
        public void Sauver(Borland.Vcl.IXMLNode aXMLNode)
        {
            int i;
            Borland.Vcl.IXMLNode vPageNode;
            Borland.Vcl.IXMLNode vXMLNode;
            Borland.Vcl.IXMLNode vNoeud;
            vPageNode = aXMLNode.AddChild("TmrPage", -1);
            vPageNode[mrConstante.Units.mrConstante.cCleNom] = this.FNom;
            vPageNode.AddChild(mrConstante.Units.mrConstante.cCleNombreLigne).Text = Borland.Vcl.Units.SysUtils.IntToStr(this.FNombreLigne);
            vPageNode.AddChild(mrConstante.Units.mrConstante.cCleNombreColonne).Text = Borland.Vcl.Units.SysUtils.IntToStr(this.FNombreColonne);
            // Booleans are written in text form, which Charger reads back with StrToBoolDef.
            vPageNode.AddChild(mrConstante.Units.mrConstante.cClePageIsVisible).Text = Borland.Vcl.Units.SysUtils.BoolToStr(this.FIsVisible, true);
            vPageNode.AddChild(mrConstante.Units.mrConstante.cClePageIsCentPourcent).Text = Borland.Vcl.Units.SysUtils.BoolToStr(this.FIsCentPourcent, true);
            vPageNode.AddChild(mrConstante.Units.mrConstante.cCleStyleCSS).Text = this.FStyleCSS;
            // The color is written as its integer value, matching the StrToIntDef read in Charger.
            vPageNode.AddChild(mrConstante.Units.mrConstante.cClePageCouleurFond).Text = Borland.Vcl.Units.SysUtils.IntToStr((int)this.FCouleurFond);
            vPageNode.AddChild(mrConstante.Units.mrConstante.cClePageImageFond).Text = this.FImageFond;
            // Enums are saved by name, which Charger maps back with GetEnumValue.
            vPageNode.AddChild(mrConstante.Units.mrConstante.cCleImageFondRepetition).Text = Borland.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TRepetitionType), (int)this.FImageFondRepetition);
            vPageNode.AddChild(mrConstante.Units.mrConstante.cCleHorz).Text = Borland.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TAlignementHorzType), (int)this.FImageFondAlignHorz);
            vPageNode.AddChild(mrConstante.Units.mrConstante.cCleVert).Text = Borland.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TAlignementVertType), (int)this.FImageFondAlignVert);
            vXMLNode = vPageNode.AddChild(mrConstante.Units.mrConstante.cCleReportList);
            for (i = 0; i <= this.FmrReportList.Count - 1; i++)
            {
                vNoeud = vXMLNode.AddChild("TmrReport");
                vNoeud[mrConstante.Units.mrConstante.cCleNom] = this.FmrReportList[i].Nom;
                vNoeud[mrConstante.Units.mrConstante.cCleLigne] = Borland.Vcl.Units.SysUtils.IntToStr(this.FmrReportList[i].PositionLigne);
                vNoeud[mrConstante.Units.mrConstante.cCleColonne] = Borland.Vcl.Units.SysUtils.IntToStr(this.FmrReportList[i].PositionColonne);
                // Uses the same Commentaire arguments as Clone, so both produce the same report
                // text.
                vNoeud.Text = this.FmrReportList[i].Commentaire(1, 1, 1, 1, "", false, false, false);
            }
            this.FmrFusionList.Sauver(vPageNode);
            vXMLNode = vPageNode.AddChild(mrConstante.Units.mrConstante.cCleTailleLigneList);
            for (i = 0; i <= this.FmrTailleLigneList.Count - 1; i++)
                vXMLNode.AddChild("TmrTaille")[mrConstante.Units.mrConstante.cCleTailleLigneColonne] = Borland.Vcl.Units.SysUtils.IntToStr(this.FmrTailleLigneList[i].Taille);
            vXMLNode = vPageNode.AddChild(mrConstante.Units.mrConstante.cCleTailleColonneList);
            for (i = 0; i <= this.FmrTailleColonneList.Count - 1; i++)
                vXMLNode.AddChild("TmrTaille")[mrConstante.Units.mrConstante.cCleTailleLigneColonne] = Borland.Vcl.Units.SysUtils.IntToStr(this.FmrTailleColonneList[i].Taille);
            vXMLNode = vPageNode.AddChild(mrConstante.Units.mrConstante.cCleTraduction);
            for (i = 0; i <= this.FmrTraductionList.Count - 1; i++)
            {
                vNoeud = vXMLNode.AddChild(mrConstante.Units.mrConstante.cCleTraduction);
                // Each translation entry is split into its name and its value.
                vNoeud[mrConstante.Units.mrConstante.cCleId] = this.FmrTraductionList.get_Names(i);
                vNoeud[mrConstante.Units.mrConstante.cCleValeur] = this.FmrTraductionList.get_ValueFromIndex(i);
            }
        }

        /// <summary>
        /// Puts aNouveauReport in place of aAncienReport, taking over the old report's name, list
        /// and cell. The new report is appended, so it moves to the end of FmrReportList. The old
        /// report is only removed, not released, and the owner is not flagged as modified.
        /// </summary>
        public void RemplacerReport(mrReport.TmrReport aAncienReport, mrReport.TmrReport aNouveauReport)
        {
            aNouveauReport.Nom = aAncienReport.Nom;
            this.FmrReportList.Remove(aAncienReport);
            this.FmrReportList.Add(aNouveauReport);
            aNouveauReport.List = aAncienReport.List;
            aNouveauReport.PositionLigne = aAncienReport.PositionLigne;
            aNouveauReport.PositionColonne = aAncienReport.PositionColonne;
        }

        /// <summary>
        /// Returns the page's own list object, not a copy.
        /// </summary>
        [Browsable(true)]
        public mrReport.TmrReportList mrReportList
        {

            get
            {
                mrReport.TmrReportList Result;
                Result = this.FmrReportList;
                return Result;
            }

        }

        /// <summary>
        /// Read-only; recomputed from the owner's header page on each read.
        /// </summary>
        [Browsable(true)]
        public bool IsEntete
        {

            get
            {
                bool Result;
                Result = this.GetIsEntete();
                return Result;
            }

        }

        /// <summary>
        /// The setter goes through SetNombreLigne, so row sizes and reports are not resized along
        /// with the count.
        /// </summary>
        [Browsable(true)]
        public int NombreLigne
        {

            get
            {
                int Result;
                Result = this.FNombreLigne;
                return Result;
            }
            [param: In]
            set
            {
                this.SetNombreLigne(value);
            }

        }

        /// <summary>
        /// The setter goes through SetNombreColonne, so AdapterBootstrap does not run and column
        /// sizes are not resized.
        /// </summary>
        [Browsable(true)]
        public int NombreColonne
        {

            get
            {
                int Result;
                Result = this.FNombreColonne;
                return Result;
            }
            [param: In]
            set
            {
                this.SetNombreColonne(value);
            }

        }

        [Browsable(true)]
        public bool IsVisible
        {

            get
            {
                bool Result;
                Result = this.FIsVisible;
                return Result;
            }
            [param: In]
            set
            {
                this.SetIsVisible(value);
            }

        }

        [Browsable(true)]
        public bool IsCentPourcent
        {

            get
            {
                bool Result;
                Result = this.FIsCentPourcent;
                return Result;
            }
            [param: In]
            set
            {
                this.SetIsCentPourcent(value);
            }

        }

        [Browsable(true)]
        public  String StyleCSS
        {

            get
            {
                string Result;
                Result = this.FStyleCSS;
                return Result;
            }
            [param: In]
            set
            {
                this.SetStyleCSS(value);
            }

        }

        [Browsable(true)]
        public Borland.Vcl.TColor CouleurFond
        {

            get
            {
                Borland.Vcl.TColor Result;
                Result = this.FCouleurFond;
                return Result;
            }
            [param: In]
            set
            {
                this.SetCouleurFond(value);
            }

        }

        /// <summary>
        /// Read-only; recomputed from CouleurFond on each read.
        /// </summary>
        [Browsable(true)]
        public  String CouleurFondHTML
        {

            get
            {
                string Result;
                Result = this.GetCouleurFondHTML();
                return Result;
            }

        }

        [Browsable(true)]
        public  String ImageFond
        {

            get
            {
                string Result;
                Result = this.FImageFond;
                return Result;
            }
            [param: In]
            set
            {
                this.SetImageFond(value);
            }

        }

        [Browsable(true)]
        public mrConstante.TRepetitionType ImageFondRepetition
        {

            get
            {
                mrConstante.TRepetitionType Result;
                Result = this.FImageFondRepetition;
                return Result;
            }
            [param: In]
            set
            {
                this.SetImageFondRepetition(value);
            }

        }

        [Browsable(true)]
        public mrConstante.TAlignementHorzType ImageFondAlignHorz
        {

            get
            {
                mrConstante.TAlignementHorzType Result;
                Result = this.FImageFondAlignHorz;
                return Result;
            }
            [param: In]
            set
            {
                this.SetImageFondAlignHorz(value);
            }

        }

        [Browsable(true)]
        public mrConstante.TAlignementVertType ImageFondAlignVert
        {

            get
            {
                mrConstante.TAlignementVertType Result;
                Result = this.FImageFondAlignVert;
                return Result;
            }
            [param: In]
            set
            {
                this.SetImageFondAlignVert(value);
            }

        }

        [Browsable(true)]
        public mrFusion.TmrFusionList mrFusionList
        {

            get
            {
                mrFusion.TmrFusionList Result;
                Result = this.FmrFusionList;
                return Result;
            }

        }

        [Browsable(true)]
        public mrTaille.TmrTailleList mrTailleLigneList
        {

            get
            {
                mrTaille.TmrTailleList Result;
                Result = this.FmrTailleLigneList;
                return Result;
            }

        }

        /// <summary>
        /// AdapterBootstrap can swap this list for a new object, so read it again after Charger or
        /// AdapterBootstrap rather than keeping an earlier reference.
        /// </summary>
        [Browsable(true)]
        public mrTaille.TmrTailleList mrTailleColonneList
        {

            get
            {
                mrTaille.TmrTailleList Result;
                Result = this.FmrTailleColonneList;
                return Result;
            }

        }

        /// <summary>
        /// Label in the owner's current language, obtained through GetLibelle.
        /// </summary>
        [Browsable(true)]
        public  String Libelle
        {

            get
            {
                string Result;
                Result = this.GetLibelle();
                return Result;
            }

        }

        #endregion

        /// <summary>
        /// Class descriptor for TmrPage. Each __n44d8890f883820620ec58307 overload builds a TmrPage
        /// through the constructor with the same parameters. An instance records TmrPage's type
        /// handle and bun.fwh as its parent.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class PageClassInfo : mrComponent.TmrComponent.bun
        {
            public static PageClassInfo gkf;
            public PageClassInfo()
            {
                FInstanceTypeHandle = typeof(TmrPage).TypeHandle;
                FClassParent = mrComponent.TmrComponent.bun.fwh;
            }
            /// <summary>
            /// Creates gkf and forces TmrPage's static constructor to run, which in turn runs the
            /// mrPage unit's static constructor.
            /// </summary>
            static PageClassInfo()
            {
                gkf = new TmrPage.PageClassInfo();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrPage).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(Component aOwner)
            { return (object)new TmrPage(aOwner); }
            public override object __n44d8890f883820620ec58307(Component aOwner, mrComponent.TmrList aList)
            { return (object)new TmrPage(aOwner, aList); }
            public override object __n44d8890f883820620ec58307(Component aOwner, mrComponent.TmrList aList, String aNom)
            { return (object)new TmrPage(aOwner, aList, aNom); }
            public override object __n44d8890f883820620ec58307(Component aOwner, mrComponent.TmrList aList, String aNom, String aTraductionListCommaText)
            { return (object)new TmrPage(aOwner, aList, aNom, aTraductionListCommaText); }
            public override object __n44d8890f883820620ec58307()
            { return (object)new TmrPage(); }
        }

    }
}
