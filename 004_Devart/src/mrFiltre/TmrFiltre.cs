/*
 * Models one condition of a filter: a field (FmrChamp), an operator, and the thing it is compared
 * with. Depending on FChoix, that thing is literal values (FValeur1/FValeur2), user attributes
 * turned into values, or other fields (FmrChampDest1/2). The condition can also carry an
 * aggregation, a negation (IsNot), an extra null test (IsAvecEmpty), or a free-form text that
 * replaces the operator. State comes in through Charger (XML), ChargerViaCommentaire (the
 * name=value text that Commentaire writes) or Clone, and goes out through Sauver and Commentaire.
 * SQL turns the condition into a clause, using a connection found by GetConnexion, and
 * ResultatFiltre tests it on one row in memory. IsBonPourSQL decides which of the two applies:
 * when the condition goes to SQL, ResultatFiltre returns true without testing. For attribute
 * conditions, RemplacerAttributParValeur must fill FValeur1 before SQL or ResultatFiltre, because
 * both read values rather than attribute names.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using global::mrChamp;
using global::mrChampBI;
using global::mrComponent;
using global::mrConnexion;
using global::mrConstante;
using global::mrFiltreUtilisateur;
using global::mrModele;
using global::mrModeleFichier;
using global::mrOwnerFiltre;
using global::mrProjet;
using global::mrTable;
using global::mrUtilisateur;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DelphiSystem = Borland.Delphi.Units.System;

namespace mrFiltre
{
	[TUnitNameAttribute("mrFiltre")]
	public partial class TmrFiltre : TmrFiltreGeneral
	{
		/// <summary>Whether the filter's condition is negated.</summary>
		public bool IsNot
		{
		    get { return FIsNot; }
		    // Unlike the Set* methods below, writing IsNot assigns the field directly and does not
		    // call SetIsModified.
		    set { FIsNot = value; }
		}

		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal global::mrConstante.TAgregationType FAgregation;
		/// <summary>
		/// Attribute names of the current user, turned into FValeur1 entries by
		/// RemplacerAttributParValeur when FChoix is cAttribut. The constructor makes it sorted,
		/// duplicate-ignoring and case-sensitive.
		/// </summary>
		protected internal global::Borland.Vcl.TStringList FAttribut1;
		/// <summary>
		/// Attribute name for the upper bound of the two range operators;
		/// RemplacerAttributParValeur resolves it into FValeur2.
		/// </summary>
		protected internal string FAttribut2;
		/// <summary>
		/// Selects the compared operand: cValeur reads FValeur1/FValeur2, cChamp reads
		/// FmrChampDest1/FmrChampDest2, cAttribut reads FValeur1 after attribute substitution.
		/// </summary>
		protected internal global::mrConstante.TChoixType FChoix;
		protected internal bool FIsActif;
		/// <summary>
		/// Recomputed on every SQL call: true when FChoix is cAttribut and FValeur1 holds no value,
		/// the case where SQL compares the field with a formatted empty value.
		/// </summary>
		protected internal bool FIsAttributUtiliseVide;
		/// <summary>
		/// When true, SQL and GetTexteAfficher add a null test on the field ("OR field IS NULL", or
		/// "AND field IS NOT NULL" for negated negative operators). In ResultatFiltre it is the
		/// result for a null row under opDifferentDe with the cEmpty marker listed.
		/// </summary>
		protected internal bool FIsAvecEmpty;
		/// <summary>
		/// Passed negated as the fifth argument of every FormaterValeur call. When true, it also
		/// exempts the condition from the parent-filter rule in IsBonPourSQL.
		/// </summary>
		protected internal bool FIsFiltreRechercher;
		protected internal bool FIsNot;
		protected internal bool FIsTenirComptePrecedent;
		/// <summary>
		/// True: SQL, ResultatFiltre and the label are built from the field, operator and operand.
		/// False: FTexte is used as a free-form condition instead.
		/// </summary>
		protected internal bool FIsTexteAutomatique;
		/// <summary>
		/// Read through the virtual GetIsToujoursAppliqued; GetImageToujoursAppliqued picks its
		/// link image from it.
		/// </summary>
		protected internal bool FIsToujoursAppliqued;
		protected internal global::mrConstante.TFiltreOperateurType FOperateur;
		/// <summary>
		/// Free-form condition used when FIsTexteAutomatique is false. SQL passes it to the model's
		/// InterpreterTexte, and GetChampSourceUtiliseList scans it for fields.
		/// </summary>
		protected internal string FTexte;
		protected internal string FTexteRecherche;
		/// <summary>
		/// Kept sorted with duplicates ignored, so entries come out in sort order and not in the
		/// order they were added. Index 0, used by every one-value operator in SQL and
		/// ResultatFiltre, is therefore the first in sort order.
		/// </summary>
		protected internal global::Borland.Vcl.TStringList FValeur1;
		/// <summary>
		/// Upper bound of opComprisEntre/opNonComprisEntre when FChoix is not cChamp. It may also
		/// hold one of the special markers (cAll, cEmpty, cETLDate, cDate, cETLDateOK), which
		/// loaders and Commentaire keep as text.
		/// </summary>
		protected internal string FValeur2;
		/// <summary>
		/// The filtered field. Charger sets it to null first and leaves it null when neither a
		/// table alias nor a field name is stored, or when a table-less name cannot be resolved
		/// outside a model.
		/// </summary>
		protected internal global::mrChamp.TmrChamp FmrChamp;
		/// <summary>
		/// Left-hand operand field when FChoix is cChamp. SetChoix clears both destination fields
		/// whenever the choice leaves cChamp.
		/// </summary>
		protected internal global::mrChamp.TmrChamp FmrChampDest1;
		/// <summary>
		/// Second operand field, read only with cChamp and one of the two range operators, where it
		/// is the upper bound.
		/// </summary>
		protected internal global::mrChamp.TmrChamp FmrChampDest2;

		/// <summary>
		/// Compares with object.Equals, so assigning the field it already holds leaves the
		/// modification flag untouched.
		/// </summary>
		internal void SetmrChamp([In] TmrChamp Value)
		{
			if (!object.Equals(FmrChamp, Value))
			{
				FmrChamp = Value;
				// These setters pass true to SetIsModified; SetIsToujoursAppliqued and
				// SetAttribut2 pass false for their changes.
				SetIsModified(true);
			}
		}

		internal void SetIsActif([In] bool Value)
		{
			if (FIsActif != Value)
			{
				FIsActif = Value;
				SetIsModified(true);
			}
		}

		internal void SetAgregation([In] TAgregationType Value)
		{
			if (FAgregation != Value)
			{
				FAgregation = Value;
				SetIsModified(true);
			}
		}

		internal void SetOperateur([In] TFiltreOperateurType Value)
		{
			if (FOperateur != Value)
			{
				FOperateur = Value;
				SetIsModified(true);
			}
		}

		internal void SetValeur2([In] string Value)
		{
			// Ordinal comparison: a change in letter case alone counts as a change and marks the
			// filter modified.
			if (String.CompareOrdinal(FValeur2, Value) != 0)
			{
				FValeur2 = Value;
				SetIsModified(true);
			}
		}

		/// <summary>
		/// Besides marking the change, this setter clears the operand fields when the new choice
		/// does not use them.
		/// </summary>
		internal void SetChoix([In] TChoixType Value)
		{
			if (FChoix != Value)
			{
				FChoix = Value;
				SetIsModified(true);
				if (FChoix != TChoixType.cChamp)
				{
					// Dropping both destination fields means switching back to cChamp later
					// requires choosing them again; Commentaire and SQL would otherwise
					// dereference stale or null fields.
					FmrChampDest1 = null;
					FmrChampDest2 = null;
				}
			}
		}

		internal void SetIsToujoursAppliqued([In] bool Value)
		{
			if (FIsToujoursAppliqued != Value)
			{
				FIsToujoursAppliqued = Value;
				// Passes false where most setters pass true, so this change is flagged
				// differently.
				SetIsModified(false);
			}
		}

		internal void SetAttribut2([In] string Value)
		{
			// Ordinal comparison; SetIsModified receives false, as in SetIsToujoursAppliqued.
			if (String.CompareOrdinal(Value, FAttribut2) != 0)
			{
				FAttribut2 = Value;
				SetIsModified(false);
			}
		}

		/// <summary>
		/// Always false; its result is passed as the sixth argument of FormaterValeur in SQL's
		/// IN-list and comparison branches.
		/// </summary>
		internal bool IsAppliquerFormatSettings()
		{
			bool Result = false;
			return Result;
		}

		/// <summary>
		/// IsActif reads through this override, so subclasses can change activity without touching
		/// FIsActif.
		/// </summary>
		protected internal override bool GetIsActif()
		{
			bool Result = FIsActif;
			return Result;
		}

		/// <summary>
		/// The Agregation property reads through this virtual method; SQL and GetNomChampSQL read
		/// FAgregation directly.
		/// </summary>
		protected internal virtual TAgregationType GetAgregation()
		{
			TAgregationType Result = FAgregation;
			return Result;
		}

		/// <summary>
		/// Tells whether every source table behind this condition is in the given list. A null list
		/// means no restriction and gives true. Otherwise the source fields of FmrChamp, and of the
		/// destination fields when comparing with fields, are gathered. The result is true only
		/// when each one's owner is found in the list.
		/// </summary>
		protected internal bool GetIsUtileModeleSansChargement(TmrTableList aTableUtiliseModeleSansChargementList)
		{
			ChampSourceHolder Holder = default(ChampSourceHolder);
			bool Result;
			if (aTableUtiliseModeleSansChargementList == null)
			{
				Result = true;
			}
			else
			{
				Result = false;
				// A fresh list per call. The finally block frees it even when a collector raises,
				// for example a BI field without source.
				Holder.ChpSourceList = new TmrChampList();
				try
				{
					// The filtered field is always collected; FmrChampDest1 only with cChamp, and
					// FmrChampDest2 only when the operator is also one of the two range operators.
					AjouterChampSourceUtilise(ref Holder, FmrChamp);
					if (FChoix == TChoixType.cChamp)
					{
						AjouterChampSourceUtilise(ref Holder, FmrChampDest1);
						if (FOperateur >= TFiltreOperateurType.opComprisEntre && FOperateur <= TFiltreOperateurType.opNonComprisEntre)
						{
							AjouterChampSourceUtilise(ref Holder, FmrChampDest2);
						}
					}
					// Starts true, so a condition with no collected source field passes. The loop
					// stops at the first field whose owner table is missing from the list.
					bool IsTousTrouves = true;
					for (int Index = 0, stop = Holder.ChpSourceList.Count - 1; Index <= stop; Index++)
					{
						if (TComponentHelper.get_Owner(Holder.ChpSourceList[Index]) is TmrModele)
						{
							mrCommun.Units.mrCommun.mrShowMessageTest(Holder.ChpSourceList[Index].Nom, false);
						}
						// Membership is checked on the field's owner, the table, not on the field
						// itself.
						if (aTableUtiliseModeleSansChargementList.IndexOf(TComponentHelper.get_Owner(Holder.ChpSourceList[Index])) == -1)
						{
							DelphiSystem.LastError = null;
							IsTousTrouves = false;
							break;
						}
					}
					// Example: fields owned by tables T1 and T2 with only T1 in the list give
					// false at T2's field.
					Result = IsTousTrouves;
				}
				finally
				{
					Holder.ChpSourceList.Free();
				}
			}
			return Result;
		}

		/// <summary>
		/// Virtual reader used by the IsToujoursAppliqued property.
		/// </summary>
		protected internal virtual bool GetIsToujoursAppliqued()
		{
			bool Result = FIsToujoursAppliqued;
			return Result;
		}

		/// <summary>
		/// Always true here. GetNomChampSQL asks it, for each field it names, whether to wrap the
		/// field in FAgregation; subclasses may say no per field.
		/// </summary>
		protected internal virtual bool GetIsAjouterAgregation(TmrChamp aChamp)
		{
			bool Result = true;
			return Result;
		}

		/// <summary>
		/// The only constructor that sets defaults and creates the two string lists; the
		/// one-argument constructor and FilterFactory's matching overloads reach it.
		/// </summary>
		public TmrFiltre(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
		{
			FIsActif = mrConstante.Units.mrConstante.cDefautIsActif;
			FAgregation = mrConstante.Units.mrConstante.cDefautFiltreAgregation;
			// A new filter compares with literal values using equality until told otherwise.
			FChoix = TChoixType.cValeur;
			FOperateur = TFiltreOperateurType.opEgal;
			FIsAvecEmpty = mrConstante.Units.mrConstante.cDefautIsAvecEmpty;
			// Sorted plus dupIgnore means adding "B", "A", "B" leaves "A","B"; CaseSensitive keeps
			// "a" and "A" as two entries.
			FValeur1 = new TStringList();
			FValeur1.Sorted = true;
			FValeur1.Duplicates = TDuplicates.dupIgnore;
			FValeur1.CaseSensitive = true;
			FIsTenirComptePrecedent = mrConstante.Units.mrConstante.cDefautIsTenirComptePrecedent;
			FIsTexteAutomatique = mrConstante.Units.mrConstante.cDefautIsTexteAutomatique;
			FTexte = @"";
			FValeur2 = @"";
			// Same configuration as FValeur1, so attribute names are also deduplicated and
			// ordered.
			FAttribut1 = new TStringList();
			FAttribut1.Sorted = true;
			FAttribut1.Duplicates = TDuplicates.dupIgnore;
			FAttribut1.CaseSensitive = true;
			FAttribut2 = @"";
			FIsFiltreRechercher = false;
			FTexteRecherche = @"";
			FIsToujoursAppliqued = mrConstante.Units.mrConstante.cDefautIsToujoursAppliqued;
		}

		/// <summary>
		/// The base Clone creates the copy, and the cast assumes it produced a TmrFiltre. Field
		/// references (FmrChamp and destinations) are shared with the source. The two lists are
		/// copied by content through CommaText, so later edits to one filter's lists do not reach
		/// the other.
		/// </summary>
		public override TmrFiltreGeneral Clone(Component aOwner)
		{
			TmrFiltreGeneral Result = null;
			TmrFiltre tmrFiltre;
			tmrFiltre = (TmrFiltre) base.Clone(aOwner);
			Result = tmrFiltre;
			tmrFiltre.FIsActif = FIsActif;
			// Copying through CommaText re-sorts and deduplicates into the clone's own list rather
			// than sharing the source list.
			tmrFiltre.FValeur1.CommaText = FValeur1.CommaText;
			tmrFiltre.FChoix = FChoix;
			tmrFiltre.FmrChampDest1 = FmrChampDest1;
			tmrFiltre.FmrChampDest2 = FmrChampDest2;
			tmrFiltre.FIsTenirComptePrecedent = FIsTenirComptePrecedent;
			tmrFiltre.FOperateur = FOperateur;
			tmrFiltre.FmrChamp = FmrChamp;
			tmrFiltre.FAgregation = FAgregation;
			tmrFiltre.FIsTexteAutomatique = FIsTexteAutomatique;
			tmrFiltre.FTexte = FTexte;
			tmrFiltre.FValeur2 = FValeur2;
			tmrFiltre.FAttribut1.CommaText = FAttribut1.CommaText;
			tmrFiltre.FAttribut2 = FAttribut2;
			// Goes through the IsAvecEmpty property, which only stores the field.
			tmrFiltre.IsAvecEmpty = FIsAvecEmpty;
			tmrFiltre.FTexteRecherche = FTexteRecherche;
			tmrFiltre.FIsToujoursAppliqued = FIsToujoursAppliqued;
			return Result;
		}

		/// <summary>
		/// FValeur1 can be null when one of the constructors without defaults was used, hence the
		/// check before Free.
		/// </summary>
		public override void Liberer()
		{
			if (FValeur1 != null)
			{
				FValeur1.Free();
			}
			base.Liberer();
		}

		public override void Charger([In] Borland.Vcl.IXMLNode aXMLNode)
		{
			TmrTable TableTmp = null;
			TStringList SLTmp;
			string ChampTmp;
			// The base class reads its own keys first; the rest of this method reads the
			// condition's keys from the same node.
			base.Charger(aXMLNode);
			FIsActif = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsActif].Text, mrConstante.Units.mrConstante.cDefautIsActif);
			// An empty table alias means the field is looked up among the model's BI fields
			// instead of in a table.
			ChampTmp = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTable].Text;
			if (String.CompareOrdinal(ChampTmp, "") != 0)
			{
				// The owner is cast to TmrModele here without a type check, so a table alias is
				// only readable on a model-owned filter.
				TableTmp = ((TmrModele) TComponentHelper.get_Owner(this)).mrTableList.GetByAlias(ChampTmp);
				if (TableTmp == null)
				{
					// A stored alias that does not resolve aborts loading with a message naming
					// the alias and the model.
					throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TableIntrouvableDsModele, new object[]{ChampTmp, ((TmrModele) TComponentHelper.get_Owner(this)).NomArbre("")}));
				}
			}
			// Reset before lookup so a failed or skipped lookup never leaves the previous field in
			// place.
			FmrChamp = null;
			ChampTmp = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChamp].Text;
			// Everything below runs only when a table or a field name is stored. Otherwise, apart
			// from FIsActif, the condition keeps whatever values it already had.
			if (TableTmp != null || String.CompareOrdinal(ChampTmp, "") != 0)
			{
				if (TableTmp != null)
				{
					// A name missing from the table yields a null field without error, unlike the
					// model branch below, which raises.
					FmrChamp = TableTmp.mrChampList.GetByNomSQL(ChampTmp);
				}
				else if (TComponentHelper.get_Owner(this) is TmrModele)
				{
					// Table-less fields are BI fields of the owning model; when the owner is not a
					// model, FmrChamp stays null.
					FmrChamp = ((TmrModele) TComponentHelper.get_Owner(this)).mrChampBIList.GetByNomSQL(ChampTmp);
					if (FmrChamp == null)
					{
						throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansModele, new object[]{ChampTmp, ((TmrModele) TComponentHelper.get_Owner(this)).NomArbre("")}));
					}
				}
				// An empty aggregation key gives the default aggregation; an exception while
				// converting the name also falls back to it.
				if (String.CompareOrdinal(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleAgregation].Text, "") != 0)
				{
					try
					{
						// GetEnumValue converts the stored enum name (as Commentaire writes it
						// with GetEnumName) back to the value.
						FAgregation = (TAgregationType) TypInfo.GetEnumValue(typeof(TAgregationType), aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleAgregation].Text);
					}
					catch (Exception E)
					{
						DelphiSystem.LastError = E;
						FAgregation = mrConstante.Units.mrConstante.cDefautFiltreAgregation;
						DelphiSystem.LastError = null;
					}
				}
				else
				{
					FAgregation = mrConstante.Units.mrConstante.cDefautFiltreAgregation;
				}
				// The Valeur1Bis key holds values in numeric form. When present, they are
				// converted back to text for the field's type by ConvertirSLNumeriqueToDate; if
				// that gives null or the field is null, the plain Valeur1 key is used.
				if (String.CompareOrdinal(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur1Bis].Text, "") != 0)
				{
					FValeur1.CommaText = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur1Bis].Text;
					if (FmrChamp != null)
					{
						// The returned list is a new object owned here; it is freed right after
						// its text is copied.
						SLTmp = mrCommun.Units.mrCommun.ConvertirSLNumeriqueToDate(FValeur1, FmrChamp.TypeChamp);
					}
					else
					{
						SLTmp = null;
					}
					if (SLTmp != null)
					{
						FValeur1.CommaText = SLTmp.CommaText;
						SLTmp.Free();
					}
					else
					{
						// The LastError assignments in this and the following catch blocks record
						// the exception and clear it at once, so a failed read leaves no pending
						// error and FValeur1 keeps its previous content.
						try
						{
							FValeur1.CommaText = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur1].Text;
						}
						catch (Exception E)
						{
							DelphiSystem.LastError = E;
							DelphiSystem.LastError = null;
						}
					}
				}
				else
				{
					// No numeric form stored: the display form from the Valeur1 key is loaded as
					// is.
					try
					{
						FValeur1.CommaText = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur1].Text;
					}
					catch (Exception E)
					{
						DelphiSystem.LastError = E;
						DelphiSystem.LastError = null;
					}
				}
				// Same two-form scheme for the upper bound. Markers and empty text are stored
				// unchanged through the Valeur2 setter, while other text is read as a number and
				// formatted as a date or date-time.
				if (String.CompareOrdinal(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur2Bis].Text, "") != 0)
				{
					ChampTmp = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur2Bis].Text;
					// The empty-string test cannot match here because the outer test already
					// requires non-empty text; the marker list is the same one Commentaire
					// excludes from numeric conversion.
					if (String.CompareOrdinal(ChampTmp, mrConstante.Units.mrConstante.cAll) == 0 || String.CompareOrdinal(ChampTmp, mrConstante.Units.mrConstante.cEmpty) == 0 || String.CompareOrdinal(ChampTmp, "") == 0 || String.CompareOrdinal(ChampTmp, mrConstante.Units.mrConstante.cETLDate) == 0 || String.CompareOrdinal(ChampTmp, mrConstante.Units.mrConstante.cDate) == 0 || String.CompareOrdinal(ChampTmp, mrConstante.Units.mrConstante.cETLDateOK) == 0)
					{
						Valeur2 = ChampTmp;
					}
					else
					{
						try
						{
							// Only date and date-time fields convert; other types leave FValeur2
							// unchanged. A null FmrChamp raises here and lands in the fallback
							// below.
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrDateTime:
									// The number is parsed with MyFormatSettings, the same
									// settings Commentaire uses with FloatToStr, so the decimal
									// separator round-trips.
									FValeur2 = SysUtils.DateTimeToStr((double) SysUtils.StrToFloat(ChampTmp, mrCommun.Units.mrCommun.MyFormatSettings));
									break;
								case TChampType.ftmrDate:
									FValeur2 = SysUtils.DateToStr((double) SysUtils.StrToFloat(ChampTmp, mrCommun.Units.mrCommun.MyFormatSettings));
									break;
								default:
									break;
							}
						}
						catch (Exception E)
						{
							DelphiSystem.LastError = E;
							try
							{
								// On a failed conversion, the display form stored under the
								// Valeur2 key is used; if even that read fails, FValeur2 is left
								// as it was.
								FValeur2 = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur2].Text;
							}
							catch (Exception E2)
							{
								DelphiSystem.LastError = E2;
								DelphiSystem.LastError = null;
							}
							DelphiSystem.LastError = null;
						}
					}
				}
				else
				{
					// No numeric form stored: the display form is loaded as is.
					try
					{
						FValeur2 = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur2].Text;
					}
					catch (Exception E)
					{
						DelphiSystem.LastError = E;
						DelphiSystem.LastError = null;
					}
				}
				// Unlike ChargerViaCommentaire, an absent or empty key clears the attribute list
				// instead of keeping its old content.
				if (String.CompareOrdinal(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleAttribut1].Text, "") != 0)
				{
					FAttribut1.CommaText = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleAttribut1].Text;
				}
				else
				{
					FAttribut1.CommaText = "";
				}
				// Goes through the property, so a change calls SetAttribut2 and
				// SetIsModified(false).
				if (String.CompareOrdinal(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleAttribut2].Text, "") != 0)
				{
					Attribut2 = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleAttribut2].Text;
				}
				else
				{
					Attribut2 = "";
				}
				try
				{
					// The stored names opRessembleA and opNeRessemblePasA are read as opContient
					// and opNeContientPas. Any other name goes through GetEnumValue, and on an
					// exception the operator keeps its prior value.
					if (String.CompareOrdinal(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleOperateur].Text, "opRessembleA") == 0)
					{
						FOperateur = TFiltreOperateurType.opContient;
					}
					else if (String.CompareOrdinal(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleOperateur].Text, "opNeRessemblePasA") == 0)
					{
						FOperateur = TFiltreOperateurType.opNeContientPas;
					}
					else
					{
						FOperateur = (TFiltreOperateurType) TypInfo.GetEnumValue(typeof(TFiltreOperateurType), aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleOperateur].Text);
					}
				}
				catch (Exception E)
				{
					DelphiSystem.LastError = E;
					DelphiSystem.LastError = null;
				}
				// StrToBoolDef falls back to the default on empty or unreadable text.
				FIsAvecEmpty = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsAvecEmpty].Text, mrConstante.Units.mrConstante.cDefautIsAvecEmpty);
				try
				{
					// StrToBool raises on unreadable text, and the catch then applies the default,
					// which gives the same outcome as StrToBoolDef.
					FIsTenirComptePrecedent = SysUtils.StrToBool(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsTenirComptePrecedent].Text);
				}
				catch (Exception E)
				{
					DelphiSystem.LastError = E;
					FIsTenirComptePrecedent = mrConstante.Units.mrConstante.cDefautIsTenirComptePrecedent;
					DelphiSystem.LastError = null;
				}
				try
				{
					// A node without the choice key is read as a value comparison.
					if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleChoixType) != -1)
					{
						FChoix = (TChoixType) TypInfo.GetEnumValue(typeof(TChoixType), aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChoixType].Text);
					}
					else
					{
						FChoix = TChoixType.cValeur;
					}
				}
				catch (Exception E)
				{
					DelphiSystem.LastError = E;
					FChoix = TChoixType.cValeur;
					DelphiSystem.LastError = null;
				}
				// Each destination node is read only if present; an absent node leaves that
				// destination field unchanged.
				if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleChampDest1) != -1)
				{
					// A table attribute on the node selects a table lookup by alias; without it
					// the name is resolved among the owning model's BI fields.
					if (aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest1].HasAttribute(mrConstante.Units.mrConstante.cCleTable))
					{
						TableTmp = ((TmrModele) TComponentHelper.get_Owner(this)).mrTableList.GetByAlias(Borland.Vcl.OleVariantHelper.op_Implicit(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest1][mrConstante.Units.mrConstante.cCleTable]));
						FmrChampDest1 = TableTmp.mrChampList.GetByNomSQL(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest1].Text);
					}
					else if (TComponentHelper.get_Owner(this) is TmrModele)
					{
						// Unlike FmrChamp, an unresolved destination name yields null without
						// raising.
						FmrChampDest1 = ((TmrModele) TComponentHelper.get_Owner(this)).mrChampBIList.GetByNomSQL(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest1].Text);
					}
				}
				if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleChampDest2) != -1)
				{
					if (aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest2].HasAttribute(mrConstante.Units.mrConstante.cCleTable))
					{
						TableTmp = ((TmrModele) TComponentHelper.get_Owner(this)).mrTableList.GetByAlias(Borland.Vcl.OleVariantHelper.op_Implicit(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest2][mrConstante.Units.mrConstante.cCleTable]));
						FmrChampDest2 = TableTmp.mrChampList.GetByNomSQL(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest2].Text);
					}
					else if (TComponentHelper.get_Owner(this) is TmrModele)
					{
						FmrChampDest2 = ((TmrModele) TComponentHelper.get_Owner(this)).mrChampBIList.GetByNomSQL(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest2].Text);
					}
				}
				// The free-text settings are read last, with defaults for empty values, together
				// with the always-applied flag.
				FIsTexteAutomatique = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsTexteAutomatique].Text, mrConstante.Units.mrConstante.cDefautIsTexteAutomatique);
				FTexte = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTexte].Text;
				FTexteRecherche = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTexteRecherche].Text;
				FIsToujoursAppliqued = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsToujoursAppliqued].Text, mrConstante.Units.mrConstante.cDefautIsToujoursAppliqued);
			}
		}

		/// <summary>Also writes the alias of the field's table when the field is a table's: Charger looks the field up there.</summary>
		public override void Sauver(Borland.Vcl.IXMLNode aXMLNode)
		{
			base.Sauver(aXMLNode);
			// A field owned by the model itself writes no table alias, so Charger then resolves it
			// among the model's BI fields.
			if (TComponentHelper.get_Owner(FmrChamp) is TmrTable)
				aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTable].Text = ((TmrTable) TComponentHelper.get_Owner(FmrChamp)).Alias;
		}

		/// <summary>
		/// Reads the comma-separated name=value text produced by Commentaire. It reads no field
		/// name of its own, so FmrChamp must already be set when the Valeur1Bis key is present,
		/// because that path reads the field's type outside any try. Enum names are converted
		/// without fallbacks, and destination fields are resolved only among the BI fields of
		/// aModeleOwner.
		/// </summary>
		public override void ChargerViaCommentaire(TmrComponent aModeleOwner, string aCommentaire)
		{
			base.ChargerViaCommentaire(aModeleOwner, aCommentaire);
			// Parsing CommaText splits the text into name=value lines that get_Values looks up by
			// name; a missing name reads as empty.
			TStringList ReferenceTmp = new TStringList();
			ReferenceTmp.CommaText = aCommentaire;
			// IsActif goes through its setter, which marks the filter modified when it changes.
			// The fields below are assigned directly, without that flag.
			SetIsActif(SysUtils.StrToBoolDef(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleIsActif), mrConstante.Units.mrConstante.cDefautIsActif));
			// Same empty-gives-default rule as Charger, but here an unknown name is not caught.
			if (String.CompareOrdinal(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleAgregation), "") != 0)
			{
				FAgregation = (TAgregationType) TypInfo.GetEnumValue(typeof(TAgregationType), ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleAgregation));
			}
			else
			{
				FAgregation = mrConstante.Units.mrConstante.cDefautFiltreAgregation;
			}
			// Same mapping of the two stored names onto opContient and opNeContientPas as in
			// Charger.
			if (String.CompareOrdinal(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleOperateur), "opRessembleA") == 0)
			{
				FOperateur = TFiltreOperateurType.opContient;
			}
			else if (String.CompareOrdinal(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleOperateur), "opNeRessemblePasA") == 0)
			{
				FOperateur = TFiltreOperateurType.opNeContientPas;
			}
			else
			{
				FOperateur = (TFiltreOperateurType) TypInfo.GetEnumValue(typeof(TFiltreOperateurType), ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleOperateur));
			}
			FIsAvecEmpty = SysUtils.StrToBoolDef(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleIsAvecEmpty), mrConstante.Units.mrConstante.cDefautIsAvecEmpty);
			FIsTenirComptePrecedent = SysUtils.StrToBoolDef(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleIsTenirComptePrecedent), mrConstante.Units.mrConstante.cDefautIsTenirComptePrecedent);
			// Numeric form first, converted back for the field's type; a null conversion result
			// falls back to the display form under the Valeur1 key.
			if (String.CompareOrdinal(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleValeur1Bis), "") != 0)
			{
				FValeur1.CommaText = ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleValeur1Bis);
				// FmrChamp is dereferenced here, outside any try.
				TStringList SL2 = mrCommun.Units.mrCommun.ConvertirSLNumeriqueToDate(FValeur1, FmrChamp.TypeChamp);
				if (SL2 != null)
				{
					FValeur1.CommaText = SL2.CommaText;
					SL2.Free();
				}
				else
				{
					FValeur1.CommaText = ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleValeur1);
				}
			}
			else
			{
				FValeur1.CommaText = ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleValeur1);
			}
			// Markers are kept as text. Other text is parsed as a number and formatted through the
			// Valeur2 setter, which marks a change. A failed parse, including one on a non-date
			// field's null reference, falls back to the Valeur2 key.
			if (String.CompareOrdinal(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleValeur2Bis), "") != 0)
			{
				string ChaineTmp = ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleValeur2Bis);
				if (String.CompareOrdinal(ChaineTmp, mrConstante.Units.mrConstante.cAll) == 0 || String.CompareOrdinal(ChaineTmp, mrConstante.Units.mrConstante.cEmpty) == 0 || String.CompareOrdinal(ChaineTmp, "") == 0 || String.CompareOrdinal(ChaineTmp, mrConstante.Units.mrConstante.cETLDate) == 0 || String.CompareOrdinal(ChaineTmp, mrConstante.Units.mrConstante.cDate) == 0 || String.CompareOrdinal(ChaineTmp, mrConstante.Units.mrConstante.cETLDateOK) == 0)
				{
					Valeur2 = ChaineTmp;
				}
				else
				{
					try
					{
						// Fields that are neither date nor date-time leave Valeur2 unchanged in
						// this branch.
						switch (FmrChamp.TypeChamp)
						{
							case TChampType.ftmrDateTime:
								Valeur2 = SysUtils.DateTimeToStr((double) SysUtils.StrToFloat(ChaineTmp, mrCommun.Units.mrCommun.MyFormatSettings));
								break;
							case TChampType.ftmrDate:
								Valeur2 = SysUtils.DateToStr((double) SysUtils.StrToFloat(ChaineTmp, mrCommun.Units.mrCommun.MyFormatSettings));
								break;
							default:
								break;
						}
					}
					catch (Exception E)
					{
						DelphiSystem.LastError = E;
						FValeur2 = ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleValeur2);
						DelphiSystem.LastError = null;
					}
				}
			}
			else
			{
				FValeur2 = ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleValeur2);
			}
			// Attributes are overwritten only when non-empty; empty keys leave the current lists
			// and names in place.
			if (String.CompareOrdinal(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleAttribut1), "") != 0)
			{
				FAttribut1.CommaText = ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleAttribut1);
			}
			if (String.CompareOrdinal(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleAttribut2), "") != 0)
			{
				FAttribut2 = ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleAttribut2);
			}
			// No fallback here: the stored choice name is converted directly.
			FChoix = (TChoixType) TypInfo.GetEnumValue(typeof(TChoixType), ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleChoixType));
			// Each destination is cleared before lookup, so an absent key leaves it null, unlike
			// Charger, which keeps the old field.
			FmrChampDest1 = null;
			if (String.CompareOrdinal(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleChampDest1), "") != 0)
			{
				FmrChampDest1 = ((TmrModele) aModeleOwner).mrChampBIList.GetByNomSQL(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleChampDest1));
			}
			FmrChampDest2 = null;
			if (String.CompareOrdinal(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleChampDest2), "") != 0)
			{
				FmrChampDest2 = ((TmrModele) aModeleOwner).mrChampBIList.GetByNomSQL(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleChampDest2));
			}
			FIsTexteAutomatique = SysUtils.StrToBoolDef(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleIsTexteAutomatique), mrConstante.Units.mrConstante.cDefautIsTexteAutomatique);
			FTexte = ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleTexte);
			FTexteRecherche = ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleTexteRecherche);
			FIsToujoursAppliqued = SysUtils.StrToBoolDef(ReferenceTmp.get_Values(mrConstante.Units.mrConstante.cCleIsToujoursAppliqued), mrConstante.Units.mrConstante.cDefautIsToujoursAppliqued);
			ReferenceTmp.Free();
		}

		/// <summary>
		/// Serializes the condition as comma-separated name=value pairs on top of the base class's
		/// pairs; ChargerViaCommentaire reads the result back. Which keys are written depends on
		/// FChoix and the operator, so a reader has to accept missing keys.
		/// </summary>
		public override string Commentaire()
		{
			string Result = @"";
			TStringList ReferenceTmp;
			string ChaineTmp;
			ReferenceTmp = new TStringList();
			// Starting from the base output and using set_Values means a key already written by
			// the base is replaced rather than duplicated.
			ReferenceTmp.CommaText = base.Commentaire();
			// Written through the virtual GetIsActif, so a subclass's notion of activity is what
			// gets stored.
			ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleIsActif, SysUtils.BoolToStr(IsActif));
			ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleChamp, FmrChamp.NomSQL);
			// Enums are stored by name, the form GetEnumValue expects when loading.
			ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleAgregation, TypInfo.GetEnumName(typeof(TAgregationType), (int) FAgregation));
			ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleOperateur, TypInfo.GetEnumName(typeof(TFiltreOperateurType), (int) Operateur));
			ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleIsAvecEmpty, SysUtils.BoolToStr(FIsAvecEmpty));
			ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleIsTenirComptePrecedent, SysUtils.BoolToStr(FIsTenirComptePrecedent));
			// Values are written only for value and field choices; attribute choices store
			// attribute names instead.
			if (Valeur1 != null)
			{
				// && binds tighter than ||, so this reads: cValeur, or a choice from cChamp up to
				// but not including cAttribut in enum order.
				if (FChoix == TChoixType.cValeur || FChoix >= TChoixType.cChamp && FChoix < TChoixType.cAttribut)
				{
					ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleValeur1, Valeur1.CommaText);
					// A numeric copy under Valeur1Bis is added for date and date-time fields
					// unless the aggregation lies in [agJour, agAucun). For example, agAucun is
					// not below agAucun, so an unaggregated date filter gets the numeric copy.
					if ((FmrChamp.TypeChamp == TChampType.ftmrDateTime || FmrChamp.TypeChamp == TChampType.ftmrDate) && (FAgregation < TAgregationType.agJour || FAgregation >= TAgregationType.agAucun))
					{
						TStringList ReferenceTmp2 = mrCommun.Units.mrCommun.ConvertirSLDateToNumerique(Valeur1);
						if (ReferenceTmp2 != null)
						{
							ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleValeur1Bis, ReferenceTmp2.CommaText);
							ReferenceTmp2.Free();
						}
					}
				}
			}
			// Same choice test as for Valeur1, repeated for the upper bound.
			if (FChoix == TChoixType.cValeur || FChoix >= TChoixType.cChamp && FChoix < TChoixType.cAttribut)
			{
				ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleValeur2, Valeur2);
				// The numeric copy of the upper bound is only written for date fields under the
				// two range operators, the only operators that read it.
				if ((FmrChamp.TypeChamp == TChampType.ftmrDateTime || FmrChamp.TypeChamp == TChampType.ftmrDate) && FOperateur >= TFiltreOperateurType.opComprisEntre && FOperateur <= TFiltreOperateurType.opNonComprisEntre)
				{
					// Markers and empty text are not dates, so no numeric form is attempted for
					// them.
					if (String.CompareOrdinal(Valeur2, mrConstante.Units.mrConstante.cAll) != 0 && String.CompareOrdinal(Valeur2, mrConstante.Units.mrConstante.cEmpty) != 0 && String.CompareOrdinal(Valeur2, "") != 0 && String.CompareOrdinal(Valeur2, mrConstante.Units.mrConstante.cETLDate) != 0 && String.CompareOrdinal(Valeur2, mrConstante.Units.mrConstante.cDate) != 0 && String.CompareOrdinal(Valeur2, mrConstante.Units.mrConstante.cETLDateOK) != 0)
					{
						try
						{
							// Parsed with the default date settings, then written as a number with
							// MyFormatSettings; Charger reads it back with StrToFloat and the same
							// settings. An unparsable date simply leaves Valeur2Bis unwritten.
							ChaineTmp = SysUtils.FloatToStr(SysUtils.StrToDateTime(Valeur2), mrCommun.Units.mrCommun.MyFormatSettings);
							ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleValeur2Bis, ChaineTmp);
						}
						catch (Exception E)
						{
							DelphiSystem.LastError = E;
							DelphiSystem.LastError = null;
						}
					}
				}
			}
			// Attribute names are stored only for attribute choices.
			if (Attribut1 != null)
			{
				if (FChoix == TChoixType.cAttribut)
				{
					ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleAttribut1, Attribut1.CommaText);
				}
			}
			if (FChoix == TChoixType.cAttribut)
			{
				ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleAttribut2, Attribut2);
			}
			// The choice is always written, so loaders can tell which operand keys apply.
			ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleChoixType, TypInfo.GetEnumName(typeof(TChoixType), (int) FChoix));
			// Only NomSQL is stored, without a table alias, which is why ChargerViaCommentaire
			// resolves destinations among the model's BI fields.
			if (FChoix == TChoixType.cChamp)
			{
				ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleChampDest1, FmrChampDest1.NomSQL);
			}
			if (FChoix == TChoixType.cChamp)
			{
				if (FOperateur >= TFiltreOperateurType.opComprisEntre && FOperateur <= TFiltreOperateurType.opNonComprisEntre)
				{
					ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleChampDest2, FmrChampDest2.NomSQL);
				}
			}
			// Automatic text is the default on load, so the flag and the free text are only
			// written when automatic text is off.
			if (!FIsTexteAutomatique)
			{
				ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleIsTexteAutomatique, SysUtils.BoolToStr(FIsTexteAutomatique));
			}
			if (!FIsTexteAutomatique)
			{
				ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleTexte, FTexte);
			}
			// The search text is always written, even when empty.
			ReferenceTmp.set_Values(mrConstante.Units.mrConstante.cCleTexteRecherche, FTexteRecherche);
			Result = ReferenceTmp.CommaText;
			ReferenceTmp.Free();
			return Result;
		}

		/// <summary>
		/// Builds the clause text for this condition, starting with indentation and ending with a
		/// line break (or spaces when aIsAvecIndentation is false). With no usable connection it
		/// returns an empty string. Otherwise it emits either the interpreted free text or an
		/// operator-based comparison, adding the NOT and null-test wrappers described below.
		/// </summary>
		public override string SQL(TmrTableList aTableUtiliseModeleSansChargementList, bool aIsAvecIndentation, int aCountIndentation, [DefaultParameterValue(false)] bool aIsFiltreDeleteInsertSuppression, [DefaultParameterValue(null)] TmrComponent aConnexion, [DefaultParameterValue(false)] bool aIsNomChampCrochet)
		{
			// The flags carry the bracket and delete-insert options and the connection into
			// GetNomChampSQL and the FormaterValeur calls.
			FiltreFlags Flags = default(FiltreFlags);
			string Result;
			Flags.aIsNomChampCrochet = aIsNomChampCrochet;
			Flags.aIsFiltreDeleteInsertSuppression = aIsFiltreDeleteInsertSuppression;
			// An explicit connection wins; otherwise GetConnexion derives one from the owners, and
			// may give null.
			if (aConnexion == null)
			{
				Flags.connexion = (TmrConnexion) GetConnexion();
			}
			else
			{
				Flags.connexion = (TmrConnexion) aConnexion;
			}
			if (Flags.connexion == null)
			{
				Result = "";
			}
			else
			{
				TmrChamp ChpTmp1;
				TmrChamp ChpTmp2;
				TmrChamp ChpTmp3;
				Component OwnerTmp;
				for (OwnerTmp = TComponentHelper.get_Owner(this); !(OwnerTmp is TmrProjet); OwnerTmp = TComponentHelper.get_Owner(OwnerTmp))
				{
				}
				// Local copies let the builder branch below swap in source fields without changing
				// the filter's own fields.
				ChpTmp1 = FmrChamp;
				ChpTmp2 = FmrChampDest1;
				ChpTmp3 = FmrChampDest2;
				// Set as a side effect of building SQL, so IsAttributUtiliseVide is current only
				// after a call to this method.
				FIsAttributUtiliseVide = FChoix == TChoixType.cAttribut && Valeur1.Count == 0;
				// In the builder products, a BI field of a model that is not loading is replaced
				// by its source field when it has one, so the clause names the underlying column.
				// The cast assumes model-owned fields are BI fields.
				if (mrCommun.Units.mrCommun.GetIsBuilderAndCo())
				{
					// FmrChamp is dereferenced before the cChamp test below, so it must be set for
					// any clause on this path.
					if (TComponentHelper.get_Owner(FmrChamp) is TmrModele && !((TmrModele) TComponentHelper.get_Owner(FmrChamp)).IsChargement && ((TmrChampBI) FmrChamp).mrChampSource != null)
					{
						ChpTmp1 = ((TmrChampBI) ChpTmp1).mrChampSource;
					}
					if (FChoix == TChoixType.cChamp)
					{
						if (TComponentHelper.get_Owner(FmrChampDest1) is TmrModele && !((TmrModele) TComponentHelper.get_Owner(FmrChampDest1)).IsChargement && ((TmrChampBI) FmrChampDest1).mrChampSource != null)
						{
							ChpTmp2 = ((TmrChampBI) ChpTmp2).mrChampSource;
						}
						if (FOperateur >= TFiltreOperateurType.opComprisEntre && FOperateur <= TFiltreOperateurType.opNonComprisEntre && TComponentHelper.get_Owner(FmrChampDest2) is TmrModele && !((TmrModele) TComponentHelper.get_Owner(FmrChampDest2)).IsChargement && ((TmrChampBI) FmrChampDest2).mrChampSource != null)
						{
							ChpTmp3 = ((TmrChampBI) ChpTmp3).mrChampSource;
						}
					}
				}
				// Example: indentation on with aCountIndentation 2 gives two tabs; indentation off
				// gives two spaces.
				Result = StrUtils.DupeString(StrUtils.IfThen(aIsAvecIndentation, "\t", " "), aCountIndentation);
				// Free-text conditions go through the model's interpreter and ignore the operator,
				// operand and IsAvecEmpty. IsNot wraps the result as NOT ( ... ).
				if (!FIsTexteAutomatique)
				{
					if (FIsNot == true)
					{
						Result = Result + "NOT (";
					}
					// GetModele can give null; the cast and call then assume a model was found.
					Result = Result + ((TmrModele) GetModele()).InterpreterTexte(this, FTexte, Flags.aIsFiltreDeleteInsertSuppression);
					if (FIsNot == true)
					{
						Result = Result + ")";
					}
					Result = Result + StrUtils.IfThen(aIsAvecIndentation, "\r\n", " ");
				}
				else
				{
					// The four negative operators (opNonComprisEntre, opNeCommencePasPar,
					// opNeContientPas, opNeFinitPasPar) emit positive SQL (BETWEEN, LIKE, =), so
					// NOT is needed when exactly one of IsNot and "negative operator" holds. IsNot
					// with opNeContientPas gives no NOT, because the two negations cancel; no
					// IsNot with opNeContientPas gives NOT (f LIKE ...). opDifferentDe is not in
					// the list because it emits <> itself.
					if ((FIsNot == true && FOperateur != TFiltreOperateurType.opNonComprisEntre && FOperateur != TFiltreOperateurType.opNeCommencePasPar && FOperateur != TFiltreOperateurType.opNeContientPas && FOperateur != TFiltreOperateurType.opNeFinitPasPar) || (FIsNot == false && !(FOperateur != TFiltreOperateurType.opNonComprisEntre && FOperateur != TFiltreOperateurType.opNeCommencePasPar && FOperateur != TFiltreOperateurType.opNeContientPas && FOperateur != TFiltreOperateurType.opNeFinitPasPar)))
					{
						// With the null test, the outer parenthesis goes before NOT when IsNot is
						// false, giving (NOT (cond) OR f IS NULL). With IsNot true it goes inside,
						// giving NOT ((cond) OR f IS NULL), which excludes nulls.
						if (FIsNot == false && FIsAvecEmpty)
						{
							Result = Result + "(";
						}
						Result = Result + "NOT (";
						if (FIsNot == true && FIsAvecEmpty)
						{
							Result = Result + "(";
						}
					}
					else if (FIsAvecEmpty)
					{
						// No NOT needed but a null test requested: the condition is opened here
						// and closed by the null-test text below, e.g. (cond OR f IS NULL).
						Result = Result + "(";
					}
					// Field-to-field comparison: both sides are column expressions, so no value
					// formatting or wildcard handling applies.
					if (FChoix == TChoixType.cChamp)
					{
						Result = Result + GetNomChampSQL(ref Flags, this, ChpTmp1);
						switch (FOperateur)
						{
							case TFiltreOperateurType.opEgal:
								Result = Result + " = ";
								break;
							case TFiltreOperateurType.opDifferentDe:
								Result = Result + " <> ";
								break;
							case TFiltreOperateurType.opSuperieur:
								Result = Result + " > ";
								break;
							case TFiltreOperateurType.opSuperieurEgal:
								Result = Result + " >= ";
								break;
							case TFiltreOperateurType.opInferieur:
								Result = Result + " < ";
								break;
							case TFiltreOperateurType.opInferieurEgal:
								Result = Result + " <= ";
								break;
							case TFiltreOperateurType.opComprisEntre:
							case TFiltreOperateurType.opNonComprisEntre:
								Result = Result + " BETWEEN ";
								break;
							case TFiltreOperateurType.opCommencePar:
							case TFiltreOperateurType.opNeCommencePasPar:
							case TFiltreOperateurType.opContient:
							case TFiltreOperateurType.opNeContientPas:
							case TFiltreOperateurType.opFinitPar:
							case TFiltreOperateurType.opNeFinitPasPar:
								// Text-match operators become LIKE, except on date fields where
								// equality is used; what gets matched depends on the right-hand
								// side as formatted elsewhere.
								if (ChpTmp1.TypeChamp == TChampType.ftmrDateTime || ChpTmp1.TypeChamp == TChampType.ftmrDate)
								{
									Result = Result + " = ";
								}
								else
								{
									Result = Result + " LIKE ";
								}
								break;
						}
						// Range operators append AND and the second field, forming f BETWEEN a AND
						// b; opNonComprisEntre gets its negation from the NOT wrapper above.
						Result = Result + GetNomChampSQL(ref Flags, this, ChpTmp2);
						if (FOperateur >= TFiltreOperateurType.opComprisEntre && FOperateur <= TFiltreOperateurType.opNonComprisEntre)
						{
							Result = Result + " AND " + GetNomChampSQL(ref Flags, this, ChpTmp3);
						}
					}
					else if (FChoix == TChoixType.cAttribut && Valeur1.Count == 0)
					{
						// An attribute condition whose attributes produced no value compares the
						// field with a formatted empty value instead of emitting an empty IN list.
						Result = Result + GetNomChampSQL(ref Flags, this, ChpTmp1) + " = ";
						Result = Result + Flags.connexion.FormaterValeur("", FmrChamp.TypeChamp, FOperateur, FAgregation, FIsFiltreRechercher == false, false, false, true);
					}
					else
					{
						// Operators up to opDifferentDe in enum order are handled as equality
						// (opEgal) or inequality (any other), with several-value lists turned into
						// IN / NOT IN.
						if (FOperateur <= TFiltreOperateurType.opDifferentDe)
						{
							// A single cEmpty value becomes IS NULL or IS NOT NULL for non-text
							// fields and for Oracle connections. For text fields on other
							// connections, empty is compared as a formatted empty string further
							// down.
							if ((ChpTmp1.TypeChamp != TChampType.ftmrTexte || Flags.connexion.IsOracle()) && Valeur1.Count == 1 && SysUtils.SameText(Valeur1.get_Strings(0), mrConstante.Units.mrConstante.cEmpty))
							{
								Result = Result + GetNomChampSQL(ref Flags, this, ChpTmp1);
								Result = Result + " IS " + StrUtils.IfThen(FOperateur == TFiltreOperateurType.opEgal, "", "NOT ") + "NULL";
							}
							else
							{
								// When cEmpty is among several values, the list is wrapped as (f
								// IS NULL OR f IN (...)) or (f IS NOT NULL AND f NOT IN (...));
								// the closing parenthesis is added after the list.
								if (Valeur1.IndexOf(mrConstante.Units.mrConstante.cEmpty) != -1)
								{
									Result = Result + "(" + GetNomChampSQL(ref Flags, this, ChpTmp1);
									switch (FOperateur)
									{
										case TFiltreOperateurType.opEgal:
											Result = Result + " IS NULL OR ";
											break;
										case TFiltreOperateurType.opDifferentDe:
											Result = Result + " IS NOT NULL AND ";
											break;
									}
								}
								// The field is named again after the null part (or alone when
								// cEmpty is not listed).
								Result = Result + GetNomChampSQL(ref Flags, this, ChpTmp1);
								// One value gives a plain = or <>; date markers in it are replaced
								// with actual dates by RemplacerDateDansValeur before formatting.
								if (Valeur1.Count == 1)
								{
									Result = Result + StrUtils.IfThen(FOperateur == TFiltreOperateurType.opEgal, " = ", " <> ");
									// The cEmpty marker itself is never formatted as text; it
									// becomes the connection's empty value.
									if (SysUtils.SameText(Valeur1.get_Strings(0), mrConstante.Units.mrConstante.cEmpty))
									{
										Result = Result + Flags.connexion.FormaterValeur("", FmrChamp.TypeChamp, FOperateur, FAgregation, FIsFiltreRechercher == false, false, false, true);
									}
									else
									{
										Result = Result + Flags.connexion.FormaterValeur(RemplacerDateDansValeur(this, Valeur1.get_Strings(0)), FmrChamp.TypeChamp, FOperateur, FAgregation, FIsFiltreRechercher == false, false, false, true);
									}
								}
								else
								{
									// Several values become one IN list, split every 1000 entries.
									// Example with 2500 values: at index 1000 and again at 2000,
									// the trailing ", " is dropped and " ) OR f IN (" is appended,
									// giving three lists joined by OR, or by AND for NOT IN.
									Result = Result + StrUtils.IfThen(FOperateur == TFiltreOperateurType.opEgal, "", " NOT") + " IN (";
									for (int Index = 0, stop = Valeur1.Count - 1; Index <= stop; Index++)
									{
										// Index 0 is excluded so the first chunk is not closed
										// before it has any entry.
										if (Index != 0 && Index % 1000 == 0)
										{
											// Removes the ", " left after the previous entry
											// before the chunk is closed.
											Result = Result.Substring(0, Result.Length - 2);
											switch (FOperateur)
											{
												case TFiltreOperateurType.opEgal:
													Result = Result + " ) OR ";
													break;
												case TFiltreOperateurType.opDifferentDe:
													Result = Result + " ) AND ";
													break;
											}
											Result = Result + GetNomChampSQL(ref Flags, this, ChpTmp1);
											Result = Result + StrUtils.IfThen(FOperateur == TFiltreOperateurType.opEgal, "", " NOT") + " IN (";
										}
										// cEmpty entries add nothing to the list except for text
										// fields on non-Oracle connections, where they are
										// formatted as an empty value. Nulls are covered by the IS
										// NULL wrapper.
										if (SysUtils.SameText(Valeur1.get_Strings(Index), mrConstante.Units.mrConstante.cEmpty) == false)
										{
											Result = Result + Flags.connexion.FormaterValeur(RemplacerDateDansValeur(this, Valeur1.get_Strings(Index)), FmrChamp.TypeChamp, FOperateur, FAgregation, FIsFiltreRechercher == false, IsAppliquerFormatSettings(), false, true) + ", ";
										}
										else if (ChpTmp1.TypeChamp == TChampType.ftmrTexte && Flags.connexion.IsOracle() == false)
										{
											Result = Result + Flags.connexion.FormaterValeur("", FmrChamp.TypeChamp, FOperateur, FAgregation, FIsFiltreRechercher == false, IsAppliquerFormatSettings(), false, true) + ", ";
										}
									}
									// Drops the trailing ", " of the last entry before the closing
									// parenthesis.
									Result = Result.Substring(0, Result.Length - 2);
									Result = Result + ")";
									// From 1000 values on, the OR/AND-joined chunks are wrapped in
									// one outer parenthesis so that surrounding AND/NOT applies to
									// all of them.
									if (Valeur1.Count >= 1000)
									{
										Result = "( " + Result + " )";
									}
								}
								// Closes the parenthesis opened for the cEmpty case.
								if (Valeur1.IndexOf(mrConstante.Units.mrConstante.cEmpty) != -1)
								{
									Result = Result + ")";
								}
							}
						}
						else if (Valeur1.Count > 0)
						{
							// Ordering, range and text-match operators read only the first value
							// in sort order, and the range operators add FValeur2 as the upper
							// bound. An empty FValeur1 adds no comparison at all here.
							Result = Result + GetNomChampSQL(ref Flags, this, ChpTmp1);
							switch (FOperateur)
							{
								case TFiltreOperateurType.opSuperieur:
									Result = Result + " > ";
									break;
								case TFiltreOperateurType.opSuperieurEgal:
									Result = Result + " >= ";
									break;
								case TFiltreOperateurType.opInferieur:
									Result = Result + " < ";
									break;
								case TFiltreOperateurType.opInferieurEgal:
									Result = Result + " <= ";
									break;
								case TFiltreOperateurType.opComprisEntre:
								case TFiltreOperateurType.opNonComprisEntre:
									Result = Result + " BETWEEN ";
									break;
								case TFiltreOperateurType.opCommencePar:
								case TFiltreOperateurType.opNeCommencePasPar:
								case TFiltreOperateurType.opContient:
								case TFiltreOperateurType.opNeContientPas:
								case TFiltreOperateurType.opFinitPar:
								case TFiltreOperateurType.opNeFinitPasPar:
									if (ChpTmp1.TypeChamp == TChampType.ftmrDateTime || ChpTmp1.TypeChamp == TChampType.ftmrDate)
									{
										Result = Result + " = ";
									}
									else
									{
										Result = Result + " LIKE ";
									}
									break;
							}
							// The value passes through RemplacerDateDansValeur, so date markers
							// become real dates before the connection formats it.
							Result = Result + Flags.connexion.FormaterValeur(RemplacerDateDansValeur(this, Valeur1.get_Strings(0)), FmrChamp.TypeChamp, FOperateur, FAgregation, FIsFiltreRechercher == false, IsAppliquerFormatSettings(), false, true);
							// BETWEEN needs the second bound; opNonComprisEntre relies on the NOT
							// wrapper to invert it.
							if (FOperateur >= TFiltreOperateurType.opComprisEntre && FOperateur <= TFiltreOperateurType.opNonComprisEntre)
							{
								Result = Result + " AND " + Flags.connexion.FormaterValeur(RemplacerDateDansValeur(this, FValeur2), FmrChamp.TypeChamp, FOperateur, FAgregation, FIsFiltreRechercher == false, IsAppliquerFormatSettings(), false, true);
							}
						}
					}
					// Same test as the opening one, so the NOT opened there is closed here.
					if ((FIsNot == true && FOperateur != TFiltreOperateurType.opNonComprisEntre && FOperateur != TFiltreOperateurType.opNeCommencePasPar && FOperateur != TFiltreOperateurType.opNeContientPas && FOperateur != TFiltreOperateurType.opNeFinitPasPar) || (FIsNot == false && !(FOperateur != TFiltreOperateurType.opNonComprisEntre && FOperateur != TFiltreOperateurType.opNeCommencePasPar && FOperateur != TFiltreOperateurType.opNeContientPas && FOperateur != TFiltreOperateurType.opNeFinitPasPar)))
					{
						Result = Result + ")";
					}
					// The null test closes the parenthesis opened earlier. Negated negative
					// operators get AND f IS NOT NULL, because after the double negation a null
					// row must not slip through. All other cases add OR f IS NULL.
					if (FIsAvecEmpty)
					{
						// Example: IsNot with opNeCommencePasPar and IsAvecEmpty gives (f LIKE ...
						// AND f IS NOT NULL).
						if (FIsNot == true)
						{
							switch (FOperateur)
							{
								case TFiltreOperateurType.opNonComprisEntre:
								case TFiltreOperateurType.opNeCommencePasPar:
								case TFiltreOperateurType.opNeContientPas:
								case TFiltreOperateurType.opNeFinitPasPar:
									Result = Result + " AND " + GetNomChampSQL(ref Flags, this, ChpTmp1) + " IS NOT NULL)";
									break;
								default:
									Result = Result + " OR " + GetNomChampSQL(ref Flags, this, ChpTmp1) + " IS NULL) ";
									break;
							}
						}
						else
						{
							Result = Result + " OR " + GetNomChampSQL(ref Flags, this, ChpTmp1) + " IS NULL) ";
						}
					}
					// Each condition ends with a line break or a space, so conditions can be
					// concatenated by the caller.
					Result = Result + StrUtils.IfThen(aIsAvecIndentation, "\r\n", " ");
				}
			}
			return Result;
		}

		/// <summary>
		/// Tests the condition on one in-memory row. A condition that IsBonPourSQL sends to the
		/// database returns true here, since SQL already applies it; passing a null table list
		/// makes that check skip the table-membership test. Free-text conditions return false.
		/// Automatic conditions are evaluated per operator and type, then inverted when IsNot is
		/// set.
		/// </summary>
		public override bool ResultatFiltre(TmrNoLigne aNoLigne)
		{
			string Value1Tmp = default(string);
			string Value2Tmp = default(string);
			bool Result = false;
			// Only rows that the SQL could not filter are tested below.
			if (IsBonPourSQL((TmrTableList) null))
			{
				Result = true;
			}
			else if (FIsTexteAutomatique)
			{
				// Comparing with fields: each destination value of the row is turned into text by
				// its own type, then parsed back by FmrChamp's type. Destination and filtered
				// field can therefore differ in type as long as the text parses.
				if (FChoix == TChoixType.cChamp)
				{
					try
					{
						// A null destination becomes empty text, which usually fails to parse for
						// non-text fields and then lands in the operator's catch result.
						if (FmrChampDest1.GetIsNull(aNoLigne))
						{
							Value1Tmp = "";
						}
						else
						{
							switch (FmrChampDest1.TypeChamp)
							{
								case TChampType.ftmrTexte:
									Value1Tmp = FmrChampDest1.GetValeurTexte(aNoLigne);
									break;
								case TChampType.ftmrBooleen:
									Value1Tmp = SysUtils.BoolToStr(FmrChampDest1.GetValeurBooleen(aNoLigne));
									break;
								case TChampType.ftmrNumerique:
									Value1Tmp = SysUtils.FloatToStr(FmrChampDest1.GetValeurNumerique(aNoLigne));
									break;
								case TChampType.ftmrDateTime:
									Value1Tmp = SysUtils.DateTimeToStr(FmrChampDest1.GetValeurDateTime(aNoLigne));
									break;
								case TChampType.ftmrDate:
									Value1Tmp = SysUtils.DateToStr(FmrChampDest1.GetValeurDateTime(aNoLigne));
									break;
								case TChampType.ftmrTime:
									Value1Tmp = SysUtils.TimeToStr(FmrChampDest1.GetValeurDateTime(aNoLigne));
									break;
								default:
									break;
							}
						}
					}
					catch (Exception E)
					{
						DelphiSystem.LastError = E;
						Value1Tmp = "";
						DelphiSystem.LastError = null;
					}
					// The second destination is read only for the two range operators.
					if (FOperateur >= TFiltreOperateurType.opComprisEntre && FOperateur <= TFiltreOperateurType.opNonComprisEntre)
					{
						if (FmrChampDest2.GetIsNull(aNoLigne))
						{
							Value2Tmp = "";
						}
						else
						{
							try
							{
								switch (FmrChampDest2.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Value2Tmp = FmrChampDest2.GetValeurTexte(aNoLigne);
										break;
									case TChampType.ftmrBooleen:
										Value2Tmp = SysUtils.BoolToStr(FmrChampDest2.GetValeurBooleen(aNoLigne));
										break;
									case TChampType.ftmrNumerique:
										Value2Tmp = SysUtils.FloatToStr(FmrChampDest2.GetValeurNumerique(aNoLigne));
										break;
									case TChampType.ftmrDateTime:
										Value2Tmp = SysUtils.DateTimeToStr(FmrChampDest2.GetValeurDateTime(aNoLigne));
										break;
									case TChampType.ftmrDate:
										Value2Tmp = SysUtils.DateToStr(FmrChampDest2.GetValeurDateTime(aNoLigne));
										break;
									case TChampType.ftmrTime:
										Value2Tmp = SysUtils.TimeToStr(FmrChampDest2.GetValeurDateTime(aNoLigne));
										break;
								}
							}
							catch (Exception E)
							{
								DelphiSystem.LastError = E;
								Value2Tmp = "";
								DelphiSystem.LastError = null;
							}
						}
					}
					// Each operator has its own try. A parse or read failure gives false for the
					// positive operators and true for opDifferentDe, opNeContientPas,
					// opNeCommencePasPar and opNeFinitPasPar; opNonComprisEntre still gives false.
					switch (FOperateur)
					{
						case TFiltreOperateurType.opEgal:
							try
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										// Text is compared ordinally, so case counts and "a"
										// differs from "A".
										Result = String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), Value1Tmp) == 0;
										break;
									case TChampType.ftmrBooleen:
										// Booleans are parsed from text with StrToBool, the
										// inverse of the BoolToStr used to read the destination.
										Result = FmrChamp.GetValeurBooleen(aNoLigne) == SysUtils.StrToBool(Value1Tmp);
										break;
									case TChampType.ftmrNumerique:
										Result = FmrChamp.GetValeurNumerique(aNoLigne) == SysUtils.StrToFloat(Value1Tmp);
										break;
									case TChampType.ftmrDateTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToDateTime(Value1Tmp);
										break;
									case TChampType.ftmrDate:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToDate(Value1Tmp);
										break;
									case TChampType.ftmrTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToTime(Value1Tmp);
										break;
									default:
										break;
								}
							}
							catch (Exception E)
							{
								// An unreadable operand makes equality fail rather than raise.
								DelphiSystem.LastError = E;
								Result = false;
								DelphiSystem.LastError = null;
							}
							break;
						case TFiltreOperateurType.opDifferentDe:
							try
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), Value1Tmp) != 0;
										break;
									case TChampType.ftmrBooleen:
										Result = ! (FmrChamp.GetValeurBooleen(aNoLigne) == SysUtils.StrToBool(Value1Tmp));
										break;
									case TChampType.ftmrNumerique:
										Result = ! (FmrChamp.GetValeurNumerique(aNoLigne) == SysUtils.StrToFloat(Value1Tmp));
										break;
									case TChampType.ftmrDateTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) != SysUtils.StrToDateTime(Value1Tmp);
										break;
									case TChampType.ftmrDate:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) != SysUtils.StrToDate(Value1Tmp);
										break;
									case TChampType.ftmrTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) != SysUtils.StrToTime(Value1Tmp);
										break;
									default:
										break;
								}
							}
							catch (Exception E)
							{
								DelphiSystem.LastError = E;
								// An unreadable operand counts as different.
								Result = true;
								DelphiSystem.LastError = null;
							}
							break;
						case TFiltreOperateurType.opSuperieur:
							try
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), Value1Tmp) > 0;
										break;
									case TChampType.ftmrBooleen:
										Result = (FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) > (SysUtils.StrToBool(Value1Tmp) ? 1 : 0);
										break;
									case TChampType.ftmrNumerique:
										Result = FmrChamp.GetValeurNumerique(aNoLigne) > SysUtils.StrToFloat(Value1Tmp);
										break;
									case TChampType.ftmrDateTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDateTime(Value1Tmp);
										break;
									case TChampType.ftmrDate:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDate(Value1Tmp);
										break;
									case TChampType.ftmrTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToTime(Value1Tmp);
										break;
									default:
										break;
								}
							}
							catch (Exception E)
							{
								DelphiSystem.LastError = E;
								Result = false;
								DelphiSystem.LastError = null;
							}
							break;
						case TFiltreOperateurType.opSuperieurEgal:
							try
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), Value1Tmp) >= 0;
										break;
									case TChampType.ftmrBooleen:
										Result = (FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) >= (SysUtils.StrToBool(Value1Tmp) ? 1 : 0);
										break;
									case TChampType.ftmrNumerique:
										Result = FmrChamp.GetValeurNumerique(aNoLigne) >= SysUtils.StrToFloat(Value1Tmp);
										break;
									case TChampType.ftmrDateTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToDateTime(Value1Tmp);
										break;
									case TChampType.ftmrDate:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToDate(Value1Tmp);
										break;
									case TChampType.ftmrTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToTime(Value1Tmp);
										break;
									default:
										break;
								}
							}
							catch (Exception E)
							{
								DelphiSystem.LastError = E;
								Result = false;
								DelphiSystem.LastError = null;
							}
							break;
						case TFiltreOperateurType.opInferieur:
							try
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), Value1Tmp) < 0;
										break;
									case TChampType.ftmrBooleen:
										Result = (FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) < (SysUtils.StrToBool(Value1Tmp) ? 1 : 0);
										break;
									case TChampType.ftmrNumerique:
										Result = FmrChamp.GetValeurNumerique(aNoLigne) < SysUtils.StrToFloat(Value1Tmp);
										break;
									case TChampType.ftmrDateTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDateTime(Value1Tmp);
										break;
									case TChampType.ftmrDate:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDate(Value1Tmp);
										break;
									case TChampType.ftmrTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToTime(Value1Tmp);
										break;
									default:
										break;
								}
							}
							catch (Exception E)
							{
								DelphiSystem.LastError = E;
								Result = false;
								DelphiSystem.LastError = null;
							}
							break;
						case TFiltreOperateurType.opInferieurEgal:
							try
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), Value1Tmp) <= 0;
										break;
									case TChampType.ftmrBooleen:
										Result = (FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) <= (SysUtils.StrToBool(Value1Tmp) ? 1 : 0);
										break;
									case TChampType.ftmrNumerique:
										Result = FmrChamp.GetValeurNumerique(aNoLigne) <= SysUtils.StrToFloat(Value1Tmp);
										break;
									case TChampType.ftmrDateTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToDateTime(Value1Tmp);
										break;
									case TChampType.ftmrDate:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToDate(Value1Tmp);
										break;
									case TChampType.ftmrTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToTime(Value1Tmp);
										break;
									default:
										break;
								}
							}
							catch (Exception E)
							{
								DelphiSystem.LastError = E;
								Result = false;
								DelphiSystem.LastError = null;
							}
							break;
						// Bounds are inclusive: the test rejects values below the first or above
						// the second. Example: 10 with bounds 1 and 10 passes.
						case TFiltreOperateurType.opComprisEntre:
							try
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										// Ordinal comparison, so text ranges follow character
										// codes.
										Result = ! (String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), Value1Tmp) < 0 || String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), Value2Tmp) > 0);
										break;
									case TChampType.ftmrBooleen:
										Result = ! ((FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) < (SysUtils.StrToBool(Value1Tmp) ? 1 : 0) || (FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) > (SysUtils.StrToBool(Value2Tmp) ? 1 : 0));
										break;
									case TChampType.ftmrNumerique:
										Result = ! (FmrChamp.GetValeurNumerique(aNoLigne) < SysUtils.StrToFloat(Value1Tmp) || FmrChamp.GetValeurNumerique(aNoLigne) > SysUtils.StrToFloat(Value2Tmp));
										break;
									case TChampType.ftmrDateTime:
										Result = ! (FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDateTime(Value1Tmp) || FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDateTime(Value2Tmp));
										break;
									case TChampType.ftmrDate:
										Result = ! (FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDate(Value1Tmp) || FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDate(Value2Tmp));
										break;
									case TChampType.ftmrTime:
										Result = ! (FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToTime(Value1Tmp) || FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToTime(Value2Tmp));
										break;
									default:
										break;
								}
							}
							catch (Exception E)
							{
								DelphiSystem.LastError = E;
								Result = false;
								DelphiSystem.LastError = null;
							}
							break;
						// The complement of the inclusive range: only values strictly outside
						// pass. Example: 10 with bounds 1 and 10 fails, 11 passes.
						case TFiltreOperateurType.opNonComprisEntre:
							try
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = ! (String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), Value1Tmp) >= 0 && String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), Value2Tmp) <= 0);
										break;
									case TChampType.ftmrBooleen:
										Result = ! ((FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) >= (SysUtils.StrToBool(Value1Tmp) ? 1 : 0) && (FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) <= (SysUtils.StrToBool(Value2Tmp) ? 1 : 0));
										break;
									case TChampType.ftmrNumerique:
										// Numeric and date branches write the outside test
										// directly, which is the same as negating the inclusive
										// range.
										Result = FmrChamp.GetValeurNumerique(aNoLigne) < SysUtils.StrToFloat(Value1Tmp) || FmrChamp.GetValeurNumerique(aNoLigne) > SysUtils.StrToFloat(Value2Tmp);
										break;
									case TChampType.ftmrDateTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDateTime(Value1Tmp) || FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDateTime(Value2Tmp);
										break;
									case TChampType.ftmrDate:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDate(Value1Tmp) || FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDate(Value2Tmp);
										break;
									case TChampType.ftmrTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToTime(Value1Tmp) || FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToTime(Value2Tmp);
										break;
									default:
										break;
								}
							}
							catch (Exception E)
							{
								DelphiSystem.LastError = E;
								Result = false;
								DelphiSystem.LastError = null;
							}
							break;
						// Text-match operators work on the text form of any type. A number is
						// matched against its FloatToStr text, a date against its DateToStr text
						// in the current settings.
						case TFiltreOperateurType.opContient:
							try
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										// Pos returns a 1-based index or 0, so non-zero means the
										// operand occurs somewhere in the value.
										Result = DelphiSystem.Pos(Value1Tmp, FmrChamp.GetValeurTexte(aNoLigne)) != 0;
										break;
									case TChampType.ftmrBooleen:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne))) != 0;
										break;
									case TChampType.ftmrNumerique:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) != 0;
										break;
									case TChampType.ftmrDateTime:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 0;
										break;
									case TChampType.ftmrDate:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 0;
										break;
									case TChampType.ftmrTime:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 0;
										break;
									default:
										break;
								}
							}
							catch (Exception E)
							{
								DelphiSystem.LastError = E;
								Result = false;
								DelphiSystem.LastError = null;
							}
							break;
						case TFiltreOperateurType.opNeContientPas:
							try
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = DelphiSystem.Pos(Value1Tmp, FmrChamp.GetValeurTexte(aNoLigne)) == 0;
										break;
									case TChampType.ftmrBooleen:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne))) == 0;
										break;
									case TChampType.ftmrNumerique:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) == 0;
										break;
									case TChampType.ftmrDateTime:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 0;
										break;
									case TChampType.ftmrDate:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 0;
										break;
									case TChampType.ftmrTime:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 0;
										break;
									default:
										break;
								}
							}
							catch (Exception E)
							{
								DelphiSystem.LastError = E;
								// An unreadable value counts as not containing the operand.
								Result = true;
								DelphiSystem.LastError = null;
							}
							break;
						// Pos equal to 1 means the value starts with the operand.
						case TFiltreOperateurType.opCommencePar:
							try
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = DelphiSystem.Pos(Value1Tmp, FmrChamp.GetValeurTexte(aNoLigne)) == 1;
										break;
									case TChampType.ftmrBooleen:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne))) == 1;
										break;
									case TChampType.ftmrNumerique:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) == 1;
										break;
									case TChampType.ftmrDateTime:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1;
										break;
									case TChampType.ftmrDate:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1;
										break;
									case TChampType.ftmrTime:
										Result = DelphiSystem.Pos(Value1Tmp, SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1;
										break;
									default:
										break;
								}
							}
							catch (Exception E)
							{
								DelphiSystem.LastError = E;
								Result = false;
								DelphiSystem.LastError = null;
							}
							break;
						case TFiltreOperateurType.opNeCommencePasPar:
							try
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = ! (DelphiSystem.Pos(Value1Tmp, FmrChamp.GetValeurTexte(aNoLigne)) == 1);
										break;
									case TChampType.ftmrBooleen:
										Result = ! (DelphiSystem.Pos(Value1Tmp, SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne))) == 1);
										break;
									case TChampType.ftmrNumerique:
										Result = ! (DelphiSystem.Pos(Value1Tmp, SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) == 1);
										break;
									case TChampType.ftmrDateTime:
										Result = ! (DelphiSystem.Pos(Value1Tmp, SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1);
										break;
									case TChampType.ftmrDate:
										Result = ! (DelphiSystem.Pos(Value1Tmp, SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1);
										break;
									case TChampType.ftmrTime:
										Result = ! (DelphiSystem.Pos(Value1Tmp, SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1);
										break;
									default:
										break;
								}
							}
							catch (Exception E)
							{
								DelphiSystem.LastError = E;
								Result = true;
								DelphiSystem.LastError = null;
							}
							break;
						// Ends-with is tested by reversing both strings and checking a match at
						// position 1. Example: "abc" ends with "bc" because "cba" starts with
						// "cb".
						case TFiltreOperateurType.opFinitPar:
							try
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = DelphiSystem.Pos(StrUtils.ReverseString(Value1Tmp), StrUtils.ReverseString(FmrChamp.GetValeurTexte(aNoLigne))) == 1;
										break;
									case TChampType.ftmrBooleen:
										Result = DelphiSystem.Pos(StrUtils.ReverseString(Value1Tmp), StrUtils.ReverseString(SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne)))) == 1;
										break;
									case TChampType.ftmrNumerique:
										Result = DelphiSystem.Pos(StrUtils.ReverseString(Value1Tmp), StrUtils.ReverseString(SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne)))) == 1;
										break;
									case TChampType.ftmrDateTime:
										Result = DelphiSystem.Pos(StrUtils.ReverseString(Value1Tmp), StrUtils.ReverseString(SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1;
										break;
									case TChampType.ftmrDate:
										Result = DelphiSystem.Pos(StrUtils.ReverseString(Value1Tmp), StrUtils.ReverseString(SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1;
										break;
									case TChampType.ftmrTime:
										Result = DelphiSystem.Pos(StrUtils.ReverseString(Value1Tmp), StrUtils.ReverseString(SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1;
										break;
									default:
										break;
								}
							}
							catch (Exception E)
							{
								DelphiSystem.LastError = E;
								Result = false;
								DelphiSystem.LastError = null;
							}
							break;
						case TFiltreOperateurType.opNeFinitPasPar:
							try
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = ! (DelphiSystem.Pos(StrUtils.ReverseString(Value1Tmp), StrUtils.ReverseString(FmrChamp.GetValeurTexte(aNoLigne))) == 1);
										break;
									case TChampType.ftmrBooleen:
										Result = ! (DelphiSystem.Pos(StrUtils.ReverseString(Value1Tmp), StrUtils.ReverseString(SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne)))) == 1);
										break;
									case TChampType.ftmrNumerique:
										Result = ! (DelphiSystem.Pos(StrUtils.ReverseString(Value1Tmp), StrUtils.ReverseString(SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne)))) == 1);
										break;
									case TChampType.ftmrDateTime:
										Result = ! (DelphiSystem.Pos(StrUtils.ReverseString(Value1Tmp), StrUtils.ReverseString(SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1);
										break;
									case TChampType.ftmrDate:
										Result = ! (DelphiSystem.Pos(StrUtils.ReverseString(Value1Tmp), StrUtils.ReverseString(SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1);
										break;
									case TChampType.ftmrTime:
										Result = ! (DelphiSystem.Pos(StrUtils.ReverseString(Value1Tmp), StrUtils.ReverseString(SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1);
										break;
									default:
										break;
								}
							}
							catch (Exception E)
							{
								DelphiSystem.LastError = E;
								Result = true;
								DelphiSystem.LastError = null;
							}
							break;
					}
				}
				else
				{
					// Comparing with values: one try covers the whole switch, so an error in the
					// single-value operators leaves Result false. An empty FValeur1 is such a
					// case, since reading index 0 raises. The two list operators catch errors per
					// value instead.
					try
					{
						// Only opEgal, opContient, opCommencePar and opFinitPar treat the cAll
						// marker as matching every row.
						switch (FOperateur)
						{
							case TFiltreOperateurType.opEgal:
								// With cAll in the list, equality passes for every row, including
								// nulls.
								if (FValeur1.IndexOf(mrConstante.Units.mrConstante.cAll) != -1)
								{
									Result = true;
								}
								else
								{
									Result = false;
									// Any listed value that matches is enough; the loop stops at
									// the first hit.
									for (int Index = 0, stop = FValeur1.Count - 1; Index <= stop; Index++)
									{
										// cEmpty matches a null row. For a non-null row, the
										// cEmpty entry is compared like any other value, and a
										// parse failure on it is ignored.
										if (SysUtils.SameText(FValeur1.get_Strings(Index), mrConstante.Units.mrConstante.cEmpty) && FmrChamp.GetIsNull(aNoLigne))
										{
											Result = true;
											break;
										}
										// A value that fails to parse for the field's type is
										// skipped instead of ending the test.
										bool IsTrouve = false;
										try
										{
											switch (FmrChamp.TypeChamp)
											{
												case TChampType.ftmrTexte:
													IsTrouve = String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), FValeur1.get_Strings(Index)) == 0;
													break;
												case TChampType.ftmrBooleen:
													IsTrouve = FmrChamp.GetValeurBooleen(aNoLigne) == SysUtils.StrToBool(FValeur1.get_Strings(Index));
													break;
												case TChampType.ftmrNumerique:
													IsTrouve = FmrChamp.GetValeurNumerique(aNoLigne) == SysUtils.StrToFloat(FValeur1.get_Strings(Index));
													break;
												case TChampType.ftmrDateTime:
													IsTrouve = FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToDateTime(FValeur1.get_Strings(Index));
													break;
												case TChampType.ftmrDate:
													IsTrouve = FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToDate(FValeur1.get_Strings(Index));
													break;
												case TChampType.ftmrTime:
													IsTrouve = FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToTime(FValeur1.get_Strings(Index));
													break;
												default:
													break;
											}
										}
										catch (Exception E)
										{
											DelphiSystem.LastError = E;
											DelphiSystem.LastError = null;
										}
										// LastError is cleared again before leaving the loop so no
										// caught error stays recorded.
										if (IsTrouve)
										{
											Result = true;
											DelphiSystem.LastError = null;
											break;
										}
									}
								}
								break;
							// Inequality passes unless the row matches one of the listed values.
							case TFiltreOperateurType.opDifferentDe:
								// An empty list therefore accepts every row.
								Result = true;
								for (int Index = 0, stop = FValeur1.Count - 1; Index <= stop; Index++)
								{
									if (SysUtils.SameText(FValeur1.get_Strings(Index), mrConstante.Units.mrConstante.cEmpty) && FmrChamp.GetIsNull(aNoLigne))
									{
										// A null row with cEmpty listed takes the IsAvecEmpty
										// setting as its result, so nulls are kept only when that
										// option is on.
										Result = FIsAvecEmpty;
										break;
									}
									bool IsTrouve = false;
									try
									{
										switch (FmrChamp.TypeChamp)
										{
											case TChampType.ftmrTexte:
												IsTrouve = String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), FValeur1.get_Strings(Index)) == 0;
												break;
											case TChampType.ftmrBooleen:
												IsTrouve = FmrChamp.GetValeurBooleen(aNoLigne) == SysUtils.StrToBool(FValeur1.get_Strings(Index));
												break;
											case TChampType.ftmrNumerique:
												IsTrouve = FmrChamp.GetValeurNumerique(aNoLigne) == SysUtils.StrToFloat(FValeur1.get_Strings(Index));
												break;
											case TChampType.ftmrDateTime:
												IsTrouve = FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToDateTime(FValeur1.get_Strings(Index));
												break;
											case TChampType.ftmrDate:
												IsTrouve = FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToDate(FValeur1.get_Strings(Index));
												break;
											case TChampType.ftmrTime:
												IsTrouve = FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToTime(FValeur1.get_Strings(Index));
												break;
											default:
												break;
										}
									}
									catch (Exception E)
									{
										DelphiSystem.LastError = E;
										DelphiSystem.LastError = null;
									}
									// The first match rejects the row.
									if (IsTrouve)
									{
										Result = false;
										DelphiSystem.LastError = null;
										break;
									}
								}
								break;
							// Single-value operators read FValeur1[0], the first value in sort
							// order, and ignore the others.
							case TFiltreOperateurType.opSuperieur:
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										// Ordinal text ordering, the same as in the
										// field-comparison branch.
										Result = String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), FValeur1.get_Strings(0)) > 0;
										break;
									case TChampType.ftmrBooleen:
										Result = (FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) > (SysUtils.StrToBool(FValeur1.get_Strings(0)) ? 1 : 0);
										break;
									case TChampType.ftmrNumerique:
										Result = FmrChamp.GetValeurNumerique(aNoLigne) > SysUtils.StrToFloat(FValeur1.get_Strings(0));
										break;
									case TChampType.ftmrDateTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDateTime(FValeur1.get_Strings(0));
										break;
									case TChampType.ftmrDate:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDate(FValeur1.get_Strings(0));
										break;
									case TChampType.ftmrTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToTime(FValeur1.get_Strings(0));
										break;
									default:
										break;
								}
								break;
							case TFiltreOperateurType.opSuperieurEgal:
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), FValeur1.get_Strings(0)) >= 0;
										break;
									case TChampType.ftmrBooleen:
										Result = (FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) >= (SysUtils.StrToBool(FValeur1.get_Strings(0)) ? 1 : 0);
										break;
									case TChampType.ftmrNumerique:
										Result = FmrChamp.GetValeurNumerique(aNoLigne) >= SysUtils.StrToFloat(FValeur1.get_Strings(0));
										break;
									case TChampType.ftmrDateTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToDateTime(FValeur1.get_Strings(0));
										break;
									case TChampType.ftmrDate:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToDate(FValeur1.get_Strings(0));
										break;
									case TChampType.ftmrTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToTime(FValeur1.get_Strings(0));
										break;
									default:
										break;
								}
								break;
							case TFiltreOperateurType.opInferieur:
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), FValeur1.get_Strings(0)) < 0;
										break;
									case TChampType.ftmrBooleen:
										Result = (FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) < (SysUtils.StrToBool(FValeur1.get_Strings(0)) ? 1 : 0);
										break;
									case TChampType.ftmrNumerique:
										Result = FmrChamp.GetValeurNumerique(aNoLigne) < SysUtils.StrToFloat(FValeur1.get_Strings(0));
										break;
									case TChampType.ftmrDateTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDateTime(FValeur1.get_Strings(0));
										break;
									case TChampType.ftmrDate:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDate(FValeur1.get_Strings(0));
										break;
									case TChampType.ftmrTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToTime(FValeur1.get_Strings(0));
										break;
									default:
										break;
								}
								break;
							case TFiltreOperateurType.opInferieurEgal:
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), FValeur1.get_Strings(0)) <= 0;
										break;
									case TChampType.ftmrBooleen:
										Result = (FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) <= (SysUtils.StrToBool(FValeur1.get_Strings(0)) ? 1 : 0);
										break;
									case TChampType.ftmrNumerique:
										Result = FmrChamp.GetValeurNumerique(aNoLigne) <= SysUtils.StrToFloat(FValeur1.get_Strings(0));
										break;
									case TChampType.ftmrDateTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToDateTime(FValeur1.get_Strings(0));
										break;
									case TChampType.ftmrDate:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToDate(FValeur1.get_Strings(0));
										break;
									case TChampType.ftmrTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToTime(FValeur1.get_Strings(0));
										break;
									default:
										break;
								}
								break;
							// Inclusive range between FValeur1[0] and FValeur2. Example: 5 with
							// "1" and "10" on a numeric field passes, while on a text field "5" is
							// above "10" ordinally and fails.
							case TFiltreOperateurType.opComprisEntre:
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										// Both bounds are compared as text here, so
										// numeric-looking text ranges sort by characters.
										Result = ! (String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), FValeur1.get_Strings(0)) < 0 || String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), FValeur2) > 0);
										break;
									case TChampType.ftmrBooleen:
										Result = ! ((FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) < (SysUtils.StrToBool(FValeur1.get_Strings(0)) ? 1 : 0) || (FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) > (SysUtils.StrToBool(FValeur2) ? 1 : 0));
										break;
									case TChampType.ftmrNumerique:
										Result = ! (FmrChamp.GetValeurNumerique(aNoLigne) < SysUtils.StrToFloat(FValeur1.get_Strings(0)) || FmrChamp.GetValeurNumerique(aNoLigne) > SysUtils.StrToFloat(FValeur2));
										break;
									case TChampType.ftmrDateTime:
										Result = ! (FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDateTime(FValeur1.get_Strings(0)) || FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDateTime(FValeur2));
										break;
									case TChampType.ftmrDate:
										Result = ! (FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDate(FValeur1.get_Strings(0)) || FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDate(FValeur2));
										break;
									case TChampType.ftmrTime:
										Result = ! (FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToTime(FValeur1.get_Strings(0)) || FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToTime(FValeur2));
										break;
									default:
										break;
								}
								break;
							// Strictly outside the inclusive range given by FValeur1[0] and
							// FValeur2.
							case TFiltreOperateurType.opNonComprisEntre:
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = ! (String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), FValeur1.get_Strings(0)) >= 0 && String.CompareOrdinal(FmrChamp.GetValeurTexte(aNoLigne), FValeur2) <= 0);
										break;
									case TChampType.ftmrBooleen:
										Result = ! ((FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) >= (SysUtils.StrToBool(FValeur1.get_Strings(0)) ? 1 : 0) && (FmrChamp.GetValeurBooleen(aNoLigne) ? 1 : 0) <= (SysUtils.StrToBool(FValeur2) ? 1 : 0));
										break;
									case TChampType.ftmrNumerique:
										// Example: with bounds 1 and 10, 0.5 and 11 pass, while 1
										// and 10 fail.
										Result = FmrChamp.GetValeurNumerique(aNoLigne) < SysUtils.StrToFloat(FValeur1.get_Strings(0)) || FmrChamp.GetValeurNumerique(aNoLigne) > SysUtils.StrToFloat(FValeur2);
										break;
									case TChampType.ftmrDateTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDateTime(FValeur1.get_Strings(0)) || FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDateTime(FValeur2);
										break;
									case TChampType.ftmrDate:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDate(FValeur1.get_Strings(0)) || FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDate(FValeur2);
										break;
									case TChampType.ftmrTime:
										Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToTime(FValeur1.get_Strings(0)) || FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToTime(FValeur2);
										break;
									default:
										break;
								}
								break;
							// cAll matches every row; otherwise the row's text form must contain
							// FValeur1[0].
							case TFiltreOperateurType.opContient:
								if (FValeur1.IndexOf(mrConstante.Units.mrConstante.cAll) != -1)
								{
									Result = true;
								}
								else
								{
									switch (FmrChamp.TypeChamp)
									{
										case TChampType.ftmrTexte:
											Result = DelphiSystem.Pos(FValeur1.get_Strings(0), FmrChamp.GetValeurTexte(aNoLigne)) != 0;
											break;
										case TChampType.ftmrBooleen:
											Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne))) != 0;
											break;
										case TChampType.ftmrNumerique:
											Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) != 0;
											break;
										case TChampType.ftmrDateTime:
											Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 0;
											break;
										case TChampType.ftmrDate:
											Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 0;
											break;
										case TChampType.ftmrTime:
											Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 0;
											break;
										default:
											break;
									}
								}
								break;
							// No cAll shortcut here: the marker text is searched for like any
							// other operand.
							case TFiltreOperateurType.opNeContientPas:
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0), FmrChamp.GetValeurTexte(aNoLigne)) == 0;
										break;
									case TChampType.ftmrBooleen:
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne))) == 0;
										break;
									case TChampType.ftmrNumerique:
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) == 0;
										break;
									case TChampType.ftmrDateTime:
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 0;
										break;
									case TChampType.ftmrDate:
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 0;
										break;
									case TChampType.ftmrTime:
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 0;
										break;
									default:
										break;
								}
								break;
							// cAll matches every row; otherwise the row's text form must start
							// with FValeur1[0].
							case TFiltreOperateurType.opCommencePar:
								if (FValeur1.IndexOf(mrConstante.Units.mrConstante.cAll) != -1)
								{
									Result = true;
								}
								else
								{
									switch (FmrChamp.TypeChamp)
									{
										case TChampType.ftmrTexte:
											Result = DelphiSystem.Pos(FValeur1.get_Strings(0), FmrChamp.GetValeurTexte(aNoLigne)) == 1;
											break;
										case TChampType.ftmrBooleen:
											Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne))) == 1;
											break;
										case TChampType.ftmrNumerique:
											Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) == 1;
											break;
										case TChampType.ftmrDateTime:
											Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1;
											break;
										case TChampType.ftmrDate:
											Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1;
											break;
										case TChampType.ftmrTime:
											Result = DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1;
											break;
										default:
											break;
									}
								}
								break;
							case TFiltreOperateurType.opNeCommencePasPar:
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = ! (DelphiSystem.Pos(FValeur1.get_Strings(0), FmrChamp.GetValeurTexte(aNoLigne)) == 1);
										break;
									case TChampType.ftmrBooleen:
										Result = ! (DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne))) == 1);
										break;
									case TChampType.ftmrNumerique:
										Result = ! (DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) == 1);
										break;
									case TChampType.ftmrDateTime:
										Result = ! (DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1);
										break;
									case TChampType.ftmrDate:
										Result = ! (DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1);
										break;
									case TChampType.ftmrTime:
										Result = ! (DelphiSystem.Pos(FValeur1.get_Strings(0), SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1);
										break;
									default:
										break;
								}
								break;
							// cAll matches every row; otherwise the reversed strings are compared
							// as for opFinitPar with fields.
							case TFiltreOperateurType.opFinitPar:
								if (FValeur1.IndexOf(mrConstante.Units.mrConstante.cAll) != -1)
								{
									Result = true;
								}
								else
								{
									switch (FmrChamp.TypeChamp)
									{
										case TChampType.ftmrTexte:
											Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)), StrUtils.ReverseString(FmrChamp.GetValeurTexte(aNoLigne))) == 1;
											break;
										case TChampType.ftmrBooleen:
											Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)), StrUtils.ReverseString(SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne)))) == 1;
											break;
										case TChampType.ftmrNumerique:
											Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)), StrUtils.ReverseString(SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne)))) == 1;
											break;
										case TChampType.ftmrDateTime:
											Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)), StrUtils.ReverseString(SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1;
											break;
										case TChampType.ftmrDate:
											Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)), StrUtils.ReverseString(SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1;
											break;
										case TChampType.ftmrTime:
											Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)), StrUtils.ReverseString(SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1;
											break;
										default:
											break;
									}
								}
								break;
							case TFiltreOperateurType.opNeFinitPasPar:
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte:
										Result = ! (DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)), StrUtils.ReverseString(FmrChamp.GetValeurTexte(aNoLigne))) == 1);
										break;
									case TChampType.ftmrBooleen:
										Result = ! (DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)), StrUtils.ReverseString(SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne)))) == 1);
										break;
									case TChampType.ftmrNumerique:
										Result = ! (DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)), StrUtils.ReverseString(SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne)))) == 1);
										break;
									case TChampType.ftmrDateTime:
										Result = ! (DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)), StrUtils.ReverseString(SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1);
										break;
									case TChampType.ftmrDate:
										Result = ! (DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)), StrUtils.ReverseString(SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1);
										break;
									case TChampType.ftmrTime:
										Result = ! (DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)), StrUtils.ReverseString(SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1);
										break;
									default:
										break;
								}
								break;
						}
					}
					catch (Exception E)
					{
						// Errors in the single-value operators are swallowed here and leave Result
						// at its value when the error occurred.
						DelphiSystem.LastError = E;
						DelphiSystem.LastError = null;
					}
				}
				// Negation is applied last, so it also flips the results chosen in the catch
				// blocks.
				if (IsNot)
				{
					Result = !Result;
				}
			}
			return Result;
		}

		/// <summary>
		/// Adds to aListe the source fields this condition needs, without duplicates. It collects
		/// the filtered field, the destination fields for a field comparison, and, for free text,
		/// every field the model finds in FTexte. AjouterChampSource raises for a BI field that is
		/// neither a source nor a database-calculated field with its own sources.
		/// </summary>
		public override void GetChampSourceUtiliseList(TmrTableList aTableUtiliseModeleSansChargementList, TmrChampList aListe)
		{
			ListHolder Holder = default(ListHolder);
			Holder.aListe = aListe;
			// The filtered field is collected first; the destinations follow under the same choice
			// and operator rules as GetIsUtileModeleSansChargement.
			AjouterChampSource(ref Holder, FmrChamp);
			if (FChoix == TChoixType.cChamp)
			{
				AjouterChampSource(ref Holder, FmrChampDest1);
				if (FOperateur >= TFiltreOperateurType.opComprisEntre && FOperateur <= TFiltreOperateurType.opNonComprisEntre)
				{
					AjouterChampSource(ref Holder, FmrChampDest2);
				}
			}
			// Free text can name fields that appear nowhere else in the condition, so it is
			// scanned as well.
			if (!FIsTexteAutomatique)
			{
				TmrChampList ListTmp = new TmrChampList();
				// The model that scans the text is the filter's owner, or else the filtered
				// field's owner; with neither, the temporary list stays empty.
				if (TComponentHelper.get_Owner(this) is TmrModele)
				{
					((TmrModele) TComponentHelper.get_Owner(this)).RetrouverChampDansFormule(ListTmp, FTexte);
				}
				else if (TComponentHelper.get_Owner(FmrChamp) is TmrModele)
				{
					((TmrModele) TComponentHelper.get_Owner(FmrChamp)).RetrouverChampDansFormule(ListTmp, FTexte);
				}
				// Each field found in the text goes through the same source resolution as the
				// operand fields.
				for (int Index = 0, stop = ListTmp.Count - 1; Index <= stop; Index++)
				{
					AjouterChampSource(ref Holder, ListTmp[Index]);
				}
				ListTmp.Free();
			}
		}

		/// <summary>
		/// A condition with any aggregation other than agAucun applies to an aggregated value
		/// rather than a row.
		/// </summary>
		public bool IsHaving()
		{
			bool Result = FAgregation != TAgregationType.agAucun;
			return Result;
		}

		/// <summary>
		/// Finds the connection used by SQL. A user filter takes the owner of its field's model,
		/// or, while that model is loading, walks its own owners up to the project and takes
		/// mrConnDW. A model-owned filter takes its model's owner, and anything else gives null,
		/// which makes SQL return an empty string.
		/// </summary>
		public virtual TmrComponent GetConnexion()
		{
			TmrComponent Result = default(TmrComponent);
			// The user-filter branch casts the field's owner to TmrModele, so it assumes the
			// filtered field belongs to a model.
			if (this is TmrFiltreUtilisateur)
			{
				if (!((TmrModele) TComponentHelper.get_Owner(FmrChamp)).IsChargement)
				{
					// The model's owner is returned as the connection component.
					Result = (TmrComponent) TComponentHelper.get_Owner(TComponentHelper.get_Owner(FmrChamp));
				}
				else
				{
					Component OwnerTmp = default(Component);
					// The loop stops at the first TmrProjet in the owner chain; without one it
					// runs out of owners.
					for (OwnerTmp = TComponentHelper.get_Owner(this); !(OwnerTmp is TmrProjet); OwnerTmp = TComponentHelper.get_Owner(OwnerTmp))
					{
					}
					Result = ((TmrProjet) OwnerTmp).mrConnDW;
				}
			}
			else if (TComponentHelper.get_Owner(this) is TmrModele)
			{
				// Same rule as for user filters outside loading: the model's owner is the
				// connection.
				Result = (TmrComponent) TComponentHelper.get_Owner(TComponentHelper.get_Owner(this));
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		/// <summary>
		/// Looks for the model first in the filter's owner, then in the filtered field's owner,
		/// then in the owner of the field's table. This order lets filters owned by something other
		/// than a model still reach one.
		/// </summary>
		public virtual TmrComponent GetModele()
		{
			TmrComponent Result = default(TmrComponent);
			// A filter owned directly by a model uses that model even when its field belongs to
			// another.
			if (TComponentHelper.get_Owner(this) is TmrModele)
			{
				Result = (TmrModele) TComponentHelper.get_Owner(this);
			}
			else if (TComponentHelper.get_Owner(FmrChamp) is TmrModele)
			{
				Result = (TmrModele) TComponentHelper.get_Owner(FmrChamp);
			}
			else if (TComponentHelper.get_Owner(FmrChamp) is TmrTable)
			{
				Result = (TmrModele) TComponentHelper.get_Owner(TComponentHelper.get_Owner(FmrChamp));
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		/// <summary>
		/// Finds the user whose attributes RemplacerAttributParValeur reads. A user filter is owned
		/// by the user; otherwise the user comes from the project, two owner levels up (owner's
		/// owner) or three when the filter's owner is a model. With none of these, the result stays
		/// null.
		/// </summary>
		public TmrComponent GetUtilisateur()
		{
			TmrComponent Result = default(TmrComponent);
			if (this is TmrFiltreUtilisateur)
			{
				Result = (TmrComponent) TComponentHelper.get_Owner(this);
			}
			else if (TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)) is TmrProjet)
			{
				// The project's current user is used for filters whose owner sits directly under
				// the project.
				Result = ((TmrProjet) TComponentHelper.get_Owner(TComponentHelper.get_Owner(this))).mrUtilisateur;
			}
			else if (TComponentHelper.get_Owner(this) is TmrModele)
			{
				// Model-owned filters reach the project through model and its owner; the cast
				// assumes that third owner is a TmrProjet.
				Result = ((TmrProjet) TComponentHelper.get_Owner(TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)))).mrUtilisateur;
			}
			return Result;
		}

		/// <summary>
		/// Decides whether this condition is applied in SQL rather than tested row by row in
		/// ResultatFiltre. The product sets the first rule. Then any product result can be
		/// cancelled by the parent-filter rule or by the table-list check.
		/// </summary>
		public override bool IsBonPourSQL(TmrTableList aTableUtiliseModeleSansChargementList)
		{
			bool Result;
			// The product is a global setting, so the same filter can go to SQL in one product and
			// not in another.
			switch (mrProjet.Units.mrProjet.QuelProduit)
			{
				case TProduitType.pMyReport:
				case TProduitType.pMyReportWeb:
				case TProduitType.pMyReportWidget:
				{
					// For the report products, the condition must be active and every field it
					// compares must resolve in the database.
					bool IsBon = false;
					// && binds tighter than ||. The operand part reads: not comparing fields, or
					// the first destination is a source field, or it is a database-calculated BI
					// field and (operator is not a range, or the second destination is a source or
					// database-calculated). So the second destination is only checked on the
					// database-calculated branch.
					if (IsActif && FmrChamp.IsChampSource() && (FChoix != TChoixType.cChamp || FmrChampDest1.IsChampSource() || ((TmrChampBI) FmrChampDest1).CalculType == TCalculType.cBDD && (FOperateur < TFiltreOperateurType.opComprisEntre || FOperateur > TFiltreOperateurType.opNonComprisEntre || FmrChampDest2.IsChampSource() || ((TmrChampBI) FmrChampDest2).CalculType == TCalculType.cBDD)))
					{
						IsBon = true;
					}
					else if (IsActif && TComponentHelper.get_Owner(FmrChamp) is TmrModele && ((TmrChampBI) FmrChamp).CalculType == TCalculType.cBDD)
					{
						// A database-calculated BI field of the model is also accepted as the
						// filtered field, without checking the operand fields.
						IsBon = true;
					}
					// Filters owned by a TmrModeleFichier never go to SQL in these products.
					if (IsBon && TComponentHelper.get_Owner(this) is TmrModeleFichier)
					{
						IsBon = false;
					}
					Result = IsBon;
				}
				break;
				// The data products send every active condition to SQL.
				case TProduitType.pMyDataWeb:
				case TProduitType.pMyDataExcel:
				case TProduitType.pMyDataWidget:
				{
					Result = IsActif;
				}
				break;
				// Same rule for pPage: activity alone decides.
				case TProduitType.pPage:
				{
					Result = IsActif;
				}
				break;
				// Any other product sends nothing to SQL, so ResultatFiltre evaluates every
				// automatic condition in memory.
				default:
				{
					Result = false;
				}
				break;
			}
			// When the owner takes the previous filter into account and a parent filter is in
			// progress, a condition is kept out of SQL in three cases. They are: its group is not
			// that parent, its group combines with OR, or its index in the group is at or after
			// the owner's IndexDsParent. Search filters are exempt.
			if (Result && FIsFiltreRechercher == false && ((TmrOwnerFiltre) TComponentHelper.get_Owner(this)).IsTenirComptePrecedent && ((TmrOwnerFiltre) TComponentHelper.get_Owner(this)).mrFiltreParentEC != null && (!object.Equals(FmrGroupeParent, ((TmrOwnerFiltre) TComponentHelper.get_Owner(this)).mrFiltreParentEC) || FmrGroupeParent.OperateurLogique == TOperateurLogique.opOu || FmrGroupeParent.mrFiltreList.IndexOf(this) >= ((TmrOwnerFiltre) TComponentHelper.get_Owner(this)).IndexDsParent))
			{
				Result = false;
			}
			// Last, the conditions kept so far must also use only tables from the given list; a
			// null list passes.
			if (Result)
			{
				Result = GetIsUtileModeleSansChargement(aTableUtiliseModeleSansChargementList);
			}
			return Result;
		}

		/// <summary>
		/// Builds the label shown for the condition. The parts, in order, are the complementary
		/// text, a "not" word or a space, and an opening parenthesis for the null test. Free text
		/// shown with HTML uses the escaped FTexte. Otherwise the label is field, operator and
		/// operand, with a trailing OR ... IS NULL), and the automatic label goes through
		/// OterDiese.
		/// </summary>
		public override string GetTexteAfficher(TmrLangue aLangue, [DefaultParameterValue("")] string aTexteComplementaire, [DefaultParameterValue(true)] bool aIsInclureHTML)
		{
			HtmlComplementState State = default(HtmlComplementState);
			State.aIsInclureHTML = aIsInclureHTML;
			State.aTexteComplementaire = aTexteComplementaire;
			// The label starts from the complementary text; GetImageToujoursAppliqued also tests
			// whether that text is empty to pick its image.
			string Result = State.aTexteComplementaire;
			// Negation is shown as a word plus two spaces; without it, a single space separates
			// the prefix from what follows.
			if (IsNot)
			{
				Result = Result + mrResourceString.Units.mrResourceString.rs_Non + "  ";
			}
			else
			{
				Result = Result + " ";
			}
			// This parenthesis is closed only by the null-test text at the end, which is written
			// on the automatic-text path alone.
			if (FIsAvecEmpty)
			{
				Result = Result + "(";
			}
			// Free text without HTML falls through to the automatic label below, built from field,
			// operator and operand.
			if ((FIsTexteAutomatique == false) & State.aIsInclureHTML)
			{
				Result = GetImageToujoursAppliqued(this, ref State) + Result + SysUtils.StringReplace(FTexte, "<", "&lt;", TReplaceFlags.rfReplaceAll);
			}
			else
			{
				// The field part is skipped when no field is set, but the operator and operand are
				// still appended.
				if (FmrChamp != null)
				{
					// Source fields are shown with their table alias, e.g. Alias.Libelle, wrapped
					// with the aggregation the way SQL would name them.
					if (FmrChamp.IsChampSource())
					{
						Result = GetImageToujoursAppliqued(this, ref State) + Result + TmrChamp.ClassAjouterAgregation(TmrChamp.FieldFactory.fws, ((TmrTable) TComponentHelper.get_Owner(FmrChamp)).Alias + "." + FmrChamp.GetLibelle(aLangue) + " ", FAgregation, FmrChamp.IsFormuleSQLCalculed());
					}
					else
					{
						Result = GetImageToujoursAppliqued(this, ref State) + Result + TmrChamp.ClassAjouterAgregation(TmrChamp.FieldFactory.fws, FmrChamp.GetLibelle(aLangue), FAgregation, FmrChamp.IsFormuleSQLCalculed());
					}
				}
				// Symbolic operators are shown as in SQL; the others use localized resource words.
				switch (FOperateur)
				{
					case TFiltreOperateurType.opEgal:
						Result = Result + " = ";
						break;
					case TFiltreOperateurType.opDifferentDe:
						// With HTML only "<" is escaped; ">" and ">=" are left as they are.
						Result = Result + StrUtils.IfThen(State.aIsInclureHTML, " &lt;> ", " <> ");
						break;
					case TFiltreOperateurType.opSuperieur:
						Result = Result + " > ";
						break;
					case TFiltreOperateurType.opSuperieurEgal:
						Result = Result + " >= ";
						break;
					case TFiltreOperateurType.opInferieur:
						Result = Result + StrUtils.IfThen(State.aIsInclureHTML, " &lt; ", " < ");
						break;
					case TFiltreOperateurType.opInferieurEgal:
						Result = Result + StrUtils.IfThen(State.aIsInclureHTML, " &lt;= ", " <= ");
						break;
					case TFiltreOperateurType.opComprisEntre:
						Result = Result + " " + mrResourceString.Units.mrResourceString.rs_ComprisEntre + " ";
						break;
					case TFiltreOperateurType.opNonComprisEntre:
						Result = Result + " " + mrResourceString.Units.mrResourceString.rs_NonComprisEntre + " ";
						break;
					case TFiltreOperateurType.opContient:
						Result = Result + " " + mrResourceString.Units.mrResourceString.rs_Contient + " ";
						break;
					case TFiltreOperateurType.opNeContientPas:
						Result = Result + " " + mrResourceString.Units.mrResourceString.rs_NeContientPas + " ";
						break;
					case TFiltreOperateurType.opCommencePar:
						Result = Result + " " + mrResourceString.Units.mrResourceString.rs_CommencePar + " ";
						break;
					case TFiltreOperateurType.opNeCommencePasPar:
						Result = Result + " " + mrResourceString.Units.mrResourceString.rs_NeCommencePasPar + " ";
						break;
					case TFiltreOperateurType.opFinitPar:
						Result = Result + " " + mrResourceString.Units.mrResourceString.rs_FinitPar + " ";
						break;
					case TFiltreOperateurType.opNeFinitPasPar:
						Result = Result + " " + mrResourceString.Units.mrResourceString.rs_NeFinitPasPar + " ";
						break;
				}
				// Value operands show FValeur1 as comma text, plus "and" and FValeur2 for ranges,
				// without replacing date markers.
				if (FChoix == TChoixType.cValeur)
				{
					// Escaping "<" is applied only when the label is HTML.
					Result = Result + StrUtils.IfThen(State.aIsInclureHTML, SysUtils.StringReplace(Valeur1.CommaText, "<", "&lt;", TReplaceFlags.rfReplaceAll), Valeur1.CommaText);
					if (FOperateur >= TFiltreOperateurType.opComprisEntre && FOperateur <= TFiltreOperateurType.opNonComprisEntre)
					{
						Result = Result + " " + mrResourceString.Units.mrResourceString.rs_Et + " " + StrUtils.IfThen(State.aIsInclureHTML, SysUtils.StringReplace(FValeur2, "<", "&lt;", TReplaceFlags.rfReplaceAll), FValeur2);
					}
				}
				else if (FChoix == TChoixType.cAttribut)
				{
					// Attribute operands are shown as {att=names}, with a second {att=...} for the
					// upper bound of ranges.
					Result = Result + "{att=" + StrUtils.IfThen(State.aIsInclureHTML, SysUtils.StringReplace(FAttribut1.CommaText, "<", "&lt;", TReplaceFlags.rfReplaceAll), FAttribut1.CommaText) + "}";
					if (FOperateur >= TFiltreOperateurType.opComprisEntre && FOperateur <= TFiltreOperateurType.opNonComprisEntre)
					{
						Result = Result + " " + mrResourceString.Units.mrResourceString.rs_Et + " " + "{att=" + StrUtils.IfThen(State.aIsInclureHTML, SysUtils.StringReplace(FAttribut2, "<", "&lt;", TReplaceFlags.rfReplaceAll), FAttribut2) + "}";
					}
				}
				else
				{
					// Field operands: a missing first destination is skipped, and the second is
					// shown only for ranges.
					if (FmrChampDest1 != null)
					{
						if (FmrChampDest1.IsChampSource())
						{
							Result = Result + ((TmrTable) TComponentHelper.get_Owner(FmrChampDest1)).Alias + "." + FmrChampDest1.GetLibelle(aLangue);
						}
						else
						{
							Result = Result + FmrChampDest1.GetLibelle(aLangue);
						}
					}
					if (FOperateur >= TFiltreOperateurType.opComprisEntre && FOperateur <= TFiltreOperateurType.opNonComprisEntre && FmrChampDest2 != null)
					{
						if (FmrChampDest2.IsChampSource())
						{
							Result = Result + " " + mrResourceString.Units.mrResourceString.rs_Et + " " + ((TmrTable) TComponentHelper.get_Owner(FmrChampDest2)).Alias + "." + FmrChampDest2.GetLibelle(aLangue);
						}
						else
						{
							Result = Result + " " + mrResourceString.Units.mrResourceString.rs_Et + " " + FmrChampDest2.GetLibelle(aLangue);
						}
					}
				}
				// FmrChamp is dereferenced here without the null check used above, so a null-test
				// label needs a field.
				if (FIsAvecEmpty)
				{
					if (FmrChamp.IsChampSource())
					{
						Result = Result + " OR " + TmrChamp.ClassAjouterAgregation(TmrChamp.FieldFactory.fws, ((TmrTable) TComponentHelper.get_Owner(FmrChamp)).Alias + "." + FmrChamp.GetLibelle(aLangue) + " ", FAgregation, FmrChamp.IsFormuleSQLCalculed()) + " IS NULL) ";
					}
					else
					{
						Result = Result + " OR " + TmrChamp.ClassAjouterAgregation(TmrChamp.FieldFactory.fws, FmrChamp.GetLibelle(aLangue), FAgregation, FmrChamp.IsFormuleSQLCalculed()) + " IS NULL) ";
					}
				}
				// Applied only to the automatic label; the free-text HTML label above is returned
				// without it.
				Result = mrCommun.Units.mrCommun.OterDiese(Result);
			}
			return Result;
		}

		/// <summary>
		/// Returns FValeur1 as delimited text with date markers replaced. cETLDate becomes the
		/// model's last ETL date-time, cDate today's date, and cETLDateOK the model's
		/// DateDernierETLOK. Markers are found and replaced without regard to case, in that fixed
		/// order.
		/// </summary>
		public string GetValeur1AccoladeTraitee()
		{
			string Result = "";
			// DelimitedText uses the list's delimiter and quoting rules, which can differ from the
			// CommaText used elsewhere.
			Result = Valeur1.DelimitedText;
			// Searching in lowercase copies makes marker detection case-insensitive; rfIgnoreCase
			// gives the same for the replacement.
			if (DelphiSystem.Pos(SysUtils.LowerCase(mrConstante.Units.mrConstante.cETLDate), SysUtils.LowerCase(Result)) != 0)
			{
				Result = SysUtils.StringReplace(Result, mrConstante.Units.mrConstante.cETLDate, SysUtils.DateTimeToStr(((TmrModele) GetModele()).DateDernierETL), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			}
			// The current date comes from the clock at call time, so the result changes from day
			// to day.
			if (DelphiSystem.Pos(SysUtils.LowerCase(mrConstante.Units.mrConstante.cDate), SysUtils.LowerCase(Result)) != 0)
			{
				Result = SysUtils.StringReplace(Result, mrConstante.Units.mrConstante.cDate, SysUtils.DateToStr(SysUtils.Date()), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			}
			if (DelphiSystem.Pos(SysUtils.LowerCase(mrConstante.Units.mrConstante.cETLDateOK), SysUtils.LowerCase(Result)) != 0)
			{
				Result = SysUtils.StringReplace(Result, mrConstante.Units.mrConstante.cETLDateOK, SysUtils.DateTimeToStr(((TmrModele) GetModele()).DateDernierETLOK), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			}
			return Result;
		}

		/// <summary>
		/// Unlike the mrChamp setter, this neither compares nor calls SetIsModified.
		/// </summary>
		public void ChangerChampSansModifierModele(TmrChamp aChamp)
		{
			FmrChamp = aChamp;
		}

		/// <summary>
		/// Turns attribute names into filter values for the current user. An administrator outside
		/// ComWeb gets cAll for every attribute other than cLogin, so that equality and the other
		/// cAll-aware operators match all rows. Everyone else gets the attribute's values, split on
		/// ';', added to FValeur1, and FValeur2 gets the value returned for FAttribut2.
		/// </summary>
		public void RemplacerAttributParValeur()
		{
			int Index;
			int stop;
			bool IsFiltreNoRestriction;
			TmrUtilisateur Utilisateur;
			// GetUtilisateur can give null; the code below dereferences the user directly.
			Utilisateur = (TmrUtilisateur) GetUtilisateur();
			FValeur1.Clear();
			// Administrators of non-ComWeb users are the only case without restriction.
			IsFiltreNoRestriction = Utilisateur.IsAdmin && !Utilisateur.IsComWeb;
			FValeur1.Clear();
			// Because FValeur1 is sorted with duplicates ignored, values from several attributes
			// merge into one ordered set; a cAll added for two attributes appears once.
			for (Index = 0, stop = FAttribut1.Count - 1; Index <= stop; Index++)
			{
				// cLogin is resolved even for administrators, so the login-based restriction still
				// applies to them.
				if (IsFiltreNoRestriction && String.CompareOrdinal(FAttribut1.get_Strings(Index), mrConstante.Units.mrConstante.cLogin) != 0)
				{
					FValeur1.Add(mrConstante.Units.mrConstante.cAll);
				}
				else
				{
					// Called for its side effect of adding values to FValeur1; its return value is
					// not used here.
					GetValeurAttribut(this, FAttribut1.get_Strings(Index), Utilisateur, true);
				}
			}
			// Same administrator rule for the upper-bound attribute.
			if (IsFiltreNoRestriction && String.CompareOrdinal(FAttribut2, mrConstante.Units.mrConstante.cLogin) != 0)
			{
				FValeur2 = mrConstante.Units.mrConstante.cAll;
			}
			else
			{
				// isValeur1 false: nothing is added to FValeur1, and only the returned text is
				// kept.
				FValeur2 = GetValeurAttribut(this, FAttribut2, Utilisateur, false);
			}
		}

		/// <summary>
		/// Writes go through SetmrChamp, so assigning a different field marks the filter modified;
		/// ChangerChampSansModifierModele skips that.
		/// </summary>
		[Browsable(true)]
		public TmrChamp mrChamp
		{
			get
			{
				TmrChamp Result = FmrChamp;
				return Result;
			}
			[param : In]
			set
			{
				SetmrChamp(value);
			}
		}

		/// <summary>
		/// Reads through the virtual GetIsActif and writes through SetIsActif.
		/// </summary>
		[Browsable(true)]
		public bool IsActif
		{
			get
			{
				bool Result = GetIsActif();
				return Result;
			}
			[param : In]
			set
			{
				SetIsActif(value);
			}
		}

		/// <summary>
		/// Reads through the virtual GetAgregation; SQL uses FAgregation directly.
		/// </summary>
		[Browsable(true)]
		public TAgregationType Agregation
		{
			get
			{
				TAgregationType Result = GetAgregation();
				return Result;
			}
			[param : In]
			set
			{
				SetAgregation(value);
			}
		}

		/// <summary>
		/// Writing through SetChoix clears the destination fields when the new choice is not
		/// cChamp.
		/// </summary>
		[Browsable(true)]
		public TChoixType Choix
		{
			get
			{
				TChoixType Result = FChoix;
				return Result;
			}
			[param : In]
			set
			{
				SetChoix(value);
			}
		}

		[Browsable(true)]
		public TFiltreOperateurType Operateur
		{
			get
			{
				TFiltreOperateurType Result = FOperateur;
				return Result;
			}
			[param : In]
			set
			{
				SetOperateur(value);
			}
		}

		/// <summary>
		/// Read-only reference to the owned list: callers edit it in place, and such edits call no
		/// setter and set no modification flag.
		/// </summary>
		[Browsable(true)]
		public TStringList Valeur1
		{
			get
			{
				TStringList Result = FValeur1;
				return Result;
			}
		}

		/// <summary>
		/// Writes go through SetValeur2 with an ordinal comparison.
		/// </summary>
		[Browsable(true)]
		public string Valeur2
		{
			get
			{
				string Result = FValeur2;
				return Result;
			}
			[param : In]
			set
			{
				SetValeur2(value);
			}
		}

		/// <summary>
		/// Writes the field directly, without a modification flag and without checking FChoix.
		/// </summary>
		[Browsable(true)]
		public TmrChamp mrChampDest1
		{
			get
			{
				TmrChamp Result = FmrChampDest1;
				return Result;
			}
			set
			{
				FmrChampDest1 = value;
			}
		}

		[Browsable(true)]
		public TmrChamp mrChampDest2
		{
			get
			{
				TmrChamp Result = FmrChampDest2;
				return Result;
			}
			set
			{
				FmrChampDest2 = value;
			}
		}

		[Browsable(true)]
		public bool IsTenirComptePrecedent
		{
			get
			{
				bool Result = FIsTenirComptePrecedent;
				return Result;
			}
			set
			{
				FIsTenirComptePrecedent = value;
			}
		}

		[Browsable(true)]
		public bool IsTexteAutomatique
		{
			get
			{
				bool Result = FIsTexteAutomatique;
				return Result;
			}
			set
			{
				FIsTexteAutomatique = value;
			}
		}

		[Browsable(true)]
		public string Texte
		{
			get
			{
				string Result = FTexte;
				return Result;
			}
			set
			{
				FTexte = value;
			}
		}

		/// <summary>
		/// Reads through the virtual GetIsToujoursAppliqued, writes through SetIsToujoursAppliqued.
		/// </summary>
		[Browsable(true)]
		public bool IsToujoursAppliqued
		{
			get
			{
				bool Result = GetIsToujoursAppliqued();
				return Result;
			}
			[param : In]
			set
			{
				SetIsToujoursAppliqued(value);
			}
		}

		[Browsable(true)]
		public bool IsAvecEmpty
		{
			get
			{
				bool Result = FIsAvecEmpty;
				return Result;
			}
			set
			{
				FIsAvecEmpty = value;
			}
		}

		[Browsable(true)]
		public TStringList Attribut1
		{
			get
			{
				TStringList Result = FAttribut1;
				return Result;
			}
		}

		[Browsable(true)]
		public string Attribut2
		{
			get
			{
				string Result = FAttribut2;
				return Result;
			}
			[param : In]
			set
			{
				SetAttribut2(value);
			}
		}

		/// <summary>
		/// SQL overwrites this on every call, so a value set here lasts only until the next SQL
		/// build.
		/// </summary>
		[Browsable(true)]
		public bool IsAttributUtiliseVide
		{
			get
			{
				bool Result = FIsAttributUtiliseVide;
				return Result;
			}
			set
			{
				FIsAttributUtiliseVide = value;
			}
		}

		[Browsable(true)]
		public bool IsFiltreRechercher
		{
			get
			{
				bool Result = FIsFiltreRechercher;
				return Result;
			}
			set
			{
				FIsFiltreRechercher = value;
			}
		}

		[Browsable(true)]
		public string TexteRecherche
		{
			get
			{
				string Result = FTexteRecherche;
				return Result;
			}
			set
			{
				FTexteRecherche = value;
			}
		}

		/// <summary>
		/// These constructors only call the base class: none of the defaults are set, and FValeur1
		/// and FAttribut1 stay null until assigned.
		/// </summary>
		public TmrFiltre(Component aOwner, TmrList aList) : base(aOwner, aList) {}

		public TmrFiltre(Component aOwner, TmrList aList, string aNom) : base(aOwner, aList, aNom) {}

		public TmrFiltre(Component aOwner) : this(aOwner, null, "", "") {}

		public TmrFiltre() {}

		/// <summary>
		/// Adds a field once; IndexOf makes repeated calls for the same field harmless.
		/// </summary>
		private static void AjouterChamp(ref ListHolder Holder, TmrChamp aChp)
		{
			if (Holder.aListe.IndexOf(aChp) == -1)
			{
				Holder.aListe.Add(aChp);
			}
		}

		/// <summary>
		/// Resolves a field to the source fields it needs. A source field is added itself, and a BI
		/// field with a source adds that source. A database-calculated BI field adds the sources it
		/// uses through RemplirChampSourceUtilise. Anything else raises, naming the field.
		/// </summary>
		private static void AjouterChampSource(ref ListHolder Holder, TmrChamp aChp)
		{
			// Fields that are not source fields are cast to TmrChampBI, so every non-source field
			// is assumed to be a BI field.
			if (aChp.IsChampSource())
			{
				AjouterChamp(ref Holder, aChp);
			}
			else if (((TmrChampBI) aChp).mrChampSource != null)
			{
				// Only the direct source is added, not the BI field itself.
				AjouterChamp(ref Holder, ((TmrChampBI) aChp).mrChampSource);
			}
			else if (((TmrChampBI) aChp).CalculType == TCalculType.cBDD)
			{
				((TmrChampBI) aChp).RemplirChampSourceUtilise(Holder.aListe, true, true);
			}
			else
			{
				// Raised for BI fields computed outside the database, which this path cannot
				// resolve to source columns.
				throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampTransformeInterditModSsChargement, new object[]{aChp.Nom}));
			}
		}

		/// <summary>
		/// Like AjouterChampSource but never raises. Source fields are added once, and every other
		/// field, whatever its calculation type, is handed to RemplirChampSourceUtilise with the
		/// list.
		/// </summary>
		private static void AjouterChampSourceUtilise(ref ChampSourceHolder Holder, TmrChamp aChp)
		{
			// Only direct source fields are deduplicated here; entries added by
			// RemplirChampSourceUtilise follow that method's own rules.
			if (aChp.IsChampSource())
			{
				if (Holder.ChpSourceList.IndexOf(aChp) == -1)
				{
					Holder.ChpSourceList.Add(aChp);
				}
			}
			else
			{
				((TmrChampBI) aChp).RemplirChampSourceUtilise(Holder.ChpSourceList, true, true);
			}
		}

		/// <summary>
		/// Returns a link image for the always-applied flag, or an empty string. The image is added
		/// only in the Data products and only for HTML labels, and each link's href is the
		/// always-applied key name. The image chosen depends on two things: whether complementary
		/// text was given and whether the flag is set, giving four variants.
		/// </summary>
		private static string GetImageToujoursAppliqued(TmrFiltre Self, ref HtmlComplementState State)
		{
			string Result;
			// Outside the Data products or without HTML, no image is added and the label starts
			// with its text.
			if (mrCommun.Units.mrCommun.GetIsDataAndCo() && State.aIsInclureHTML)
			{
				// Non-empty complementary text selects one pair of images, and empty text the
				// other pair.
				if (!String.IsNullOrEmpty(State.aTexteComplementaire))
				{
					if (Self.IsToujoursAppliqued)
					{
						Result = "<a href=\"" + mrConstante.Units.mrConstante.cCleIsToujoursAppliqued + "\"><IMG src=\"idx:20\"></a>";
					}
					else
					{
						Result = "<a href=\"" + mrConstante.Units.mrConstante.cCleIsToujoursAppliqued + "\"><IMG src=\"idx:19\"></a>";
					}
				}
				else if (Self.IsToujoursAppliqued)
				{
					Result = "<a href=\"" + mrConstante.Units.mrConstante.cCleIsToujoursAppliqued + "\"><IMG src=\"idx:6\"></a>";
				}
				else
				{
					Result = "<a href=\"" + mrConstante.Units.mrConstante.cCleIsToujoursAppliqued + "\"><IMG src=\"idx:5\"></a>";
				}
			}
			else
			{
				Result = "";
			}
			return Result;
		}

		/// <summary>
		/// Looks up an attribute's value for a user, walking up to parent users while the value is
		/// empty. With isValeur1, each ';'-separated part is also added to the filter's FValeur1.
		/// An escape sequence lets a part contain a literal ';': it is swapped for a placeholder
		/// before splitting and turned into a ';' afterwards.
		/// </summary>
		private static string GetValeurAttribut(TmrFiltre Self, string aAttribut, TmrUtilisateur aUtilisateur, bool isValeur1)
		{
			string Result;
			// An empty value at this level defers to the parent user; the first ancestor with a
			// value, or the last one, decides.
			if (String.IsNullOrEmpty(aUtilisateur.AttributList.get_Values(aAttribut)) && aUtilisateur.mrUtilisateurParent != null)
			{
				Result = GetValeurAttribut(Self, aAttribut, aUtilisateur.mrUtilisateurParent, isValeur1);
			}
			else
			{
				// Reached at the user that has the value or has no parent. In Center mode, a named
				// attribute that is still empty stops processing with an error naming the
				// attribute.
				if (mrCommun.Units.mrCommun.GetIsCenter() && !String.IsNullOrEmpty(aAttribut) && String.IsNullOrEmpty(aUtilisateur.AttributList.get_Values(aAttribut)))
				{
					throw new Exception("L'attribut \"" + aAttribut + "\" est utilisé dans le report mais sa valeur n'est pas définie");
				}
				Result = aUtilisateur.AttributList.get_Values(aAttribut);
			}
			// An empty result adds nothing to FValeur1 and is returned as empty text.
			if (!String.IsNullOrEmpty(Result))
			{
				// Escaped separators are hidden before the split so they do not cut the value.
				Result = SysUtils.StringReplace(Result, AttributEscapeConstants.echappement, AttributEscapeConstants.echappementDifferent, TReplaceFlags.rfReplaceAll);
				// Example: the value A;B splits into A and B, and with isValeur1 both are added to
				// FValeur1.
				string[] ValeurList = Result.Split(new char[]{';'});
				// Only the lower-bound call fills the list; the returned text still carries the
				// placeholder, not the restored ';'.
				if (isValeur1)
				{
					for (int Index = 0, stop = ValeurList.Length - 1; Index <= stop; Index++)
					{
						Self.FValeur1.Add(SysUtils.StringReplace(ValeurList[Index], AttributEscapeConstants.echappementDifferent, AttributEscapeConstants.pointVirgule, TReplaceFlags.rfReplaceAll));
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Replaces the date markers in one value with actual dates (last ETL date-time, today,
		/// last successful ETL date-time) before SQL formats it. The rules are the same as in
		/// GetValeur1AccoladeTraitee, applied to a single string.
		/// </summary>
		private static string RemplacerDateDansValeur(TmrFiltre Self, string aValeur)
		{
			string Result = aValeur;
			if (DelphiSystem.Pos(SysUtils.LowerCase(mrConstante.Units.mrConstante.cETLDate), SysUtils.LowerCase(Result)) != 0)
			{
				Result = SysUtils.StringReplace(Result, mrConstante.Units.mrConstante.cETLDate, SysUtils.DateTimeToStr(((TmrModele) Self.GetModele()).DateDernierETL), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			}
			if (DelphiSystem.Pos(SysUtils.LowerCase(mrConstante.Units.mrConstante.cDate), SysUtils.LowerCase(Result)) != 0)
			{
				Result = SysUtils.StringReplace(Result, mrConstante.Units.mrConstante.cDate, SysUtils.DateToStr(SysUtils.Date()), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			}
			if (DelphiSystem.Pos(SysUtils.LowerCase(mrConstante.Units.mrConstante.cETLDateOK), SysUtils.LowerCase(Result)) != 0)
			{
				Result = SysUtils.StringReplace(Result, mrConstante.Units.mrConstante.cETLDateOK, SysUtils.DateTimeToStr(((TmrModele) Self.GetModele()).DateDernierETLOK), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			}
			return Result;
		}

		/// <summary>
		/// Names a field in a clause in one of four shapes. With aggregation, the name is wrapped
		/// by ClassAjouterAgregation: the bracketed name passed through the connection's
		/// GetNomElement when brackets are requested, otherwise the field's SQL formula. Without
		/// aggregation it is either that bracketed name, or the formula wrapped in "( ... )" when
		/// it is a calculated formula.
		/// </summary>
		private static string GetNomChampSQL(ref FiltreFlags Flags, TmrFiltre Self, TmrChamp aChamp)
		{
			string Result;
			// Asked per field, so a subclass can aggregate the filtered field but not the
			// destination fields, for example.
			if (Self.GetIsAjouterAgregation(aChamp))
			{
				// Bracket mode names the column by its bracketed name through the connection
				// instead of expanding the formula.
				if (Flags.aIsNomChampCrochet)
				{
					Result = TmrChamp.ClassAjouterAgregation(TmrChamp.FieldFactory.fws, Flags.connexion.GetNomElement(aChamp.NomAvecCrochet()), Self.FAgregation, aChamp.IsFormuleSQLCalculed());
				}
				else
				{
					Result = TmrChamp.ClassAjouterAgregation(TmrChamp.FieldFactory.fws, aChamp.FormuleSQL(false, Flags.aIsFiltreDeleteInsertSuppression, 1, null, 0), Self.FAgregation, aChamp.IsFormuleSQLCalculed());
				}
			}
			else if (Flags.aIsNomChampCrochet)
			{
				// Bracketed name without aggregation: no parentheses are added around it.
				Result = Flags.connexion.GetNomElement(aChamp.NomAvecCrochet());
			}
			else
			{
				// Calculated formulas get parentheses so that operators around them in the clause
				// bind to the whole formula.
				Result = StrUtils.IfThen(aChamp.IsFormuleSQLCalculed(), "( ", "") + aChamp.FormuleSQL(false, Flags.aIsFiltreDeleteInsertSuppression, 1, null, 0) + StrUtils.IfThen(aChamp.IsFormuleSQLCalculed(), " )", "");
			}
			return Result;
		}

		/// <summary>
		/// Factory registered under TmrFiltreGeneral.buv that creates TmrFiltre instances; each
		/// CreateInstance overload calls the constructor with the same parameters.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class FilterFactory : TmrFiltreGeneral.buv
		{
			/// <summary>
			/// Holds the one instance made by the static constructor.
			/// </summary>
			public static FilterFactory fwr;
			/// <summary>
			/// The handle of TmrFiltre tells the factory base which class it produces, and
			/// FClassParent links it to the parent factory.
			/// </summary>
			public FilterFactory()
			{
				FInstanceTypeHandle = typeof(TmrFiltre).TypeHandle;
				FClassParent = TmrFiltreGeneral.buv.fwp;
			}

			/// <summary>
			/// Creating fwr here, then running TmrFiltre's static constructor, makes the factory
			/// exist before its class is first used.
			/// </summary>
			static FilterFactory()
			{
				fwr = new FilterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TmrFiltre).TypeHandle);
			}

			/// <summary>
			/// Goes through the one-argument constructor, which chains to the constructor that sets
			/// defaults and creates both lists.
			/// </summary>
			public override object CreateInstance(Component aOwner)
			{
				var Result = new TmrFiltre(aOwner);
				return Result;
			}

			public override object CreateInstance(Component aOwner, TmrList aList)
			{
				var Result = new TmrFiltre(aOwner, aList);
				return Result;
			}

			public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
			{
				var Result = new TmrFiltre(aOwner, aList, aNom);
				return Result;
			}

			public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
			{
				var Result = new TmrFiltre(aOwner, aList, aNom, aTraductionListCommaText);
				return Result;
			}

			/// <summary>
			/// The parameterless constructor sets no defaults and creates neither string list.
			/// </summary>
			public override object CreateInstance()
			{
				var Result = new TmrFiltre();
				return Result;
			}
		}
	}
}
