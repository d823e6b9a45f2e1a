using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace mrRequete
{
    /// <summary>
    /// A query of a model (a model may read its tables through several queries): the tables it
    /// reads, and whether the fields of the report being run need it (IsUtile).
    /// </summary>
    [TUnitName("mrRequete")]
    public partial class TmrRequete : mrComponent.TmrComponent
    {
        protected internal mrTable.TmrTableList FmrTableList;
        protected internal bool FIsUtile;

        public TmrRequete(Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom)
        {
            FmrTableList = new mrTable.TmrTableList();
            FIsUtile = true;
        }

        [Browsable(false)] public mrTable.TmrTableList mrTableList { get { return FmrTableList; } }
        [Browsable(false)] public bool IsUtile { get { return FIsUtile; } set { FIsUtile = value; } }

        public override void Liberer()
        {
            FmrTableList.Clear();
            base.Liberer();
        }
    }

    /// <summary>The queries of a model.</summary>
    [TUnitName("mrRequete")]
    public partial class TmrRequeteList : mrComponent.TmrList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrRequete this[int Index] { get { return (TmrRequete)base[Index]; } }

        /// <summary>
        /// The queries of aModele saved under aXMLNode: one child each, with its name and the
        /// aliases of its tables (cCleTableList, a comma list).
        /// </summary>
        public void Charger(mrModele.TmrModele aModele, IXMLNode aXMLNode)
        {
            Vider(false);
            for (int I = 0; I < aXMLNode.ChildNodes.Count; I++)
            {
                IXMLNode Noeud = aXMLNode.ChildNodes[I];
                TmrRequete Requete = new TmrRequete(aModele, this, Noeud.ChildNodes[mrConstante.Units.mrConstante.cCleNom].Text);
                TStringList Alias = new TStringList();
                Alias.CommaText = Noeud.ChildNodes[mrConstante.Units.mrConstante.cCleTableList].Text;
                for (int J = 0; J < Alias.Count; J++)
                {
                    mrTable.TmrTable Table = aModele.mrTableList.GetByAlias(Alias.get_Strings(J));
                    if (Table != null)
                        Requete.mrTableList.Add(Table);
                }
                Alias.Free();
                Add(Requete);
            }
        }

        /// <summary>
        /// Marks useful the queries that read a table of a source field used by the selected
        /// fields aChpSelectList, by the filters aFiltreWhere and aFiltreHaving or by the virtual
        /// links; the other queries are marked not useful. With one query, it is always useful.
        /// </summary>
        public void MarquerRequeteUtile(mrChampBI.TmrChampBIList aChpSelectList, mrFiltre.TmrFiltreGroupe aFiltreWhere,
            mrFiltre.TmrFiltreGroupe aFiltreHaving, mrJointure.TmrLienVirtuelList aLienVirtuelList)
        {
            mrChamp.TmrChampList Sources = new mrChamp.TmrChampList();
            for (int I = 0; I < aChpSelectList.Count; I++)
                aChpSelectList[I].RemplirChampSourceUtilise(Sources, false, true);
            if (aFiltreWhere != null) aFiltreWhere.GetChampSourceUtiliseList(null, Sources);
            if (aFiltreHaving != null) aFiltreHaving.GetChampSourceUtiliseList(null, Sources);
            for (int R = 0; R < Count; R++)
            {
                bool IsUtile = Count == 1;
                for (int I = 0; I < Sources.Count && !IsUtile; I++)
                {
                    mrTable.TmrTable Table = TComponentHelper.get_Owner(Sources[I]) as mrTable.TmrTable;
                    IsUtile = Table != null && this[R].mrTableList.IndexOf(Table) != -1;
                }
                this[R].IsUtile = IsUtile;
            }
            Sources.Free();
        }
    }
}
