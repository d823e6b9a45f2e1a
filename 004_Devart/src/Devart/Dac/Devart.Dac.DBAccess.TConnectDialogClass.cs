/*
 * Alias type whose GetOriginalType resolves to TCustomConnectDialog's nested MetaClass type.
 */
namespace Devart.Dac
{
  using System;
  using Borland.Delphi;

  public class TConnectDialogClass : TAliasTypeBase
  {
    public Type GetOriginalType()
    {
      Type result = typeof(TCustomConnectDialog.MetaClass);
      return result;
    }
  }
}
