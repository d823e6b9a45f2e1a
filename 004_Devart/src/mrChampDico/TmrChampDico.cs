/*
 * Describes a field that carries a table name and a source name on top of TmrChampBI, exposes both
 * as browsable properties, and persists them as XML child nodes. Charger and Sauver each let the
 * base class handle its own data first and then read or append the two extra nodes, so the two
 * methods stay symmetric. Most constructors just forward to the base class; the owner-only one
 * also sets a size and a cloned mask. The nested ChampDicoFactory builds instances through
 * CreateInstance overloads that match the constructors one for one. Its static constructor
 * publishes a single factory in fyp and forces the class constructors of TmrChampDico and
 * mrChampDico.Units.mrChampDico to run.
 */
using System;

namespace mrChampDico
{
    [Borland.Delphi.TUnitNameAttribute("mrChampDico")]
    public partial class TmrChampDico : mrChampBI.TmrChampBI
    {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal string FNomSource;
        /// <summary>
        /// Both name fields are null until set through the properties or loaded by Charger, and
        /// Sauver writes whatever they hold at that moment.
        /// </summary>
        protected internal string FNomTable;

        /// <summary>
        /// The getter and setter pass the field through with no validation, so an empty or null
        /// table name is accepted and later saved as is.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public string NomTable
        {
            get
            {
                string _instance = this.FNomTable;
                return _instance;
            }
            set
            {
                this.FNomTable = value;
            }
        }
        /// <summary>
        /// Same pass-through pattern as NomTable, backed by FNomSource and saved under the
        /// cCleNomSource key.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public string NomSource
        {
            get
            {
                string _instance = this.FNomSource;
                return _instance;
            }
            set
            {
                this.FNomSource = value;
            }
        }
        /// <summary>
        /// Only this owner-only constructor sets Taille to 50 and assigns a mask. The mask is the
        /// result of Clone() on MasqueNatifParDefaut(), not the returned mask object itself. The
        /// other constructors leave these values to the base class.
        /// </summary>
        public TmrChampDico(System.ComponentModel.Component aOwner) : 
                base(aOwner)
        {
            this.Taille = 50;
            this.mrMasque = this.MasqueNatifParDefaut().Clone();
        }
        /// <summary>
        /// Adds nothing to the base parameterless construction; ChampDicoFactory.CreateInstance()
        /// relies on it.
        /// </summary>
        public TmrChampDico()
        {
        }
        /// <summary>
        /// This and the following constructors only forward their arguments to the base constructor
        /// with the same signature.
        /// </summary>
        public TmrChampDico(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList) : 
                base(aOwner, aList)
        {
        }
        public TmrChampDico(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, mrChamp.TmrChamp aChampSource, [System.Runtime.InteropServices.DefaultParameterValue(null)] mrChampBI.TmrChampBI aGroupeParent) : 
                base(aOwner, aList, aChampSource, aGroupeParent)
        {
        }
        public TmrChampDico(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, [System.Runtime.InteropServices.In] mrChampBI.TmrChampBI aChampBI) : 
                base(aOwner, aList, aChampBI)
        {
        }
        public TmrChampDico(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, string aNom, mrConstante.TChampType aTypeChamp, string aTexteFormule, byte aTaille, mrConstante.TCalculType aCalculType) : 
                base(aOwner, aList, aNom, aTypeChamp, aTexteFormule, aTaille, aCalculType)
        {
        }
        public TmrChampDico(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, string aNom, [System.Runtime.InteropServices.DefaultParameterValue(null)] mrChampBI.TmrChampBI aGroupeParent) : 
                base(aOwner, aList, aNom, aGroupeParent)
        {
        }
        public TmrChampDico(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, string aNom, mrConstante.TChampType aTypeChamp, int aTaille) : 
                base(aOwner, aList, aNom, aTypeChamp, aTaille)
        {
        }
        public TmrChampDico(System.ComponentModel.Component aOwner, mrComponent.TmrList aList) : 
                base(aOwner, aList)
        {
        }
        public TmrChampDico(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom) : 
                base(aOwner, aList, aNom)
        {
        }
        public TmrChampDico(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) : 
                base(aOwner, aList, aNom, aTraductionListCommaText)
        {
        }
        /// <summary>
        /// The base class is loaded first, and then the two names are read from child nodes of the
        /// same XML node. This mirrors Sauver, which appends them after the base data.
        /// </summary>
        public override void Charger([System.Runtime.InteropServices.In] Borland.Vcl.IXMLNode aXMLNode)
        {
            base.Charger(aXMLNode);
            // The key constant is converted through OleVariantHelper.op_Implicit so that
            // ChildNodes can be indexed by node name rather than by position.
            this.FNomTable = aXMLNode.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleNomTable)].Text;
            this.FNomSource = aXMLNode.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleNomSource)].Text;
        }
        /// <summary>
        /// The two names are appended to the node returned by base.Sauver, which is also what this
        /// method returns, rather than directly to aXMLNode.
        /// </summary>
        public override Borland.Vcl.IXMLNode Sauver(Borland.Vcl.IXMLNode aXMLNode)
        {
            Borland.Vcl.IXMLNode _instance;
            Borland.Vcl.IXMLNode lNoeud;
            _instance = base.Sauver(aXMLNode);
            // An index of -1 appends at the end, so the order is the base content, then the table
            // name, then the source name.
            lNoeud = _instance.AddChild(mrConstante.Units.mrConstante.cCleNomTable, -1);
            lNoeud.Text = this.FNomTable;
            lNoeud = _instance.AddChild(mrConstante.Units.mrConstante.cCleNomSource, -1);
            lNoeud.Text = this.FNomSource;
            return _instance;
        }
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ChampDicoFactory : mrChampBI.TmrChampBI.ClassFactory
        {
            /// <summary>
            /// Assigned once by the static constructor below.
            /// </summary>
            public static ChampDicoFactory fyp;
            
            public override object CreateInstance()
            {
                object _instance;
                _instance = new TmrChampDico();
                return _instance;
            }
            public override object CreateInstance(System.ComponentModel.Component aOwner)
            {
                object _instance;
                _instance = new TmrChampDico(aOwner);
                return _instance;
            }
            public override object CreateInstance(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList)
            {
                object _instance;
                _instance = new TmrChampDico(aOwner, aList);
                return _instance;
            }
            public override object CreateInstance(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, mrChamp.TmrChamp aChampSource, [System.Runtime.InteropServices.DefaultParameterValue(null)] mrChampBI.TmrChampBI aGroupeParent)
            {
                object _instance;
                _instance = new TmrChampDico(aOwner, aList, aChampSource, aGroupeParent);
                return _instance;
            }
            public override object CreateInstance(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, [System.Runtime.InteropServices.In] mrChampBI.TmrChampBI aChampBI)
            {
                object _instance;
                _instance = new TmrChampDico(aOwner, aList, aChampBI);
                return _instance;
            }
            public override object CreateInstance(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, string aNom, mrConstante.TChampType aTypeChamp, string aTexteFormule, byte aTaille, mrConstante.TCalculType aCalculType)
            {
                object _instance;
                _instance = new TmrChampDico(aOwner, aList, aNom, aTypeChamp, aTexteFormule, aTaille, aCalculType);
                return _instance;
            }
            public override object CreateInstance(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, string aNom, [System.Runtime.InteropServices.DefaultParameterValue(null)] mrChampBI.TmrChampBI aGroupeParent)
            {
                object _instance;
                _instance = new TmrChampDico(aOwner, aList, aNom, aGroupeParent);
                return _instance;
            }
            public override object CreateInstance(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, string aNom, mrConstante.TChampType aTypeChamp, int aTaille)
            {
                object _instance;
                _instance = new TmrChampDico(aOwner, aList, aNom, aTypeChamp, aTaille);
                return _instance;
            }
            public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList)
            {
                object _instance;
                _instance = new TmrChampDico(aOwner, aList);
                return _instance;
            }
            public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom)
            {
                object _instance;
                _instance = new TmrChampDico(aOwner, aList, aNom);
                return _instance;
            }
            public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
            {
                object _instance;
                _instance = new TmrChampDico(aOwner, aList, aNom, aTraductionListCommaText);
                return _instance;
            }
            /// <summary>
            /// Ties this factory to the TmrChampDico type and records the base class's factory,
            /// fwu, as its parent.
            /// </summary>
            public ChampDicoFactory()
            {
                this.FInstanceTypeHandle = typeof(TmrChampDico).TypeHandle;
                this.FClassParent = mrChampBI.TmrChampBI.ClassFactory.fwu;
                return;
            }
            /// <summary>
            /// The factory instance is created first, and then TmrChampDico's static constructor is
            /// forced to run, so the class's own static setup has completed when fyp is first used.
            /// </summary>
            static ChampDicoFactory()
            {
                TmrChampDico.ChampDicoFactory.fyp = new TmrChampDico.ChampDicoFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrChampDico).TypeHandle);
                return;
            }
        }
        /// <summary>
        /// Runs the class constructor of mrChampDico.Units.mrChampDico before TmrChampDico is used.
        /// </summary>
        static TmrChampDico()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampDico.Units.mrChampDico).TypeHandle);
            return;
        }
    }
}
