namespace GalroVik.FW.Model
{
    /// <summary>
    /// Couple (valeur, indice) rendu par l'énumération indexée
    /// </summary>
    public sealed class MyIndex<T>
    {
        public MyIndex(T valeur, int index)
        {
            Valeur = valeur;
            Index = index;
        }

        public T Valeur { get; private set; }

        public int Index { get; private set; }
    }
}
