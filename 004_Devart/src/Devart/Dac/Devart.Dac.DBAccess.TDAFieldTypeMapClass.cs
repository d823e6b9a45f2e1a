/*
 * Class-reference alias for TDAFieldTypeMap; GetOriginalType resolves to its nested
 * FieldTypeMapFactory type.
 */
namespace Devart.Dac
{
  using System;
  using Borland.Delphi;

  [TClassRef(typeof(TDAFieldTypeMap))]
  public class TDAFieldTypeMapClass : TAliasTypeBase
  {
    public Type GetOriginalType()
    {
      Type result = typeof(TDAFieldTypeMap.FieldTypeMapFactory);
      return result;
    }
  }
}
