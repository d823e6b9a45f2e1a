using System;
using Borland.Delphi;

namespace mrAssistantTransfo
{
    /// <summary>
    /// The transformation assistant of a report field: a list of "if ... then ..." rules
    /// (mrSiAlorsList), tried in order, and the value taken when none applies (Sinon).
    /// </summary>
    [TUnitName("mrAssistantTransfo")]
    public partial class TmrAssistantTransfo
    {
        protected internal System.Collections.Generic.List<TmrSiAlors> FmrSiAlorsList;
        protected internal string FSinon;

        public TmrAssistantTransfo()
        {
            FmrSiAlorsList = new System.Collections.Generic.List<TmrSiAlors>();
            FSinon = mrConstante.Units.mrConstante.cInterrogation;
        }

        public System.Collections.Generic.List<TmrSiAlors> mrSiAlorsList { get { return FmrSiAlorsList; } }

        public string Sinon { get { return FSinon; } set { FSinon = value ?? ""; } }

        /// <summary>A copy of the rules and of the default value.</summary>
        public TmrAssistantTransfo Clone()
        {
            TmrAssistantTransfo Result = new TmrAssistantTransfo();
            Result.FSinon = FSinon;
            foreach (TmrSiAlors SiAlors in FmrSiAlorsList)
                Result.FmrSiAlorsList.Add(SiAlors.Clone());
            return Result;
        }

        public void Liberer()
        {
            foreach (TmrSiAlors SiAlors in FmrSiAlorsList)
                SiAlors.Liberer();
            FmrSiAlorsList.Clear();
        }
    }
}
