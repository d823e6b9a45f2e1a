using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace mrGenerateurSQL
{
    /// <summary>
    /// Writes the FROM and WHERE clauses of the queries the program builds (a field's list of
    /// values, a report, a drill-down): the tables of the fields joined by the model's joins, and
    /// the filters of the model, the report, the user and the caller joined by AND.
    /// </summary>
    [TUnitName("mrGenerateurSQL")]
    public partial class TmrGenerateurSQL
    {
        private static mrTable.TmrTable TableDuChamp(mrChamp.TmrChamp aChamp)
        {
            return aChamp == null ? null : TComponentHelper.get_Owner(aChamp) as mrTable.TmrTable;
        }

        private static string NomTable(mrConnexion.TmrConnexion aConnexion, mrTable.TmrTable aTable)
        {
            string Nom = aConnexion.AjouterDelimTable(aConnexion.GetNomElement(aTable.NomSQL));
            return aTable.AliasSQL == aTable.NomSQL ? Nom : Nom + " " + aConnexion.GetNomElement(aTable.AliasSQL);
        }

        private static string NomChamp(mrConnexion.TmrConnexion aConnexion, mrChamp.TmrChamp aChamp)
        {
            mrTable.TmrTable Table = TableDuChamp(aChamp);
            return aConnexion.GetNomElement(Table.AliasSQL) + "." + aConnexion.SyntaxeSQL.DelimChampG
                + aConnexion.GetNomElement(aChamp.NomSQL) + aConnexion.SyntaxeSQL.DelimChampD;
        }

        private static string Jointure(mrConstante.TJointureType aType)
        {
            switch (aType)
            {
                case mrConstante.TJointureType.tjGauche: return "LEFT OUTER JOIN";
                case mrConstante.TJointureType.tjDroite: return "RIGHT OUTER JOIN";
                case mrConstante.TJointureType.tjTotale: return "FULL OUTER JOIN";
                default: return "INNER JOIN";
            }
        }

        /// <summary>
        /// The FROM clause for the fields aChampList (a BI field stands for the columns it is read
        /// from): the first table, then each join of
        /// aJointureList as "JOIN table ON a.c1 = b.c2" for the table it brings in; the tables no
        /// join reaches follow the first one, separated by commas.
        /// </summary>
        public static string ClassGenererFROM(SqlClauseKind Self, bool aIsAvecIndentation, mrConnexion.TmrConnexion aConnexion,
            mrChamp.TmrChampList aChampList, mrJointure.TmrJointureList aJointureList)
        {
            string Retrait = aIsAvecIndentation ? "\r\n\t" : " ";
            System.Collections.Generic.List<mrTable.TmrTable> Tables = new System.Collections.Generic.List<mrTable.TmrTable>();
            mrChamp.TmrChampList Sources = new mrChamp.TmrChampList();
            for (int I = 0; I < aChampList.Count; I++)
                if (aChampList[I] is mrChampBI.TmrChampBI)
                    ((mrChampBI.TmrChampBI)aChampList[I]).RemplirChampSourceUtilise(Sources, false, true);
                else if (Sources.IndexOf(aChampList[I]) == -1)
                    Sources.Add(aChampList[I]);
            for (int I = 0; I < Sources.Count; I++)
            {
                mrTable.TmrTable Table = TableDuChamp(Sources[I]);
                if (Table != null && !Tables.Contains(Table)) Tables.Add(Table);
            }
            Sources.Free();
            System.Collections.Generic.List<mrTable.TmrTable> Jointes = new System.Collections.Generic.List<mrTable.TmrTable>();
            string Jointures = "";
            if (aJointureList != null)
            {
                for (int J = 0; J < aJointureList.Count; J++)
                {
                    mrJointure.TmrJointure Lien = aJointureList[J];
                    mrTable.TmrTable Table1 = TableDuChamp(Lien.mrChamp1);
                    mrTable.TmrTable Table2 = TableDuChamp(Lien.mrChamp2);
                    if (Table1 == null || Table2 == null) continue;
                    if (Jointes.Count == 0) Jointes.Add(Table1);
                    mrTable.TmrTable Nouvelle = Jointes.Contains(Table2) ? Table1 : Table2;
                    if (Jointes.Contains(Nouvelle)) continue;
                    Jointes.Add(Nouvelle);
                    Jointures += Retrait + Jointure(Lien.TypeJointure) + " " + NomTable(aConnexion, Nouvelle)
                        + " ON " + NomChamp(aConnexion, Lien.mrChamp1) + " = " + NomChamp(aConnexion, Lien.mrChamp2);
                }
            }
            string Result = "";
            if (Jointes.Count > 0)
                Result = NomTable(aConnexion, Jointes[0]);
            foreach (mrTable.TmrTable Table in Tables)
            {
                if (Jointes.Contains(Table)) continue;
                Result = Result == "" ? NomTable(aConnexion, Table) : NomTable(aConnexion, Table) + ", " + Result;
            }
            return "FROM" + (aIsAvecIndentation ? "\r\n\t" : " ") + Result + Jointures + "\r\n\r\n";
        }

        /// <summary>
        /// The WHERE clause: the conditions of the filter groups given (any may be null) for the
        /// tables aTableDisponibleList, joined by AND; "" when none sets a condition. The joins are
        /// written in the FROM clause.
        /// </summary>
        public static string ClassGenererWHERE(SqlClauseKind Self, mrTable.TmrTableList aTableDisponibleList, bool aIsAvecIndentation,
            mrJointure.TmrJointureList aJointureList, mrFiltre.TmrFiltreGroupe aFiltre1, mrFiltre.TmrFiltreGroupe aFiltre2,
            mrFiltre.TmrFiltreGroupe aFiltre3, mrFiltre.TmrFiltreGroupe aFiltre4)
        {
            string Result = "";
            foreach (mrFiltre.TmrFiltreGroupe Filtre in new mrFiltre.TmrFiltreGroupe[] { aFiltre1, aFiltre2, aFiltre3, aFiltre4 })
            {
                if (Filtre == null) continue;
                string Condition = Filtre.SQL(aTableDisponibleList, aIsAvecIndentation, 1);
                if (Condition == "") continue;
                Result = Result == "" ? Condition : Result + (aIsAvecIndentation ? "\r\n\tAND " : " AND ") + Condition;
            }
            return Result == "" ? "" : "WHERE" + (aIsAvecIndentation ? "\r\n\t" : " ") + Result + "\r\n\r\n";
        }

        /// <summary>
        /// The class reference of the generator; the callers name the kind of query they build
        /// (a field's values, a report, a drill-down), which writes the clauses the same way.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class SqlClauseKind : DelphiClassRef
        {
            public static SqlClauseKind fyl;
            public static SqlClauseKind Normal;
            public static SqlClauseKind Zoom;

            /// <summary>The same reference as fyl, under the name other callers read.</summary>
            public static SqlClauseKind Instance { get { return fyl; } }

            public SqlClauseKind()
            {
                FInstanceTypeHandle = typeof(TmrGenerateurSQL).TypeHandle;
            }

            static SqlClauseKind()
            {
                fyl = new TmrGenerateurSQL.SqlClauseKind();
                Normal = fyl;
                Zoom = fyl;
            }
        }
    }
}
