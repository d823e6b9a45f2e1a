using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.UniDac
{
  /// <summary>
  /// Contains the settings for encrypting and decrypting data when rendering with a component.
  /// </summary>
  [TUnitName("Devart.UniDac.Uni")]
  public class TUniEncryptionOptions : TDAEncryptionOptions
  {

    #region Protected methods

    #region Accessors

    #region Encryptor

    /// <summary>
    /// Null when the base encryptor is not a TUniEncryptor.
    /// </summary>
    internal TUniEncryptor GetEncryptor()
    {
      return base.Encryptor as TUniEncryptor;
    }

    internal void SetEncryptor(TUniEncryptor Value)
    {
      base.Encryptor = Value;
    }

    #endregion

    #endregion

    #endregion

    #region Public methods

    /// <summary>
    /// The owner dataset is passed to the base options.
    /// </summary>
    public TUniEncryptionOptions(TCustomDADataSet Owner) : base (Owner)
    {
    }

    #endregion

    #region Properties

    #region Encryptor

    /// <summary>
    /// Allows to substitute the encryption routine extending TCREncryptor
    /// </summary>
    [Browsable(true)]
    public TUniEncryptor Encryptor
    {
      // Setting this stores the encryptor in the base options, which cast it back on read.
      get
      {
        return GetEncryptor();
      }
      set
      {
        SetEncryptor(value);
      }
    }

    #endregion

    #endregion
  }

}
