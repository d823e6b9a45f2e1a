using System;

namespace MyTableur.FW.MyEnum
{
    /// <summary>
    /// Type des alignements horizontaux possibles
    /// </summary>
    public enum EnumAlignementHorizontal : int { Standard, Gauche, Centre, Droite }
}
