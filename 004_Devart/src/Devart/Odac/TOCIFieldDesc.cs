/*
 * Reports a field as national when SubDataType is 120–122 or 124–125; 123 and everything outside
 * those ranges report false.
 */
using System;
using Borland.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
using Borland.Delphi.Units;

namespace Devart.Odac 
{
[TUnitNameAttribute("Devart.Odac.OraClasses")]
public partial class TOCIFieldDesc : TCRFieldDesc
{
  #region Public methods
  public override Boolean IsNational()
  {
    Boolean res = ((SubDataType >= 120 && SubDataType < 123) || (SubDataType >= 124 && SubDataType < 126));
    return res;
  }
  #endregion
}
}
