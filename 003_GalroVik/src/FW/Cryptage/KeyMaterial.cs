using System;
using System.Linq;
using System.Text;

namespace GalroVik.FW.Cryptage
{
    /// <summary>
    /// Matière d'une clé de cryptage, donnée sous forme de texte
    /// </summary>
    public sealed class KeyMaterial<T>
    {
        private const int TailleEffective = 8;

        private readonly string _Materiel;

        public KeyMaterial(string materiel)
        {
            _Materiel = materiel;
        }

        /// <summary>
        /// Clé effective : les 8 premiers octets du texte
        /// </summary>
        public T[] ToEffectif()
        {
            return Encoding.ASCII.GetBytes(_Materiel).Take(TailleEffective).Select(b => (T)Convert.ChangeType(b, typeof(T))).ToArray();
        }
    }
}
