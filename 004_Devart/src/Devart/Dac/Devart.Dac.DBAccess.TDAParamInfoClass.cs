namespace Devart.Dac
{
  using System;
  using Borland.Delphi;

  /// <summary>
  /// Class reference for TDAParamInfo, linked to that type through the TClassRef attribute.
  /// </summary>
  [TClassRef(typeof(TDAParamInfo))]
  public class TDAParamInfoClass : TAliasTypeBase
  {
    /// <summary>
    /// Returns the factory type that stands for the class reference.
    /// </summary>
    public Type GetOriginalType()
    {
      Type result = typeof(TDAParamInfo.ParamInfoFactory);
      return result;
    }
  }
}
