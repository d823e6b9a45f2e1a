using System;
using Borland.Delphi;

namespace mrLogin.Units
{
    /// <summary>Unit mrLogin: what loading asks the login for.</summary>
    public sealed class mrLogin
    {
        /// <summary>The loading information of an object read from the file aFichier.</summary>
        public static mrConstante.TChargementInfo CreerChargementInfoFichier(string aFichier)
        {
            mrConstante.TChargementInfo Result = default(mrConstante.TChargementInfo);
            Result.IsStream = false;
            Result.IsStreamVide = false;
            Result.Fichier = aFichier ?? "";
            Result.Nom = mrCommun.Units.mrCommun.DonnerFichierSansExtension(Result.Fichier);
            return Result;
        }

        static mrLogin()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        }
    }
}
