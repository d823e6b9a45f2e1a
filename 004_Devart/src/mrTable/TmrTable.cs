using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace mrTable
{
    /// <summary>
    /// A table of a model's source (a database table, a file, a sheet): its fields (mrChampList),
    /// the alias the generated SQL gives it, and its place in the model's diagram.
    /// </summary>
    [TUnitName("mrTable")]
    public partial class TmrTable : mrComponent.TmrComponent
    {
        protected internal mrChamp.TmrChampList FmrChampList;
        protected internal string FAlias;
        protected internal string FNomTable;
        protected internal mrVisuelTable.TmrVisuelTable FmrVisuelTable;

        public TmrTable(Component aOwner) : this(aOwner, null, "", "") { }
        public TmrTable(Component aOwner, mrComponent.TmrList aList) : this(aOwner, aList, "", "") { }
        public TmrTable(Component aOwner, mrComponent.TmrList aList, string aNom) : this(aOwner, aList, aNom, "") { }

        public TmrTable(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
            : base(aOwner, aList, aNom, aTraductionListCommaText)
        {
            FmrChampList = new mrChamp.TmrChampList();
            FAlias = "";
        }

        static TmrTable()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
        }

        [Browsable(false)]
        public mrChamp.TmrChampList mrChampList
        {
            get { return FmrChampList; }
        }

        /// <summary>The alias of the table in the generated SQL; the name when none is set.</summary>
        [Browsable(true)]
        public string Alias
        {
            get { return string.IsNullOrEmpty(FAlias) ? Nom : FAlias; }
            set { FAlias = value ?? ""; }
        }

        /// <summary>The table's name in the database; the name when none is set.</summary>
        [Browsable(true)]
        public string NomTable
        {
            get { return string.IsNullOrEmpty(FNomTable) ? Nom : FNomTable; }
            set { FNomTable = value ?? ""; }
        }

        /// <summary>The name the SQL gives the table: its name in the database.</summary>
        [Browsable(false)] public string NomSQL { get { return NomTable; } }

        /// <summary>The alias the SQL gives the table.</summary>
        [Browsable(false)] public string AliasSQL { get { return Alias; } }

        /// <summary>The table's box in the model's diagram; null until the diagram is shown.</summary>
        [Browsable(false)]
        public mrVisuelTable.TmrVisuelTable mrVisuelTable
        {
            get { return FmrVisuelTable; }
            set { FmrVisuelTable = value; }
        }

        /// <summary>The image of the table in the tree of the model.</summary>
        public virtual int ImageIndex()
        {
            return 0;
        }

        /// <summary>Forgets the table's box, which the diagram builds again when shown.</summary>
        public void InitialiserVisuel()
        {
            FmrVisuelTable = null;
        }

        /// <summary>
        /// Reads the table's name, database name and alias under aXMLNode, and its fields: each
        /// cCleChamp child, read by the field.
        /// </summary>
        public virtual void Charger(Borland.Vcl.IXMLNode aXMLNode)
        {
            FNom = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleNom].Text;
            FNomTable = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleNomTable].Text;
            FAlias = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTable].Text;
            for (int I = 0; I < aXMLNode.ChildNodes.Count; I++)
                if (aXMLNode.ChildNodes[I].NodeName == mrConstante.Units.mrConstante.cCleChamp)
                {
                    mrChamp.TmrChamp Champ = new mrChamp.TmrChamp(this, FmrChampList);
                    FmrChampList.Add(Champ);
                    Champ.Charger(aXMLNode.ChildNodes[I]);
                }
        }

        /// <summary>Writes the table under aXMLNode as Charger reads it: a child with its names, alias and fields.</summary>
        public virtual void Sauver(Borland.Vcl.IXMLNode aXMLNode)
        {
            Borland.Vcl.IXMLNode Noeud = aXMLNode.AddChild(mrConstante.Units.mrConstante.cCleTable);
            Noeud.ChildNodes[mrConstante.Units.mrConstante.cCleNom].Text = FNom;
            Noeud.ChildNodes[mrConstante.Units.mrConstante.cCleNomTable].Text = FNomTable;
            Noeud.ChildNodes[mrConstante.Units.mrConstante.cCleTable].Text = FAlias;
            for (int I = 0; I < FmrChampList.Count; I++)
                FmrChampList[I].Sauver(Noeud);
        }

        public override void Liberer()
        {
            if (FmrChampList != null)
            {
                FmrChampList.Liberer();
                FmrChampList = null;
            }
            base.Liberer();
        }
    }

    /// <summary>A list of tables (those of a model, or those a query uses).</summary>
    [TUnitName("mrTable")]
    public partial class TmrTableList : mrComponent.TmrList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrTable this[int Index] { get { return (TmrTable)base[Index]; } }

        /// <summary>The table whose alias is aAlias (without case); null when none.</summary>
        public TmrTable GetByAlias(string aAlias)
        {
            for (int I = 0; I < Count; I++)
                if (Borland.Vcl.Units.SysUtils.SameText(this[I].Alias, aAlias)) return this[I];
            return null;
        }

        /// <summary>The tables of aOwner saved under aXMLNode, one child each (a table already there by alias is kept).</summary>
        public void Charger(Component aOwner, Borland.Vcl.IXMLNode aXMLNode)
        {
            for (int I = 0; I < aXMLNode.ChildNodes.Count; I++)
            {
                TmrTable Table = new TmrTable(aOwner, this);
                Table.Charger(aXMLNode.ChildNodes[I]);
                if (GetByAlias(Table.Alias) == null)
                    Add(Table);
                else
                    Table.Free();
            }
        }

        /// <summary>Writes the tables under aXMLNode, one child each.</summary>
        public void Sauver(Borland.Vcl.IXMLNode aXMLNode)
        {
            for (int I = 0; I < Count; I++)
                this[I].Sauver(aXMLNode);
        }
    }
}
