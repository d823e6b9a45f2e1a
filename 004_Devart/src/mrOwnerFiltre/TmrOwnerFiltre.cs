using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace mrOwnerFiltre
{
    /// <summary>
    /// An object that carries filters: the WHERE group and the HAVING group, each the root
    /// ("Racine") of a tree of filter groups. Models, reports and users are filter owners.
    /// </summary>
    [TUnitName("mrOwnerFiltre")]
    public partial class TmrOwnerFiltre : mrPermission.TmrPermission
    {
        protected internal mrFiltre.TmrFiltreGroupe FmrFiltreWhere;
        protected internal mrFiltre.TmrFiltreGroupe FmrFiltreHaving;
        protected internal bool FIsTenirComptePrecedent;
        protected internal mrFiltre.TmrFiltreGroupe FmrFiltreParentEC;
        protected internal int FIndexDsParent;

        /// <summary>An owner of filters with no owner yet (the parameterless create of its descendants).</summary>
        public TmrOwnerFiltre() : this(null, null, "", "") { }
        public TmrOwnerFiltre(Component aOwner) : this(aOwner, null, "", "") { }
        public TmrOwnerFiltre(Component aOwner, mrComponent.TmrList aList) : this(aOwner, aList, "", "") { }
        public TmrOwnerFiltre(Component aOwner, mrComponent.TmrList aList, string aNom) : this(aOwner, aList, aNom, "") { }

        public TmrOwnerFiltre(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
            : base(aOwner, aList, aNom, aTraductionListCommaText)
        {
            FmrFiltreWhere = new mrFiltre.TmrFiltreGroupe(this, (mrFiltre.TmrFiltreGroupe)null, "Racine");
            FmrFiltreHaving = new mrFiltre.TmrFiltreGroupe(this, (mrFiltre.TmrFiltreGroupe)null, "Racine");
            FIsTenirComptePrecedent = mrConstante.Units.mrConstante.cDefautIsTenirComptePrecedent;
        }

        static TmrOwnerFiltre()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrOwnerFiltre.Units.mrOwnerFiltre).TypeHandle);
        }

        [Browsable(false)]
        public mrFiltre.TmrFiltreGroupe mrFiltreWhere
        {
            get { return FmrFiltreWhere; }
            set { FmrFiltreWhere = value; }
        }

        [Browsable(false)]
        public mrFiltre.TmrFiltreGroupe mrFiltreHaving
        {
            get { return FmrFiltreHaving; }
            set { FmrFiltreHaving = value; }
        }

        /// <summary>
        /// Whether the values offered for a filter take the filters already set before it into
        /// account.
        /// </summary>
        [Browsable(true)]
        public bool IsTenirComptePrecedent
        {
            get { return FIsTenirComptePrecedent; }
            set { FIsTenirComptePrecedent = value; }
        }

        /// <summary>
        /// The group of the filter whose values are being offered, and its place in that group:
        /// with IsTenirComptePrecedent, only the filters before it (or in other groups) apply.
        /// </summary>
        [Browsable(false)]
        public mrFiltre.TmrFiltreGroupe mrFiltreParentEC
        {
            get { return FmrFiltreParentEC; }
            set { FmrFiltreParentEC = value; }
        }

        [Browsable(false)]
        public int IndexDsParent
        {
            get { return FIndexDsParent; }
            set { FIndexDsParent = value; }
        }

        public override void Liberer()
        {
            if (FmrFiltreWhere != null) { FmrFiltreWhere.Liberer(); FmrFiltreWhere = null; }
            if (FmrFiltreHaving != null) { FmrFiltreHaving.Liberer(); FmrFiltreHaving = null; }
            base.Liberer();
        }

        /// <summary>The table a field belongs to: its owner, when that is a table.</summary>
        private static mrTable.TmrTable TableDuChamp(mrChamp.TmrChamp aChamp)
        {
            return aChamp == null ? null : TComponentHelper.get_Owner(aChamp) as mrTable.TmrTable;
        }

        /// <summary>
        /// Chooses the joins of aModele that link the tables of the fields in aChampList, and the
        /// tables they go through. Only tables of aTableList are used when that list is not empty.
        /// The first field's table is the start; each other table is reached by the shortest chain
        /// of joins (breadth first) from the tables already reached. aJointureList receives the
        /// joins and aTableUtiliseResult the tables, each once; a table that no chain reaches is
        /// still listed, without a join.
        /// </summary>
        public static void ClassRemplirListeJointureIntelligente(bus Self, mrModele.TmrModele aModele, mrTable.TmrTableList aTableList,
            mrChamp.TmrChampList aChampList, mrJointure.TmrJointureList aJointureList, mrTable.TmrTableList aTableUtiliseResult)
        {
            System.Collections.Generic.List<mrTable.TmrTable> vNecessaire = new System.Collections.Generic.List<mrTable.TmrTable>();
            bool vIsRestreint = aTableList != null && aTableList.Count > 0;
            for (int I = 0; I < aChampList.Count; I++)
            {
                mrTable.TmrTable vTable = TableDuChamp((mrChamp.TmrChamp)aChampList[I]);
                if (vTable != null && !vNecessaire.Contains(vTable) && (!vIsRestreint || aTableList.IndexOf(vTable) != -1))
                    vNecessaire.Add(vTable);
            }
            if (vNecessaire.Count == 0)
                return;
            if (aTableUtiliseResult.IndexOf(vNecessaire[0]) == -1)
                aTableUtiliseResult.Add(vNecessaire[0]);
            mrJointure.TmrJointureList vJointureModele = aModele == null ? null : aModele.mrJointureList;
            for (int N = 1; N < vNecessaire.Count; N++)
            {
                mrTable.TmrTable vCible = vNecessaire[N];
                if (aTableUtiliseResult.IndexOf(vCible) != -1)
                    continue;
                // Breadth-first search from every table reached so far; vVenant records, for each
                // table met, the join that led to it.
                System.Collections.Generic.Dictionary<mrTable.TmrTable, mrJointure.TmrJointure> vVenant =
                    new System.Collections.Generic.Dictionary<mrTable.TmrTable, mrJointure.TmrJointure>();
                System.Collections.Generic.Queue<mrTable.TmrTable> vFile = new System.Collections.Generic.Queue<mrTable.TmrTable>();
                for (int I = 0; I < aTableUtiliseResult.Count; I++)
                {
                    vVenant[aTableUtiliseResult[I]] = null;
                    vFile.Enqueue(aTableUtiliseResult[I]);
                }
                while (vFile.Count > 0 && !vVenant.ContainsKey(vCible) && vJointureModele != null)
                {
                    mrTable.TmrTable vTable = vFile.Dequeue();
                    for (int J = 0; J < vJointureModele.Count; J++)
                    {
                        mrJointure.TmrJointure vJointure = vJointureModele[J];
                        mrTable.TmrTable vTable1 = TableDuChamp(vJointure.mrChamp1);
                        mrTable.TmrTable vTable2 = TableDuChamp(vJointure.mrChamp2);
                        mrTable.TmrTable vAutre = vTable1 == vTable ? vTable2 : (vTable2 == vTable ? vTable1 : null);
                        if (vAutre == null || vVenant.ContainsKey(vAutre) || (vIsRestreint && aTableList.IndexOf(vAutre) == -1))
                            continue;
                        vVenant[vAutre] = vJointure;
                        vFile.Enqueue(vAutre);
                    }
                }
                if (vVenant.ContainsKey(vCible))
                {
                    mrTable.TmrTable vTable = vCible;
                    while (vVenant[vTable] != null)
                    {
                        mrJointure.TmrJointure vJointure = vVenant[vTable];
                        if (aJointureList.IndexOf(vJointure) == -1)
                            aJointureList.Add(vJointure);
                        if (aTableUtiliseResult.IndexOf(vTable) == -1)
                            aTableUtiliseResult.Add(vTable);
                        mrTable.TmrTable vTable1 = TableDuChamp(vJointure.mrChamp1);
                        vTable = vTable1 == vTable ? TableDuChamp(vJointure.mrChamp2) : vTable1;
                    }
                }
                else
                {
                    aTableUtiliseResult.Add(vCible);
                }
            }
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class bus : mrPermission.TmrPermission.but
        {
            public static bus fwm;

            public bus()
            {
                FInstanceTypeHandle = typeof(TmrOwnerFiltre).TypeHandle;
                FClassParent = mrPermission.TmrPermission.but.fwn;
            }

            static bus()
            {
                fwm = new TmrOwnerFiltre.bus();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrOwnerFiltre).TypeHandle);
            }
        }
    }
}
