/*
 * Holds TmrPage items, with XML load and save and lookup by name. Charger scans the given node's
 * children and appends one page per child named TmrPage, then lets that page read its node. Sauver
 * adds one container node named after the list's runtime type and has each page write itself under
 * it. Charger therefore expects that container node, not the parent node passed to Sauver.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using mrComponent;
using Borland.Vcl;

namespace mrPage
{
    /// <summary>
    /// UNIT : mrPage
    /// Unité indépendante non liée à Internet Express
    /// Unité liée au Delphi :[$0D871944] mrPage.pas
    /// </summary>
    [TUnitName("mrPage")]
    public class TmrPageList : mrComponent.TmrList
    {
        /// <summary>
        /// Hard cast of the base list entry; it throws if an entry is not a TmrPage.
        /// </summary>
        internal TmrPage GetItem(int Index)
        {
            TmrPage aItem;
            aItem = (TmrPage)(base[Index]);
            return aItem;
        }

        public void Charger(Component aOwner, Borland.Vcl.IXMLNode aXMLNode, TGererErreurChargement aGererErreurChargement)
        {
            int i;
            for (i = 0 ; i <= aXMLNode.ChildNodes.Count - 1 ; i++)
            {
                // Child nodes with any other name are skipped. The index passed to the page as
                // text is the child's node position, not its page position: with children [X,
                // TmrPage], the page receives "1".
                if (aXMLNode.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(i)].NodeName == "TmrPage")
                {
                    Add(new TmrPage(aOwner, this));
                    // The page added just before is the last item, so Count-1 reaches it.
                    this[Count-1].Charger(aXMLNode.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(i)], aGererErreurChargement, Borland.Vcl.Units.SysUtils.IntToStr(i));
                }
            }
        }
        public void Sauver(Borland.Vcl.IXMLNode aXMLNode)
        {
            int i;
            Borland.Vcl.IXMLNode aParentNode;
            // The node name comes from GetType().Name, so a subclass of this list writes its own
            // class name.
            aParentNode = aXMLNode.AddChild(this.GetType().Name, -1);
            for (i = 0 ; i <= Count-1 ; i++)
            {
                this[i].Sauver(aParentNode);
            }
        }
        public TmrPage GetByNom(string aNom, TmrPage aObjetExclu)
        {
            TmrPage aTmrPage;
            // The base lookup receives true as its third argument, where the reporting list passes
            // false.
            aTmrPage = (TmrPage)(GetByNom(aNom, aObjetExclu, true));
            return aTmrPage;
        }

        #region Gestion des propriétés
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [BrowsableAttribute(false)]
        public TmrPage this[int Index]
        {
            get
            {
                TmrPage aItems;
                aItems = GetItem(Index);
                return aItems;
            }
        }
        #endregion
    }
}
