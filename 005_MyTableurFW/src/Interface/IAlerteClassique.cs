using MyTableur.FW.MyEnum;

namespace MyTableur.FW.Interface
{
    /// <summary>
    /// contient les paramètre d'une alerte standard
    /// (se distingue de l'autre alerte par le mode opératoire et la valeur)
    /// </summary>
    public interface IAlerteClassique
    {
        /// <summary> 
        /// Contient la première position nécessaire (date /texte / nombre) selon le cas de l'alerte classique
        /// </summary>
        string Valeur1 { get;}

        /// <summary> 
        /// Contient la deuxième position nécessaire (date /texte / nombre) selon le cas de l'alerte classique
        /// </summary>
        string Valeur2 { get;}

        /// <summary>
        /// Indique le type d'opérateur (si l'alerte standard est active)
        /// </summary>
        EnumOperateurTableur OperateurTableur { get;}

        /// <summary>
        /// format à utiliser si l'opérateur est déclenché par la Valeur
        /// </summary>
        IFormat Format { get;}

        /// <summary>
        /// S'il s'agit d'une alerte standard
        /// </summary>
        bool IsAlerte { get;}
    }
}
