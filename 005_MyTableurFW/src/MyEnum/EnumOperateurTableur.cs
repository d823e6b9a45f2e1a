namespace MyTableur.FW.MyEnum
{
    /// <summary>
    /// Les différents opérateurs possibles pour les alertes
    /// </summary>
    public enum EnumOperateurTableur : int 
    {
        /// <summary>
        /// Defini si la valeur de la cellule est égale
        /// </summary>
        EgalA,

        /// <summary>
        /// Defini si la valeur de la cellule est différente
        /// </summary>
        DifferentDe,

        /// <summary>
        /// Defini si la valeur de la cellule est supérieur
        /// </summary>
        SuperieurA,

        /// <summary>
        /// Defini si la valeur de la cellule est supérieur ou égal
        /// </summary>
        SuperieurOuEgalA,

        /// <summary>
        /// Defini si la valeur de la cellule est inférieur
        /// </summary>
        InferieurA,

        /// <summary>
        /// Defini si la valeur de la cellule est inférieur ou égal
        /// </summary>
        InferieurOuEgalA,

        /// <summary>
        /// Defini si la valeur de la cellule est comprise entre
        /// </summary>
        ComprisEntre,

        /// <summary>
        /// Defini si la valeur de la cellule n'est pas comprise entre
        /// </summary>
        NonComprisEntre
    }
}
