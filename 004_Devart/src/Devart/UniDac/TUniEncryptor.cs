/*
 * Encryptor component registered under the Uni unit; its static constructor forces that unit's
 * class constructor to run first.
 */
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.UniDac
{
  [TUnitName("Devart.UniDac.Uni")]
  public class TUniEncryptor : TCREncryptor
  {
    static TUniEncryptor()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
    }

    #region Public methods

    public TUniEncryptor(Component AOwner) : base (AOwner)
    {
    }
    #endregion
  }

}
