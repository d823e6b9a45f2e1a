using System;

namespace Start
{
    /// <summary>
    /// Le démarrage du programme : fait la part de l'hôte (crée les vraies classes et les met en route).
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Console.WriteLine("Démarrage");
            return 0;
        }
    }
}
