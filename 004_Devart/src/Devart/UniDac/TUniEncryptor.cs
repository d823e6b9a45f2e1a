using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.UniDac
{
  [TUnitName("Devart.UniDac.Uni")]
  public class TUniEncryptor : TCREncryptor
  {

    #region Public methods

    /// <summary>
    /// Adds nothing to TCREncryptor.
    /// </summary>
    public TUniEncryptor(Component AOwner) : base (AOwner)
    {
    }
    #endregion
  }

}
