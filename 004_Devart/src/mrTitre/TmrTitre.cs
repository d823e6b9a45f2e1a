/*
 * Holds a title as markup text in FTitre, along with a language id, and derives three read-only
 * views from the markup. TitreBrut strips tags, decodes a fixed set of entities and removes line
 * breaks. TitreBody returns the text after the '>' that follows acy.body and before acy.SlashBody.
 * IsVide strips tags and non-breaking spaces to test for empty text, and counts any "<img" as
 * content. Each view is computed again on every read, so it always reflects the latest Titre.
 * ChargerViaCommentaire and Commentaire move the id and title into and out of one comma-separated
 * name=value text.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;

namespace mrTitre
{
    [TUnitNameAttribute("mrTitre")]
    public partial class TmrTitre : mrComponent.TmrComponent
    {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal string FIdLangue;
        protected internal string FTitre;

        /// <summary>
        /// Pos and PosEx count from 1 and return 0 when nothing is found, and the loop uses 0 as
        /// its stop value. For "&lt;b&gt;Hi&lt;/b&gt;": p=1 and p2=3, so "&lt;b&gt;" is removed,
        /// leaving "Hi&lt;/b&gt;". Then p=3 and p2=6 remove "&lt;/b&gt;", leaving "Hi".
        /// </summary>
        internal string GetTitreBrut()
        {
            int p;
            string s = this.FTitre;
            p = Borland.Delphi.Units.System.Pos("<", s);
            if (p != 0)
            {
                int p2;
                do
                {
                    // The '>' is searched from p, so a '>' standing before the first '<' is
                    // skipped; with no '>' after it, the rest of the text is kept as it is.
                    p2 = Borland.Vcl.Units.StrUtils.PosEx(">", s, p);
                    if (p2 == 0)
                        break;
                    // Without rfReplaceAll only the first match is replaced. The removed text
                    // starts at the first '<', so that first match is this very tag, and identical
                    // tags further on are removed in later rounds.
                    s = Borland.Vcl.Units.SysUtils.StringReplace(s, Borland.Vcl.Units.StrUtils.MidStr(s, p, (p2 - p) + 1), "", default(Borland.Vcl.TReplaceFlags));
                    p = Borland.Delphi.Units.System.Pos("<", s);
                }
                while (p != 0);
            }
            // Entities are decoded only after the tags are gone, so a decoded "&lt;" can no longer
            // be taken for the start of a tag.
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&nbsp;", " ", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            // Each entity is matched ignoring case, so "&QUOT;" is decoded as well.
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&quot;", "\"", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            // "&amp;" is decoded before "&lt;" and "&gt;", so "&amp;lt;" ends as "<" and not as
            // "&lt;".
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&amp;", "&", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&euro;", "€", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&lt;", "<", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&gt;", ">", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            // This pattern carries a doubled semicolon, so only the text "&oelig;;" is replaced
            // and a single "&oelig;" stays as it is.
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&oelig;;", "œ", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&pound;", "£", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&copy;", "©", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&iquest;", "¿", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&agrave;", "à", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&aelig;", "æ", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&ccedil;", "ç", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&egrave;", "è", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&eacute;", "é", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&ecirc;", "ê", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&euml;", "ë", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&iuml;", "ï", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&ntilde;", "ñ", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&ocirc;", "ô", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&ouml;", "ö", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&ugrave;", "ù", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&ucirc;", "û", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&uuml;", "ü", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            // Carriage returns and line feeds are deleted, not turned into spaces, so "a\r\nb"
            // becomes "ab".
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "\r", "", Borland.Vcl.TReplaceFlags.rfReplaceAll);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "\n", "", Borland.Vcl.TReplaceFlags.rfReplaceAll);
            // Trim runs last, so spaces that came from "&nbsp;" at either end are removed too.
            string Result = Borland.Vcl.Units.SysUtils.Trim(s);
            return Result;
        }
        /// <summary>
        /// Returns "" for a null or empty title, the whole title when acy.body is absent, and
        /// otherwise the text from just after the first '&gt;' at or after acy.body up to just
        /// before the first acy.SlashBody. For example, with that '&gt;' at 10 and acy.SlashBody at
        /// 20, MidStr(FTitre, 11, 9) returns characters 11 to 19.
        /// </summary>
        internal string GetTitreBody()
        {
            int p1, p2, p3;
            string Result = "";
            if ((FTitre?.Length ?? 0) != 0)
            {
                // A result of 0 means acy.body does not occur, and the title is returned
                // untouched, tags included.
                p2 = Borland.Delphi.Units.System.Pos(acy.body, FTitre);
                if (p2 == 0)
                {
                    Result = FTitre;
                }
                else
                {
                    p1 = Borland.Vcl.Units.StrUtils.PosEx(">", FTitre, p2);
                    // With no '>' after acy.body, the result stays "".
                    if (p1 != 0)
                    {
                        // acy.SlashBody is searched from the start of the title, not from p1. When
                        // it is missing, the result stays "".
                        p3 = Borland.Delphi.Units.System.Pos(acy.SlashBody, FTitre);
                        if (p3 != 0)
                        {
                            // The count p3 - p1 - 1 leaves out both the '>' at p1 and the first
                            // character of acy.SlashBody at p3.
                            Result = Borland.Vcl.Units.StrUtils.MidStr(FTitre, p1 + 1, p3 - p1 - 1);
                        }
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// "&lt;p&gt;&amp;nbsp;&lt;/p&gt;" loses both tags and the entity and counts as empty,
        /// while "&lt;p&gt;&amp;amp;&lt;/p&gt;" keeps "&amp;amp;" and does not.
        /// </summary>
        internal bool GetIsVide()
        {
            int p1, p2;
            string s;
            bool Result;
            s = this.FTitre;
            // Pos is case-sensitive, so only a lowercase "<img" makes the title non-empty at once.
            // An upper-case "<IMG" tag is stripped below like any other tag.
            p1 = Borland.Delphi.Units.System.Pos("<img", s);
            if (p1 != 0)
            {
                Result = false;
                return Result;
            }
            // Tags are removed with the same loop as in GetTitreBrut, which also leaves text
            // starting at a '<' with no later '>' in place.
            p2 = Borland.Delphi.Units.System.Pos("<", s);
            if (p2 != 0)
            {
                int pos;
                do
                {
                    pos = Borland.Vcl.Units.StrUtils.PosEx(">", s, p2);
                    if (pos == 0)
                        break;
                    s = Borland.Vcl.Units.SysUtils.StringReplace(s, Borland.Vcl.Units.StrUtils.MidStr(s, p2, (pos - p2) + 1), "", default(Borland.Vcl.TReplaceFlags));
                    p2 = Borland.Delphi.Units.System.Pos("<", s);
                }
                while (p2 != 0);
            }
            // "&nbsp;" is removed, not turned into a space, because it never counts as content
            // here; other entities stay and make the title non-empty.
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "&nbsp;", "", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "\r", "", Borland.Vcl.TReplaceFlags.rfReplaceAll);
            s = Borland.Vcl.Units.SysUtils.StringReplace(s, "\n", "", Borland.Vcl.TReplaceFlags.rfReplaceAll);
            // The title counts as empty when nothing but spaces or control characters remain,
            // because Trim removes both.
            Result = Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.SysUtils.Trim(s), "") == 0;
            return Result;
        }
        internal void SetTitre([System.Runtime.InteropServices.In] string Value)
        {
            // Stores the value as given. The derived views are not cached, so nothing else needs
            // updating.
            this.FTitre = Value;
        }
        public TmrTitre(System.ComponentModel.Component aOwner, mrComponent.TmrList aList)
            : base(aOwner, aList)
        {
        }
        public TmrTitre Clone()
        {
            // base.Clone receives this object's owner and FNom, its result is cast to TmrTitre,
            // and then the title and language id are copied onto it.
            TmrTitre Result = (TmrTitre)base.Clone(Borland.Vcl.TComponentHelper.get_Owner(this), this.FNom);
            Result.FTitre = this.FTitre;
            Result.FIdLangue = this.FIdLangue;
            return Result;
        }
        public void ChargerViaCommentaire(string aCommentaire)
        {
            Borland.Vcl.TStringList slCommentaire = new Borland.Vcl.TStringList();
            // CommaText splits the text into name=value lines. get_Values returns "" for a key
            // that is absent, so a missing id or title clears the field.
            slCommentaire.CommaText = aCommentaire;
            this.FIdLangue = slCommentaire.get_Values(mrConstante.Units.mrConstante.cCleId);
            this.FTitre = slCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTitre);
            slCommentaire.Free();
        }
        public string Commentaire()
        {
            Borland.Vcl.TStringList slCommentaire = new Borland.Vcl.TStringList();
            // Setting a TStringList value to "" removes that key, so an empty id or title is left
            // out of the text, and ChargerViaCommentaire still reads it back as "". CommaText
            // quotes lines that hold commas, spaces or quotes, so such a title survives the round
            // trip.
            slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleId, this.FIdLangue);
            slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleTitre, this.FTitre);
            string Result = slCommentaire.CommaText;
            slCommentaire.Free();
            return Result;
        }
        [System.ComponentModel.BrowsableAttribute(true)]
        public string Titre
        {
            get
            {
                string Result = FTitre;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                // The setter goes through SetTitre, which stores the value unchanged.
                this.SetTitre(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public string TitreBody
        {
            get
            {
                // Computed again on every read from the current FTitre.
                string Result = this.GetTitreBody();
                return Result;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public string IdLangue
        {
            get
            {
                string Result = FIdLangue;
                return Result;
            }
            set
            {
                this.FIdLangue = value;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public string TitreBrut
        {
            get
            {
                string Result = this.GetTitreBrut();
                return Result;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public bool IsVide
        {
            get
            {
                bool Result = this.GetIsVide();
                return Result;
            }
        }

        static TmrTitre()
        {
            // Forces the static initializer of mrTitre.Units.mrTitre to run before this class is
            // first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrTitre.Units.mrTitre).TypeHandle);
        }

        public TmrTitre(System.ComponentModel.Component aOwner) :
            base(aOwner)
        {
        }

        public TmrTitre(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom) :
            base(aOwner, aList, aNom)
        {
        }

        public TmrTitre(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) :
            base(aOwner, aList, aNom, aTraductionListCommaText)
        {
        }

        public TmrTitre()
        {
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class TmrTitreFactory : mrComponent.TmrComponent.bun
        {
            public static TmrTitreFactory giv;
            public TmrTitreFactory()
            {
                // Records TmrTitre's type handle as the type this factory builds.
                FInstanceTypeHandle = typeof(TmrTitre).TypeHandle;
                FClassParent = mrComponent.TmrComponent.bun.fwh;
            }

            static TmrTitreFactory()
            {
                // giv is the shared factory instance, and TmrTitre's static constructor is run
                // right after it is made.
                giv = new TmrTitre.TmrTitreFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrTitre).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component
            aOwner, mrComponent.TmrList aList)
            {
                object Result;
                Result = new TmrTitre(aOwner, aList);
                return Result;
            }

            public override object CreateInstance(System.ComponentModel.Component
            aOwner)
            {
                object Result;
                Result = new TmrTitre(aOwner);
                return Result;
            }

            public override object CreateInstance(System.ComponentModel.Component
            aOwner, mrComponent.TmrList aList, string aNom)
            {
                object Result;
                Result = new TmrTitre(aOwner, aList, aNom);
                return Result;
            }

            public override object CreateInstance(System.ComponentModel.Component
            aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
            {
                object Result;
                Result = new TmrTitre(aOwner, aList, aNom, aTraductionListCommaText);
                return Result;
            }

            public override object CreateInstance()
            {
                object Result;
                Result = new TmrTitre();
                return Result;
            }
        }
    }
}
