/*
 * Typed list of TmrFusion items over TList, with bulk freeing and XML load and save. Sauver writes
 * a container node named after the list's runtime class and one TmrFusion child per item; Charger
 * must be given that container node and appends one new item per TmrFusion child, in document
 * order. The indexer casts each stored entry to TmrFusion.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using mrFusion;

namespace mrFusion
{
    [TUnitName("mrFusion")]
    public class TmrFusionList : TList
    {
        static TmrFusionList()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::mrFusion.Units.mrFusion).TypeHandle);
        }

        internal int GetCount()
        {
            int Result = Count;
            return Result;
        }

        protected internal TmrFusion GetItem(int Index)
        {
            // The cast throws if an entry added through the base TList is not a TmrFusion.
            TmrFusion Result = (TmrFusion)(base[Index]);
            return Result;
        }

        public void Liberer()
        {
            // Walks from the last index down to 0 calling Liberer on each item; the entries stay
            // in the list, whereas Vider also calls Clear.
            int J = Count - 1;

            if (J >= 0)
            {
                do
                {
                    this[J].Liberer();
                    J--;
                }
                while (J != -1);
            }
        }

        public void Vider()
        {
            int J = Count - 1;

            if (J >= 0)
            {
                do
                {
                    this[J].Liberer();
                    J--;
                }
                while (J != -1);
            }

            // Clear runs only after every item is freed, leaving Count at 0.
            Clear();
        }

        public void Charger(IXMLNode aXMLNode)
        {
            int I;

            for (I = 0; I <= aXMLNode.ChildNodes.Count - 1; I++)
            {
                // Children with any other name are skipped, and existing items are kept, so
                // loading twice without Vider doubles the list.
                if (aXMLNode.ChildNodes[I].NodeName == "TmrFusion")
                {
                    // The item is added before it is loaded through this[Count - 1], so a failing
                    // Charger leaves a partly loaded item at the end.
                    base.Add(new TmrFusion());
                    this[Count - 1].Charger(aXMLNode.ChildNodes[I]);
                }
            }
        }
        public void Sauver(IXMLNode aXMLNode)
        {
            int I;
            IXMLNode LXMLNode1;

            // The container name comes from the runtime class, so a subclass writes a node with a
            // different name.
            LXMLNode1 = aXMLNode.AddChild(TObjectHelper.ClassName(TObjectHelper.ClassType(this)), -1);
            for (I = 0; I <= Count - 1; I++)
                this[I].Sauver(LXMLNode1);
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public TmrFusion this[int Index]
        {
            get
            {
                TmrFusion Result = GetItem(Index);
                return Result;
            }
        }
    }
}
