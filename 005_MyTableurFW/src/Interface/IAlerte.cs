using MyTableur.FW.MyEnum;

namespace MyTableur.FW.Interface
{
    /// <summary>
    /// contient les paramètre d'une alerte
    /// (se distingue de IAlerteClassique par les alertes Avancées : dérivés de nuances / barres / icones)
    /// </summary>
    public interface IAlerte
    {
        /// <summary>
        /// S'il s'agit d'une alerte spécial 
        ///  (dérivé des alertes existantes: surbrillance, nuance, barre ou icone)
        /// </summary>
        bool IsAlerteAvanced { get; }

        /// <summary>
        /// S'il s'agit d'une alerte classique
        /// </summary>
        bool IsAlerte { get; }

        /// <summary>
        /// Indique le type d'alerte avancée.
        /// </summary>
        EnumAlerteAvanced TypeAlerteAvancee { get; }

        /// <summary>
        /// Format à utiliser si l'alerte avancée ne représente pas une barre
        /// </summary>
        int FormatAvanced { get; }

        /// <summary>
        /// Contient la première position nécessaire (date /texte / nombre) selon le cas de l'alerte avancée
        /// </summary>
        string Detail1 { get; }

        /// <summary>
        /// Contient la deuxième position nécessaire (date /texte / nombre) selon le cas de l'alerte avancée
        /// </summary>
        string Detail2 { get; }

        /// <summary>
        /// Correspond à la première alerte standard
        /// </summary>
        IAlerteClassique Alerte1 { get;}

        /// <summary>
        /// Correspond à la deuxième alerte standard
        /// </summary>
        IAlerteClassique Alerte2 { get;}

        /// <summary>
        /// Correspond à la troisième alerte standard (s'il n'y a pas assez d'alerte standard, alors "null")
        /// </summary>
        IAlerteClassique Alerte3 { get;}
    }
}
