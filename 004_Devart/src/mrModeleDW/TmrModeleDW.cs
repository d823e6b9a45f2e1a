using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrModeleDW
{
    /// <summary>A model of the warehouse, whose tables (TmrTableDW) the ETL fills from source models.</summary>
    [TUnitName("mrModeleDW")]
    public partial class TmrModeleDW : mrModele.TmrModele
    {
        protected internal string FNomDossierDW;

        public TmrModeleDW(Component aOwner, mrModele.TmrModeleList aList, string aNom, bool aIsLight)
            : base(aOwner, aList, aNom, aIsLight)
        {
            FNomDossierDW = "";
        }

        /// <summary>The folder of the warehouse the model is filed in.</summary>
        public string NomDossierDW { get { return FNomDossierDW; } set { FNomDossierDW = value ?? ""; } }

        /// <summary>
        /// Links each BI field of the model to the field of the same name of the source model of
        /// its warehouse tables (mrChampBIPere), for the source aModeleSource only when it is given.
        /// With aIsForcer a link already set is replaced.
        /// </summary>
        public void LinkerChampBIPere(bool aIsForcer, mrModele.TmrModele aModeleSource)
        {
            for (int T = 0; T < mrTableList.Count; T++)
            {
                mrTableDW.TmrTableDW Table = mrTableList[T] as mrTableDW.TmrTableDW;
                if (Table == null || Table.mrModeleSource == null) continue;
                if (aModeleSource != null && !object.Equals(Table.mrModeleSource, aModeleSource)) continue;
                for (int I = 0; I < mrChampBIList.Count; I++)
                {
                    mrChampBI.TmrChampBI Champ = mrChampBIList[I];
                    if (Champ.mrChampBIPere != null && !aIsForcer) continue;
                    mrChampBI.TmrChampBI Pere = Table.mrModeleSource.mrChampBIList.GetByNom(Champ.Nom, null, true) as mrChampBI.TmrChampBI;
                    if (Pere != null) Champ.mrChampBIPere = Pere;
                }
            }
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ModeleDWFactory : mrModele.TmrModele.ModeleCreator
        {
            public static ModeleDWFactory Instance;

            public ModeleDWFactory()
            {
                FInstanceTypeHandle = typeof(TmrModeleDW).TypeHandle;
                FClassParent = mrModele.TmrModele.ModeleCreator.Instance;
            }

            static ModeleDWFactory()
            {
                Instance = new TmrModeleDW.ModeleDWFactory();
            }
        }
    }
}
