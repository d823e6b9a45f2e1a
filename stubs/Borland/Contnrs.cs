// Stand-in for the Delphi for .NET unit Borland.Vcl.Contnrs: TObjectList.
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>Delphi TObjectList: a TList that, when it owns its objects, frees those it drops.</summary>
    public class TObjectList : TList
    {
        private bool FOwnsObjects;

        public TObjectList() : this(true) { }
        public TObjectList(bool AOwnsObjects) { FOwnsObjects = AOwnsObjects; }

        public bool OwnsObjects { get { return FOwnsObjects; } set { FOwnsObjects = value; } }

        protected internal override void Notify(object Ptr, TListNotification Action)
        {
            if (FOwnsObjects && Action == TListNotification.lnDeleted) TObjectHelper.Free(Ptr);
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of Contnrs (named as a resource owner only).</summary>
    public static class Contnrs
    {
    }
}
