using System;

namespace MyTableur.FW.MyEnum
{
    /// <summary>
    /// Type d'orientation utilisé dans les cellules Excel
    /// </summary>
    public enum EnumOrientation : int
    {
        /// <summary>
        /// Implicit values; Horizontale is 0 and Verticale is 1.
        /// </summary>
        Horizontale,
        Verticale
    }
}
