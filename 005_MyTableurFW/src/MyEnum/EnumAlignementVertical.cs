using System;

namespace MyTableur.FW.MyEnum
{
    /// <summary>
    /// Type des alignements verticaux possibles
    /// </summary>
    public enum EnumAlignementVertical : int { Haut, Centre, Bas}
}
