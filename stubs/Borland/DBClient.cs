// Stand-in for the Delphi for .NET unit Borland.Vcl.DBClient: TClientDataSet, as far as the code uses
// it (a data set whose fields and field definitions are set up by code).
using System;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
    public class TClientDataSet : TDataSet
    {
        public TClientDataSet(Component AOwner) : base(AOwner) { }
    }
}
