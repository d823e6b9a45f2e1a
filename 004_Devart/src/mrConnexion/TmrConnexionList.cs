/*
 * Keeps the project's connections as a typed list and searches the models that every connection
 * owns, by tree name, by exact SQL table name or by the first 27 characters of that name.
 * GenererNomTableSQL and NouveauNomTableSQLPersonnalise build table names and test them for
 * clashes through those searches. The other members either run one action over each connection
 * (saving, closing, checking for changes, copying SQL syntax to connections of the same type) or
 * fill a tree view or a combo box with connections, data warehouse folders and models.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
namespace mrConnexion
{
	[TUnitName("mrConnexion")]
	public partial class TmrConnexionList : mrComponent.TmrList
	{
		public TmrConnexionList()
			: base()
		{
		}
		
		internal TmrConnexion  GetItem(int  Index)
		{
			TmrConnexion Result = (TmrConnexion)base[Index];
			return Result;
		}
		
		/// <summary>
		/// Returns the rs_Conn resource string whatever class is passed.
		/// </summary>
		protected internal override string  GetNomParDefaut([DefaultParameterValue(null)] [TAliasType(typeof(DelphiClassRef))] DelphiClassRef aClass)
		{
			string  Result = default(string);
			Result = mrResourceString.Units.mrResourceString.rs_Conn;
			return Result;
		}
		/// <summary>
		/// Both names pass through Syntaxer with 10 before an ordinal comparison, so two names
		/// match when those processed forms are identical. Returns the first matching index, or -1.
		/// </summary>
		public override int  IndexOfNom([In] string  aNom, [DefaultParameterValue(true)] bool  aIsCaseSensitive)
		{
			for (int i = 0; i < Count; i++)
			{
				if (0 == string.CompareOrdinal(
					mrCommun.Units.mrCommun.Syntaxer(this[i].Nom, 10),
					mrCommun.Units.mrCommun.Syntaxer(aNom, 10)))
					return i;
			}
			return -1;
		}
		
		/// <summary>
		/// SameText makes this search case-insensitive. Connections are scanned in list order and
		/// then their models, and the first match is returned.
		/// </summary>
		public mrModele.TmrModele  GetModeleByNomArbre(string  aNomArbre)
		{
			for (int i = 0; i < Count; i++)
			{
				for (int j = 0; j < this[i].mrModeleList.Count; j++)
				{
					if (Borland.Vcl.Units.SysUtils.SameText(this[i].mrModeleList[j].NomArbre(""), aNomArbre))
						return this[i].mrModeleList[j];
				}
			}
			return null;
		}
		
		/// <summary>
		/// The break leaves only the inner loop, so if models in several connections match, the
		/// match from the last such connection wins. aModeleExclu lets a model be renamed without
		/// clashing with itself.
		/// </summary>
		public mrModele.TmrModele  GetModeleByNomTableSQL(string  aNomTableSQL, [DefaultParameterValue(null)] mrModele.TmrModele  aModeleExclu)
		{
			mrModele.TmrModele  Result = null;
			for (int i = 0; i < Count; i++)
			{
				for (int j = 0; j < this[i].mrModeleList.Count; j++)
				{
					if (!object.Equals(this[i].mrModeleList[j], aModeleExclu) && 0 == string.CompareOrdinal(
						this[i].mrModeleList[j].NomTableSQL(false), aNomTableSQL))
					{
						Result = this[i].mrModeleList[j];
						break;
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Compares only the first 27 characters of both names, so "ABC…X" and "ABC…Y" clash when
		/// they share that prefix. As above, the break ends only the current connection's loop.
		/// </summary>
		public mrModele.TmrModele  GetModeleByNomTableSQLPourIndex(string  aNomTableSQL, [DefaultParameterValue(null)] mrModele.TmrModele  aModeleExclu)
		{
			mrModele.TmrModele  Result = null;
			for (int i = 0; i < Count; i++)
			{
				for (int j = 0; j < this[i].mrModeleList.Count; j++)
				{
					if (!object.Equals(this[i].mrModeleList[j], aModeleExclu) && 0 == string.CompareOrdinal(
						Borland.Vcl.Units.StrUtils.LeftStr(this[i].mrModeleList[j].NomTableSQL(false), 27),
						Borland.Vcl.Units.StrUtils.LeftStr(aNomTableSQL, 27)))
					{
						Result = this[i].mrModeleList[j];
						break;
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Builds "W" + processed folder name + "_" + short model name for data warehouse models,
		/// and "S" + owning connection's NomSQL + "_" + short model name for other models. The
		/// result is capped at 10 characters on AS400 (only when uniqueness is tested), 30 on
		/// Oracle and 31 otherwise. Without aIsTesterUnicite the loop runs once; with it, each
		/// retry inserts a growing number.
		/// </summary>
		public string  GenererNomTableSQL(mrModele.TmrModele  aModele, bool  aIsTesterUnicite)
		{
			string  Result = default(string);
			int  numero;
			int  longueurMax;
			int  position;
			string  nomCourt;
			mrProjet.TmrProjet  projet;
			
			numero = 0;
			nomCourt = mrCommun.Units.mrCommun.Syntaxer(aModele.Nom, 18);
			// The model's owner is its connection, and the connection's owner is the project.
			projet = (mrProjet.TmrProjet )(object)(TComponentHelper.get_Owner(TComponentHelper.get_Owner(aModele)));
			if (aIsTesterUnicite && projet.mrConnDW != null && projet.mrConnDW.IsAS400())
				longueurMax = 10;
			else if (projet.mrConnDW != null && projet.mrConnDW.IsOracle())
				longueurMax = 30;
			else
				longueurMax = 31;
			do
			{
				if (aModele is mrModeleDW.TmrModeleDW)
					Result = "W" + mrCommun.Units.mrCommun.Syntaxer(((mrModeleDW.TmrModeleDW)aModele).NomDossierDW, 10) + "_" + nomCourt;
				else
					Result = "S" + ((TmrConnexion)TComponentHelper.get_Owner(aModele)).NomSQL + "_" + nomCourt;
				// Leaves room for the number. With a limit of 31 and numero 1, a 32-character name
				// is first cut to 30.
				if (((Result)?.Length??0) + Borland.Vcl.Units.StrUtils.IfThen((numero > 0), Borland.Vcl.Units.SysUtils.IntToStr(numero), "").Length > longueurMax)
					Result = Borland.Vcl.Units.StrUtils.LeftStr(Result, longueurMax - (Borland.Vcl.Units.StrUtils.IfThen((numero > 0), Borland.Vcl.Units.SysUtils.IntToStr(numero), "")?.Length??0));
				if (numero > 0)
				{
					// Continuing that example: position = 31 - 4 - 1 = 26, so the result is the
					// first 25 characters, then "1", then the last 5 characters, 31 in all, which
					// keeps the end of the name.
					position = longueurMax - 4;
					position = position - (Borland.Vcl.Units.StrUtils.IfThen((numero > 0), Borland.Vcl.Units.SysUtils.IntToStr(numero), "")?.Length??0);
					Result = Borland.Vcl.Units.StrUtils.LeftStr(Result, position - 1) + Borland.Vcl.Units.SysUtils.IntToStr(numero) + Borland.Vcl.Units.StrUtils.RightStr(Result, (Result?.Length??0) - position + 1);
				}
				numero = numero + 1;
			} while (!(!aIsTesterUnicite || GetModeleByNomTableSQLPourIndex(Result, aModele) == null));
			
			return Result;
		}
		
		/// <summary>
		/// Looks for exact full-name clashes. Each retry cuts the default name to 29 characters and
		/// appends "_", then the digits 0 to 9, then letters from 'A' (55 + 10 = 65). So "CLIENT"
		/// gives "CLIENT_", then "CLIENT0" and onward, and the result never exceeds 30 characters
		/// after the first retry.
		/// </summary>
		public string  NouveauNomTableSQLPersonnalise(string  aNomParDefaut)
		{
			string  Result = default(string);
			int  suffixe;
			Result = aNomParDefaut;
			suffixe = -1;
			while (GetModeleByNomTableSQL(Result, null) != null)
			{
				Result = Borland.Vcl.Units.StrUtils.LeftStr(aNomParDefaut, 29);
				if (suffixe == -1)
					Result = Result + "_";
				else if (suffixe < 10)
					Result = Result + Borland.Vcl.Units.SysUtils.IntToStr(suffixe);
				else
					Result = Result + ((char)(55 + suffixe)).ToString();
				suffixe = suffixe + 1;
			}
			
			return Result;
		}
		
		public bool  IsExisteModified()
		{
			bool  Result = false;
			for (int i = 0; i < Count; i++)
			{
				if (this[i].IsExisteModified())
				{
					Result = true;
					break;
				}
			}
			return Result;
		}
		public bool  HasModeleProprietaireModified()
		{
			bool  Result = false;
			for (int i = 0; i < Count; i++)
			{
				if (this[i].HasModeleProprietaireModified())
				{
					Result = true;
					break;
				}
			}
			return Result;
		}
		
		public void  SauverModeleList()
		{
			for (int i = 0; i < Count; i++)
				this[i].SauverModeleList();
		}
		
		/// <summary>
		/// Gives every other connection of the same type aConn's syntax, keeping that connection's
		/// own drop-table and create-table parameters, and saves each changed connection.
		/// syntaxeSource is a struct copy, so aConn's own syntax is left unchanged.
		/// </summary>
		public void  RepercuterModifSyntaxeSQL(TmrConnexion  aConn)
		{
			TSyntaxeSQL  syntaxeSource;
			TSyntaxeSQL  syntaxeCible;
			
			for (int i = 0; i < Count; i++)
			{
				if (!object.Equals(this[i], aConn) && this[i].IsMemeType(aConn))
				{
					syntaxeSource = aConn.SyntaxeSQL;
					syntaxeCible = this[i].SyntaxeSQL;
					syntaxeSource.ParametreDropTable = syntaxeCible.ParametreDropTable;
					syntaxeSource.ParametreCreateTable = this[i].SyntaxeSQL.ParametreCreateTable;
					this[i].SyntaxeSQL = syntaxeSource;
					this[i].Sauver();
				}
			}
		}
		
		public int  CountModele()
		{
			int  Result = 0;
			for (int i = 0; i < Count; i++)
				Result = Result + this[i].mrModeleList.Count;
			return Result;
		}
		public void  FermerConnexionList()
		{
			for (int i = 0; i < Count; i++)
				this[i].FermerConnexion();
		}
		/// <summary>
		/// Rebuilds the tree from scratch and returns the data warehouse connection node, or null
		/// if that connection was not added. It expects projet.mrConnDW to be set, because its
		/// folder list is read directly.
		/// </summary>
		public Borland.Vcl.TTreeNode  RemplirtvModele(mrComponent.TmrComponent  aProjet, Borland.Vcl.TTreeView  atvModele, bool  aIsRecupererVisible)
		{
			Borland.Vcl.TTreeNode  Result = null;
			bool  isAjouter;
			bool  isVisible;
			mrProjet.TmrProjet  projet;
			mrDossier.TmrDossier  dossier;
			Borland.Vcl.TTreeNode  noeud = null;
			
			projet = (mrProjet.TmrProjet )(object)(aProjet);
			atvModele.Items.BeginUpdate();
			try
			{
				atvModele.ClearSelection(false);
				atvModele.Items.Clear();
				
				// Clears the folder tags so that, during this pass, a non-null MyTag means the
				// folder already has a node.
				for (int i = 0; i < projet.mrConnDW.mrDossierList.Count; i++)
					projet.mrConnDW.mrDossierList[i].MyTag = null;
				
				for (int i = 0; i < Count; i++)
				{
					// Adds a connection if all items are requested, if it is the data warehouse
					// connection, or if the user is permitted to see it.
					if (aIsRecupererVisible || object.Equals(this[i], projet.mrConnDW) || this[i].IsPermis(projet.mrUtilisateur, true))
					{
						noeud = this[i].CreerNoeud(atvModele, false);
						if (object.Equals(this[i], projet.mrConnDW))
							Result = noeud;
						for (int j = 0; j < this[i].mrModeleList.Count; j++)
						{
							isAjouter = true;
							// A model is shown if the user is permitted, or, in
							// aIsRecupererVisible mode, if the model is available.
							isVisible = this[i].mrModeleList[j].IsPermis(projet.mrUtilisateur) || (aIsRecupererVisible && this[i].mrModeleList[j].IsDisponible);
							if (object.Equals(this[i], projet.mrConnDW))
							{
								// Data warehouse models are placed under their folder's node,
								// which is taken from the folder's MyTag. A failed cast is
								// rethrown with the model's tree name.
								dossier = projet.mrConnDW.GetDossierDW(this[i].mrModeleList[j]);
								try
								{
									noeud = (Borland.Vcl.TTreeNode)dossier.MyTag;
								}
								catch (System.Exception ex)
								{
									global::Borland.Delphi.Units.System.LastError = ex;
									throw new mrCommun.ExceptionDetail(this[i].mrModeleList[j].NomArbre(""), ex.Message);
								}
								if (noeud == null)
								{
									// When the folder has no node yet, one is created under the
									// data warehouse node and stored in MyTag. If the folder may
									// not be shown, the model is skipped.
									if ((aIsRecupererVisible && isVisible) || dossier.IsPermis(projet.mrUtilisateur, true))
									{
										noeud = atvModele.Items.AddChildObject(Result, dossier.Nom, dossier);
										dossier.MyTag = noeud;
										noeud.ImageIndex = 3;
										noeud.SelectedIndex = 3;
									}
									else
									{
										isAjouter = false;
									}
								}
							}
							if (isAjouter && isVisible)
								this[i].mrModeleList[j].CreerNoeud(atvModele, noeud, false);
						}
						// noeud holds the last node assigned in this connection's pass, either the
						// connection node or the last folder node used. In aIsRecupererVisible
						// mode it is deleted if it has no children.
						if (aIsRecupererVisible && noeud?.Count == 0)
						{
							noeud.Delete();
						}
					}
				}
				// In normal mode, permitted folders that received no model still get an empty
				// node.
				if (!aIsRecupererVisible)
				{
					for (int i = 0; i < projet.mrConnDW.mrDossierList.Count; i++)
					{
						if (projet.mrConnDW.mrDossierList[i].IsPermis(projet.mrUtilisateur, true) && projet.mrConnDW.mrDossierList[i].MyTag == null)
						{
							noeud = atvModele.Items.AddChildObject(Result, projet.mrConnDW.mrDossierList[i].Nom, projet.mrConnDW.mrDossierList[i]);
							noeud.ImageIndex = 3;
							noeud.SelectedIndex = 3;
						}
					}
				}
				
				// Sorts the tree and collapses it, all inside the BeginUpdate and EndUpdate pair.
				ClassTriertvModele(TObjectHelper.ClassType(this) as ConnexionListFactory, atvModele);
				atvModele.FullCollapse();
			}
			finally
			{
				atvModele.Items.EndUpdate();
			}
			return Result;
		}
		
		/// <summary>
		/// Lists every model of every connection by its tree name, with the model as the item
		/// object, in list order.
		/// </summary>
		public void  RemplircbModele(Borland.Vcl.TComboBox acbModele)
		{
			acbModele.Items.BeginUpdate();
			try
			{
				acbModele.Items.Clear();
				
				for (int i = 0; i < Count; i++)
				{
					for (int j = 0; j < this[i].mrModeleList.Count; j++)
						acbModele.AddItem(this[i].mrModeleList[j].NomArbre(""), this[i].mrModeleList[j]);
				}
			}
			finally
			{
				acbModele.Items.EndUpdate();
			}
		}
		
		/// <summary>
		/// AlphaSort(true) sorts the whole tree. The first top-level node whose text exactly equals
		/// cDatawarehouse is then moved to the top.
		/// </summary>
		[TMethod(MethodKind.mkClassProcedure)]
		public static  void  ClassTriertvModele(ConnexionListFactory  Self, Borland.Vcl.TTreeView  atvModele)
		{
			try
			{
				atvModele.Items.BeginUpdate();
				atvModele.AlphaSort(true);
				for (int i = 0; i < atvModele.Items.Count; i++)
				{
					if (atvModele.Items[i].Parent == null && 0 == string.CompareOrdinal(
						atvModele.Items[i].Text, mrConstante.Units.mrConstante.cDatawarehouse))
					{
						atvModele.Items[i].MoveTo(atvModele.Items[0], Borland.Vcl.TNodeAttachMode.naAddFirst);
						break;
					}
				}
			}
			finally
			{
				atvModele.Items.EndUpdate();
			}
		}
		
		/// <summary>
		/// Calls the three-argument overload with false and casts the result to TmrConnexion.
		/// </summary>
		public TmrConnexion  GetByNom(string  aNom, TmrConnexion  aConnexionExclue)
		{
			TmrConnexion  Result = default(TmrConnexion );
			Result = (TmrConnexion )(object)GetByNom(aNom, aConnexionExclue, false);
			return Result;
		}
		
		/// <summary>
		/// Hides the base indexer with a typed one exposed as Items. The cast in GetItem fails if
		/// the list holds an item that is not a TmrConnexion.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[Browsable(false)]
		public new TmrConnexion  this[int  Index] {
			get { TmrConnexion Result = GetItem(Index) ; return Result; }
		}
	}
}
