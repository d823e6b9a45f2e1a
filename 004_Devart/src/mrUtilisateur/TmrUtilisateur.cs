/*
 * Models one user or group of a project. All users share one list, FList, and each user points to
 * its parent, so children are found by scanning FList for items whose mrUtilisateurParent is this.
 * Each right is kept as a lock text built from true/false, the name and a keyword; the getters
 * decode it and check all three, and GetIsAdmin overrides them with true. Password, counters,
 * dates, identifier and password history go through ClassCrypter and ClassDecrypter. Charger reads
 * a user from an XML node and removes several child nodes once read, Sauver writes the user back,
 * and filters are reloaded from the user file and merged with every ancestor's.
 */
namespace mrUtilisateur
{
	[
		Borland.Delphi.TUnitNameAttribute("mrUtilisateur"),
	]
	public partial class TmrUtilisateur : mrOwnerFiltre.TmrOwnerFiltre
	{
		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal global::Borland.Vcl.TStringList FAttributList;
		/// <summary>
		/// Encrypted text of the attempt counter behind CountTentativeClair. It is produced by
		/// ClassCrypter from IntToStr output.
		/// </summary>
		protected internal string FCountTentativeCrypte;
		/// <summary>
		/// Encrypted float or date text of the end of a block. Bloquer writes the current time plus
		/// the block duration, and Charger writes the current time when the node is empty.
		/// </summary>
		protected internal string FDateBlocageFiniCrypte;
		/// <summary>
		/// Encrypted TDateTime of the last password change, stored as FloatToStr text. Charger
		/// writes an encrypted 0 when the node is empty.
		/// </summary>
		protected internal string FDateGenerationMotDePasseCrypte;
		protected internal string FEmail;
		protected internal string FGuid;
		/// <summary>
		/// Encrypted BoolToStr text. GetIsBloque reads it with StrToBoolDef, so text it cannot read
		/// counts as false.
		/// </summary>
		protected internal string FIsBloqueCrypte;
		/// <summary>
		/// This field and the other right fields (Center, ConstructionViewer, Data, GestionModele,
		/// GestionPassword, GestionUtilisateur, Messenger, Page, Viewer) hold ClassCrypterVerrou
		/// output of lowercased true/false + name + keyword. Sauver writes them to XML exactly as
		/// held.
		/// </summary>
		protected internal string FIsBuilderCrypte;
		protected internal string FIsCenterCrypte;
		/// <summary>
		/// When true, GetIsAdmin returns true whatever the name, so every right getter also returns
		/// true.
		/// </summary>
		protected internal bool FIsComWeb;
		protected internal string FIsConstructionViewerCrypte;
		protected internal string FIsDataCrypte;
		/// <summary>
		/// Picks the tree image in ImageIndex and SelectedIndex and is saved by Sauver. It defaults
		/// to cDefautIsFromActiveDirectory.
		/// </summary>
		protected internal bool FIsFromActiveDirectory;
		protected internal string FIsGestionModeleCrypte;
		protected internal string FIsGestionPasswordCrypte;
		protected internal string FIsGestionUtilisateurCrypte;
		protected internal bool FIsGroupe;
		protected internal string FIsMessengerCrypte;
		protected internal string FIsPageCrypte;
		protected internal bool FIsTraited;
		protected internal string FIsViewerCrypte;
		/// <summary>
		/// The two password fields hold two encryptions of the same password: this one through
		/// mrCommun's CrypterMotDePasse_PasUnicode, the next one through ClassCrypter.
		/// GetMotDePasse reads the Unicode field first.
		/// </summary>
		protected internal string FMotDePasseCrypteAnsi;
		protected internal string FMotDePasseCrypteUnicode;
		/// <summary>
		/// Held apart from FmrUtilisateurParent; nothing in this class keeps the two in step.
		/// </summary>
		protected internal string FNomUtilisateurParent;
		protected internal global::mrComponent.TmrLangue FmrLangueParDefaut;
		protected internal global::mrModeleAutorise.TmrModeleAutoriseList FmrModeleAutoriseList;
		protected internal global::mrModele.TmrModele FmrModeleEC;
		/// <summary>
		/// Parallel to the encrypted history below: entry i here is the decryption of entry i
		/// there. Charger and both ChangerMotDePasse methods add, trim and clear the two lists
		/// together.
		/// </summary>
		protected internal global::Borland.Vcl.TStringList FmrMotDePasseHistoriqueClair;
		protected internal global::Borland.Vcl.TStringList FmrMotDePasseHistoriqueCrypte;
		/// <summary>
		/// Parent group, or null for a root. GetCount, GetItem, and the filter and attribute
		/// inheritance all follow this link.
		/// </summary>
		protected internal global::mrUtilisateur.TmrUtilisateur FmrUtilisateurParent;

		
		
		/// <summary>
		/// Counts the direct children by scanning the whole shared FList for items whose parent is
		/// this, so each call costs one full pass. Count, the indexer loops and Supprimer call it
		/// repeatedly. Every FList item is cast to TmrUtilisateur.
		/// </summary>
		internal int GetCount()
		{
			var Result = default(int);
			Result = 0;
			for (int i = 0; i < FList.Count; i++)
			{
				if (((TmrUtilisateur)(object)(FList[i])).mrUtilisateurParent == this)
				{
					Result = Result + 1;
				}
			}
			return Result;
		}

		
		/// <summary>
		/// Returns the Index-th direct child in FList order, counting only items whose parent is
		/// this; an Index below 0 or not below GetCount() gives null. Example: with FList [A child,
		/// B of another parent, C child], GetItem(1) works like this: A brings the counter to 0, B
		/// is skipped, and C brings it to 1 and is returned.
		/// </summary>
		internal TmrUtilisateur GetItem(int Index)
		{
			var Compteur = default(int);
			var Result = default(TmrUtilisateur);
			// Starts at -1 so the first child found brings it to index 0.
			Compteur = -1;
			Result = null;
			for (int i = 0; i < FList.Count; i++)
			{
				if (((TmrUtilisateur)(object)(FList[i])).mrUtilisateurParent == this)
				{
					Compteur = Compteur + 1;
					if (Compteur == Index)
					{
						Result = (TmrUtilisateur)(object)(FList[i]);
						break;
					}
				}
			}
			return Result;
		}

		
		/// <summary>
		/// Gives the position of this among its siblings. For a root, it counts the roots that come
		/// before it in FList: [R1, X child of R1, R2, this] gives 2, and if this is not in FList
		/// the count of all roots comes back. For a child, it returns the index through the
		/// parent's indexer, or -1 if this is not found.
		/// </summary>
		internal int GetIndexDsGroupeParent()
		{
			var Result = default(int);
			Result = 0;
			if (mrUtilisateurParent == null)
			{
				for (int i = 0; i < FList.Count; i++)
				{
					if (object.Equals(FList[i], this))
					{
						break;
					}
					if (((TmrUtilisateur)(object)(FList[i])).mrUtilisateurParent == null)
					{
						Result = Result + 1;
					}
				}
			} else {
				// Each mrUtilisateurParent[i] is a new FList scan, so this branch can make up to
				// Count full passes.
				int aDernier = mrUtilisateurParent.Count - 1;
				Result = -1;
				for (int i = 0; i <= aDernier; i++)
				{
					if (mrUtilisateurParent[i] == this)
					{
						Result = i;
						break;
					}
				}
			}
			return Result;
		}

		
		/// <summary>
		/// Returns true when FIsComWeb is set, or when __n5c13c701d68c16d38d30a747 of GetNom() and
		/// cAdmin returns 0. It returns false only when that result is nonzero and FIsComWeb is
		/// false. Every right getter calls this first.
		/// </summary>
		internal bool GetIsAdmin()
		{
			bool
			    Result;
			if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(GetNom(), mrConstante.Units.mrConstante.cAdmin) != 0) && !FIsComWeb)
			{
				Result = false;
			} else {
				Result = true;
			}
			return Result;
		}

		
		/// <summary>
		/// Decrypts the stored text and reads it as a float, the form
		/// SetDateGenerationMotDePasseClair writes. Only if StrToFloat throws is the same text
		/// parsed again by StrToDate, which drops any time of day. An exception from that second
		/// parse leaves the method.
		/// </summary>
		internal Borland.Delphi.TDateTime GetDateGenerationMotDePasseClair()
		{
			Borland.Delphi.TDateTime
			    Result;
			try {
				Result = (Borland.Delphi.TDateTime)(Borland.Vcl.Units.SysUtils.StrToFloat(ClassDecrypter(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)this) as TmrUtilisateur.UtilisateurFactory, FDateGenerationMotDePasseCrypte, false)));
			} catch (System.Exception ex) {
				// Unwraps RuntimeWrappedException, which the runtime puts around thrown objects
				// that are not System.Exception, so LastError holds what was actually thrown.
				// LastError is set to null again once the fallback has succeeded; the other catch
				// blocks follow the same pattern.
				object aErreur = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
				Borland.Delphi.Units.System.LastError = aErreur;
				Result = (Borland.Delphi.TDateTime)(Borland.Vcl.Units.SysUtils.StrToDate(ClassDecrypter(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)this) as TmrUtilisateur.UtilisateurFactory, FDateGenerationMotDePasseCrypte, false)));
				Borland.Delphi.Units.System.LastError = null;
			}
			return Result;
		}

		
		/// <summary>
		/// Prefers the Unicode-encrypted text. Only when __n5c13c701d68c16d38d30a747 of that text
		/// and "" returns 0 does it fall back to mrCommun's ANSI decryption of
		/// FMotDePasseCrypteAnsi.
		/// </summary>
		internal string GetMotDePasse()
		{
			string
			    Result;
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FMotDePasseCrypteUnicode, "") != 0)
			{
				Result = ClassDecrypter(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)this) as TmrUtilisateur.UtilisateurFactory, FMotDePasseCrypteUnicode, true);
			} else {
				Result = mrCommun.Units.mrCommun.DecrypterMotDePasse_PasUnicode(FMotDePasseCrypteAnsi);
			}
			return Result;
		}

		
		/// <summary>
		/// Admins get true at once. Otherwise the lock text is decoded and three checks must all
		/// pass: the name cleaned by NettoyerNom occurs in it, the keyword data occurs in it, and
		/// __n5c13c701d68c16d38d30a747 of its first four characters and "true" returns 0. Example:
		/// for a user Paul, a lock decoding to "truepauldata" passes all three, while
		/// "falsepauldata" fails the last check.
		/// </summary>
		internal bool GetIsData()
		{
			bool
			    Result;
			if (GetIsAdmin()) {
				Result = true;
			} else {
				string
				    aVerrou;
				// Decodes with TmrVerrou.ClassDecrypterVerrou and buj.fwd, the same pair SetIsData
				// passes to ClassCrypterVerrou.
				aVerrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, FIsDataCrypte);
				// Pos is 1-based and returns 0 when the substring is absent.
				if (Borland.Delphi.Units.System.Pos(NettoyerNom(FNom), aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.Pos("data", aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.StrUtils.LeftStr(aVerrou, 4), "true") == 0) {
					Result = true;
				} else {
					Result = false;
				}
			}
			return Result;
		}

		
		/// <summary>
		/// Applies the same three checks as GetIsData to FIsBuilderCrypte, with the keyword
		/// builder.
		/// </summary>
		internal bool GetIsBuilder()
		{
			bool
			    Result;
			if (GetIsAdmin()) {
				Result = true;
			} else {
				string
				    aVerrou;
				aVerrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, FIsBuilderCrypte);
				if (Borland.Delphi.Units.System.Pos(NettoyerNom(FNom), aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.Pos("builder", aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.StrUtils.LeftStr(aVerrou, 4), "true") == 0) {
					Result = true;
				} else {
					Result = false;
				}
			}
			return Result;
		}

		
		/// <summary>
		/// Applies the same three checks as GetIsData to FIsViewerCrypte, with the keyword viewer.
		/// </summary>
		internal bool GetIsViewer()
		{
			bool
			    Result;
			if (GetIsAdmin()) {
				Result = true;
			} else {
				string
				    aVerrou;
				aVerrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, FIsViewerCrypte);
				if (Borland.Delphi.Units.System.Pos(NettoyerNom(FNom), aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.Pos("viewer", aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.StrUtils.LeftStr(aVerrou, 4), "true") == 0) {
					Result = true;
				} else {
					Result = false;
				}
			}
			return Result;
		}

		
		/// <summary>
		/// Applies the same three checks as GetIsData to FIsMessengerCrypte, with the keyword
		/// messenger.
		/// </summary>
		internal bool GetIsMessenger()
		{
			bool
			    Result;
			if (GetIsAdmin()) {
				Result = true;
			} else {
				string
				    aVerrou;
				aVerrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, FIsMessengerCrypte);
				if (Borland.Delphi.Units.System.Pos(NettoyerNom(FNom), aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.Pos("messenger", aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.StrUtils.LeftStr(aVerrou, 4), "true") == 0) {
					Result = true;
				} else {
					Result = false;
				}
			}
			return Result;
		}

		
		/// <summary>
		/// Applies the same three checks as GetIsData to FIsPageCrypte, with the keyword page.
		/// </summary>
		internal bool GetIsPage()
		{
			bool
			    Result;
			if (GetIsAdmin()) {
				Result = true;
			} else {
				string
				    aVerrou;
				aVerrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, FIsPageCrypte);
				if (Borland.Delphi.Units.System.Pos(NettoyerNom(FNom), aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.Pos("page", aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.StrUtils.LeftStr(aVerrou, 4), "true") == 0) {
					Result = true;
				} else {
					Result = false;
				}
			}
			return Result;
		}

		
		/// <summary>
		/// Applies the same three checks as GetIsData to FIsCenterCrypte, with the keyword center.
		/// </summary>
		internal bool GetIsCenter()
		{
			bool
			    Result;
			if (GetIsAdmin()) {
				Result = true;
			} else {
				string
				    aVerrou;
				aVerrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, FIsCenterCrypte);
				if (Borland.Delphi.Units.System.Pos(NettoyerNom(FNom), aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.Pos("center", aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.StrUtils.LeftStr(aVerrou, 4), "true") == 0) {
					Result = true;
				} else {
					Result = false;
				}
			}
			return Result;
		}

		
		/// <summary>
		/// Applies the same three checks as GetIsData to FIsGestionModeleCrypte, with the keyword
		/// gestionmodele.
		/// </summary>
		internal bool GetIsGestionModele()
		{
			bool
			    Result;
			if (GetIsAdmin()) {
				Result = true;
			} else {
				string
				    aVerrou;
				aVerrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, FIsGestionModeleCrypte);
				if (Borland.Delphi.Units.System.Pos(NettoyerNom(FNom), aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.Pos("gestionmodele", aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.StrUtils.LeftStr(aVerrou, 4), "true") == 0) {
					Result = true;
				} else {
					Result = false;
				}
			}
			return Result;
		}

		
		/// <summary>
		/// Applies the same three checks as GetIsData to FIsGestionUtilisateurCrypte, with the
		/// keyword gestionutilisateur.
		/// </summary>
		internal bool GetIsGestionUtilisateur()
		{
			bool
			    Result;
			if (GetIsAdmin()) {
				Result = true;
			} else {
				string
				    aVerrou;
				aVerrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, FIsGestionUtilisateurCrypte);
				if (Borland.Delphi.Units.System.Pos(NettoyerNom(FNom), aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.Pos("gestionutilisateur", aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.StrUtils.LeftStr(aVerrou, 4), "true") == 0) {
					Result = true;
				} else {
					Result = false;
				}
			}
			return Result;
		}

		/// <summary>
		/// Static form that reads through the IsGestionUtilisateur property, so the admin rule
		/// applies here too.
		/// </summary>
		public static bool ClassGetIsGestionUtilisateur(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur)
		{
			bool
			    Result;
			Result = aUtilisateur.IsGestionUtilisateur;
			return Result;
		}

		
		/// <summary>
		/// Applies the same three checks as GetIsData to FIsGestionPasswordCrypte, with the keyword
		/// gestionpassword.
		/// </summary>
		internal bool GetIsGestionPassword()
		{
			bool
			    Result;
			if (GetIsAdmin()) {
				Result = true;
			} else {
				string
				    aVerrou;
				aVerrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, FIsGestionPasswordCrypte);
				if (Borland.Delphi.Units.System.Pos(NettoyerNom(FNom), aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.Pos("gestionpassword", aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.StrUtils.LeftStr(aVerrou, 4), "true") == 0) {
					Result = true;
				} else {
					Result = false;
				}
			}
			return Result;
		}

		
		/// <summary>
		/// Applies the same three checks as GetIsData to FIsConstructionViewerCrypte, with the
		/// keyword constructionviewer.
		/// </summary>
		internal bool GetIsConstructionViewer()
		{
			bool
			    Result;
			if (GetIsAdmin()) {
				Result = true;
			} else {
				string
				    aVerrou;
				aVerrou = mrVerrou.TmrVerrou.ClassDecrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, FIsConstructionViewerCrypte);
				if (Borland.Delphi.Units.System.Pos(NettoyerNom(FNom), aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.Pos("constructionviewer", aVerrou) == 0) {
					Result = false;
				} else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.StrUtils.LeftStr(aVerrou, 4), "true") == 0) {
					Result = true;
				} else {
					Result = false;
				}
			}
			return Result;
		}

		
		/// <summary>
		/// Decrypts the counter and parses it with StrToInt, which throws on text that is not an
		/// integer. SetCountTentative stores IntToStr output, so 3 is encrypted as "3".
		/// </summary>
		internal int GetCountTentative()
		{
			int
			    Result;
			Result = (int)(Borland.Vcl.Units.SysUtils.StrToInt(ClassDecrypter(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)this) as TmrUtilisateur.UtilisateurFactory, FCountTentativeCrypte, false)));
			return Result;
		}

		
		/// <summary>
		/// StrToBoolDef returns false for text it cannot read, so a flag that is absent or
		/// unreadable counts as not blocked.
		/// </summary>
		internal bool GetIsBloque()
		{
			bool
			    Result;
			Result = (bool)(Borland.Vcl.Units.SysUtils.StrToBoolDef(ClassDecrypter(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)this) as TmrUtilisateur.UtilisateurFactory, FIsBloqueCrypte, false), false, false));
			return Result;
		}

		
		/// <summary>
		/// Reads the block end the same way, float first, as GetDateGenerationMotDePasseClair. Here
		/// the fallback is StrToDateTime, so a time of day survives that path.
		/// </summary>
		internal Borland.Delphi.TDateTime GetDateBlocageFini()
		{
			Borland.Delphi.TDateTime
			    Result;
			try {
				Result = (Borland.Delphi.TDateTime)(Borland.Vcl.Units.SysUtils.StrToFloat(ClassDecrypter(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)this) as TmrUtilisateur.UtilisateurFactory, FDateBlocageFiniCrypte, false)));
			} catch (System.Exception ex) {
				object aErreur = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
				Borland.Delphi.Units.System.LastError = aErreur;
				Result = (Borland.Delphi.TDateTime)(Borland.Vcl.Units.SysUtils.StrToDateTime(ClassDecrypter(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)this) as TmrUtilisateur.UtilisateurFactory, FDateBlocageFiniCrypte, false)));
				Borland.Delphi.Units.System.LastError = null;
			}
			return Result;
		}

		
		/// <summary>
		/// Writes both encrypted forms from the clear text, so GetMotDePasse and the two password
		/// XML nodes agree. ClassCrypter draws a new IV each time, so the same password gives a
		/// different Unicode text on each call.
		/// </summary>
		internal void SetMotDePasse([System.Runtime.InteropServices.In()] string Value)
		{
			FMotDePasseCrypteAnsi = mrCommun.Units.mrCommun.CrypterMotDePasse_PasUnicode(Value);
			FMotDePasseCrypteUnicode = ClassCrypter(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)this) as TmrUtilisateur.UtilisateurFactory, Value, true);
		}

		
		/// <summary>
		/// Takes text already produced by ClassCrypter. The ANSI form is rebuilt by decrypting that
		/// text and re-encrypting it with mrCommun. If that throws, the exception is dropped:
		/// FMotDePasseCrypteAnsi keeps its previous value while the Unicode field already holds the
		/// new one.
		/// </summary>
		internal void SetMotDePasseCrypte([System.Runtime.InteropServices.In()] string Value)
		{
			FMotDePasseCrypteUnicode = Value;
			try {
				FMotDePasseCrypteAnsi = mrCommun.Units.mrCommun.CrypterMotDePasse_PasUnicode(ClassDecrypter(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)this) as TmrUtilisateur.UtilisateurFactory, Value, true));
			} catch (System.Exception ex) {
				object aErreur = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
				Borland.Delphi.Units.System.LastError = aErreur;
				Borland.Delphi.Units.System.LastError = null;
			}
		}

		
		/// <summary>
		/// Builds LowerCase(BoolToStr(Value, true) + FNom + "data") and encrypts it as a lock.
		/// BoolToStr with true gives True or False, so Value true with FNom Paul gives
		/// "truepauldata". The current name is part of the text, which is why SetNom must rewrite
		/// every lock after a rename.
		/// </summary>
		internal void SetIsData([System.Runtime.InteropServices.In()] bool Value)
		{
			FIsDataCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, Borland.Vcl.Units.SysUtils.LowerCase(Borland.Vcl.Units.SysUtils.BoolToStr(Value, true) + FNom + "data"));
		}

		
		/// <summary>
		/// Uses the same lock layout as SetIsData with the keyword builder, matching what
		/// GetIsBuilder searches for.
		/// </summary>
		internal void SetIsBuilder([System.Runtime.InteropServices.In()] bool Value)
		{
			FIsBuilderCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, Borland.Vcl.Units.SysUtils.LowerCase(Borland.Vcl.Units.SysUtils.BoolToStr(Value, true) + FNom + "builder"));
		}

		
		/// <summary>
		/// Uses the same lock layout as SetIsData with the keyword viewer.
		/// </summary>
		internal void SetIsViewer([System.Runtime.InteropServices.In()] bool Value)
		{
			FIsViewerCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, Borland.Vcl.Units.SysUtils.LowerCase(Borland.Vcl.Units.SysUtils.BoolToStr(Value, true) + FNom + "viewer"));
		}

		
		/// <summary>
		/// Uses the same lock layout as SetIsData with the keyword messenger.
		/// </summary>
		internal void SetIsMessenger([System.Runtime.InteropServices.In()] bool Value)
		{
			FIsMessengerCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, Borland.Vcl.Units.SysUtils.LowerCase(Borland.Vcl.Units.SysUtils.BoolToStr(Value, true) + FNom + "messenger"));
		}

		
		/// <summary>
		/// Uses the same lock layout as SetIsData with the keyword page.
		/// </summary>
		internal void SetIsPage([System.Runtime.InteropServices.In()] bool Value)
		{
			FIsPageCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, Borland.Vcl.Units.SysUtils.LowerCase(Borland.Vcl.Units.SysUtils.BoolToStr(Value, true) + FNom + "page"));
		}

		
		/// <summary>
		/// Uses the same lock layout as SetIsData with the keyword center.
		/// </summary>
		internal void SetIsCenter([System.Runtime.InteropServices.In()] bool Value)
		{
			FIsCenterCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, Borland.Vcl.Units.SysUtils.LowerCase(Borland.Vcl.Units.SysUtils.BoolToStr(Value, true) + FNom + "center"));
		}

		
		/// <summary>
		/// Uses the same lock layout as SetIsData with the keyword gestionmodele.
		/// </summary>
		internal void SetIsGestionModele([System.Runtime.InteropServices.In()] bool Value)
		{
			FIsGestionModeleCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, Borland.Vcl.Units.SysUtils.LowerCase(Borland.Vcl.Units.SysUtils.BoolToStr(Value, true) + FNom + "gestionmodele"));
		}

		
		/// <summary>
		/// Uses the same lock layout as SetIsData with the keyword gestionutilisateur.
		/// </summary>
		internal void SetIsGestionUtilisateur([System.Runtime.InteropServices.In()] bool Value)
		{
			FIsGestionUtilisateurCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, Borland.Vcl.Units.SysUtils.LowerCase(Borland.Vcl.Units.SysUtils.BoolToStr(Value, true) + FNom + "gestionutilisateur"));
		}

		
		/// <summary>
		/// Uses the same lock layout as SetIsData with the keyword gestionpassword.
		/// </summary>
		internal void SetIsGestionPassword([System.Runtime.InteropServices.In()] bool Value)
		{
			FIsGestionPasswordCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, Borland.Vcl.Units.SysUtils.LowerCase(Borland.Vcl.Units.SysUtils.BoolToStr(Value, true) + FNom + "gestionpassword"));
		}

		
		/// <summary>
		/// Uses the same lock layout as SetIsData with the keyword constructionviewer.
		/// </summary>
		internal void SetIsConstructionViewer([System.Runtime.InteropServices.In()] bool Value)
		{
			FIsConstructionViewerCrypte = mrVerrou.TmrVerrou.ClassCrypterVerrou(mrVerrou.TmrVerrou.buj.fwd, Borland.Vcl.Units.SysUtils.LowerCase(Borland.Vcl.Units.SysUtils.BoolToStr(Value, true) + FNom + "constructionviewer"));
		}

		/// <summary>
		/// Static form that goes through the property setter, so the lock is rebuilt with
		/// aUtilisateur's current name.
		/// </summary>
		public static void ClassSetIsConstructionViewer(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur, bool aValeur)
		{
			aUtilisateur.IsConstructionViewer = aValeur;
		}

		
		/// <summary>
		/// Stores the TDateTime as FloatToStr of its double, written with the locale's decimal
		/// separator: midday of day 45000 becomes 45000.5. The text is then encrypted by
		/// ClassCrypter.
		/// </summary>
		internal void SetDateGenerationMotDePasseClair([System.Runtime.InteropServices.In()] Borland.Delphi.TDateTime Value)
		{
			FDateGenerationMotDePasseCrypte = ClassCrypter(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)this) as TmrUtilisateur.UtilisateurFactory, Borland.Vcl.Units.SysUtils.FloatToStr((double)(Value)), false);
		}

		
		/// <summary>
		/// Encrypts the IntToStr text of the count; Bloquer and Charger set it to 0.
		/// </summary>
		internal void SetCountTentative([System.Runtime.InteropServices.In()] int Value)
		{
			FCountTentativeCrypte = ClassCrypter(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)this) as TmrUtilisateur.UtilisateurFactory, Borland.Vcl.Units.SysUtils.IntToStr(Value), false);
		}

		
		/// <summary>
		/// Encrypts the BoolToStr text with its True/False spelling, which GetIsBloque reads back
		/// through StrToBoolDef.
		/// </summary>
		internal void SetIsBloque([System.Runtime.InteropServices.In()] bool Value)
		{
			FIsBloqueCrypte = ClassCrypter(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)this) as TmrUtilisateur.UtilisateurFactory, Borland.Vcl.Units.SysUtils.BoolToStr(Value, true), false);
		}

		
		/// <summary>
		/// Uses the same float encoding as SetDateGenerationMotDePasseClair. Bloquer passes the
		/// current time plus the block duration.
		/// </summary>
		internal void SetDateBlocageFini([System.Runtime.InteropServices.In()] Borland.Delphi.TDateTime Value)
		{
			FDateBlocageFiniCrypte = ClassCrypter(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)this) as TmrUtilisateur.UtilisateurFactory, Borland.Vcl.Units.SysUtils.FloatToStr((double)(Value)), false);
		}

		
		/// <summary>
		/// Lowercases the value, then hands each character whose code, taken as a byte, lies
		/// outside 48..57 and 97..122 (digits and a to z) to __ncafe2d68e7e29d260da0ace1 with 'z'
		/// at its zero-based index. Example: "Jean-Luc 2" is lowered to "jean-luc 2", and its '-'
		/// and its space are the characters handed over. The right getters search the lock text for
		/// the result.
		/// </summary>
		internal string NettoyerNom(string aValeur)
		{
			string
			    Result;
			int
			    aLongueur;
			Borland.Delphi.AnsiChar
			    c;
			Result = Borland.Vcl.Units.SysUtils.LowerCase(aValeur);
			// If LowerCase gives null, the length is 0 and the loop is skipped.
			aLongueur = (Result != null) ? Result.Length : 0;
			for (int i = 1; i <= aLongueur; i++)
			{
				// The byte cast keeps only the low 8 bits of the UTF-16 char, so 'é' (233) lies
				// above 122 and is handed over as well.
				c = (Borland.Delphi.AnsiChar)((byte)(Result[i - 1]));
				if ((byte)c < 48 || (byte)c >= 58 && ((byte)c < 97 || (byte)c >= 123)) {
					Borland.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref Result, i - 1, 'z');
				}
			}
			return Result;
		}

		
		/// <summary>
		/// Renames only when __n5c13c701d68c16d38d30a747 of FNom and Value is nonzero. Every lock
		/// text contains the name, so the ten rights are read under the old name first. base.SetNom
		/// then changes the name, and each right is encrypted again under the new one. Reading
		/// after the rename would search old locks for the new name. The cLogin attribute follows
		/// the new name.
		/// </summary>
		protected internal override void SetNom([System.Runtime.InteropServices.In()] string Value)
		{
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FNom, Value) != 0) {
				var aDataEnvironnement = default(bool);
				var aDataEntry = default(bool);
				var aDataQuery = default(bool);
				var aMessenger = default(bool);
				var aDataUpdateSQL = default(bool);
				var aCenter = default(bool);
				var aGestionModele = default(bool);
				var aGestionUtilisateur = default(bool);
				var aGestionPassword = default(bool);
				var aConstructionViewer = default(bool);
				// Read while FNom still holds the old name. For an admin all ten read true, so
				// true locks are written under the new name.
				aDataEnvironnement = GetIsData();
				aDataEntry = GetIsBuilder();
				aDataQuery = GetIsViewer();
				aMessenger = GetIsMessenger();
				aDataUpdateSQL = GetIsPage();
				aCenter = GetIsCenter();
				aGestionModele = GetIsGestionModele();
				aGestionUtilisateur = GetIsGestionUtilisateur();
				aGestionPassword = GetIsGestionPassword();
				aConstructionViewer = GetIsConstructionViewer();
				base.SetNom(Value);
				SetIsData(aDataEnvironnement);
				SetIsBuilder(aDataEntry);
				SetIsViewer(aDataQuery);
				SetIsMessenger(aMessenger);
				SetIsPage(aDataUpdateSQL);
				SetIsCenter(aCenter);
				SetIsGestionModele(aGestionModele);
				SetIsGestionUtilisateur(aGestionUtilisateur);
				SetIsGestionPassword(aGestionPassword);
				SetIsConstructionViewer(aConstructionViewer);
				// Keeps the login attribute equal to the name, which Charger also sets when it
				// loads.
				FAttributList.set_Values(mrConstante.Units.mrConstante.cLogin, Value);
			}
		}

		
		/// <summary>
		/// Allocates the owned lists (two history lists, the authorised model list and the
		/// attribute list) and sets defaults: no parent name, no default language, no current
		/// model, not a web user, and an empty identifier.
		/// </summary>
		public TmrUtilisateur(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			FNomUtilisateurParent = "";
			FmrMotDePasseHistoriqueClair = new Borland.Vcl.TStringList();
			FmrMotDePasseHistoriqueCrypte = new Borland.Vcl.TStringList();
			FmrModeleAutoriseList = new mrModeleAutorise.TmrModeleAutoriseList();
			FIsFromActiveDirectory = mrConstante.Units.mrConstante.cDefautIsFromActiveDirectory;
			FmrLangueParDefaut = null;
			FmrModeleEC = null;
			FAttributList = new Borland.Vcl.TStringList();
			FIsComWeb = false;
			FGuid = "";
		}

		
		/// <summary>
		/// Sets the same defaults as the one-owner constructor; the item is tied to aList through
		/// the base constructor.
		/// </summary>
		public TmrUtilisateur(System.ComponentModel.Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList)
		{
			FNomUtilisateurParent = "";
			FmrMotDePasseHistoriqueClair = new Borland.Vcl.TStringList();
			FmrMotDePasseHistoriqueCrypte = new Borland.Vcl.TStringList();
			FmrModeleAutoriseList = new mrModeleAutorise.TmrModeleAutoriseList();
			FIsFromActiveDirectory = mrConstante.Units.mrConstante.cDefautIsFromActiveDirectory;
			FmrLangueParDefaut = null;
			FmrModeleEC = null;
			FAttributList = new Borland.Vcl.TStringList();
			FIsComWeb = false;
			FGuid = "";
		}

		
		/// <summary>
		/// Chains to the (aOwner, aList) constructor, which has already made every owned list, then
		/// sets the parent, name, group flag and email. FNom is set directly, so SetNom's lock
		/// rewriting and cLogin update do not run. The password goes through SetMotDePasse, which
		/// sets both encrypted forms. FAttributList is replaced by a new empty list.
		/// </summary>
		public TmrUtilisateur(System.ComponentModel.Component aOwner, TmrUtilisateurList aList, [System.Runtime.InteropServices.In()] TmrUtilisateur amrUtilisateurParent, string aNom, bool aIsGroupe, string aMotDePasse, string aEmail) : this(aOwner, (mrComponent.TmrList)(aList))
		{
			FmrUtilisateurParent = amrUtilisateurParent;
			FNomUtilisateurParent = "";
			FNom = aNom;
			FIsGroupe = aIsGroupe;
			SetMotDePasse(aMotDePasse);
			FEmail = aEmail;
			FAttributList = new Borland.Vcl.TStringList();
			FIsComWeb = false;
			FGuid = "";
		}

		/// <summary>
		/// This constructor and the two after it run only the base constructor, so the history,
		/// model and attribute lists stay null until something assigns them.
		/// </summary>
		public TmrUtilisateur(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom)
		{
		}

		public TmrUtilisateur(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
		{
		}

		public TmrUtilisateur()
		{
		}

		
		/// <summary>
		/// Frees the two history lists and the authorised model list, then lets the base class
		/// release the rest.
		/// </summary>
		public override void Liberer()
		{
			FmrModeleAutoriseList.Free();
			FmrMotDePasseHistoriqueClair.Free();
			FmrMotDePasseHistoriqueCrypte.Free();
			base.Liberer();
		}

		
		/// <summary>
		/// With IsRecursif, each child is first deleted recursively, so the whole subtree goes;
		/// without it, the children keep this user as their parent. Children are visited from the
		/// highest index down, so the indices still to visit stay valid if a deletion takes a child
		/// out of FList.
		/// </summary>
		public void Supprimer(bool IsRecursif = true)
		{
			if (IsRecursif) {
				for (int i = GetCount() - 1; i >= 0; i--)
				{
					this[i].Supprimer(true);
				}
			}
			base.Supprimer();
		}

		
		/// <summary>
		/// Fills this user from its XML node, reading each field with a fallback. A name that
		/// cannot be read becomes rs_UtilisateurAnonyme after a message, and empty encrypted texts
		/// are replaced by freshly encrypted defaults. The parent is looked up by name in FList, so
		/// it must already be in that list or the load stops with an exception. aIsJusteLesNoms
		/// skips the filters, and aIsDoitExisterVerrouProduit makes a missing right false instead
		/// of its cDefaut constant.
		/// </summary>
		public void Charger([System.Runtime.InteropServices.In()] Borland.Vcl.IXMLNode aXMLNode, bool aIsJusteLesNoms, bool aIsDoitExisterVerrouProduit)
		{
			var aNumero = default(int);
			var aTmrModeleAutoriseListNode = default(Borland.Vcl.IXMLNode);
			try {
				FNom = (string)(aXMLNode[mrConstante.Units.mrConstante.cCleNom]);
			} catch (System.Exception ex) {
				object aErreur = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
				Borland.Delphi.Units.System.LastError = aErreur;
				mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_ImpLireNomUtilisateur, Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK),
					0);
				FNom = mrResourceString.Units.mrResourceString.rs_UtilisateurAnonyme;
				Borland.Delphi.Units.System.LastError = null;
			}
			try {
				// StrToBoolDef falls back to cDefautIsFromActiveDirectory for text it cannot read;
				// the catch covers errors raised while reading the node itself.
				FIsFromActiveDirectory = Borland.Vcl.Units.SysUtils.StrToBoolDef(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsActiveDirectory), mrConstante.Units.mrConstante.cDefautIsFromActiveDirectory, false);
			} catch (System.Exception ex) {
				object aErreur = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
				Borland.Delphi.Units.System.LastError = aErreur;
				FIsFromActiveDirectory = mrConstante.Units.mrConstante.cDefautIsFromActiveDirectory;
				Borland.Delphi.Units.System.LastError = null;
			}
			// The ANSI text is taken as is; the Unicode text replaces it as the preferred form
			// when present.
			FMotDePasseCrypteAnsi = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleMotDePasse].Text;
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleMotDePasseUnicode].Text, "") != 0) {
				FMotDePasseCrypteUnicode = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleMotDePasseUnicode].Text;
			} else { // Ancien format
				// Only the ANSI form is in the node here. It is decrypted with mrCommun and
				// encrypted again by ClassCrypter, so from here on the user has a Unicode form.
				FMotDePasseCrypteUnicode = ClassCrypter(TmrUtilisateur.UtilisateurFactory.fwl, mrCommun.Units.mrCommun.DecrypterMotDePasse_PasUnicode(FMotDePasseCrypteAnsi), true);
			}
			var aNodeNomGuid = default(string);
			// aNodeNomGuid holds, in turn, every text read from the node below, not only the
			// identifier.
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleGuid);
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				try {
					// An identifier that fails to decrypt becomes "", so the load goes on.
					FGuid = ClassDecrypter(TmrUtilisateur.UtilisateurFactory.fwl, aNodeNomGuid, true);
				} catch (System.Exception ex) {
					object aErreur = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
					Borland.Delphi.Units.System.LastError = aErreur;
					FGuid = "";
					Borland.Delphi.Units.System.LastError = null;
				}
			} else {
				FGuid = "";
			}
			FmrMotDePasseHistoriqueClair.Clear();
			FmrMotDePasseHistoriqueCrypte.Clear();
			Borland.Vcl.IXMLNode aHistoriqueMotDePasseNode = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleHistoriqueMotDePasse];
			// Each history entry is kept encrypted as read and decrypted into the clear list at
			// the same index, which keeps the two lists parallel.
			for (aNumero = 0; aNumero < aHistoriqueMotDePasseNode.ChildNodes.Count; aNumero++)
			{
				FmrMotDePasseHistoriqueCrypte.Add(aHistoriqueMotDePasseNode.ChildNodes[aNumero].Text);
				FmrMotDePasseHistoriqueClair.Add(ClassDecrypter(TmrUtilisateur.UtilisateurFactory.fwl, FmrMotDePasseHistoriqueCrypte.get_Strings(FmrMotDePasseHistoriqueCrypte.Count - 1), true));
			}
			aXMLNode.ChildNodes.Remove(aHistoriqueMotDePasseNode);
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleDateGeneration);
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") == 0) {
				// When no date is stored, an encrypted "0" (TDateTime 0) is written, so later
				// reads of the generation date find a number to parse.
				FDateGenerationMotDePasseCrypte = ClassCrypter(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)this) as TmrUtilisateur.UtilisateurFactory, Borland.Vcl.Units.SysUtils.FloatToStr(0), false);
			} else {
				FDateGenerationMotDePasseCrypte = aNodeNomGuid;
			}
			// The parent is cleared first; it stays null unless a parent name is read and found.
			mrUtilisateurParent = null;
			try {
				aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleUtilisateurParent);
			} catch (System.Exception ex) {
				object aErreur = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
				Borland.Delphi.Units.System.LastError = aErreur;
				mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_ImpLireGroupeParentUtilisateur, Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK),
					0);
				aNodeNomGuid = "";
				Borland.Delphi.Units.System.LastError = null;
			}
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				// The parent must have been added to FList before this node is read; otherwise the
				// lookup gives null and the exception below ends the load.
				FmrUtilisateurParent = (TmrUtilisateur)(object)(FList.GetByNom(aNodeNomGuid, null, true));
				if (FmrUtilisateurParent == null)
				{
					string aMessage;
					aMessage = mrResourceString.Units.mrResourceString.rs_UtilisateurParentIntrouvable;
					throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(aMessage, new object[] { aNodeNomGuid, FNom }));
				}
			}
			try {
				// StrToBool throws on text it cannot read; the user then becomes a plain user
				// after a message.
				FIsGroupe = Borland.Vcl.Units.SysUtils.StrToBool(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsGroupe), false);
			} catch (System.Exception ex) {
				object aErreur = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
				Borland.Delphi.Units.System.LastError = aErreur;
				mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_ImpLireIsGroupeUtilisateur, Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK),
					0);
				FIsGroupe = false;
				Borland.Delphi.Units.System.LastError = null;
			}
			try {
				FEmail = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleEmail);
			} catch (System.Exception ex) {
				object aErreur = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
				Borland.Delphi.Units.System.LastError = aErreur;
				FEmail = "";
				Borland.Delphi.Units.System.LastError = null;
			}
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsData);
			// A stored lock is kept as its encrypted text without a check here; the getters test
			// it against the name whenever it is read.
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				FIsDataCrypte = aNodeNomGuid;
			} else if (aIsDoitExisterVerrouProduit) {
				SetIsData(false);
			} else {
				SetIsData(mrConstante.Units.mrConstante.cDefautIsData);
			}
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsBuilder);
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				FIsBuilderCrypte = aNodeNomGuid;
			} else if (aIsDoitExisterVerrouProduit) {
				SetIsBuilder(false);
			} else {
				SetIsBuilder(mrConstante.Units.mrConstante.cDefautIsBuilder);
			}
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsViewer);
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				FIsViewerCrypte = aNodeNomGuid;
			} else if (aIsDoitExisterVerrouProduit) {
				SetIsViewer(false);
			} else {
				SetIsViewer(mrConstante.Units.mrConstante.cDefautIsViewer);
			}
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsMessenger);
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				FIsMessengerCrypte = aNodeNomGuid;
			} else if (aIsDoitExisterVerrouProduit) {
				SetIsMessenger(false);
			} else {
				SetIsMessenger(mrConstante.Units.mrConstante.cDefautIsMessenger);
			}
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsPage);
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				FIsPageCrypte = aNodeNomGuid;
			} else if (aIsDoitExisterVerrouProduit) {
				SetIsPage(false);
			} else {
				SetIsPage(mrConstante.Units.mrConstante.cDefautIsPage);
			}
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsCenter);
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				FIsCenterCrypte = aNodeNomGuid;
			} else if (aIsDoitExisterVerrouProduit) {
				SetIsCenter(false);
			} else {
				SetIsCenter(mrConstante.Units.mrConstante.cDefautIsCenter);
			}
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsGestionModele);
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				FIsGestionModeleCrypte = aNodeNomGuid;
			} else if (aIsDoitExisterVerrouProduit) {
				SetIsGestionModele(false);
			} else {
				SetIsGestionModele(mrConstante.Units.mrConstante.cDefautIsGestionModele);
			}
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsGestionUtilisateur);
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				FIsGestionUtilisateurCrypte = aNodeNomGuid;
			} else if (aIsDoitExisterVerrouProduit) {
				SetIsGestionUtilisateur(false);
			} else {
				SetIsGestionUtilisateur(mrConstante.Units.mrConstante.cDefautIsGestionUtilisateur);
			}
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsGestionPassword);
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				FIsGestionPasswordCrypte = aNodeNomGuid;
			} else if (aIsDoitExisterVerrouProduit) {
				SetIsGestionPassword(false);
			} else {
				SetIsGestionPassword(mrConstante.Units.mrConstante.cDefautIsGestionPassword);
			}
			aNodeNomGuid = "";
			// The ConstructionViewer node is read only when it is present, so aNodeNomGuid is
			// reset to "" first.
			if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleIsConstructionViewer) != -1) {
				aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsConstructionViewer);
			}
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				FIsConstructionViewerCrypte = aNodeNomGuid;
			} else if (aIsDoitExisterVerrouProduit) {
				SetIsConstructionViewer(false);
			} else {
				SetIsConstructionViewer(mrConstante.Units.mrConstante.cDefautIsConstructionViewer);
			}
			aTmrModeleAutoriseListNode = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTmrModeleAutoriseList];
			// The model list is loaded from its node, even when aIsJusteLesNoms is set, before
			// that node is removed.
			FmrModeleAutoriseList.Charger(this, aTmrModeleAutoriseListNode, aIsJusteLesNoms);
			aXMLNode.ChildNodes.Remove(aTmrModeleAutoriseListNode);
			if (!aIsJusteLesNoms) {
				// The where filter is replaced: the old list is released, and
				// TmrFiltreList.ClassCharger builds a new one from the node.
				mrFiltreWhere.Liberer();
				mrFiltreWhere = null;
				aTmrModeleAutoriseListNode = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTmrFiltreList];
				mrFiltreWhere = mrFiltre.TmrFiltreList.ClassCharger(mrFiltre.TmrFiltreList.FiltreListFactory.fwq, this, aTmrModeleAutoriseListNode);
				aXMLNode.ChildNodes.Remove(aTmrModeleAutoriseListNode);
			}
			if (!aIsJusteLesNoms) {
				// When no having node exists, the current having filter is emptied rather than
				// kept from an earlier load.
				if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleTmrFiltreHaving) != -1) {
					mrFiltreHaving.Liberer();
					mrFiltreHaving = null;
					aTmrModeleAutoriseListNode = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTmrFiltreHaving];
					mrFiltreHaving = mrFiltre.TmrFiltreList.ClassCharger(mrFiltre.TmrFiltreList.FiltreListFactory.fwq, this, aTmrModeleAutoriseListNode);
					aXMLNode.ChildNodes.Remove(aTmrModeleAutoriseListNode);
				} else {
					mrFiltreHaving.Vider();
				}
			}
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleTentative);
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				FCountTentativeCrypte = aNodeNomGuid;
			} else {
				// An empty counter, flag or block end date gets a default (0, false or the current
				// time), each stored encrypted.
				SetCountTentative(0);
			}
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsBloque);
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				FIsBloqueCrypte = aNodeNomGuid;
			} else {
				SetIsBloque(false);
			}
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleDateBlocageFini);
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") != 0) {
				FDateBlocageFiniCrypte = aNodeNomGuid;
			} else {
				SetDateBlocageFini(Borland.Vcl.Units.SysUtils.Now());
			}
			aNodeNomGuid = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleLangueParDefaut);
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, "") == 0) {
				// Text giving 0 under __n5c13c701d68c16d38d30a747 against "" or cAucune means no
				// default language. Any other text is looked up by id in the owner's mrLangueList,
				// which needs the owner to be a TmrProjet.
				FmrLangueParDefaut = null;
			} else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNodeNomGuid, mrConstante.Units.mrConstante.cAucune) == 0) {
				FmrLangueParDefaut = null;
			} else {
				FmrLangueParDefaut = ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)this))).mrLangueList.GetById(aNodeNomGuid, null);
			}
			// cLogin is set to the name first, so an attribute node named cLogin read next
			// replaces it.
			FAttributList.set_Values(mrConstante.Units.mrConstante.cLogin, Nom);
			Borland.Vcl.IXMLNode aAttributListNode = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleAttributList];
			for (aNumero = 0; aNumero < aAttributListNode.ChildNodes.Count; aNumero++)
			{
				// Each child supplies its cCleNom attribute as the name and its cCleValeur
				// attribute as the value; when a name repeats, the last value is kept.
				FAttributList.set_Values((string)(aAttributListNode.ChildNodes[aNumero][mrConstante.Units.mrConstante.cCleNom]), (string)(aAttributListNode.ChildNodes[aNumero][mrConstante.Units.mrConstante.cCleValeur]));
			}
			aXMLNode.ChildNodes.Remove(aAttributListNode);
		}

		/// <summary>
		/// Writes the user over its node aXMLNode as Charger reads it: the name, the settings, the
		/// passwords (only with aIsAvecMotDePasse), the rights and counters as the encrypted texts
		/// they were read as, and the authorised models (text: the model's tree name, attribute
		/// Dossier: its shared folder). What Charger reads into no text of its own (identifier,
		/// password history, filters, attributes) stays as the node holds it.
		/// </summary>
		public void Sauver(Borland.Vcl.IXMLNode aXMLNode, bool aIsAvecMotDePasse)
		{
			Borland.Vcl.IXMLNodeList Noeuds = aXMLNode.ChildNodes;
			aXMLNode[mrConstante.Units.mrConstante.cCleNom] = FNom;
			Noeuds[mrConstante.Units.mrConstante.cCleIsActiveDirectory].Text = Borland.Vcl.Units.SysUtils.BoolToStr(FIsFromActiveDirectory, true);
			// Without aIsAvecMotDePasse, the password nodes keep whatever they already held.
			if (aIsAvecMotDePasse) {
				Noeuds[mrConstante.Units.mrConstante.cCleMotDePasse].Text = FMotDePasseCrypteAnsi;
				Noeuds[mrConstante.Units.mrConstante.cCleMotDePasseUnicode].Text = FMotDePasseCrypteUnicode;
			}
			// The parent is saved by name, which is how Charger finds it again in FList.
			Noeuds[mrConstante.Units.mrConstante.cCleUtilisateurParent].Text = FmrUtilisateurParent == null ? "" : FmrUtilisateurParent.Nom;
			Noeuds[mrConstante.Units.mrConstante.cCleIsGroupe].Text = Borland.Vcl.Units.SysUtils.BoolToStr(FIsGroupe, true);
			Noeuds[mrConstante.Units.mrConstante.cCleEmail].Text = FEmail;
			// Cles and Textes are paired by index, so a key added to one array needs its text at
			// the same position in the other.
			string[] Cles = { mrConstante.Units.mrConstante.cCleDateGeneration, mrConstante.Units.mrConstante.cCleIsData, mrConstante.Units.mrConstante.cCleIsBuilder,
				mrConstante.Units.mrConstante.cCleIsViewer, mrConstante.Units.mrConstante.cCleIsMessenger, mrConstante.Units.mrConstante.cCleIsPage,
				mrConstante.Units.mrConstante.cCleIsCenter, mrConstante.Units.mrConstante.cCleIsGestionModele, mrConstante.Units.mrConstante.cCleIsGestionUtilisateur,
				mrConstante.Units.mrConstante.cCleIsGestionPassword, mrConstante.Units.mrConstante.cCleIsConstructionViewer, mrConstante.Units.mrConstante.cCleTentative,
				mrConstante.Units.mrConstante.cCleIsBloque, mrConstante.Units.mrConstante.cCleDateBlocageFini };
			// These are the encrypted fields as held, so nothing is encrypted or decrypted again
			// on save.
			string[] Textes = { FDateGenerationMotDePasseCrypte, FIsDataCrypte, FIsBuilderCrypte, FIsViewerCrypte, FIsMessengerCrypte, FIsPageCrypte, FIsCenterCrypte,
				FIsGestionModeleCrypte, FIsGestionUtilisateurCrypte, FIsGestionPasswordCrypte, FIsConstructionViewerCrypte, FCountTentativeCrypte, FIsBloqueCrypte, FDateBlocageFiniCrypte };
			for (int I = 0; I < Cles.Length; I++)
				Noeuds[Cles[I]].Text = Textes[I];
			// An unset language is written as "", which Charger reads back as no language.
			Noeuds[mrConstante.Units.mrConstante.cCleLangueParDefaut].Text = FmrLangueParDefaut == null ? "" : FmrLangueParDefaut.Id;
			Borland.Vcl.IXMLNode Liste = Noeuds[mrConstante.Units.mrConstante.cCleTmrModeleAutoriseList];
			// The model list node is rebuilt from nothing, with one Modele child per authorised
			// entry.
			Liste.ChildNodes.Clear();
			for (int I = 0; I < FmrModeleAutoriseList.Count; I++) {
				mrModeleAutorise.TmrModeleAutorise ModeleAutorise = FmrModeleAutoriseList[I];
				Borland.Vcl.IXMLNode Modele = Liste.AddChild("Modele");
				// Falls back to the stored NomModele when no model object is attached; otherwise
				// NomArbre("") gives the model's tree name.
				Modele.Text = ModeleAutorise.mrModele == null ? ModeleAutorise.NomModele : ModeleAutorise.mrModele.NomArbre("");
				if (ModeleAutorise.mrDossierDiffuse != null)
					Modele[mrConstante.Units.mrConstante.cCleDossier] = ModeleAutorise.mrDossierDiffuse.Nom;
			}
		}

		
		/// <summary>
		/// Reloads the authorised models in full (aIsJusteLesNoms false) from the user file at
		/// CheminUtilisateur. It does so only for a cTCPIP login or when that file exists. A load
		/// error is raised again as ExceptionDetail with the path and the original message. The
		/// first top-level element whose cCleNom attribute gives 0 against FNom under
		/// __n5c13c701d68c16d38d30a747 is used, and the scan stops there.
		/// </summary>
		public void ChargerDossierEtChampInterdit(mrLogin.TmrLogin aLogin, bool aIsServeurCrypte, bool aIsCompatible5704, bool aIsUnicode)
		{
			Borland.Vcl.TXMLDocument
			    aMrUtilisateursXMLDocument;
			mrProjet.TmrProjet
			    aProjet;
			var aNumero = default(int);
			aProjet = (mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)this));
			if (aLogin.TypeLogin == mrConstante.TLoginType.cTCPIP || Borland.Vcl.Units.SysUtils.FileExists(aProjet.CheminUtilisateur())) {
				aMrUtilisateursXMLDocument = new Borland.Vcl.TXMLDocument(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)this));
				aMrUtilisateursXMLDocument.DOMVendor = Borland.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
				aMrUtilisateursXMLDocument.Active = true;
				try {
					aMrUtilisateursXMLDocument.LoadFromFile(aProjet.CheminUtilisateur());
				} catch (System.Exception ex) {
					Borland.Delphi.Units.System.LastError = ex;
					string aMessage;
					aMessage = mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier;
					throw new mrCommun.ExceptionDetail(Borland.Vcl.Units.SysUtils.Format(aMessage, new object[] { aProjet.CheminUtilisateur() }), ex.Message);
				}
				if (aMrUtilisateursXMLDocument.DocumentElement.HasChildNodes) {
					int aDernier = aMrUtilisateursXMLDocument.DocumentElement.ChildNodes.Count - 1;
					for (aNumero = 0; aNumero <= aDernier; aNumero++)
					{
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747((string)(aMrUtilisateursXMLDocument.DocumentElement.ChildNodes[aNumero][mrConstante.Units.mrConstante.cCleNom]), FNom) == 0) {
							FmrModeleAutoriseList.Charger(this, aMrUtilisateursXMLDocument.DocumentElement.ChildNodes[aNumero].ChildNodes[mrConstante.Units.mrConstante.cCleTmrModeleAutoriseList], false);
							break;
						}
					}
				}
				aMrUtilisateursXMLDocument.Free();
			}
		}

		
		/// <summary>
		/// Resets the default language, then reads it from this user's element in the file that
		/// GetFichierUtilisateurList reports. A missing file leaves the language null and returns
		/// early, while the finally block still frees the document. Unlike ChargerFiltre, the loop
		/// does not stop at a match, so if several elements carry this name, the last one with a
		/// language wins.
		/// </summary>
		public void ChargerLangue()
		{
			Borland.Vcl.TXMLDocument
			    aMrUtilisateursXMLDocument;
			mrProjet.TmrProjet
			    aProjet;
			mrConstante.TChargementInfo
			    aChargementInfo;
			var aNumero = default(int);
			aProjet = (mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)this));
			aMrUtilisateursXMLDocument = new Borland.Vcl.TXMLDocument(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)this));
			aMrUtilisateursXMLDocument.DOMVendor = Borland.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
			aMrUtilisateursXMLDocument.Active = true;
			FmrLangueParDefaut = null;
			try {
				// When IsStream is set, the file steps are skipped and the document is scanned as
				// it was created.
				aChargementInfo = aProjet.GetFichierUtilisateurList(false, false, this);
				if (!aChargementInfo.IsStream) {
					if (!Borland.Vcl.Units.SysUtils.FileExists(aChargementInfo.Fichier)) {
						Borland.Delphi.Units.System.LastError = null;
						return;
					}
					try {
						aMrUtilisateursXMLDocument.LoadFromFile(aChargementInfo.Fichier);
					} catch (System.Exception ex) {
						Borland.Delphi.Units.System.LastError = ex;
						string aMessage;
						aMessage = mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier;
						throw new mrCommun.ExceptionDetail(Borland.Vcl.Units.SysUtils.Format(aMessage, new object[] { aChargementInfo.Fichier }), ex.Message);
					}
				}
				FmrLangueParDefaut = null;
				if (aMrUtilisateursXMLDocument.DocumentElement.HasChildNodes) {
					int aDernier = aMrUtilisateursXMLDocument.DocumentElement.ChildNodes.Count - 1;
					for (aNumero = 0; aNumero <= aDernier; aNumero++)
					{
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747((string)(aMrUtilisateursXMLDocument.DocumentElement.ChildNodes[aNumero][mrConstante.Units.mrConstante.cCleNom]), FNom) == 0) {
							if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aMrUtilisateursXMLDocument.DocumentElement.ChildNodes[aNumero].ChildNodes[mrConstante.Units.mrConstante.cCleLangueParDefaut].Text, "") != 0) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aMrUtilisateursXMLDocument.DocumentElement.ChildNodes[aNumero].ChildNodes[mrConstante.Units.mrConstante.cCleLangueParDefaut].Text, mrConstante.Units.mrConstante.cAucune) != 0)) {
								FmrLangueParDefaut = ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)this))).mrLangueList.GetById(aMrUtilisateursXMLDocument.DocumentElement.ChildNodes[aNumero].ChildNodes[mrConstante.Units.mrConstante.cCleLangueParDefaut].Text, null);
							}
						}
					}
				}
			} finally {
				aMrUtilisateursXMLDocument.Free();
			}
		}

		
		/// <summary>
		/// Rebuilds this user's own where and having filters from its element in the user file. The
		/// first matching element replaces both filters through ClassCharger and stops the scan.
		/// Parent filters are not merged here; ChargerFiltreAvecFiltreParent does that.
		/// </summary>
		public void ChargerFiltre()
		{
			Borland.Vcl.TXMLDocument
			    aMrUtilisateursXMLDocument;
			mrProjet.TmrProjet
			    aProjet;
			mrConstante.TChargementInfo
			    aChargementInfo;
			var aNumero = default(int);
			aMrUtilisateursXMLDocument = new Borland.Vcl.TXMLDocument(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)this));
			aMrUtilisateursXMLDocument.DOMVendor = Borland.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
			aMrUtilisateursXMLDocument.Active = true;
			try {
				aProjet = (mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)this));
				aChargementInfo = aProjet.GetFichierUtilisateurList(false, false, this);
				if (!aChargementInfo.IsStream) {
					if (!Borland.Vcl.Units.SysUtils.FileExists(aChargementInfo.Fichier)) {
						Borland.Delphi.Units.System.LastError = null;
						return;
					}
					try {
						aMrUtilisateursXMLDocument.LoadFromFile(aChargementInfo.Fichier);
					} catch (System.Exception ex) {
						Borland.Delphi.Units.System.LastError = ex;
						string aMessage;
						aMessage = mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier;
						throw new mrCommun.ExceptionDetail(Borland.Vcl.Units.SysUtils.Format(aMessage, new object[] { aChargementInfo.Fichier }), ex.Message);
					}
				}
				// Both filters are emptied before the search, so a user with no element in the
				// file ends with empty filters instead of old ones.
				mrFiltreWhere.Vider();
				mrFiltreHaving.Vider();
				if (aMrUtilisateursXMLDocument.DocumentElement.HasChildNodes) {
					int aDernier = aMrUtilisateursXMLDocument.DocumentElement.ChildNodes.Count - 1;
					for (aNumero = 0; aNumero <= aDernier; aNumero++)
					{
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747((string)(aMrUtilisateursXMLDocument.DocumentElement.ChildNodes[aNumero][mrConstante.Units.mrConstante.cCleNom]), FNom) == 0) {
							mrFiltreWhere.Liberer();
							mrFiltreWhere = mrFiltre.TmrFiltreList.ClassCharger(mrFiltre.TmrFiltreList.FiltreListFactory.fwq, this, aMrUtilisateursXMLDocument.DocumentElement.ChildNodes[aNumero].ChildNodes[mrConstante.Units.mrConstante.cCleTmrFiltreList]);
							mrFiltreHaving.Liberer();
							mrFiltreHaving = mrFiltre.TmrFiltreList.ClassCharger(mrFiltre.TmrFiltreList.FiltreListFactory.fwq, this, aMrUtilisateursXMLDocument.DocumentElement.ChildNodes[aNumero].ChildNodes[mrConstante.Units.mrConstante.cCleTmrFiltreHaving]);
							break;
						}
					}
				}
			} finally {
				aMrUtilisateursXMLDocument.Free();
			}
		}

		
		/// <summary>
		/// Reloads the own filters of this user and of every ancestor, then merges the ancestors'
		/// filters into this user's. The order matters, because each ancestor must hold only its
		/// own file filters before RajouterFiltreUtilisateurParent walks the chain. With C under B
		/// under A, C ends with the C, B and A filters merged, while B and A are left with their
		/// own.
		/// </summary>
		public void ChargerFiltreAvecFiltreParent()
		{
			TmrUtilisateur
			    aMrUtilisateur;
			ChargerFiltre();
			aMrUtilisateur = FmrUtilisateurParent;
			if (aMrUtilisateur != null) {
				do {
					aMrUtilisateur.ChargerFiltre();
					aMrUtilisateur = aMrUtilisateur.mrUtilisateurParent;
				} while (aMrUtilisateur != null);
			}
			RajouterFiltreUtilisateurParent();
		}

		/// <summary>
		/// Walks a filter group from the last item to the first. It runs VerifierChargement on each
		/// user filter and releases one that is loaded but has no mrChamp, and it handles
		/// sub-groups recursively. Walking backwards keeps the indices still to visit valid if
		/// Liberer takes the item out of the list.
		/// </summary>
		private static void VerifierChargementGroupe(mrFiltre.TmrFiltreGroupe filtreGroupe)
		{
			int aDernier = filtreGroupe.mrFiltreList.Count - 1;
			for (int i = aDernier; i >= 0; i--)
			{
				if ((object)filtreGroupe.mrFiltreList[i] is mrFiltreUtilisateur.TmrFiltreUtilisateur) {
					((mrFiltreUtilisateur.TmrFiltreUtilisateur)(object)(filtreGroupe.mrFiltreList[i])).VerifierChargement();
					if (((mrFiltreUtilisateur.TmrFiltreUtilisateur)(object)(filtreGroupe.mrFiltreList[i])).IsCharged && ((object)((mrFiltreUtilisateur.TmrFiltreUtilisateur)(object)(filtreGroupe.mrFiltreList[i])).mrChamp == null)) {
						filtreGroupe.mrFiltreList[i].Liberer();
					}
				} else if ((object)filtreGroupe.mrFiltreList[i] is mrFiltre.TmrFiltreGroupe) {
					VerifierChargementGroupe((mrFiltre.TmrFiltreGroupe)(object)(filtreGroupe.mrFiltreList[i]));
				}
			}
		}

		/// <summary>
		/// Copies into Self each attribute of aUtilisateur whose value in Self gives 0 against ""
		/// under __n5c13c701d68c16d38d30a747. When Self lacks the name, the whole name=value line
		/// is appended; when the name is present, that line is overwritten. Example: if Self holds
		/// "service=" and the parent holds "service=ventes", Self's line becomes "service=ventes".
		/// A value that Self already has stays as it is.
		/// </summary>
		private static void RecupererAttribut([System.Runtime.InteropServices.In()] TmrUtilisateur Self, TmrUtilisateur aUtilisateur)
		{
			int aDernier = aUtilisateur.AttributList.Count - 1;
			for (int i = 0; i <= aDernier; i++)
			{
				if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Self.FAttributList.get_Values(aUtilisateur.AttributList.get_Names(i)), "") == 0) {
					var j = default(int);
					j = Self.FAttributList.IndexOfName(aUtilisateur.AttributList.get_Names(i));
					if (j == -1) {
						Self.FAttributList.Add(aUtilisateur.AttributList.get_Strings(i));
					} else {
						Self.FAttributList.set_Strings(j, aUtilisateur.AttributList.get_Strings(i));
					}
				}
			}
		}

		/// <summary>
		/// Prunes both filter trees through VerifierChargementGroupe, then calls MAJ(false) on
		/// each.
		/// </summary>
		public void VerifierChargement()
		{
			VerifierChargementGroupe(mrFiltreWhere);
			mrFiltreWhere.MAJ(false);
			VerifierChargementGroupe(mrFiltreHaving);
			mrFiltreHaving.MAJ(false);
		}

		
		/// <summary>
		/// Merges the where and having filters of every ancestor into this user's, nearest parent
		/// first. The fields are replaced by what Fusionner returns.
		/// </summary>
		public void RajouterFiltreUtilisateurParent()
		{
			TmrUtilisateur
			    aTmrUtilisateur;
			aTmrUtilisateur = FmrUtilisateurParent;
			if (aTmrUtilisateur != null) {
				do {
					FmrFiltreWhere = FmrFiltreWhere.Fusionner(this, aTmrUtilisateur.mrFiltreWhere);
					FmrFiltreHaving = FmrFiltreHaving.Fusionner(this, aTmrUtilisateur.mrFiltreHaving);
					aTmrUtilisateur = aTmrUtilisateur.mrUtilisateurParent;
				} while (aTmrUtilisateur != null);
			}
		}

		
		/// <summary>
		/// Changes the password from text already encrypted by ClassCrypter. When IsActifClair and
		/// IsHistoriserPasswordClair are both set, the current password and a fresh encryption of
		/// it are appended. The oldest entries are then dropped until Count + 1 no longer exceeds
		/// CountPasswordHistoriqueClair: with a limit of 3, [p1, p2] plus p3 becomes [p2, p3].
		/// Without history both lists are emptied, and when IsActifClair is off they are left
		/// alone.
		/// </summary>
		public void ChangerMotDePasseCrypte(string aNouveau)
		{
			mrGestionPassword.TmrGestionPassword aGestionPassword;
			aGestionPassword = ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)this))).mrGestionPassword;
			if (aGestionPassword.IsActifClair) {
				if (aGestionPassword.IsHistoriserPasswordClair) {
					// The current password is captured here, before SetMotDePasseCrypte below
					// overwrites it.
					FmrMotDePasseHistoriqueClair.Add(GetMotDePasse());
					FmrMotDePasseHistoriqueCrypte.Add(ClassCrypter(TmrUtilisateur.UtilisateurFactory.fwl, FmrMotDePasseHistoriqueClair.get_Strings(FmrMotDePasseHistoriqueClair.Count - 1), true));
					while (FmrMotDePasseHistoriqueClair.Count + 1 > aGestionPassword.CountPasswordHistoriqueClair) {
						FmrMotDePasseHistoriqueClair.Delete(0);
					}
					while (FmrMotDePasseHistoriqueCrypte.Count + 1 > aGestionPassword.CountPasswordHistoriqueClair) {
						FmrMotDePasseHistoriqueCrypte.Delete(0);
					}
				} else {
					FmrMotDePasseHistoriqueClair.Clear();
					FmrMotDePasseHistoriqueCrypte.Clear();
				}
			}
			SetDateGenerationMotDePasseClair(Borland.Vcl.Units.SysUtils.Now());
			SetMotDePasseCrypte(aNouveau);
		}

		
		/// <summary>
		/// Handles the history and the date the same way as ChangerMotDePasseCrypte, but aNouveau
		/// is the clear password and goes through SetMotDePasse.
		/// </summary>
		public void ChangerMotDePasse(string aNouveau)
		{
			mrGestionPassword.TmrGestionPassword aGestionPassword;
			aGestionPassword = ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)this))).mrGestionPassword;
			if (aGestionPassword.IsActifClair) {
				if (aGestionPassword.IsHistoriserPasswordClair) {
					FmrMotDePasseHistoriqueClair.Add(GetMotDePasse());
					FmrMotDePasseHistoriqueCrypte.Add(ClassCrypter(TmrUtilisateur.UtilisateurFactory.fwl, FmrMotDePasseHistoriqueClair.get_Strings(FmrMotDePasseHistoriqueClair.Count - 1), true));
					while (FmrMotDePasseHistoriqueClair.Count + 1 > aGestionPassword.CountPasswordHistoriqueClair) {
						FmrMotDePasseHistoriqueClair.Delete(0);
					}
					while (FmrMotDePasseHistoriqueCrypte.Count + 1 > aGestionPassword.CountPasswordHistoriqueClair) {
						FmrMotDePasseHistoriqueCrypte.Delete(0);
					}
				} else {
					FmrMotDePasseHistoriqueClair.Clear();
					FmrMotDePasseHistoriqueCrypte.Clear();
				}
			}
			SetDateGenerationMotDePasseClair(Borland.Vcl.Units.SysUtils.Now());
			SetMotDePasse(aNouveau);
		}

		
		/// <summary>
		/// Sets the block flag, resets the attempt counter to 0 and stores the current time plus
		/// aDureeBlocage minutes as the end: 15 at 10:00 gives 10:15.
		/// </summary>
		public void Bloquer(int aDureeBlocage)
		{
			SetIsBloque(true);
			SetCountTentative(0);
			SetDateBlocageFini(Borland.Vcl.Units.DateUtils.IncMinute(Borland.Vcl.Units.SysUtils.Now(), aDureeBlocage));
		}

		
		/// <summary>
		/// Clears only the flag; the counter and the block end keep their values.
		/// </summary>
		public void Debloquer()
		{
			SetIsBloque(false);
		}

		
		/// <summary>
		/// Walks up the parent chain recursively and returns true as soon as a parent equals
		/// aUtilisateur, or false on reaching a root. With aUtilisateur null, the root's null
		/// parent matches, so every user returns true. A user is not counted as its own descendant.
		/// </summary>
		public bool IsDescendantDe(TmrUtilisateur aUtilisateur)
		{
			bool
			    Result;
			if (object.Equals(FmrUtilisateurParent, aUtilisateur))
			{
				Result = true;
			} else if (FmrUtilisateurParent == null)
			{
				Result = false;
			} else {
				Result = FmrUtilisateurParent.IsDescendantDe(aUtilisateur);
			}
			return Result;
		}

		/// <summary>
		/// Adds this user under att, with the user as the node's data and the image pair chosen by
		/// the tree view's name. It then adds every child the same way, depth first in FList order;
		/// each GetItem call scans FList again.
		/// </summary>
		public void RemplirTreeView(Borland.Vcl.TTreeNode att, Borland.Vcl.TTreeView atv)
		{
			Borland.Vcl.TTreeNode
			    aNode;
			aNode = atv.Items.AddChildObject(att, FNom, this);
			aNode.ImageIndex = ImageIndex(((Borland.Vcl.TControl)atv).Name);
			aNode.SelectedIndex = SelectedIndex(((Borland.Vcl.TControl)atv).Name);
			int aDernier = GetCount() - 1;
			for (int i = 0; i <= aDernier; i++)
			{
				GetItem(i).RemplirTreeView(aNode, atv);
			}
		}

		/// <summary>
		/// Replaces the tree's content with one root node per authorised entry, labelled with the
		/// model's tree name and carrying the model as data. BeginUpdate and EndUpdate sit in
		/// try/finally, so the view is redrawn even after an error.
		/// </summary>
		public void RemplirtvChampSource(Borland.Vcl.TTreeView atv)
		{
			atv.Items.BeginUpdate();
			try {
				atv.Items.Clear();
				Borland.Vcl.TTreeNode aNode;
				int aDernier = FmrModeleAutoriseList.Count - 1;
				for (int i = 0; i <= aDernier; i++)
				{
					aNode = atv.Items.AddObject((Borland.Vcl.TTreeNode)null, FmrModeleAutoriseList[i].mrModele.NomArbre(""), FmrModeleAutoriseList[i].mrModele);
					aNode.ImageIndex = FmrModeleAutoriseList[i].mrModele.ImageIndex(((Borland.Vcl.TControl)atv).Name);
					aNode.SelectedIndex = FmrModeleAutoriseList[i].mrModele.SelectedIndex(((Borland.Vcl.TControl)atv).Name);
				}
			} finally {
				atv.Items.EndUpdate();
			}
		}

		/// <summary>
		/// Adds an entry for the model in that shared folder without looking for one already there.
		/// For a group only, the call is then repeated on each direct child, so child groups pass
		/// it further down while plain users stop it.
		/// </summary>
		public void AutoriserModele(mrDossierDiffuse.TmrDossierDiffuse aDossierDiffuse, mrModele.TmrModele aModele)
		{
			FmrModeleAutoriseList.Add(new mrModeleAutorise.TmrModeleAutorise(this, FmrModeleAutoriseList, aDossierDiffuse, aModele));
			if (FIsGroupe) {
				int aDernier = GetCount() - 1;
				for (int i = 0; i <= aDernier; i++)
				{
					this[i].AutoriserModele(aDossierDiffuse, aModele);
				}
			}
		}

		/// <summary>
		/// Takes the field off the forbidden list of the matching entry. Unlike InterdireChamp, the
		/// change is not passed on to the children.
		/// </summary>
		public void AutoriserChamp(mrChampBI.TmrChampBI aChamp, mrDossierDiffuse.TmrDossierDiffuse aDossierDiffuse, mrModele.TmrModele aModele)
		{
			mrModeleAutorise.TmrModeleAutorise aModeleAutorise;
			aModeleAutorise = FmrModeleAutoriseList.ModeleAutorise(aDossierDiffuse, aModele);
			if (aModeleAutorise != null && aModeleAutorise.mrChampInterditList.IndexOf(aChamp) != -1) {
				aModeleAutorise.mrChampInterditList.Remove(aChamp);
			}
		}

		/// <summary>
		/// Deletes the matching entry and, only when this user had one, repeats the call on every
		/// child, group or not. A child that has the model while this user lacks it keeps the
		/// model.
		/// </summary>
		public void InterdireModele(mrDossierDiffuse.TmrDossierDiffuse aDossierDiffuse, mrModele.TmrModele aModele)
		{
			mrModeleAutorise.TmrModeleAutorise aModeleAutorise;
			aModeleAutorise = FmrModeleAutoriseList.ModeleAutorise(aDossierDiffuse, aModele);
			if (aModeleAutorise != null) {
				aModeleAutorise.Supprimer();
				int aDernier = GetCount() - 1;
				for (int i = 0; i <= aDernier; i++)
				{
					this[i].InterdireModele(aDossierDiffuse, aModele);
				}
			}
		}

		/// <summary>
		/// Adds the field to the matching entry's forbidden list once, then repeats the call on
		/// every child, even when this user has no such entry.
		/// </summary>
		public void InterdireChamp(mrChampBI.TmrChampBI aChamp, mrDossierDiffuse.TmrDossierDiffuse aDossierDiffuse, mrModele.TmrModele aModele)
		{
			mrModeleAutorise.TmrModeleAutorise aModeleAutorise;
			aModeleAutorise = FmrModeleAutoriseList.ModeleAutorise(aDossierDiffuse, aModele);
			if (aModeleAutorise != null && aModeleAutorise.mrChampInterditList.IndexOf(aChamp) == -1) {
				aModeleAutorise.mrChampInterditList.Add(aChamp);
			}
			int aDernier = GetCount() - 1;
			for (int i = 0; i <= aDernier; i++)
			{
				this[i].InterdireChamp(aChamp, aDossierDiffuse, aModele);
			}
		}

		/// <summary>
		/// Fills the attributes this user leaves empty from each ancestor in turn, nearest first. A
		/// name stops being filled once it has a value, so the nearest ancestor that supplies one
		/// wins.
		/// </summary>
		public void RecupererAttributParent()
		{
			TmrUtilisateur
			    aTmrUtilisateur;
			aTmrUtilisateur = FmrUtilisateurParent;
			if (aTmrUtilisateur != null) {
				do {
					RecupererAttribut(this, aTmrUtilisateur);
					aTmrUtilisateur = aTmrUtilisateur.mrUtilisateurParent;
				} while (aTmrUtilisateur != null);
			}
		}

		/// <summary>
		/// These static wrappers reach a user's rights through its properties, so the getters apply
		/// the admin rule and the setters rebuild the lock with that user's current name.
		/// </summary>
		public static bool ClassGetIsData(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur)
		{
			return aUtilisateur.IsData;
		}

		public static bool ClassGetIsBuilder(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur)
		{
			return aUtilisateur.IsBuilder;
		}

		public static bool ClassGetIsViewer(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur)
		{
			return aUtilisateur.IsViewer;
		}

		public static bool ClassGetIsMessenger(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur)
		{
			return aUtilisateur.IsMessenger;
		}

		public static bool ClassGetIsPage(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur)
		{
			return aUtilisateur.IsPage;
		}

		public static bool ClassGetIsCenter(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur)
		{
			return aUtilisateur.IsCenter;
		}

		public static bool ClassGetIsGestionModele(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur)
		{
			return aUtilisateur.IsGestionModele;
		}

		public static bool ClassGetIsGestionPassword(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur)
		{
			return aUtilisateur.IsGestionPassword;
		}

		public static bool ClassGetIsConstructionViewer(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur)
		{
			return aUtilisateur.IsConstructionViewer;
		}

		public static void ClassSetIsData(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur, bool aValeur)
		{
			aUtilisateur.IsData = aValeur;
		}

		public static void ClassSetIsBuilder(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur, bool aValeur)
		{
			aUtilisateur.IsBuilder = aValeur;
		}

		public static void ClassSetIsViewer(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur, bool aValeur)
		{
			aUtilisateur.IsViewer = aValeur;
		}

		public static void ClassSetIsMessenger(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur, bool aValeur)
		{
			aUtilisateur.IsMessenger = aValeur;
		}

		public static void ClassSetIsPage(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur, bool aValeur)
		{
			aUtilisateur.IsPage = aValeur;
		}

		public static void ClassSetIsCenter(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur, bool aValeur)
		{
			aUtilisateur.IsCenter = aValeur;
		}

		public static void ClassSetIsGestionModele(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur, bool aValeur)
		{
			aUtilisateur.IsGestionModele = aValeur;
		}

		public static void ClassSetIsGestionUtilisateur(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur, bool aValeur)
		{
			aUtilisateur.IsGestionUtilisateur = aValeur;
		}

		public static void ClassSetIsGestionPassword(TmrUtilisateur.UtilisateurFactory Self, TmrUtilisateur aUtilisateur, bool aValeur)
		{
			aUtilisateur.IsGestionPassword = aValeur;
		}

		/// <summary>
		/// Picks the image by the tree view's name. In tvUtilisateur a group gives 0, a user with
		/// IsFromActiveDirectory gives 2 and any other user gives 1. In htvUtilisateur,
		/// htvResumeUtilisateur and tvGestionUtilisateur a group gives 11 and a user gives 12. Any
		/// other name shows a message and gives 1.
		/// </summary>
		public int ImageIndex(string aNomTV)
		{
			int
			    Result;
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNomTV, "tvUtilisateur") == 0) {
				if (IsGroupe) {
					Result = 0;
				} else if (IsFromActiveDirectory) {
					Result = 2;
				} else {
					Result = 1;
				}
			} else if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNomTV, "htvUtilisateur") == 0) || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNomTV, "htvResumeUtilisateur") == 0) || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNomTV, "tvGestionUtilisateur") == 0)) {
				if (IsGroupe) {
					Result = 11;
				} else {
					Result = 12;
				}
			} else {
				Result = 1;
				Borland.Vcl.Units.Dialogs.ShowMessage("TmrUtilisateur.ImageIndex, composant non reconnu : " + aNomTV);
			}
			return Result;
		}

		/// <summary>
		/// Uses the same mapping as ImageIndex, so a selected node keeps its image.
		/// </summary>
		public int SelectedIndex(string aNomTV)
		{
			int
			    Result;
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNomTV, "tvUtilisateur") == 0) {
				if (IsGroupe) {
					Result = 0;
				} else if (IsFromActiveDirectory) {
					Result = 2;
				} else {
					Result = 1;
				}
			} else if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNomTV, "htvUtilisateur") == 0) || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNomTV, "htvResumeUtilisateur") == 0) || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNomTV, "tvGestionUtilisateur") == 0)) {
				if (IsGroupe) {
					Result = 11;
				} else {
					Result = 12;
				}
			} else {
				Result = 1;
				Borland.Vcl.Units.Dialogs.ShowMessage("TmrUtilisateur.SelectedIndex, composant non reconnu : " + aNomTV);
			}
			return Result;
		}

		
		/// <summary>
		/// Counts distinct NomModele values: the sorted list ignores duplicates, so one model
		/// authorised in two shared folders counts once.
		/// </summary>
		public int CountModele()
		{
			int
			    Result;
			Borland.Vcl.TStringList
			    aModeleList;
			aModeleList = new Borland.Vcl.TStringList();
			aModeleList.Sorted = true;
			aModeleList.Duplicates = Borland.Vcl.TDuplicates.dupIgnore;
			int aDernier = FmrModeleAutoriseList.Count - 1;
			for (int i = 0; i <= aDernier; i++)
			{
				aModeleList.Add(FmrModeleAutoriseList[i].NomModele);
			}
			Result = aModeleList.Count;
			aModeleList.Free();
			return Result;
		}

		/// <summary>
		/// Releases each entry whose model is no longer in its shared folder's model list. It walks
		/// backwards so that the indices still to visit stay valid if Liberer removes the entry.
		/// </summary>
		public void NettoyerModeleAutoriseList()
		{
			for (int i = FmrModeleAutoriseList.Count - 1; i >= 0; i--)
			{
				if (FmrModeleAutoriseList[i].mrDossierDiffuse.mrModeleList.IndexOf(FmrModeleAutoriseList[i].mrModele) == -1) {
					FmrModeleAutoriseList[i].Liberer();
				}
			}
		}

		
		/// <summary>
		/// Creates a GUID and strips the braces from its text. GUIDToString gives 38 characters, an
		/// opening brace, 36 characters and a closing brace, and MidStr from position 2 for 36
		/// characters keeps the inner hex groups and hyphens.
		/// </summary>
		public static string ClassCreerGUID(TmrUtilisateur.UtilisateurFactory Self)
		{
			string
			    Result;
			System.Guid
			    aGUID;
			string
			    aGUIDString;
			Result = "";
			Borland.Vcl.Units.SysUtils.CreateGUID(out aGUID);
			aGUIDString = Borland.Vcl.Units.SysUtils.GUIDToString(aGUID);
			Result = Borland.Vcl.Units.StrUtils.MidStr(aGUIDString, 2, (aGUIDString != null) ? (aGUIDString.Length - 2) : -2);
			return Result;
		}

		
		/// <summary>
		/// The pattern is not anchored, so IsMatch succeeds when any part of aEmail fits, even with
		/// text around it. Text with no dot-separated part after the @ fails. A new Regex is built
		/// on each call.
		/// </summary>
		public static bool ClassIsEmailValide(TmrUtilisateur.UtilisateurFactory Self, string aEmail)
		{
			System.Text.RegularExpressions.Regex aRegExPattern = new System.Text.RegularExpressions.Regex("[\\w\\d\\-\\.]+@[\\w\\d\\-]+(\\.[\\w\\d\\-]+)+");
			bool Result = aRegExPattern.IsMatch(aEmail);
			return Result;
		}

		
		/// <summary>
		/// Encrypts the UTF-8 bytes with DES in CBC mode, using the key from
		/// mrUtilisateur.Units.mrUtilisateur.Key and a new random IV each call. The 8 IV bytes are
		/// put before the text and encrypted with it, so the first 8 output bytes act as the IV for
		/// the rest, which is how ClassDecrypter reads them. Zero padding fills the last block:
		/// "abc" gives 3 + 8 = 11 bytes, padded to 16, then 24 Base64 characters.
		/// </summary>
		public static string ClassCrypter(TmrUtilisateur.UtilisateurFactory Self, string aChaine, bool aIsUnicode)
		{
			string
			    Result;
			System.Security.Cryptography.DESCryptoServiceProvider
			    aDES;
			System.Text.UTF8Encoding
			    aUTF8Encoding;
			byte[]
			    aPlainTextBytes;
			byte[]
			    aPaddedPlainData;
			byte[]
			    aEncryptedBytes;
			aDES = new System.Security.Cryptography.DESCryptoServiceProvider();
			aDES.Padding = System.Security.Cryptography.PaddingMode.Zeros;
			aDES.Mode = System.Security.Cryptography.CipherMode.CBC;
			aDES.Key = mrUtilisateur.Units.mrUtilisateur.Key;
			aDES.GenerateIV();
			aUTF8Encoding = new System.Text.UTF8Encoding();
			aPlainTextBytes = aUTF8Encoding.GetBytes(aChaine);
			aPaddedPlainData = new byte[aPlainTextBytes.Length + 8];
			System.Buffer.BlockCopy(aDES.IV, 0, aPaddedPlainData, 0, 8);
			System.Buffer.BlockCopy(aPlainTextBytes, 0, aPaddedPlainData, 8, aPlainTextBytes.Length);
			try
			{
				aEncryptedBytes = aDES.CreateEncryptor().TransformFinalBlock(aPaddedPlainData, 0, aPaddedPlainData.Length);
			}
			finally
			{
				// Clear runs whether or not the transform throws.
				aDES.Clear();
			}
			Result = System.Convert.ToBase64String(aEncryptedBytes);
			return Result;
		}

		
		/// <summary>
		/// Reverses ClassCrypter. It Base64-decodes the text, uses the first 8 bytes as the IV and
		/// decrypts the rest in CBC mode, which yields the original bytes followed by padding
		/// zeros. Text giving 0 against "" under __n5c13c701d68c16d38d30a747 returns null. Text
		/// that is not Base64, or that decodes to fewer than 8 bytes, makes the method throw.
		/// </summary>
		public static string ClassDecrypter(TmrUtilisateur.UtilisateurFactory Self, string aChaine, bool aIsUnicode)
		{
			string
			    Result;
			int
			    i,
			    tailleTrouve;
			System.Security.Cryptography.DESCryptoServiceProvider
			    aDES;
			System.Text.UTF8Encoding
			    aUTF8Encoding;
			byte[]
			    aPlainTextBytes;
			byte[]
			    aEncryptedBytes;
			byte[]
			    aIV;
			byte[]
			    aCipheredData;
			byte[]
			    aOriginalData;
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aChaine, "") != 0)
			{
				aDES = new System.Security.Cryptography.DESCryptoServiceProvider();
				aDES.Padding = System.Security.Cryptography.PaddingMode.Zeros;
				aDES.Mode = System.Security.Cryptography.CipherMode.CBC;
				aDES.Key = mrUtilisateur.Units.mrUtilisateur.Key;
				aUTF8Encoding = new System.Text.UTF8Encoding();
				aEncryptedBytes = System.Convert.FromBase64String(aChaine);
				aIV = new byte[8];
				System.Buffer.BlockCopy(aEncryptedBytes, 0, aIV, 0, 8);
				aDES.IV = aIV;
				aCipheredData = new byte[aEncryptedBytes.Length - 8];
				System.Buffer.BlockCopy(aEncryptedBytes, 8, aCipheredData, 0, aEncryptedBytes.Length - 8);
				try
				{
					aOriginalData = aDES.CreateDecryptor().TransformFinalBlock(aCipheredData, 0, aCipheredData.Length);
				}
				finally
				{
					aDES.Clear();
				}
				// Drops every zero byte, not only the padding, so a U+0000 character in the text
				// is lost as well; UTF-8 produces a zero byte for no other character. The first
				// pass counts the bytes to keep and the second copies them.
				tailleTrouve = 0;
				for (i = 0; i < aOriginalData.Length; i++)
				{
					if (aOriginalData[i] != 0) tailleTrouve += 1;
				}
				aPlainTextBytes = new byte[tailleTrouve];
				tailleTrouve = 0;
				for (i = 0; i < aOriginalData.Length; i++)
				{
					if (aOriginalData[i] != 0)
					{
						aPlainTextBytes[tailleTrouve] = aOriginalData[i];
						tailleTrouve += 1;
					}
				}
				Result = aUTF8Encoding.GetString(aPlainTextBytes);
			} else {
				Result = null;
			}
			return Result;
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TmrUtilisateur this[int Index]
		{
			// Returns the Index-th direct child through GetItem, which costs one FList scan per
			// access and gives null when Index is out of range.
			get { return GetItem(Index); }
		}

		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TStringList mrMotDePasseHistoriqueClair
		{
			get { return FmrMotDePasseHistoriqueClair; }
		}

		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TStringList mrMotDePasseHistoriqueCrypte
		{
			get { return FmrMotDePasseHistoriqueCrypte; }
		}

		[System.ComponentModel.Browsable(true)]
		public int Count
		{
			get { return GetCount(); }
		}

		[System.ComponentModel.Browsable(true)]
		public string MotDePasseClair
		{
			get { return GetMotDePasse(); }
		}

		[System.ComponentModel.Browsable(true)]
		public string MotDePasseCrypte
		{
			// Returns the Unicode-encrypted text as held, not a fresh encryption.
			get { return FMotDePasseCrypteUnicode; }
		}

		[System.ComponentModel.Browsable(true)]
		public Borland.Delphi.TDateTime DateGenerationMotDePasseClair
		{
			get { return GetDateGenerationMotDePasseClair(); }
			set { SetDateGenerationMotDePasseClair(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public mrModeleAutorise.TmrModeleAutoriseList mrModeleAutoriseList
		{
			get { return FmrModeleAutoriseList; }
			// The setter only swaps the reference; Liberer frees whichever list is held at that
			// time.
			set { FmrModeleAutoriseList = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public TmrUtilisateur mrUtilisateurParent
		{
			get { return FmrUtilisateurParent; }
			// The setter only stores the reference. GetCount and GetItem of the old and new parent
			// see the change at once, because they scan for this link.
			set { FmrUtilisateurParent = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public string NomUtilisateurParent
		{
			get { return FNomUtilisateurParent; }
			set { FNomUtilisateurParent = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsGroupe
		{
			get { return FIsGroupe; }
			set { FIsGroupe = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public int IndexDsGroupeParent
		{
			get { return GetIndexDsGroupeParent(); }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsAdmin
		{
			get { return GetIsAdmin(); }
		}

		[System.ComponentModel.Browsable(true)]
		public string Email
		{
			get { return FEmail; }
			set { FEmail = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsData
		{
			get { return GetIsData(); }
			// Writing rebuilds the lock with the current name while reading applies the admin
			// rule, so a false written for an admin still reads back true.
			set { SetIsData(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsBuilder
		{
			get { return GetIsBuilder(); }
			set { SetIsBuilder(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsViewer
		{
			get { return GetIsViewer(); }
			set { SetIsViewer(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsMessenger
		{
			get { return GetIsMessenger(); }
			set { SetIsMessenger(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsPage
		{
			get { return GetIsPage(); }
			set { SetIsPage(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsCenter
		{
			get { return GetIsCenter(); }
			set { SetIsCenter(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsGestionModele
		{
			get { return GetIsGestionModele(); }
			set { SetIsGestionModele(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsGestionUtilisateur
		{
			get { return GetIsGestionUtilisateur(); }
			set { SetIsGestionUtilisateur(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsGestionPassword
		{
			get { return GetIsGestionPassword(); }
			set { SetIsGestionPassword(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsConstructionViewer
		{
			get { return GetIsConstructionViewer(); }
			set { SetIsConstructionViewer(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsTraited
		{
			get { return FIsTraited; }
			set { FIsTraited = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsFromActiveDirectory
		{
			get { return FIsFromActiveDirectory; }
			set { FIsFromActiveDirectory = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public mrComponent.TmrLangue mrLangueParDefaut
		{
			get { return FmrLangueParDefaut; }
			set { FmrLangueParDefaut = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public int CountTentativeClair
		{
			get { return GetCountTentative(); }
			// The value is stored encrypted; Bloquer and Charger reset it to 0.
			set { SetCountTentative(value); }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsBloqueClair
		{
			// Read-only: Bloquer and Debloquer change the flag.
			get { return GetIsBloque(); }
		}

		[System.ComponentModel.Browsable(true)]
		public Borland.Delphi.TDateTime DateBlocageFiniClair
		{
			// Read-only: Bloquer sets the end, and Charger does when the node is empty.
			get { return GetDateBlocageFini(); }
		}

		[System.ComponentModel.Browsable(true)]
		public mrModele.TmrModele mrModeleEC
		{
			get { return FmrModeleEC; }
			set { FmrModeleEC = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TStringList AttributList
		{
			// Callers edit the list in place; the reference itself cannot be replaced through this
			// property.
			get { return FAttributList; }
		}

		[System.ComponentModel.Browsable(true)]
		public bool IsComWeb
		{
			get { return FIsComWeb; }
			set { FIsComWeb = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public string Guid
		{
			get { return FGuid; }
			set { FGuid = value; }
		}

		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class UtilisateurFactory : mrOwnerFiltre.TmrOwnerFiltre.bus
		{
			/// <summary>The same reference as fwl, under the name other callers read.</summary>
			public static UtilisateurFactory Instance { get { return fwl; } }
			/// <summary>
			/// Created once by the static constructor. Charger and the history code pass it as Self
			/// to ClassCrypter and ClassDecrypter.
			/// </summary>
			public static UtilisateurFactory fwl;
			public UtilisateurFactory()
			{
				// Records TmrUtilisateur as the type whose instances this factory builds.
				FInstanceTypeHandle = typeof(TmrUtilisateur).TypeHandle;
				FClassParent = mrOwnerFiltre.TmrOwnerFiltre.bus.fwm;
			}

			static UtilisateurFactory()
			{
				// A static constructor runs before any static member is first read, so fwl, and
				// Instance through it, are set by then.
				fwl = new TmrUtilisateur.UtilisateurFactory();
			}

			/// <summary>
			/// Each CreateInstance overload builds a TmrUtilisateur through the constructor with
			/// matching parameters, so it allocates the same lists that constructor does.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component aOwner)
			{
				return new TmrUtilisateur(aOwner);
			}

			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList)
			{
				return new TmrUtilisateur(aOwner, aList);
			}

			/// <summary>
			/// Not an override, so only a variable typed as this factory reaches the
			/// seven-parameter constructor.
			/// </summary>
			public virtual object CreateInstance(System.ComponentModel.Component aOwner, TmrUtilisateurList aList, [System.Runtime.InteropServices.In()] TmrUtilisateur amrUtilisateurParent, string aNom, bool aIsGroupe, string aMotDePasse, string aEmail)
			{
				return new TmrUtilisateur(aOwner, aList, amrUtilisateurParent, aNom, aIsGroupe, aMotDePasse, aEmail);
			}

			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom)
			{
				return new TmrUtilisateur(aOwner, aList, aNom);
			}

			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
			{
				return new TmrUtilisateur(aOwner, aList, aNom, aTraductionListCommaText);
			}

			public override object CreateInstance()
			{
				return new TmrUtilisateur();
			}
		}
	}
}
