namespace GalroVik.FW.Interface
{
    /// <summary>
    /// Interface que l'on souhaite impléménter dès lors que l'on veut une copie étendu cad avec les éléments fils
    /// </summary>
    public interface ICopyable
    {
        /// <summary>
        /// Copie sois meme en copiant aussi les elements fils dans la destination indiquée
        /// </summary>
        /// <param name="elementACopier"></param>
        void Copy(ICopyable elementACopier);
    }
}
