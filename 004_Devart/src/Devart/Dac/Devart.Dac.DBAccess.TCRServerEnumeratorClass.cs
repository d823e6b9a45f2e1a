/*
 * Class-reference alias for TCRServerEnumerator; GetOriginalType resolves to its nested
 * ServerEnumeratorFactory type.
 */
namespace Devart.Dac
{
  using System;
  using Borland.Delphi;

  [TClassRef(typeof(TCRServerEnumerator))]
  public class TCRServerEnumeratorClass : TAliasTypeBase
  {
    public Type GetOriginalType()
    {
      Type result = typeof(TCRServerEnumerator.ServerEnumeratorFactory);
      return result;
    }
  }
}
