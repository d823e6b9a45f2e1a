// Stand-in for the Delphi for .NET VCL unit CheckLst (Borland.Vcl.CheckLst): TCheckListBox, a
// list box whose items each carry a check mark. Only the members that 004 calls.
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TCheckListBox : TCustomListBox
    {
        private readonly List<bool> FChecked = new List<bool>();

        public TCheckListBox(Component AOwner) : base(AOwner) { }

        public int Count { get { return Items.Count; } }

        /// <summary>Whether item Index is checked.</summary>
        public bool this[int Index]
        {
            get { return Index < FChecked.Count && FChecked[Index]; }
            set
            {
                while (FChecked.Count <= Index) FChecked.Add(false);
                FChecked[Index] = value;
            }
        }
    }
}
