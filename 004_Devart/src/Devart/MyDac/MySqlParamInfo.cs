namespace Devart.MyDac {
    using Borland.Vcl;
    using Devart.MyDac.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    using Borland.Vcl.Units;

    /// <summary>
    /// Parameter info that also remembers which SQL buffer holds the parameter and where, for
    /// absolute offset calculation.
    /// </summary>
    internal class MySqlParamInfo : Devart.Dac.TDAParamInfo {
        public System.Text.StringBuilder SB;
        public int Offset;
        public MySqlParamInfo(TCollection Collection) : 
                base(Collection) {
        }
    }
}
