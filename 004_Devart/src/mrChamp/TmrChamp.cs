/*
 * Models one report field: its name, type, size and database description, the SQL text that
 * selects it, and a three-step history of its text value while rows are walked. The setters for
 * name, type, size and description mark the owning model as modified and pass the change on to the
 * fields in FmrChampDestList. Name and description changes also rewrite any "[(alias).(name)]"
 * references in the model's BI field formulas. RafraichirValeurList builds a SELECT DISTINCT on
 * this field, with the joins and filters found through the owner chain, runs it and fills
 * FValeurList. For a source field the chain runs field, table, model, connection, project; for a
 * model-owned field it runs field, model, connection, project.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using mrComponent;
using mrConstante;
using mrModele;

namespace mrChamp
{
	//=======================
	// TmrChamp
	//=======================
	public partial class TmrChamp : mrComponent.TmrComponent
	{
		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal string FDescriptionBDD;
		/// <summary>
		/// Set to true by the constructors that take an owner or a TmrChampList, and again at every
		/// start of RafraichirValeurList.
		/// </summary>
		protected internal bool FIsAvertissement1000Valeur;
		protected internal object FMyTag;
		/// <summary>
		/// Holds a single progress handler, not a multicast chain. RafraichirValeurList calls it
		/// with this field and a percentage while it fills FValeurList.
		/// </summary>
		protected internal global::mrChamp.TRafraichirValeurList FOnRafraichirValeurList;
		/// <summary>
		/// Appended after "_" by GetAliasSQL. RafraichirValeurList resets it to 0 before building
		/// its query.
		/// </summary>
		protected internal int FPlaceDansRequete;
		/// <summary>
		/// Holds the SQL last built by RafraichirValeurList. Each call first resets it to "", so it
		/// stays empty when a file model fills the list itself.
		/// </summary>
		protected internal string FRequetePourValeurList;
		/// <summary>
		/// Stored size. GetTaille and the Taille property expose it only for text fields; the
		/// stored value is kept when the type changes.
		/// </summary>
		protected internal int FTaille;
		protected internal global::mrConstante.TChampType FTypeChamp;
		/// <summary>
		/// Created on the first refresh, cleared on each later one, and freed in Liberer.
		/// </summary>
		protected internal global::Borland.Vcl.TStringList FValeurList;
		/// <summary>
		/// These three fields form a value history: each SetValeur call shifts current to previous
		/// and previous to rollback, and Annuler shifts it back one step.
		/// </summary>
		protected internal string FValuePrecedenteRollback;
		protected internal string FValuePrecedenteTexte;
		protected internal string FValueTexte;
		/// <summary>
		/// Fields fed by this one. Renames, type changes, size changes and deletion are all pushed
		/// down to them.
		/// </summary>
		protected internal global::mrChamp.TmrChampList FmrChampDestList;

		/// <summary>
		/// Returns the VCL owner; the nested calls further down climb the ownership tree one level
		/// per call.
		/// </summary>
		private static System.ComponentModel.Component Proprietaire(System.ComponentModel.Component aComponent)
		{
			return Borland.Vcl.TComponentHelper.get_Owner(aComponent);
		}
		/// <summary>
		/// Maps the field type to a dataset field type; for example, numeric gives ftFloat. Any
		/// value outside the six known types is treated as text and gives ftWideString.
		/// </summary>
		internal TFieldType GetDataType()
		{
		TFieldType _TDataType;
			switch (TypeChamp)
			{
				case TChampType.ftmrTexte: _TDataType = TFieldType.ftWideString; break;
				case TChampType.ftmrBooleen: _TDataType = TFieldType.ftBoolean; break;
				case TChampType.ftmrNumerique: _TDataType = TFieldType.ftFloat; break;
				case TChampType.ftmrDateTime: _TDataType = TFieldType.ftDateTime; break;
				case TChampType.ftmrDate: _TDataType = TFieldType.ftDate;break;
				case TChampType.ftmrTime: _TDataType = TFieldType.ftTime; break;
				default: _TDataType = TFieldType.ftWideString; break;
			}
			return _TDataType;
		}
		/// <summary>
		/// Falls back to the field name when no description is set (null or ""), so the property
		/// only comes back empty when the name is empty too.
		/// </summary>
		internal string GetDescriptionBDD()
		{
		string _TDescriptionBDD;
			if (!string.IsNullOrEmpty(FDescriptionBDD)) _TDescriptionBDD = FDescriptionBDD; else _TDescriptionBDD = FNom;
			return _TDescriptionBDD;
		}
		/// <summary>
		/// Acts only on a real change, with null and "" compared as equal. It looks for the model
		/// as the direct owner or the owner's owner and marks it modified. For a table-owned field
		/// it then rewrites, case-insensitively, the formulas of non-group BI fields that have no
		/// source field. Example: name CLI in table alias T1, old description empty, new "Client":
		/// "[(T1).(CLI)]" becomes "[(T1).(CLI : Client)]".
		/// </summary>
		internal void SetDescriptionBDD(string Value)
		{
		mrModele.TmrModele _TmrModele=null;
		string _TDescriptionBDDOld;
		int I;
			if ((FDescriptionBDD ?? "") != (Value ?? ""))
			{
				if (Proprietaire(this) is TmrModele) _TmrModele = (TmrModele)Proprietaire(this);
				else if (Proprietaire(this)!=null)
				{
					if (Proprietaire(Proprietaire(this)) is TmrModele) _TmrModele = (TmrModele)Proprietaire(Proprietaire(this));
				}
				if (_TmrModele != null) _TmrModele.SetIsModified(true);
				// The old display name must be captured before the field is assigned; after the
				// assignment, NomAvecDescriptionBDD returns the new form.
				_TDescriptionBDDOld = NomAvecDescriptionBDD("");
				FDescriptionBDD = Value;
				if (Proprietaire(this) is mrTable.TmrTable)
				{
					for (I = 0; I < _TmrModele.mrChampBIList.Count; I++)
					{
						if (!(_TmrModele.mrChampBIList[I].IsGroupe) && _TmrModele.mrChampBIList[I].mrChampSource==null)
						{
							_TmrModele.mrChampBIList[I].TexteFormule=Borland.Vcl.Units.SysUtils.StringReplace(_TmrModele.mrChampBIList[I].TexteFormule,"[("+((mrTable.TmrTable)Proprietaire(this)).Alias+").("+_TDescriptionBDDOld+")]","[("+((mrTable.TmrTable)Proprietaire(this)).Alias+").("+NomAvecDescriptionBDD("")+")]",TReplaceFlags.rfReplaceAll|TReplaceFlags.rfIgnoreCase);
						}
					}
				}
			}
		}
		/// <summary>
		/// A text field stored with 50 reports 50; a numeric field stored with 8 reports 0.
		/// </summary>
		protected internal virtual int GetTaille()
		{
		int _TTaille;
			if (FTypeChamp == TChampType.ftmrTexte) _TTaille = FTaille; else _TTaille = 0;
			return _TTaille;
		}
		/// <summary>
		/// The base version returns the name unchanged. FormuleSQL and GetAliasSQL both go through
		/// this virtual call, so overrides change the SQL they produce.
		/// </summary>
		protected internal virtual string GetNomSQL()
		{
		string _TNomSQL;
			_TNomSQL = Nom;
			return _TNomSQL;
		}
		/// <summary>
		/// Builds a tooltip whose lines are separated by "\r": the name, the type (with the size in
		/// parentheses for text), then the description. The description line appears only when
		/// FDescriptionBDD itself is set, not when GetDescriptionBDD falls back to the name. A type
		/// outside the six leaves its label line with nothing after the colon.
		/// </summary>
		protected internal virtual string GetHintProp()
		{
		string _THintProp;
			_THintProp = mrResourceString.Units.mrResourceString.rs_Nom + " : " + FNom;
			_THintProp += "\r" + mrResourceString.Units.mrResourceString.rs_TypeChamp + " : ";
			switch (FTypeChamp)
			{
				case TChampType.ftmrTexte: _THintProp += mrResourceString.Units.mrResourceString.rs_Texte + "(" + Borland.Vcl.Units.SysUtils.IntToStr(FTaille) + ")"; break;
				case TChampType.ftmrBooleen: _THintProp += mrResourceString.Units.mrResourceString.rs_Booleen; break;
				case TChampType.ftmrNumerique: _THintProp += mrResourceString.Units.mrResourceString.rs_Numerique; break;
				case TChampType.ftmrDateTime: _THintProp += mrResourceString.Units.mrResourceString.rs_DateHeure; break;
				case TChampType.ftmrDate: _THintProp += mrResourceString.Units.mrResourceString.rs_Date; break;
				case TChampType.ftmrTime: _THintProp += mrResourceString.Units.mrResourceString.rs_Heure; break;
			}
			if (!string.IsNullOrEmpty(FDescriptionBDD)) _THintProp += "\r" + mrResourceString.Units.mrResourceString.rs_DescriptionAS400 + " : " + FDescriptionBDD;
			return _THintProp;
		}
		/// <summary>
		/// Joins the name, cut down by Syntaxer to 25, with "_" and the query position. The result
		/// always holds at least the separator, so index 0 exists. Example: a name that comes back
		/// as "_X" at place 3 gives "_X_3", and the leading underscore is replaced to give "AX_3".
		/// </summary>
		protected internal string GetAliasSQL()
		{
		string _TAliasSQL;
			_TAliasSQL = mrCommun.Units.mrCommun.Syntaxer(GetNomSQL(),25) + "_" + Borland.Vcl.Units.SysUtils.IntToStr(FPlaceDansRequete);
			if (_TAliasSQL[0] == '_') _TAliasSQL = "A" + _TAliasSQL.Substring(1);
			return _TAliasSQL;

		}
		/// <summary>
		/// The base field is never a group; overrides can say otherwise, and IsGroupe reads through
		/// this method.
		/// </summary>
		protected internal virtual bool GetIsGroupe()
		{
		bool _TIsGroupe;
			_TIsGroupe = false;
			return _TIsGroupe;
		}
		/// <summary>
		/// The base field is always visible; IsVisible reads through this virtual call.
		/// </summary>
		protected internal virtual bool GetIsVisible()
		{
		bool _TIsVisible;
			_TIsVisible = true;
			return _TIsVisible;
		}
		/// <summary>
		/// Does nothing when the name is unchanged (null equals ""). It calls SetIsModified with
		/// false on the model found one or two owners up. Dest fields that still carry the old name
		/// are renamed too, unless they are consolidated fields with more than one source. This
		/// comparison uses FNom, so it must run before base.SetNom changes the name.
		/// </summary>
		protected internal override void SetNom(string Value)
		{
		int I;
		string _TNom;
		mrModele.TmrModele _TmrModele;
			if ((FNom ?? "") != (Value ?? ""))
			{
				if (Proprietaire(this) is mrModele.TmrModele)
				{
					((TmrModele)Proprietaire(this)).SetIsModified(false);
				} else if (Proprietaire(this)!=null)
				{
					if (Proprietaire(Proprietaire(this)) is mrModele.TmrModele) ((TmrModele)Proprietaire(Proprietaire(this))).SetIsModified(false);
				}
				if (FmrChampDestList!=null)
				{
					for (I=0;I<FmrChampDestList.Count; I++)
					{
						if (!(FmrChampDestList[I] is mrChampConso.TmrChampConso) || ((mrChampConso.TmrChampConso)FmrChampDestList[I]).mrChampSourceList.Count == 1)
						{
							if ((FmrChampDestList[I].Nom ?? "") == (FNom ?? "")) FmrChampDestList[I].Nom = Value;
						}
					}
				}
				// The old name is kept for the formula rewrite below, because base.SetNom replaces
				// what GetNom returns.
				_TNom = GetNom();
				base.SetNom(Value);
				if (Proprietaire(this) is mrTable.TmrTable)
				{
					// For a table-owned field the owner's owner is taken to be the model.
					_TmrModele = (TmrModele)(Proprietaire(Proprietaire(this)));
				    for (I=0;I<_TmrModele.mrChampBIList.Count; I++)
				    {
					string UneFormule;
						// Unlike SetDescriptionBDD, this matches the bare name and not the "name :
						// description" form. Example: alias T1, CLI renamed CLIENT, "[(T1).(CLI)]"
						// becomes "[(T1).(CLIENT)]", with case ignored.
						UneFormule = Borland.Vcl.Units.SysUtils.StringReplace(_TmrModele.mrChampBIList[I].TexteFormule, "[(" + ((mrTable.TmrTable)Proprietaire(this)).Alias + ").(" + _TNom + ")]", "[(" + ((mrTable.TmrTable)Proprietaire(this)).Alias + ").(" + GetNom() + ")]", TReplaceFlags.rfReplaceAll|TReplaceFlags.rfIgnoreCase);
						if (!(_TmrModele.mrChampBIList[I].IsGroupe))
						{
							// Only non-group fields with no source are written: plain BI fields
							// with no mrChampSource, or consolidated fields with an empty source
							// list. A formula is assigned only when the replacement actually
							// changed it.
							if ((!(_TmrModele.mrChampBIList[I] is mrChampConso.TmrChampConso) && _TmrModele.mrChampBIList[I].mrChampSource == null) || (_TmrModele.mrChampBIList[I] is mrChampConso.TmrChampConso && ((mrChampConso.TmrChampConso)_TmrModele.mrChampBIList[I]).mrChampSourceList.Count == 0))
							{
								if (_TmrModele.mrChampBIList[I].TexteFormule != UneFormule) _TmrModele.mrChampBIList[I].TexteFormule = UneFormule;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Stores the type first, marks the model one or two owners up as modified, then calls
		/// SetTypeChamp on each dest field. That call recurses down chains of dest fields and stops
		/// wherever a type already matches.
		/// </summary>
		protected internal virtual void SetTypeChamp(TChampType Value)
		{
		int I;
			if (FTypeChamp != Value)
			{
				FTypeChamp = Value;
				if (Proprietaire(this) is mrModele.TmrModele)
				{
					((TmrModele)Proprietaire(this)).SetIsModified(true);
				} else if (Proprietaire(this)!=null)
				{
					if (Proprietaire(Proprietaire(this)) is mrModele.TmrModele) ((TmrModele)Proprietaire(Proprietaire(this))).SetIsModified(true);
				}
				if (FmrChampDestList!=null)
				{
					for (I=0;I<FmrChampDestList.Count; I++)
					{
						FmrChampDestList[I].SetTypeChamp(Value);
					}
				}
			}
		}
		/// <summary>
		/// Follows the same steps as SetTypeChamp. Propagation goes through the Taille property,
		/// which reaches SetTaille again, so the equality check ends the recursion.
		/// </summary>
		protected internal virtual void SetTaille(int Value)
		{
		int I;
			if (FTaille!=Value)
			{
				FTaille = Value;
				if (Proprietaire(this) is mrModele.TmrModele)
				{
					((TmrModele)Proprietaire(this)).SetIsModified(true);
				} else if (Proprietaire(this)!=null)
				{
					if (Proprietaire(Proprietaire(this)) is mrModele.TmrModele) ((TmrModele)Proprietaire(Proprietaire(this))).SetIsModified(true);
				}
				if (FmrChampDestList!=null)
				{
					for (I=0;I<FmrChampDestList.Count; I++)
					{
						FmrChampDestList[I].Taille = Value;
					}
				}
			}
		}
		/// <summary>
		/// Wraps a single "contains" search filter on this field, holding valeurSupp as its only
		/// value, inside a new group owned by aOwner. The caller frees the group;
		/// RafraichirValeurList does so with Liberer.
		/// </summary>
		protected internal System.ComponentModel.Component CreerFiltreSupplentaire(System.ComponentModel.Component aOwner, string valeurSupp)
		{
		mrFiltre.TmrFiltre _TmrFiltre;
		System.ComponentModel.Component _TmrFiltreGroupe;
			_TmrFiltreGroupe = new mrFiltre.TmrFiltreGroupe(aOwner);
			_TmrFiltre = new mrFiltre.TmrFiltre(aOwner);
			((mrFiltre.TmrFiltreGroupe)_TmrFiltreGroupe).mrFiltreList.Add(_TmrFiltre);
			_TmrFiltre.mrChamp = this;
			_TmrFiltre.IsFiltreRechercher = true;
			_TmrFiltre.Operateur = mrConstante.TFiltreOperateurType.opContient;
			_TmrFiltre.Valeur1.Add(valeurSupp);
			return _TmrFiltreGroupe;
		}
		/// <summary>
		/// Undoes one SetValeur step: the current value goes back to the previous one, and the
		/// previous one goes back to the rollback slot. Only one level of history is kept.
		/// </summary>
		protected internal virtual void Annuler(TmrNoLigne aNoLigne)
		{
			FValueTexte = FValuePrecedenteTexte;
			FValuePrecedenteTexte = FValuePrecedenteRollback;
		}

		/// <summary>
		/// Leaves FmrChampDestList null, as do the TmrList constructors below; that is why other
		/// methods check the list for null.
		/// </summary>
		public TmrChamp()
		{
		}

		/// <summary>
		/// Each field built here gets its own empty dest list, and the warning flag starts out
		/// true.
		/// </summary>
		public TmrChamp(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			FValeurList = null;
			FmrChampDestList = new TmrChampList();
			FIsAvertissement1000Valeur = true;
		}

		public TmrChamp(System.ComponentModel.Component aOwner, TmrChampList aList) : base(aOwner, aList)
		{
			FValeurList = null;
			FmrChampDestList = new TmrChampList();
			FIsAvertissement1000Valeur = true;
		}

		/// <summary>
		/// Sets the name, type and size directly rather than through their setters, so no model is
		/// marked modified and nothing is propagated.
		/// </summary>
		public TmrChamp(System.ComponentModel.Component aOwner, TmrChampList aList,string aNom, TChampType aTypeChamp, int aTaille) : this(aOwner, aList)
		{
			FNom = aNom;
			FTypeChamp = aTypeChamp;
			FTaille   = aTaille;
		}

		public TmrChamp(System.ComponentModel.Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList)
		{
		}

		public TmrChamp(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom)
		{
		}

		public TmrChamp(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
		{
		}

		/// <summary>
		/// Copies through the properties after the base clone, so the setters run on the copy
		/// whenever a value differs. The size is set before the dest entries are copied, so it is
		/// not pushed to them, while the type set afterwards is. The copy shares the same dest
		/// field objects as this field, and it receives the raw description rather than the
		/// fallback name.
		/// </summary>
		public override TmrComponent Clone(System.ComponentModel.Component aNouvelOwner, string aNom)
		{
		int I;
		TmrComponent _TmrComponent;
		TmrChamp _TmrChamp;
			_TmrChamp = (TmrChamp)base.Clone(aNouvelOwner,aNom);
			_TmrComponent = _TmrChamp;
			_TmrChamp.Taille = FTaille;
			for (I=0;I<FmrChampDestList.Count;I++)
			{
				_TmrChamp.mrChampDestList.Add(FmrChampDestList[I]);
			}
			_TmrChamp.DescriptionBDD = FDescriptionBDD;
			_TmrChamp.TypeChamp = FTypeChamp;
			return _TmrComponent;
		}

		/// <summary>
		/// Frees the value list and the dest list object before the base release.
		/// </summary>
		public override void Liberer()
		{
			if (FValeurList!=null) FValeurList.Free();
			if (FmrChampDestList!=null) FmrChampDestList.Free();
			base.Liberer();
		}

		/// <summary>
		/// Deletion without arguments passes true.
		/// </summary>
		public override void Supprimer()
		{
			Supprimer(true);
		}

		/// <summary>
		/// Finds the model as the direct owner, or the owner's owner for a source field. It drops
		/// the WHERE and HAVING filters that use this field, deals with each dest field, then
		/// removes the joins and virtual links that reference this field. In a consolidated model
		/// it also clears this field as a source of any BI field. The base deletion runs last.
		/// </summary>
		public virtual void Supprimer(bool aIsOuvrirFichierUtilisateur)
		{
		int I;
		TmrModele _TmrModele;
			if (Proprietaire(this) is TmrModele)
			{
				_TmrModele = (TmrModele)Proprietaire(this);
			} else if (IsChampSource())
			{
				_TmrModele = (TmrModele)Proprietaire(Proprietaire(this));
			} else _TmrModele = null;
			if (_TmrModele!=null)
			{
				if (_TmrModele.mrFiltreWhere!=null) _TmrModele.mrFiltreWhere.SupprimerFiltreUtilisant(this);
				if (_TmrModele.mrFiltreHaving!=null) _TmrModele.mrFiltreHaving.SupprimerFiltreUtilisant(this);
				_TmrModele.SetIsModified(false);
			}
			if (FmrChampDestList!=null)
			{
			mrChampConso.TmrChampConso _TmrChampConso;
				// Walked from the end, because deleting a dest field can change the list while it
				// is being iterated.
				for (I = FmrChampDestList.Count-1;I>=0;I--)
				{
					// A dest field fed only by this field is deleted along with it. A consolidated
					// field with other sources just loses this one as a source.
					if (!(FmrChampDestList[I] is mrChampConso.TmrChampConso) || ((mrChampConso.TmrChampConso)FmrChampDestList[I]).mrChampSourceList.Count == 1)
					{
						FmrChampDestList[I].Supprimer(aIsOuvrirFichierUtilisateur);
					} else
					{
						_TmrChampConso = ((mrChampConso.TmrChampConso)FmrChampDestList[I]);
						_TmrChampConso.mrChampSourceList.Remove(this);
						if (_TmrChampConso.mrChampSource == this)
						{

							if(_TmrChampConso.mrChampSourceList.Count>0)
							{
								_TmrChampConso.mrChampSource=_TmrChampConso.mrChampSourceList[0];
							    // The next remaining source becomes the main one, and the formula
							    // reference is retargeted to it, matching case exactly. Example:
							    // "[(T1).(CLI)]" becomes "[(T2).(CLI2)]" when a field CLI2 of
							    // table T2 takes over.
							    _TmrChampConso.TexteFormule=Borland.Vcl.Units.SysUtils.StringReplace(_TmrChampConso.TexteFormule,"[("+((mrTable.TmrTable)Proprietaire(this)).Alias+").("+Nom+")]","[("+((mrTable.TmrTable)Proprietaire(_TmrChampConso.mrChampSource)).Alias+").("+_TmrChampConso.mrChampSource.Nom+")]",TReplaceFlags.rfReplaceAll);
							}
							else
							{
								_TmrChampConso.mrChampSource = null;
							}
						}
					}
				}
			}
			// The list is disposed of and set to null only once every entry has been removed from
			// it.
			if (FmrChampDestList!=null && FmrChampDestList.Count == 0)
			{
				FmrChampDestList.Supprimer();
				FmrChampDestList = null;
			}
			// Joins that use this field on either side are deleted, walking backwards; the model
			// comes from the owner's owner found above.
			if (IsChampSource())
			{
				if (_TmrModele.mrJointureList!=null)
				{
					for (I = _TmrModele.mrJointureList.Count-1;I>=0;I--)
					{
						if (_TmrModele.mrJointureList[I].mrChamp1 == this || _TmrModele.mrJointureList[I].mrChamp2 == this)
							_TmrModele.mrJointureList[I].Supprimer();
					}
				}
			}
			if (IsChampSource())
			{
				if (_TmrModele.mrLienVirtuelList!=null)
				{
					for (I = _TmrModele.mrLienVirtuelList.Count-1;I>=0;I--)
					{
						if (_TmrModele.mrLienVirtuelList[I].mrChamp1 == this || _TmrModele.mrLienVirtuelList[I].mrChamp2 == this)
							_TmrModele.mrLienVirtuelList[I].Supprimer();
					}
				}
			}
			// Only consolidated models have BI fields whose mrChampSource can point straight at
			// this source field.
			if (_TmrModele != null && _TmrModele is mrModeleConso.TmrModeleConso && IsChampSource())
			{
				if (_TmrModele.mrChampBIList != null)
				{
					for (I = 0; I < _TmrModele.mrChampBIList.Count; I++)
					{
						if (_TmrModele.mrChampBIList[I].mrChampSource == this) _TmrModele.mrChampBIList[I].mrChampSource = null;
					}
				}
			}
			base.Supprimer();
		}
		/// <summary>
		/// Sets the fields directly, without their setters, so loading neither marks the model nor
		/// propagates. A failed read of the name shows a message and leaves the name empty.
		/// </summary>
		public virtual void Charger(IXMLNode aXMLNode)
		{
		string NomTypeChampExist;
			try { FNom = Convert.ToString(aXMLNode[mrConstante.Units.mrConstante.cCleNom]); }
			catch (Exception E) { mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireNomChamp, new object[] { Nom }), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);FNom="";}
			// The type can come as an integer attribute or as an enum name in a child node; the
			// child-node form is the one Sauver writes.
			if (aXMLNode.HasAttribute(mrConstante.Units.mrConstante.cCleTypeChamp))
			{
				FTypeChamp = (TChampType)Borland.Vcl.Units.SysUtils.StrToInt(Convert.ToString(aXMLNode[mrConstante.Units.mrConstante.cCleTypeChamp]));
				aXMLNode.ChildNodes.Delete(mrConstante.Units.mrConstante.cCleTypeChamp); // Pour ne pas le sauvegarder a la sauvegarde du modele
			}
			else
			{
				NomTypeChampExist = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleTypeChamp);
				try
				{ 
					// "ftmrMemo" is read as text. Any other unknown name shows a message and also
					// falls back to text.
					if (NomTypeChampExist == "ftmrMemo") FTypeChamp = TChampType.ftmrTexte;
					else FTypeChamp = (TChampType)Borland.Vcl.Units.TypInfo.GetEnumValue(typeof(TChampType), NomTypeChampExist);
				}
				catch (Exception E) { mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireTypeChamp, new object[] { FNom }), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0); FTypeChamp = TChampType.ftmrTexte; }
			}
			// A size that cannot be read shows a message and defaults to 50 for text and 0 for
			// other types.
			try { FTaille = Borland.Vcl.Units.SysUtils.StrToInt(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleTaille)); }
			catch (Exception E) { mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireTailleChamp, new object[] { Nom }), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0); if (FTypeChamp == TChampType.ftmrTexte) FTaille = 50;else FTaille = 0; }
			// A description that cannot be read becomes "", with no message.
			try { FDescriptionBDD = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleDescriptionBDD); }
			catch (Exception e) { FDescriptionBDD = ""; }
		}
		/// <summary>
		/// Writes the field under aXMLNode as Charger reads it: a child with the name as attribute,
		/// the type by name, the size and the database description. Returns that child.
		/// </summary>
		public virtual IXMLNode Sauver(IXMLNode aXMLNode)
		{
			IXMLNode Result = aXMLNode.AddChild(mrConstante.Units.mrConstante.cCleChamp);
			Result[mrConstante.Units.mrConstante.cCleNom] = FNom;
			// The type is written by enum name, which Charger reads back with GetEnumValue.
			Result.ChildNodes[mrConstante.Units.mrConstante.cCleTypeChamp].Text = Borland.Vcl.Units.TypInfo.GetEnumName(typeof(TChampType), (int)FTypeChamp);
			Result.ChildNodes[mrConstante.Units.mrConstante.cCleTaille].Text = Borland.Vcl.Units.SysUtils.IntToStr(FTaille);
			Result.ChildNodes[mrConstante.Units.mrConstante.cCleDescriptionBDD].Text = FDescriptionBDD;
			return Result;
		}
		/// <summary>
		/// Returns the type's ordinal plus one; for example, ordinal 2 gives image 3.
		/// </summary>
		public virtual int ImageIndex()
		{
			int _TIndex = (int)TypeChamp + 1;
			return _TIndex;
		}
		/// <summary>
		/// Fills FValeurList with the field's distinct values. A source field in a file model lets
		/// that model fill the list. Any other source field builds SQL from the model's tables,
		/// joins and filters, and a model-owned field queries the model's table on the project's DW
		/// connection. The result is false, with messageErreur set, only when the query fails to
		/// open; otherwise it is true. The finally block closes the query, frees temporaries,
		/// closes the connection when required and restores the user's current model.
		/// </summary>
		public virtual bool RafraichirValeurList(mrComponent.TmrComponent aReport, string filtreSupp, bool aIsFiltrer1000, out string messageErreur)
		{
		bool ValeurTrue = true;
		mrTable.TmrTableList _TmrTableList;
		Borland.Vcl.TDataSet _TmrQuery=null;
		mrConnexion.TmrConnexion _TmrConnexion=null;
		bool _TIsShow;
		TmrChampList _TmrChampList=null;
		mrConnection.TmrQuery myQuery=null;
		mrJointure.TmrJointureList _TmrJointureList;
		mrOwnerFiltre.TmrOwnerFiltre _TmrOwnerFiltre;
		mrModele.TmrModele _TmrModele;
		mrProjet.TmrProjet _TmrProjet=null;
		mrTable.TmrTableList _TmrTableDisponibleList=null;
		mrFiltre.TmrFiltreGroupe filtreSupplTemp=null;
		mrModele.TmrModele ecrantemp = null;
		bool triable = false;
		string ddd;
		int I;
		int NbrTotalEnreg;
		mrConnexion.TSyntaxeSQL SSS;
		mrConnexion.TSyntaxeSQL SSS_1;
		mrConnexion.TSyntaxeSQL SSSDD;
		mrConnexion.TSyntaxeSQL SSSDD_1;
		FIsAvertissement1000Valeur = true;
		FRequetePourValeurList = "";
		_TIsShow = true;
		messageErreur = "";
		// A non-null aReport must be a TmrOwnerFiltre, or the cast throws.
		if (aReport == null) _TmrOwnerFiltre = null; else _TmrOwnerFiltre = (mrOwnerFiltre.TmrOwnerFiltre)aReport;
		if (FValeurList == null)
		{
			FValeurList = new TStringList();
			switch (FTypeChamp)
			{
				// Text and boolean value lists are kept sorted and case-sensitive; the other types
				// keep query order.
				case TChampType.ftmrBooleen: 
				case TChampType.ftmrTexte: FValeurList.CaseSensitive = true; FValeurList.Sorted = true; break;
			}
		}
		else FValeurList.Clear();
		if (IsChampSource() && Proprietaire(Proprietaire(this)) is mrModeleFichier.TmrModeleFichier)
		{
			((mrModeleFichier.TmrModeleFichier)Proprietaire(Proprietaire(this))).RafraichirValeurList(this);
		}
		else
		{
			try
			{
				// This field goes in first; fields used by the active filters are added after it,
				// so that FROM and the joins reach their tables too.
				_TmrChampList=new TmrChampList();
				_TmrChampList.Add(this);
				if (IsChampSource())
				{
					_TmrModele=(mrModele.TmrModele)Proprietaire(Proprietaire(this));
					_TmrConnexion=(mrConnexion.TmrConnexion)Proprietaire(_TmrModele);
					_TmrProjet=(mrProjet.TmrProjet)Proprietaire(_TmrConnexion);
					myQuery=(mrConnection.TmrQuery)_TmrConnexion.mrConnectionSource.CreerQuery();
					// The user's current model is swapped for this model while the query is built.
					// triable records the swap so that the finally block can put it back.
					if (_TmrProjet.mrUtilisateur!=null)
					{
						ecrantemp=_TmrProjet.mrUtilisateur.mrModeleEC;
                        _TmrProjet.mrUtilisateur.mrModeleEC=_TmrModele;
                        triable=true;
					}
					if (!string.IsNullOrEmpty(filtreSupp)) filtreSupplTemp=(mrFiltre.TmrFiltreGroupe)CreerFiltreSupplentaire(_TmrModele,filtreSupp);
					_TmrTableList=_TmrModele.mrTableList;
					// For a multi-query model that is not loading, the table list is narrowed to
					// one query. In the pDeveloppe-to-pRuntime range or pPage, that is the first
					// useful query; otherwise it is the query that holds this field's table. When
					// none matches, the model's full table list is kept.
					if (!_TmrModele.IsChargement && _TmrModele.IsMultiRequete)
					{
						if (mrProjet.Units.mrProjet.QuelProduit>=mrConstante.TProduitType.pDeveloppe && (mrProjet.Units.mrProjet.QuelProduit<mrConstante.TProduitType.pRuntime || mrProjet.Units.mrProjet.QuelProduit==mrConstante.TProduitType.pPage))
						{
							for (I=0;I<_TmrModele.mrRequeteList.Count;I++)
							{
								if (_TmrModele.mrRequeteList[I].IsUtile)
								{
									_TmrTableList=_TmrModele.mrRequeteList[I].mrTableList;
									break;
								}
							}
						}
						else
						{
							for (I=0;I<_TmrModele.mrRequeteList.Count;I++)
							{
								if (_TmrModele.mrRequeteList[I].mrTableList.IndexOf(Proprietaire(this))!=-1)
								{
									_TmrTableList=_TmrModele.mrRequeteList[I].mrTableList;
									break;
								}
							}
						}
					}
					try
					{
						// Fields used by the model's WHERE filter join the list only when the
						// model takes the preceding filters into account, or in the product range
						// noted above.
						if (_TmrModele.IsTenirComptePrecedent || (mrProjet.Units.mrProjet.QuelProduit>=mrConstante.TProduitType.pDeveloppe && (mrProjet.Units.mrProjet.QuelProduit<mrConstante.TProduitType.pRuntime || mrProjet.Units.mrProjet.QuelProduit==mrConstante.TProduitType.pPage))) 
						{
						TmrChampList _TmrChampListTemp;
							_TmrChampListTemp = new TmrChampList();
							_TmrModele.mrFiltreWhere.GetChampSourceUtiliseList(_TmrTableList,_TmrChampListTemp);
							for (I=0; I< _TmrChampListTemp.Count; I++)
							{
								AjouterChampSiDisponible(_TmrChampListTemp[I],_TmrChampList,_TmrTableList);
							}
							_TmrChampListTemp.Free();
						}
						if (_TmrOwnerFiltre!=null && _TmrOwnerFiltre.IsTenirComptePrecedent)
						{
							TmrChampList _TmrChampListTemp;
							_TmrChampListTemp = new TmrChampList();
							_TmrOwnerFiltre.mrFiltreWhere.GetChampSourceUtiliseList(_TmrTableList,_TmrChampListTemp);
							for (I=0; I<_TmrChampListTemp.Count; I++)
							{
								// A filter field that is not a source contributes its BI source
								// field instead; a BI field without a source adds nothing.
								if (_TmrChampListTemp[I].IsChampSource())
									AjouterChampSiDisponible(_TmrChampListTemp[I],_TmrChampList,_TmrTableList);
								else if (((mrChampBI.TmrChampBI)_TmrChampListTemp[I]).mrChampSource!=null)
									AjouterChampSiDisponible(((mrChampBI.TmrChampBI)_TmrChampListTemp[I]).mrChampSource,_TmrChampList,_TmrTableList);
							}
							_TmrChampListTemp.Free();
						}
						if (_TmrProjet.mrUtilisateur!=null)
						{
							TmrChampList _TmrChampListTemp;
							_TmrChampListTemp = new TmrChampList();
							_TmrProjet.mrUtilisateur.mrFiltreWhere.GetChampSourceUtiliseList(_TmrTableList,_TmrChampListTemp);
							for (I=0; I<_TmrChampListTemp.Count; I++)
							{
								if (_TmrChampListTemp[I].IsChampSource())
									AjouterChampSiDisponible(_TmrChampListTemp[I],_TmrChampList,_TmrTableList);
								else if (((mrChampBI.TmrChampBI)_TmrChampListTemp[I]).mrChampSource!=null)
									AjouterChampSiDisponible(((mrChampBI.TmrChampBI)_TmrChampListTemp[I]).mrChampSource,_TmrChampList,_TmrTableList);
							}
							_TmrChampListTemp.Free();
						}
						_TmrJointureList=new mrJointure.TmrJointureList();
						_TmrTableDisponibleList=new mrTable.TmrTableList();
						// Builds the joins needed between the tables of the collected fields and
						// returns the tables they make available, which the WHERE builder uses.
						mrOwnerFiltre.TmrOwnerFiltre.ClassRemplirListeJointureIntelligente(Borland.Delphi.TObjectHelper.ClassType(_TmrModele) as mrModele.TmrModele.ModeleCreator, _TmrModele, _TmrTableList, _TmrChampList, _TmrJointureList, _TmrTableDisponibleList);
						// Position 0 makes the alias end in "_0".
						FPlaceDansRequete=0;
						FRequetePourValeurList="SELECT DISTINCT \r\n";
						FRequetePourValeurList+="	"+FormuleSQL(false,false,1,null,0);
						// The AS alias is added only for connections that use field aliases.
						if (((mrConnexion.TmrConnexion)Proprietaire(_TmrModele)).IsAliasChamp) FRequetePourValeurList+=" AS "+_TmrConnexion.GetNomElement(GetAliasSQL());
						FRequetePourValeurList+="\r\n\r\n";
						FRequetePourValeurList+=mrGenerateurSQL.TmrGenerateurSQL.ClassGenererFROM(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.fyl, true, _TmrConnexion, _TmrChampList, _TmrJointureList);
						// With no report, the model's WHERE filter is applied only if the model
						// takes the preceding filters into account. With a report, the model's
						// filter always applies, the report's filter only if its flag is set, and
						// the user's filter when there is one. The extra search filter is passed
						// in every case.
						if (_TmrOwnerFiltre==null)
						{
							if (_TmrModele.IsTenirComptePrecedent) FRequetePourValeurList+=mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.fyl, _TmrTableDisponibleList, true, _TmrJointureList, _TmrModele.mrFiltreWhere, (mrFiltre.TmrFiltreGroupe)null, null, filtreSupplTemp);
							else FRequetePourValeurList+=mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.fyl, _TmrTableDisponibleList, true, _TmrJointureList, null, null, null, filtreSupplTemp);
						}
						else
						{
							if (_TmrOwnerFiltre.IsTenirComptePrecedent)
							{
								FRequetePourValeurList+=mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.fyl, _TmrTableDisponibleList, true, _TmrJointureList, _TmrModele.mrFiltreWhere, _TmrOwnerFiltre.mrFiltreWhere, _TmrProjet.mrUtilisateur?.mrFiltreWhere, filtreSupplTemp);
							}
							else FRequetePourValeurList+=mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.fyl, _TmrTableDisponibleList, true, _TmrJointureList, _TmrModele.mrFiltreWhere, null, _TmrProjet.mrUtilisateur?.mrFiltreWhere, filtreSupplTemp);
						}
						// Ordering either uses column index 1 or repeats the field's formula,
						// depending on the connection.
						if (_TmrConnexion.IsOrderByUtiliseIndex()) FRequetePourValeurList+="ORDER BY 1\r\n\r\n";
						else FRequetePourValeurList+="ORDER BY \r\n	"+FormuleSQL(false,false,1,null,0)+"\r\n\r\n";
						SSS = _TmrConnexion.SyntaxeSQL;
						// The syntax's end-of-query parameter, when set, is appended after a
						// space.
						if (!string.IsNullOrEmpty(SSS.ParametreFinRequete)) { SSS_1 = _TmrConnexion.SyntaxeSQL;FRequetePourValeurList += " " + SSS_1.ParametreFinRequete; }
						myQuery.SetSQL(FRequetePourValeurList);
						_TmrJointureList.Free();
					}
					finally
					{
						// Frees the available-table list even when building the SQL throws; the
						// join list is freed only on the normal path above.
						_TmrTableDisponibleList.Free();
					}
				} else if (Proprietaire(this) is mrModele.TmrModele)
				{
					_TmrModele=(mrModele.TmrModele)Proprietaire(this);
					_TmrConnexion=(mrConnexion.TmrConnexion)Proprietaire(_TmrModele);
					_TmrProjet=(mrProjet.TmrProjet)Proprietaire(_TmrConnexion);
					// Model-owned fields are queried on the project's DW connection, not on the
					// model's own connection.
					myQuery=_TmrProjet.mrConnDW.mrConnectionSource.CreerQuery();
					if (_TmrProjet.mrUtilisateur!=null)
					{
						ecrantemp=_TmrProjet.mrUtilisateur.mrModeleEC;
						_TmrProjet.mrUtilisateur.mrModeleEC=_TmrModele;
						triable=true;
					}
					if (!string.IsNullOrEmpty(filtreSupp)) filtreSupplTemp=(mrFiltre.TmrFiltreGroupe)CreerFiltreSupplentaire(_TmrModele,filtreSupp);
					FPlaceDansRequete=0;
					FRequetePourValeurList="SELECT DISTINCT \r\n";
					FRequetePourValeurList+="	"+FormuleSQL(false, false, 1,null,0);
					if (_TmrConnexion.IsAliasChamp) FRequetePourValeurList+=" AS "+_TmrConnexion.GetNomElement(GetAliasSQL());
					FRequetePourValeurList+="\r\n\r\n";
					FRequetePourValeurList+="FROM "+"\r\n	"+_TmrConnexion.GetNomElement(_TmrModele.NomTableSQLAvecDelim);
					// On AS400 the model's alias follows the table name, matching the alias prefix
					// FormuleSQL uses for AS400.
					if (_TmrProjet.mrConnDW.IsAS400()) FRequetePourValeurList+=" "+_TmrConnexion.GetNomElement(_TmrModele.GetAliasSQL());
					FRequetePourValeurList+="\r\n\r\n";
					// Uses the same WHERE rules as the source path with a report, but with no join
					// or table lists.
					if (_TmrOwnerFiltre!=null && _TmrOwnerFiltre.IsTenirComptePrecedent)
						FRequetePourValeurList+=mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.fyl, null, true, null, _TmrModele.mrFiltreWhere, _TmrOwnerFiltre.mrFiltreWhere, _TmrProjet.mrUtilisateur?.mrFiltreWhere, filtreSupplTemp);
					else FRequetePourValeurList+=mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.fyl, null, true, null, _TmrModele.mrFiltreWhere, null, _TmrProjet.mrUtilisateur?.mrFiltreWhere, filtreSupplTemp);
					if (_TmrConnexion.IsOrderByUtiliseIndex()) FRequetePourValeurList+="ORDER BY 1\r\n\r\n";
					else FRequetePourValeurList+="ORDER BY \r\n	"+FormuleSQL(false,false,1,null,0)+"\r\n\r\n";
					SSSDD = _TmrConnexion.SyntaxeSQL;
					if (!string.IsNullOrEmpty(SSSDD.ParametreFinRequete)) { SSSDD_1 = _TmrConnexion.SyntaxeSQL; FRequetePourValeurList += " " + SSSDD_1.ParametreFinRequete; }
					myQuery.SetSQL(FRequetePourValeurList);
				}
				_TmrQuery=myQuery.DataSet();
				try
				{
					_TmrQuery.Open();
				}
				catch (Exception E) {
					messageErreur=E.Message;
					_TIsShow=false;
					if (mrConstante.Units.mrConstante.GLOBAL_TEST)
					{
						mrCommun.Units.mrCommun.mrShowMessageTest("Erreur lors de l'ouverture de la requête", false);
						mrCommun.Units.mrCommun.mrShowMessageTest(FRequetePourValeurList,false);
					}
					return _TIsShow;
				}
				// With aIsFiltrer1000 the loop is capped at 1000 without counting. Otherwise one
				// full pass counts the rows, and for Oracle ODAC or UniDAC the dataset is reopened
				// to start over.
				NbrTotalEnreg = 0;
				if (aIsFiltrer1000) NbrTotalEnreg = 1000;
				else
				{
					_TmrQuery.First();
					while (!_TmrQuery.Eof)
					{
						NbrTotalEnreg++;
						_TmrQuery.Next();
					}
					if (_TmrConnexion.IsOracleODAC()||_TmrConnexion.IsUniDAC)
					{
						_TmrQuery.Close();
						_TmrQuery.Open();
					}
				}
				// Rewinds only on connections that allow First; the cursor may already be at the
				// end after counting.
				if (_TmrConnexion.IsFirstPermis()) _TmrQuery.First();
				for (I = 0; I < NbrTotalEnreg; I++)
				{
					if (_TmrQuery.Eof) break;
					// Reports progress on every row below 100 rows, otherwise every round(N/100)th
					// row, with percentage round(100*I/N). Example: N=250 gives a step of
					// round(2.5)=2 (rounded to even), and I=100 reports 40. With the 1000 cap, N
					// is 1000 even when fewer rows exist. N of 100 or more keeps the step at least
					// 1.
					if (NbrTotalEnreg<100 || I % (long)Math.Round(NbrTotalEnreg / 100d) == 0) if (FOnRafraichirValeurList!=null) FOnRafraichirValeurList(this,(int)Math.Round((double)(100*I)/NbrTotalEnreg));
					// Empty results are stored as the cEmpty marker, which GetIsNull also treats
					// as null.
					if (string.IsNullOrEmpty(_TmrQuery.Fields[0].AsString)) FValeurList.Add(mrConstante.Units.mrConstante.cEmpty);
					else if (FTypeChamp == TChampType.ftmrBooleen && _TmrConnexion.IsBooleenBooleen)
					{
						// On connections with native booleans, values are stored as "1" and "0".
						if (_TmrQuery.Fields[0].AsBoolean == ValeurTrue) FValeurList.Add("1");
						else if (_TmrQuery.Fields[0].AsBoolean == false) FValeurList.Add("0");
						else FValeurList.Add(_TmrQuery.Fields[0].AsString);
					}
					else
					{
						ddd = _TmrQuery.Fields[0].AsString;
						// The 4D error date is stored as the cEmpty marker.
						if (_TmrConnexion.Is4D() && ddd == mrConstante.Units.mrConstante.cErreurDate4D) ddd = mrConstante.Units.mrConstante.cEmpty;
						FValeurList.Add(ddd);
					}
					_TmrQuery.Next();
				}
				}
				finally
				{
					if (_TmrQuery != null) _TmrQuery.Close();
					if (myQuery != null) myQuery.Free();
					if (IsChampSource())
					{
						if (_TmrConnexion!=null)
						{
							// The connection closes only when it reports that it must.
							if (_TmrConnexion.IsDoitFermerConnexion()) _TmrConnexion.FermerConnexion();
						}
					} else if (Proprietaire(this) is mrModele.TmrModele)
					{
						if (_TmrProjet!=null)
						{
							if (_TmrProjet.mrConnDW.IsDoitFermerConnexion()) _TmrProjet.mrConnDW.FermerConnexion();
						}
					}
					if (_TmrChampList != null) _TmrChampList.Free();
					if (filtreSupplTemp != null)  filtreSupplTemp.Liberer();
					// Puts back the user's current model that was swapped out before the SQL was
					// built.
					if (triable) _TmrProjet.mrUtilisateur.mrModeleEC = ecrantemp;
				}
				
			}
			return _TIsShow;
		}
		/// <summary>
		/// Adds a field once, and only when its owner is not a table or its table is among the
		/// available ones.
		/// </summary>
		static void AjouterChampSiDisponible(TmrChamp aChamp,TmrChampList aChampList,mrTable.TmrTableList aTableDisponibleList)
		{
			if (!(Proprietaire(aChamp) is mrTable.TmrTable) || aTableDisponibleList.IndexOf(Proprietaire(aChamp))!=-1)
			{
				if (aChampList.IndexOf(aChamp) == -1)aChampList.Add(aChamp);
			}
		}
		/// <summary>
		/// Wraps a formula in the chosen aggregate. Example: "X" with aSomme gives "SUM(X)",
		/// aNombreDeSansDoublon gives "COUNT(DISTINCT X)", and aDefaut with parentheses gives "( X
		/// )". A value outside these cases returns null.
		/// </summary>
		public static string ClassAjouterAgregation(TmrChamp.FieldFactory Self, string aFormule, mrConstante.TAgregationType aAgregation, bool aIsAjouterParenthese)
		{
		string _TFormule = null;
			switch (aAgregation)
			{
				case TAgregationType.aAucune: _TFormule = aFormule; break;
				case TAgregationType.aSomme: _TFormule = "SUM(" + aFormule + ")"; break;
				case TAgregationType.aMoyenne: _TFormule = "AVG(" + aFormule + ")"; break;
				case TAgregationType.aNombreDe: _TFormule = "COUNT(" + aFormule + ")"; break;
				case TAgregationType.aNombreDeSansDoublon: _TFormule = "COUNT(DISTINCT " + aFormule + ")"; break;
				case TAgregationType.aMaximum: _TFormule = "MAX(" + aFormule + ")"; break;
				case TAgregationType.aMinimum: _TFormule = "MIN(" + aFormule + ")"; break;
				case TAgregationType.aDefaut: _TFormule = (aIsAjouterParenthese ? "( " : "") + aFormule + (aIsAjouterParenthese ? " )" : ""); break;
			}
			return _TFormule;
		}
		/// <summary>
		/// A source field whose table's SQL name equals its alias is qualified by the delimited
		/// table name; otherwise the alias is used and the whole string goes through GetNomElement.
		/// A model-owned field is qualified by the model's alias on AS400, or by its table name
		/// elsewhere. Any other field returns its bare SQL name.
		/// </summary>
		public virtual string FormuleSQL(bool aIsAvecAgregation, bool aIsFiltreDeleteInsertSuppression, int aFormuleRC_DecalageIndicEnAmont = 1, TCompterCachedEntre aCompterCachedEntre = null, int aIndex = 0)
		{
		mrConnexion.TmrConnexion _TmrConnexion;
		string _TFormuleSQL;
		mrConnexion.TmrConnexion connTemp;
			if (IsChampSource())
			{
				_TmrConnexion = (mrConnexion.TmrConnexion)Proprietaire(Proprietaire(Proprietaire(this)));
				if (((mrTable.TmrTable)Proprietaire(this)).NomSQL == ((mrTable.TmrTable)Proprietaire(this)).AliasSQL)
					_TFormuleSQL = _TmrConnexion.AjouterDelimTable(_TmrConnexion.GetNomElement(((mrTable.TmrTable)Proprietaire(this)).NomSQL))+"."+_TmrConnexion.SyntaxeSQL.DelimChampG+_TmrConnexion.GetNomElement(GetNomSQL())+_TmrConnexion.SyntaxeSQL.DelimChampD;
				else
					_TFormuleSQL = _TmrConnexion.GetNomElement(((mrTable.TmrTable)Proprietaire(this)).AliasSQL + "." + _TmrConnexion.SyntaxeSQL.DelimChampG + GetNomSQL() + _TmrConnexion.SyntaxeSQL.DelimChampD);
			}
			else if (Proprietaire(this) is mrModele.TmrModele)
			{
				// The project's DW connection is preferred; the owner's owner is used only when
				// that is null.
				connTemp=((mrProjet.TmrProjet)GetProjet()).mrConnDW ?? (mrConnexion.TmrConnexion)Proprietaire(Proprietaire(this));
				if (connTemp.IsAS400()) 
					_TFormuleSQL = ((mrModele.TmrModele)Proprietaire(this)).GetAliasSQL() + "." + connTemp.SyntaxeSQL.DelimChampG + GetNomSQL() + connTemp.SyntaxeSQL.DelimChampD;
				else
					_TFormuleSQL = ((mrModele.TmrModele)Proprietaire(this)).NomTableSQL(true) + "." + connTemp.SyntaxeSQL.DelimChampG + GetNomSQL() + connTemp.SyntaxeSQL.DelimChampD;
			}
			else _TFormuleSQL = GetNomSQL();
			return _TFormuleSQL;
		}
		/// <summary>
		/// Example: name CODE gives "[CODE]".
		/// </summary>
		public string NomAvecCrochet()
		{
		string _TNom;
			_TNom = "[" + GetNom() + "]";
			return _TNom;
		}
		public virtual bool IsFormuleSQLCalculed()
		{
		bool _TIsFormuleSQLCalculed;
			_TIsFormuleSQLCalculed = false;
			return _TIsFormuleSQLCalculed;
		}
		/// <summary>
		/// The base field counts as a source field. Owner walks throughout the class use this
		/// answer to decide how deep the table, model and connection sit.
		/// </summary>
		public virtual bool IsChampSource()
		{
		bool _TIsChampSource;
			_TIsChampSource=true;
			return _TIsChampSource;
		}
		/// <summary>
		/// An explicit non-empty argument takes precedence over the stored description. Example:
		/// name CLI with stored "Client" gives "CLI : Client", and with no description it gives
		/// "CLI".
		/// </summary>
		public string NomAvecDescriptionBDD(string aDescriptionBDD="")
		{
		string _TNomAvecDescriptionBDD;
			if (!string.IsNullOrEmpty(aDescriptionBDD)) _TNomAvecDescriptionBDD = FNom + " : " + aDescriptionBDD;
			else if (string.IsNullOrEmpty(FDescriptionBDD))_TNomAvecDescriptionBDD = FNom;
			else _TNomAvecDescriptionBDD = FNom+" : "+FDescriptionBDD;
			return _TNomAvecDescriptionBDD;
		}
		/// <summary>
		/// Produces the same "[(alias).(name : description)]" form that BI formulas reference; the
		/// result is "" for a field not owned by a table.
		/// </summary>
		public string GetNomChampComplet()
		{
		string _TNomChamp;
			if (Proprietaire(this) is mrTable.TmrTable) _TNomChamp = "[("+((mrTable.TmrTable)Proprietaire(this)).Alias+").("+NomAvecDescriptionBDD()+")]";
			else _TNomChamp = "";
			return _TNomChamp;
		}
		/// <summary>
		/// The project sits four owners up for a source field, three for a model-owned field, and
		/// two otherwise.
		/// </summary>
		public virtual mrComponent.TmrComponent GetProjet()
		{
		mrComponent.TmrComponent _TmrComponent;
			if (IsChampSource()) _TmrComponent = (mrProjet.TmrProjet)Proprietaire(Proprietaire(Proprietaire(Proprietaire(this))));
			else if (Proprietaire(this) is mrModele.TmrModele) _TmrComponent = (mrProjet.TmrProjet)Proprietaire(Proprietaire(Proprietaire(this)));
			else _TmrComponent = (mrProjet.TmrProjet)Proprietaire(Proprietaire(this));
			return _TmrComponent;
		}
		/// <summary>
		/// The first parse uses StrToBool. If that fails on "Faux" or "Vrai" (in any case), the
		/// word is appended to the process-wide false or true string table and the parse is
		/// retried, so later parses of that word succeed directly. Any other failure is rethrown.
		/// </summary>
		public virtual bool GetValeurBooleen(TmrNoLigne aNoLigne)
		{
		bool _TValeurBooleen;
			try
			{
				_TValeurBooleen = Borland.Vcl.Units.SysUtils.StrToBool(FValueTexte, false);
			}
			catch (Exception E)
			{
			int I;
				if (Borland.Vcl.Units.SysUtils.SameText(FValueTexte, "Faux"))
				{
					// Grows the table by one slot and writes the word into the new last slot.
					I = (Borland.Vcl.Units.SysUtils.FalseBoolStrs != null? Borland.Vcl.Units.SysUtils.FalseBoolStrs.Length: 0);
					Array.Resize(ref Borland.Vcl.Units.SysUtils.FalseBoolStrs, I + 1);
					Borland.Vcl.Units.SysUtils.FalseBoolStrs[(Borland.Vcl.Units.SysUtils.FalseBoolStrs != null? Borland.Vcl.Units.SysUtils.FalseBoolStrs.Length: 0) - 1] = FValueTexte;
					_TValeurBooleen = Borland.Vcl.Units.SysUtils.StrToBool(FValueTexte, false);
				}
				else if (Borland.Vcl.Units.SysUtils.SameText(FValueTexte, "Vrai"))
				{
					I = (Borland.Vcl.Units.SysUtils.TrueBoolStrs != null? Borland.Vcl.Units.SysUtils.TrueBoolStrs.Length: 0);
					Array.Resize(ref Borland.Vcl.Units.SysUtils.TrueBoolStrs, I + 1);
					Borland.Vcl.Units.SysUtils.TrueBoolStrs[(Borland.Vcl.Units.SysUtils.TrueBoolStrs != null? Borland.Vcl.Units.SysUtils.TrueBoolStrs.Length: 0) - 1] = FValueTexte;
					_TValeurBooleen = Borland.Vcl.Units.SysUtils.StrToBool(FValueTexte, false);
				}
                else throw;
			}
			return _TValeurBooleen;
		}
		/// <summary>
		/// Parses the text with the locale's date, date-time or time format. If that fails, it
		/// reads the text as a floating-point day count, so "45000.5" is that day at noon. Other
		/// types return 0, and a failed float parse propagates.
		/// </summary>
		public virtual Borland.Delphi.TDateTime GetValeurDateTime(TmrNoLigne aNoLigne)
		{
		Borland.Delphi.TDateTime _TValeurDateTime = (Borland.Delphi.TDateTime)0.0;
			try
			{
				switch (FTypeChamp)
				{
					case TChampType.ftmrDateTime: _TValeurDateTime = Borland.Vcl.Units.SysUtils.StrToDateTime(FValueTexte); break;
					case TChampType.ftmrDate: _TValeurDateTime = Borland.Vcl.Units.SysUtils.StrToDate(FValueTexte); break;
					case TChampType.ftmrTime: _TValeurDateTime = Borland.Vcl.Units.SysUtils.StrToTime(FValueTexte); break;
				}
			}
			catch (Exception Ex)
			{
				switch (FTypeChamp)
				{
					case TChampType.ftmrDateTime: _TValeurDateTime = (Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(FValueTexte); break;
					case TChampType.ftmrDate: _TValeurDateTime = (Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(FValueTexte); break;
					case TChampType.ftmrTime: _TValeurDateTime = (Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(FValueTexte); break;
				}
			}
			return _TValeurDateTime;
		}
		/// <summary>
		/// A failed parse is retried with "." replaced by the locale's decimal separator, so "3.14"
		/// becomes "3,14" under a comma locale.
		/// </summary>
		public virtual double GetValeurNumerique(TmrNoLigne aNoLigne)
		{
		double _TValeurNumerique;
			try
			{
				_TValeurNumerique = Borland.Vcl.Units.SysUtils.StrToFloat(FValueTexte);
			}
			catch (Exception E)
			{
				_TValeurNumerique = Borland.Vcl.Units.SysUtils.StrToFloat(Borland.Vcl.Units.SysUtils.StringReplace(FValueTexte, ".", mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), TReplaceFlags.rfReplaceAll));
			}
			return _TValeurNumerique;
		}
		public virtual string GetValeurTexte(TmrNoLigne aNoLigne)
		{
		string _TValeurTexte;
			_TValeurTexte = FValueTexte;
			return _TValeurTexte;
		}
		/// <summary>
		/// Null, "" and the cEmpty marker all count as null.
		/// </summary>
		public virtual bool GetIsNull(TmrNoLigne aNoLigne)
		{
		bool _TIsNull;
			if (!string.IsNullOrEmpty(FValueTexte) && FValueTexte != mrConstante.Units.mrConstante.cEmpty)
				_TIsNull = false;
			else
				_TIsNull = true;
			return _TIsNull;
		}
		/// <summary>
		/// At row 1 or below the previous value is reset to "", so the first row never sees a stale
		/// previous value. Parsing then follows GetValeurBooleen.
		/// </summary>
		public virtual bool GetValeurPrecedenteBooleen(TmrNoLigne aNoLigne)
		{
		bool _TPrecedenteValeurBooleen;
		int I;
			if (aNoLigne.NoLigne <= 1) FValuePrecedenteTexte = "";
			try
			{
				_TPrecedenteValeurBooleen = Borland.Vcl.Units.SysUtils.StrToBool(FValuePrecedenteTexte, false);
			}
			catch (Exception E)
			{
				if (Borland.Vcl.Units.SysUtils.SameText(FValuePrecedenteTexte, "Faux"))
				{
					I = (Borland.Vcl.Units.SysUtils.FalseBoolStrs != null? Borland.Vcl.Units.SysUtils.FalseBoolStrs.Length: 0);
					Array.Resize(ref Borland.Vcl.Units.SysUtils.FalseBoolStrs, I + 1);
					Borland.Vcl.Units.SysUtils.FalseBoolStrs[(Borland.Vcl.Units.SysUtils.FalseBoolStrs != null? Borland.Vcl.Units.SysUtils.FalseBoolStrs.Length: 0) - 1] = FValuePrecedenteTexte;
					_TPrecedenteValeurBooleen = Borland.Vcl.Units.SysUtils.StrToBool(FValuePrecedenteTexte, false);
				}
                else if (Borland.Vcl.Units.SysUtils.SameText(FValuePrecedenteTexte, "Vrai"))
				{
					I = (Borland.Vcl.Units.SysUtils.TrueBoolStrs != null? Borland.Vcl.Units.SysUtils.TrueBoolStrs.Length: 0);
					Array.Resize(ref Borland.Vcl.Units.SysUtils.TrueBoolStrs, I + 1);
					Borland.Vcl.Units.SysUtils.TrueBoolStrs[(Borland.Vcl.Units.SysUtils.TrueBoolStrs != null? Borland.Vcl.Units.SysUtils.TrueBoolStrs.Length: 0) - 1] = FValuePrecedenteTexte;
					_TPrecedenteValeurBooleen = Borland.Vcl.Units.SysUtils.StrToBool(FValuePrecedenteTexte, false);
				}
                else throw;
            }
			return _TPrecedenteValeurBooleen;
		}
		/// <summary>
		/// Resets at the first row, then parses the same way as GetValeurDateTime.
		/// </summary>
		public virtual Borland.Delphi.TDateTime GetValeurPrecedenteDateTime(TmrNoLigne aNoLigne)
		{
		Borland.Delphi.TDateTime _TPrecedenteValeurDateTime = (Borland.Delphi.TDateTime)0.0;
			if (aNoLigne.NoLigne <= 1) FValuePrecedenteTexte = "";
			try
			{
				switch (FTypeChamp)
				{
					case TChampType.ftmrDateTime: _TPrecedenteValeurDateTime = Borland.Vcl.Units.SysUtils.StrToDateTime(FValuePrecedenteTexte); break;
					case TChampType.ftmrDate: _TPrecedenteValeurDateTime = Borland.Vcl.Units.SysUtils.StrToDate(FValuePrecedenteTexte); break;
					case TChampType.ftmrTime: _TPrecedenteValeurDateTime = Borland.Vcl.Units.SysUtils.StrToTime(FValuePrecedenteTexte); break;
				}
			}
			catch (Exception E)
			{
				switch (FTypeChamp)
				{
					case TChampType.ftmrDateTime: _TPrecedenteValeurDateTime = (Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(FValuePrecedenteTexte); break;
					case TChampType.ftmrDate: _TPrecedenteValeurDateTime = (Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(FValuePrecedenteTexte); break;
					case TChampType.ftmrTime: _TPrecedenteValeurDateTime = (Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(FValuePrecedenteTexte); break;
				}
			}
			return _TPrecedenteValeurDateTime;
		}
		public virtual double GetValeurPrecedenteNumerique(TmrNoLigne aNoLigne)
		{
		double _TPrecedenteValeurNumerique;
			// Resets at the first row, then parses the same way as GetValeurNumerique.
			if (aNoLigne.NoLigne <= 1) FValuePrecedenteTexte = "";
			try
			{
				_TPrecedenteValeurNumerique = Borland.Vcl.Units.SysUtils.StrToFloat(FValuePrecedenteTexte);
			}
			catch (Exception E)
			{
				_TPrecedenteValeurNumerique = Borland.Vcl.Units.SysUtils.StrToFloat(Borland.Vcl.Units.SysUtils.StringReplace(FValuePrecedenteTexte, ".", mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), TReplaceFlags.rfReplaceAll));
			}
			return _TPrecedenteValeurNumerique;
		}
		public virtual string GetValeurPrecedenteTexte(TmrNoLigne aNoLigne)
		{
		string _TPrecedenteValeurTexte;
			if (aNoLigne.NoLigne <= 1) FValuePrecedenteTexte = "";
			_TPrecedenteValeurTexte = FValuePrecedenteTexte;
			return _TPrecedenteValeurTexte;
		}
		/// <summary>
		/// Unlike GetIsNull, the cEmpty marker counts as a value here, and no reset happens at the
		/// first row.
		/// </summary>
		public virtual bool GetIsPrecedentNull(TmrNoLigne aNoLigne)
		{
		bool _TIsPrecedentNull;
			if (!string.IsNullOrEmpty(FValuePrecedenteTexte))
				_TIsPrecedentNull = false;
			else
				_TIsPrecedentNull = true;
			return _TIsPrecedentNull;
		}
		/// <summary>
		/// Overrides that need the previous row's value return true.
		/// </summary>
		public virtual bool GetIsUtilisePreviousRecord()
		{
		bool _TIsUtilisePreviousRecord;
			_TIsUtilisePreviousRecord = false;
			return _TIsUtilisePreviousRecord;
		}
		/// <summary>
		/// Example: setting A, then B, then C leaves value C, previous B and rollback A; Annuler
		/// then gives value B and previous A.
		/// </summary>
		public void SetValeurTexte(string Value)
		{
			FValuePrecedenteRollback = FValuePrecedenteTexte;
			FValuePrecedenteTexte = FValueTexte;
			FValueTexte = Value;
		}
		/// <summary>
		/// Stores the numeric boolean string because BoolToStr is called with false. If the
		/// conversion throws, the history has already shifted and the value becomes "".
		/// </summary>
		public void SetValeurBooleen(bool Value)
		{
			try
			{
				FValuePrecedenteRollback = FValuePrecedenteTexte;
				FValuePrecedenteTexte = FValueTexte;
				FValueTexte = Borland.Vcl.Units.SysUtils.BoolToStr(Value, false);
			}
			catch (Exception E)
			{
				FValueTexte = "";
			}
		}
		/// <summary>
		/// Written in the locale's date-time format, which GetValeurDateTime reads back with
		/// StrToDateTime.
		/// </summary>
		public void SetValeurDateTime(Borland.Delphi.TDateTime Value)
		{
			try
			{
				FValuePrecedenteRollback = FValuePrecedenteTexte;
				FValuePrecedenteTexte = FValueTexte;
				FValueTexte = Borland.Vcl.Units.SysUtils.DateTimeToStr(Value);
			}
			catch (Exception E)
			{
				FValueTexte = "";
			}
		}
		/// <summary>
		/// Written with the locale's decimal separator, which GetValeurNumerique's first parse
		/// expects.
		/// </summary>
		public void SetValeurNumerique(double Value)
		{
			try
			{
				FValuePrecedenteRollback = FValuePrecedenteTexte;
				FValuePrecedenteTexte = FValueTexte;
				FValueTexte = Borland.Vcl.Units.SysUtils.FloatToStr(Value);
			}
			catch (Exception E)
			{
				FValueTexte = "";
			}
		}
		/// <summary>
		/// Uses the same labels as the type line in GetHintProp; a type outside the six returns
		/// null.
		/// </summary>
		public static string ClassConvertirChampTypeToTexte(TmrChamp.FieldFactory Self, TChampType aTypeChamp)
		{
		string _TChampTypeTexte = null;
			switch (aTypeChamp)
			{
				case TChampType.ftmrTexte: _TChampTypeTexte = mrResourceString.Units.mrResourceString.rs_Texte; break;
				case TChampType.ftmrBooleen: _TChampTypeTexte = mrResourceString.Units.mrResourceString.rs_Booleen; break;
				case TChampType.ftmrNumerique: _TChampTypeTexte = mrResourceString.Units.mrResourceString.rs_Numerique; break;
				case TChampType.ftmrDateTime: _TChampTypeTexte = mrResourceString.Units.mrResourceString.rs_DateHeure; break;
				case TChampType.ftmrDate: _TChampTypeTexte = mrResourceString.Units.mrResourceString.rs_Date; break;
				case TChampType.ftmrTime: _TChampTypeTexte = mrResourceString.Units.mrResourceString.rs_Heure; break;
			}
			return _TChampTypeTexte;
		}
		/// <summary>
		/// Reads through GetTaille, so non-text fields report 0 even when a size is stored.
		/// </summary>
		public int Taille
		{
			get
			{
				int _TTaille = GetTaille();
				return _TTaille;
			}
			set
			{
				SetTaille(value);
			}
		}
		/// <summary>
		/// The getter returns the stored type; the setter marks the model and propagates the type.
		/// </summary>
		public mrConstante.TChampType TypeChamp
		{
			get
			{
				TChampType _TTypeChamp = FTypeChamp;
				return _TTypeChamp;
			}
			set
			{
				SetTypeChamp(value);
			}
		}
		public TFieldType DataType
		{
			get
			{
			TFieldType _TDataType = GetDataType();
				return _TDataType;
			}
		}
		public string NomSQL
		{
			get
			{
			string _TNomSQL = GetNomSQL();
				return _TNomSQL;
			}
		}
		public string AliasSQL
		{
			get
			{
			string _TAliasSQL = GetAliasSQL();
				return _TAliasSQL;
			}
		}
		/// <summary>
		/// The getter falls back to the name, while Sauver and Clone use the raw description.
		/// </summary>
		public string DescriptionBDD
		{
			get
			{
			string _TDescriptionBDD = GetDescriptionBDD();
				return _TDescriptionBDD;
			}
			set
			{
				SetDescriptionBDD(value);
			}
		}
		public int PlaceDansRequete
		{
			get
			{
			int _TPlaceDansRequete = FPlaceDansRequete;
				return _TPlaceDansRequete;
			}
			set
			{
				FPlaceDansRequete = value;
			}
		}
		/// <summary>
		/// The setter replaces the reference without freeing the old list; Liberer frees whichever
		/// list is held at the time.
		/// </summary>
		public TStringList ValeurList
		{
			get
			{
			TStringList _TValeurList = FValeurList;
				return _TValeurList;
			}
			set
			{
				FValeurList = value;
			}
		}
		public string RequetePourValeurList
		{
			get
			{
			string _TRequetePourValeurList = FRequetePourValeurList;
				return _TRequetePourValeurList;
			}
			set
			{
				FRequetePourValeurList = value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRafraichirValeurList get_OnRafraichirValeurList()
		{
		TRafraichirValeurList _TOnRafraichirValeurList = FOnRafraichirValeurList;
			return _TOnRafraichirValeurList;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnRafraichirValeurList(TRafraichirValeurList Value)
		{
			FOnRafraichirValeurList = Value;
		}
		/// <summary>
		/// Adding a handler replaces the stored one rather than chaining to it; removing clears the
		/// slot only when that same handler is stored.
		/// </summary>
		public event TRafraichirValeurList OnRafraichirValeurList
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnRafraichirValeurList(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnRafraichirValeurList() == value)
				{
					set_OnRafraichirValeurList(null);
				}
			}
		}
		public bool IsAvertissement1000Valeur
		{
			get
			{
			bool _TIsAvertissement1000Valeur = FIsAvertissement1000Valeur;
				return _TIsAvertissement1000Valeur;
			}
			set
			{
				FIsAvertissement1000Valeur = value;
			}
		}
		public bool IsGroupe
		{
			get
			{
			bool _TIsGroupe = GetIsGroupe();
				return _TIsGroupe;
			}
		}
		public bool IsVisible
		{
			get
			{
			bool _TIsVisible = GetIsVisible();
				return _TIsVisible;
			}
		}
		public TmrChampList mrChampDestList
		{
			get
			{
			TmrChampList _TmrChampDestList = FmrChampDestList;
				return _TmrChampDestList;
			}
			set
			{
				FmrChampDestList = value;
			}
		}
		/// <summary>
		/// Returns the stored text directly, bypassing any override of GetValeurTexte.
		/// </summary>
		public string ValeurTexteDirecte
		{
			get
			{
			string _ValeurTexteDirecte = FValueTexte;
				return _ValeurTexteDirecte;
			}
		}
		public bool IsUtilisePreviousRecord
		{
			get
			{
			bool _TIsUtilisePreviousRecord = GetIsUtilisePreviousRecord();
				return _TIsUtilisePreviousRecord;
			}
		}
		public string HintProp
		{
			get
			{
			string _THintProp = GetHintProp();
				return _THintProp;
			}
		}
		public object MyTag
		{
			get
			{
			object _TMyTag = FMyTag;
				return _TMyTag;
			}
			set
			{
				FMyTag = value;
			}
		}

		/// <summary>
		/// A class descriptor that creates TmrChamp instances. Its type handle is TmrChamp, its
		/// parent is the base descriptor's fwh, and one shared instance is kept in fws.
		/// </summary>
		public class FieldFactory:TmrComponent.bun
		{
			public static FieldFactory fws;
			public FieldFactory()
			{
				FInstanceTypeHandle=typeof(TmrChamp).TypeHandle;
				FClassParent=TmrComponent.bun.fwh;
			}
			static FieldFactory()
			{
				fws=new TmrChamp.FieldFactory();
			}
			/// <summary>
			/// Each overload of __n44d8890f883820620ec58307 calls the TmrChamp constructor with the
			/// same arguments. The overloads taking a TmrChampList are new virtual members rather
			/// than overrides.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component aOwner)
			{
			object _TFieldFactory;
				_TFieldFactory = new TmrChamp(aOwner);
				return _TFieldFactory;
			}
			public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component aOwner, TmrChampList aList)
			{
			object _TFieldFactory;
				_TFieldFactory = new TmrChamp(aOwner, aList);
				return _TFieldFactory;
			}
			public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, int aTaille)
			{
			object _TFieldFactory;
				_TFieldFactory = new TmrChamp(aOwner, aList, aNom, aTypeChamp, aTaille);
				return _TFieldFactory;
			}
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component aOwner, mrComponent.TmrList aList)
			{
			object _TFieldFactory;
				_TFieldFactory = new TmrChamp(aOwner, aList);
				return _TFieldFactory;
			}
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom)
			{
			object _TFieldFactory;
				_TFieldFactory = new TmrChamp(aOwner, aList, aNom);
				return _TFieldFactory;
			}
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
			{
			object _TFieldFactory;
				_TFieldFactory = new TmrChamp(aOwner, aList, aNom, aTraductionListCommaText);
				return _TFieldFactory;
			}
			public override object __n44d8890f883820620ec58307()
			{
			object _TFieldFactory;
				_TFieldFactory = new TmrChamp();
				return _TFieldFactory;
			}
		}
	}
}//Fin Namespace
