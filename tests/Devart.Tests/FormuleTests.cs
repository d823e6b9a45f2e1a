/*
 * Tests of formula reading and computing. Lire parses a text through the root factory, and Nombre
 * computes it as a number with no row. Champ, Projet and Report build the report, project and
 * fields that field references such as [Montant] resolve against. The tests cover operator
 * precedence and associativity, type checks done when a formula is read, null handling, zone
 * substitution and a model's @(...) values. The expected numbers are worked out by hand from the
 * formula texts.
 */
using System;
using mrConstante;
using mrFormule;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// Formulas read and computed (TmrFormule.ClassConstruireFormule): operators, functions of
    /// several arguments, fields of a report read on a row, as a report's computed fields and a
    /// model's @(...) values have them.
    /// </summary>
    public class FormuleTests
    {
        /// <summary>
        /// The last argument false is passed as the tests need it. The owner is what a field
        /// reference in the text is looked up from, so a formula naming [Montant] needs the field
        /// as owner.
        /// </summary>
        private static TmrFormule Lire(string aTexte, System.ComponentModel.Component aOwner = null)
        {
            return TmrFormule.ClassConstruireFormule(TmrFormule.ClassFactoryBase.RootInstance, aOwner, aTexte, false);
        }

        /// <summary>
        /// A null row is enough for formulas without field references.
        /// </summary>
        private static double Nombre(string aTexte) { return Lire(aTexte).ResultatNumerique(null); }

        /// <summary>A listing report whose field Montant is read by the computed field TTC.</summary>
        private static mrChampReport.TmrChampReport Champ(mrReport.TmrReport aReport, string aNom, TChampType aType, string aFormule, TCalculType aCalcul)
        {
            // The byte 10 and the calculation type are passed straight through. The field has to
            // be added to mrChampListingList by hand so that CreerFormule and other formulas can
            // find it by name.
            var champ = new mrChampReport.TmrChampReport(aReport, aReport.mrChampListingList, aNom, aType, aFormule, (byte)10, aCalcul);
            aReport.mrChampListingList.Add(champ);
            return champ;
        }

        private static mrProjet.TmrProjet Projet()
        {
            // Web display masks are loaded before any project is built.
            new mrRangeWeb.TmrHelperWeb().ChargerMasqueAffichageWeb();
            var projet = new mrProjet.TmrProjet(null, null, null, "Projet", "/tmp/");
            // The session user, named as the login leaves it (its rights are not encrypted again)
            projet.mrUtilisateur = new mrUtilisateur.TmrUtilisateur(projet, projet.mrUtilisateurList, "Admin");
            return projet;
        }

        private static mrReport.TmrReport Report()
        {
            // The listing type is set on each report these tests build.
            var report = new mrReport.TmrReport(Projet(), null, "Ventes");
            report.EtatType = TReportType.etListing;
            return report;
        }

        [Fact]
        public void Formulas_are_read_and_computed()
        {
            // Multiplication binds tighter than addition: 3 * (4 - 1) = 9, plus 2 gives 11.
            Assert.Equal(11, Nombre("2 + 3 * (4 - 1)"));
            Assert.True(Lire("(2 + 3) * 4 >= 20").ResultatBooleen(null));
            Assert.Equal("oui", Lire("If(And(1 < 2; Not(\"a\" = \"b\")); \"oui\"; \"non\")").ResultatTexte(null));
            Assert.Equal("Bonona+b+c", Lire("Concat(LeftStr(\"Bonjour\"; 3); Copy(\"monde\"; 2; 2); StringReplace(\"a-b-c\"; \"-\"; \"+\"))").ResultatTexte(null));
            Assert.Equal(4, Nombre("Max(Pos(\"j\"; \"Bonjour\"); Min(3; 8))"));
            // In the leap year 2024, 31 January plus one month gives 29 February, and the result
            // keeps the date type.
            var fin = Lire("IncMonth(EncodeDate(2024; 1; 31); 1)");
            Assert.Equal(TChampType.ftmrDate, fin.TypeRetour);
            Assert.Equal(new DateTime(2024, 2, 29), DateTime.FromOADate((double)fin.ResultatDateTime(null)));
            // February 2024 has 29 days, so the span between 1 February and 1 March is 29.
            Assert.Equal(29, Nombre("DaySpan(EncodeDate(2024; 3; 1); EncodeDate(2024; 2; 1))"));
            // Adding a day to a date and subtracting a date gives a number: 29 + 1 = 30.
            Assert.Equal(30, Nombre("EncodeDate(2024; 3; 1) + 1 - EncodeDate(2024; 2; 1)"));

            // A report's computed field, built as the report builds it, over the field Montant of the row
            var report = Report();
            var montant = Champ(report, "Montant", TChampType.ftmrNumerique, "", TCalculType.cAucun);
            var ttc = Champ(report, "TTC", TChampType.ftmrNumerique, "[Montant] * 1.2", TCalculType.cInterne);
            // Builds the formulas of the listing fields, so TTC's reference to [Montant] is
            // resolved here.
            report.mrChampListingList.CreerFormule();
            var ligne = new mrChamp.TmrNoLigne();
            // The row is moved on once before values are set and read through it.
            ligne.Incrementer();
            montant.SetValeurTexte("100");
            // 100 * 1.2 = 120, compared to nine decimal places because of floating-point rounding.
            Assert.Equal(120, ttc.Formule.ResultatNumerique(ligne), 9);

            // A model's @(...) value, computed as the model computes it, today's date written [Date]
            var connexion = new mrConnexion.TmrConnexion(Projet(), null, "Ventes");
            var modele = new mrModele.TmrModele(connexion, connexion.mrModeleList, "Commandes", false);
            // A true comparison comes back as the text "1".
            Assert.Equal("1", mrModele.TmrModele.ClassInterpreterFormule(mrModele.TmrModele.ModeleCreator.Instance, modele, "IncDay([Date]; 1) > [Date]", false, false));
            // Only the text inside @(...) is computed: Sqrt(Sqr(12)) + 1 = 13. The surrounding
            // text is kept as it is.
            Assert.Equal("X = 13 and Y", mrModele.TmrModele.ClassInterpreterArobase(mrModele.TmrModele.ModeleCreator.Instance, modele, "X = @(Sqrt(Sqr(12)) + 1) and Y", false, false));

            // A malformed formula is refused
            Assert.ThrowsAny<Exception>(() => Lire("2 +"));
            // An unclosed argument list, too few arguments, and a field reference with no owner to
            // resolve it are each refused when the formula is read.
            Assert.ThrowsAny<Exception>(() => Lire("Max(1; 2"));
            Assert.ThrowsAny<Exception>(() => Lire("Max(1)"));
            Assert.ThrowsAny<Exception>(() => Lire("[Montant] * 2"));
        }

        [Fact]
        public void Zones_take_their_values_whatever_comes_before_them()
        {
            var report = Report();
            // A value zone ahead of the name zone: its closing brace comes first in the text.
            var taux = Champ(report, "Taux", TChampType.ftmrNumerique, "{value(Num):2} * {name(Num):Taux}", TCalculType.cInterne);
            taux.ValeurZoneList = new Borland.Vcl.TStringList();
            taux.ValeurZoneList.Add("3");
            string texte = null;
            // Run on a task with a ten-second limit, so a loop while substituting zones fails the
            // test instead of blocking it.
            var calcul = System.Threading.Tasks.Task.Run(() => texte = taux.GetTexteFormuleInterprete());
            Assert.True(calcul.Wait(10000));
            // The value zone takes the literal 2, and the name zone takes the first entry of
            // ValeurZoneList, "3".
            Assert.Equal("2 * 3", texte);
            // A value zone typed with the long spelling the name zones accept is quoted as text.
            var libelle = Champ(report, "Libelle", TChampType.ftmrTexte, "Concat({value(Texte):Total}; \" HT\")", TCalculType.cInterne);
            Assert.Equal("Concat(\"Total\"; \" HT\")", libelle.GetTexteFormuleInterprete());
        }

        [Fact]
        public void Operators_keep_their_precedence()
        {
            Assert.Equal(14, Nombre("2 + 3 * 4"));
            Assert.Equal(20, Nombre("(2 + 3) * 4"));
            // Subtraction and division group from the left: (10 - 4) - 3 = 3 and (8 / 4) / 2 = 1.
            // Grouping from the right would give 9 and 4.
            Assert.Equal(3, Nombre("10 - 4 - 3"));
            Assert.Equal(1, Nombre("8 / 4 / 2"));
            Assert.Equal(-6, Nombre("-2 * 3"));
            Assert.Equal(-1, Nombre("2 * -3 + 5"));
            Assert.Equal(1.002, Nombre("1 + 2E-3"), 9);
            Assert.True(Lire("1 + 1 = 2").ResultatBooleen(null));
            Assert.True(Lire("\"a+b\" <> \"a\"").ResultatBooleen(null));
            // Comparisons do not chain, and division by zero fails when computed rather than when
            // read.
            Assert.ThrowsAny<Exception>(() => Lire("1 < 2 < 3"));
            Assert.ThrowsAny<Exception>(() => Nombre("1 / (2 - 2)"));
        }

        [Fact]
        public void A_type_mismatch_is_refused()
        {
            // Each mismatch is refused when the formula is read. The last line shows that + also
            // joins two texts.
            Assert.ThrowsAny<Exception>(() => Lire("1 + \"a\""));
            Assert.ThrowsAny<Exception>(() => Lire("\"a\" - \"b\""));
            Assert.ThrowsAny<Exception>(() => Lire("2 * True"));
            Assert.ThrowsAny<Exception>(() => Lire("1 = \"1\""));
            Assert.ThrowsAny<Exception>(() => Lire("If(1; 2; 3)"));
            Assert.ThrowsAny<Exception>(() => Lire("If(1 < 2; 1; \"a\")"));
            Assert.ThrowsAny<Exception>(() => Lire("LeftStr(12; 1)"));
            Assert.ThrowsAny<Exception>(() => Lire("1 - EncodeDate(2024; 1; 1)"));
            Assert.Equal("ab", Lire("\"a\" + \"b\"").ResultatTexte(null));
        }

        [Fact]
        public void Null_values_follow_IsNull_and_IfNullZero()
        {
            var report = Report();
            var montant = Champ(report, "Montant", TChampType.ftmrNumerique, "", TCalculType.cAucun);
            var ligne = new mrChamp.TmrNoLigne();
            ligne.Incrementer();
            // All three formulas are read once and computed again after each change of the field
            // value.
            var produit = Lire("[Montant] * 2", montant);
            var zero = Lire("IfNullZero([Montant] + 1)", montant);
            var choix = Lire("If(IsNull([Montant]); -1; [Montant])", montant);

            // An empty text makes the field null, which then spreads through arithmetic but not
            // through IfNullZero or IsNull.
            montant.SetValeurTexte("");
            Assert.True(produit.IsNull(ligne));
            Assert.True(Lire("IsNull([Montant] * 2)", montant).ResultatBooleen(ligne));
            Assert.Equal(0, zero.ResultatNumerique(ligne));
            Assert.Equal(-1, choix.ResultatNumerique(ligne));
            Assert.True(Lire("CurrToDate(null)").IsNull(null));
            // The literal null fits an argument of any type (it takes the type expected) and makes the result null
            Assert.True(Lire("Max(null; 2)").IsNull(null));
            Assert.True(Lire("Concat(\"a\"; null)").IsNull(null));
            Assert.True(Lire("Trim(null)").IsNull(null));
            Assert.Equal(TChampType.ftmrDate, Lire("IncDay(null; 1)").TypeRetour);
            Assert.Equal(TChampType.ftmrTexte, Lire("If(1 < 2; null; \"x\")").TypeRetour);

            montant.SetValeurTexte("4");
            Assert.False(produit.IsNull(ligne));
            // With 4: IfNullZero(4 + 1) = 5, and If takes the field itself.
            Assert.Equal(5, zero.ResultatNumerique(ligne));
            Assert.Equal(4, choix.ResultatNumerique(ligne));
        }

        [Fact]
        public void A_consolidated_field_without_source_keeps_its_value_once_asked_if_null()
        {
            var connexion = new mrConnexion.TmrConnexion(Projet(), null, "Ventes");
            var modele = new mrModele.TmrModele(connexion, connexion.mrModeleList, "Consolide", false);
            var conso = new mrChampConso.TmrChampConso(modele) { TypeChamp = TChampType.ftmrNumerique };
            // GetIsNull is asked before GetValeurNumerique, and the value set is still read back
            // after it.
            conso.SetValeurNumerique(12.5);
            Assert.True(conso.GetIsNull(null));
            Assert.Equal(12.5, conso.GetValeurNumerique(null));
        }
    }
}
