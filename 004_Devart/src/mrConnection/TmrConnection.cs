using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace mrConnection
{
    /// <summary>
    /// The driver of a connexion: one subclass a data-access layer (UniDAC, ODAC, IBX, dbExpress,
    /// ADO). TmrConnexion creates it from the connexion's type, hands it the parameters
    /// (AffecterConnection), opens it and asks it for queries (CreerQuery) and for the tables and
    /// fields of the database. This base knows no database: it is never connected and each
    /// operation that needs one raises until a driver provides it.
    /// </summary>
    [TUnitName("mrConnection")]
    public partial class TmrConnection : Component
    {
        public TmrConnection()
        {
        }

        public TmrConnection(Component aOwner)
        {
            TComponentHelper.Create(this, aOwner);
        }

        static TmrConnection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConnection.Units.mrConnection).TypeHandle);
        }

        /// <summary>The owner given at creation: the connexion (TComponent.Owner).</summary>
        [Browsable(false)]
        public Component Owner
        {
            get { return TComponentHelper.get_Owner(this); }
        }

        private Exception SansPilote(string aOperation)
        {
            return new InvalidOperationException(GetType().Name + "." + aOperation + ": no database driver behind this connection");
        }

        /// <summary>Takes the connection parameters (Database, HostName, Port, User_name, ...) and the layer name.</summary>
        public virtual void AffecterConnection(TStringList aParametre, string aCoucheDBExpress)
        {
        }

        public virtual void AffecterAutoCommit(bool aIsAutoCommit)
        {
        }

        public virtual void Open()
        {
            throw SansPilote("Open");
        }

        public virtual void Close()
        {
        }

        public virtual bool IsConnected()
        {
            return false;
        }

        public virtual TmrQuery CreerQuery()
        {
            throw SansPilote("CreerQuery");
        }

        /// <summary>Fills aListe with the names of the database's tables.</summary>
        public virtual void RafraichirNomTableListClassique(TStringList aListe)
        {
            throw SansPilote("RafraichirNomTableListClassique");
        }

        /// <summary>Fills aChampList with the fields of the table aNomTable, owned by aOwner.</summary>
        public virtual void RemplirChampList(mrTable.TmrTable aOwner, string aNomTable, mrChamp.TmrChampList aChampList)
        {
            throw SansPilote("RemplirChampList");
        }

        /// <summary>Runs the CREATE TABLE statement aTexteSQL.</summary>
        protected internal virtual void InterneCreerTableBD(string aTexteSQL)
        {
            throw SansPilote("InterneCreerTableBD");
        }

        /// <summary>Creates the primary key and the indexes of aModele's warehouse table.</summary>
        protected internal virtual void InterneCreerIndexBDClePrimaire(mrModele.TmrModele aModele, TStringList aIndexList, TMajLabelIndex aMajLabelIndex)
        {
            throw SansPilote("InterneCreerIndexBDClePrimaire");
        }

        public virtual bool SupprimerTableBD(string aNomTableBD)
        {
            return false;
        }

        public virtual bool SupprimerIndexBD(string aNomTableBD, mrModele.TmrModele aModele, [In] bool aIsToutSupprimer)
        {
            return false;
        }

        /// <summary>Called before a table of the database is opened, for the driver's own settings.</summary>
        public virtual void SQLTableBeforeOpen(TDataSet aDataSet)
        {
        }

        // Recognition of partners' databases by their tables; a plain connection is none of them.
        public virtual bool IsRallaNia_SQLServeur() { return false; }
        public virtual bool IsRallaNia_MySQL() { return false; }
        public virtual bool IsWaveSoft_SQLServeur() { return false; }
        public virtual bool IsWaveSoft_MySQL() { return false; }

        public virtual void Liberer()
        {
            Close();
            Dispose();
        }

        public void Free()
        {
            Dispose();
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ConnectionFactoryBase : DelphiClassRef
        {
            public static ConnectionFactoryBase fxv;

            /// <summary>The same reference, under the name the drivers' references read.</summary>
            public static ConnectionFactoryBase Instance { get { return fxv; } }

            public ConnectionFactoryBase()
            {
                FInstanceTypeHandle = typeof(TmrConnection).TypeHandle;
            }

            static ConnectionFactoryBase()
            {
                fxv = new TmrConnection.ConnectionFactoryBase();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrConnection).TypeHandle);
            }

            public override object CreateInstance() { return CreateOf(); }
            public virtual object CreateInstance(Component aOwner) { return CreateOf(aOwner); }
        }
    }

    /// <summary>
    /// A query of a driver: its SQL text, the data set that runs it, and the row moves the code
    /// reads it with (First, Next, Eof, Fields). Each driver's query wraps its layer's data set.
    /// </summary>
    [TUnitName("mrConnection")]
    public partial class TmrQuery : Component
    {
        public TmrQuery()
        {
        }

        public TmrQuery(Component aOwner)
        {
            TComponentHelper.Create(this, aOwner);
        }

        public virtual void SetSQL(string aTexte)
        {
        }

        /// <summary>The text a driver runs for aTexte: the text as written.</summary>
        protected internal virtual string TraiterTexteSQL(string aTexte)
        {
            return aTexte ?? "";
        }

        public virtual string GetSQL()
        {
            return "";
        }

        /// <summary>The data set that runs the query; null in this base.</summary>
        public virtual TDataSet DataSet()
        {
            return null;
        }

        /// <summary>Runs a statement that returns no rows.</summary>
        public virtual void Executer()
        {
        }

        public virtual void Open()
        {
            DataSet().Open();
        }

        public virtual void Close()
        {
            if (DataSet() != null)
                DataSet().Close();
        }

        public void First()
        {
            DataSet().First();
        }

        public void Next()
        {
            DataSet().Next();
        }

        [Browsable(false)]
        public bool Eof
        {
            get { return DataSet().Eof; }
        }

        [Browsable(false)]
        public TFields Fields
        {
            get { return DataSet().Fields; }
        }

        /// <summary>
        /// Opens aDataSet and tells whether it opened: false when the user cancelled the wait. A
        /// host shows a wait message meanwhile (aIsAfficher), after aDelai; nobody can cancel here,
        /// so an open that returns gives true and an error goes to the caller.
        /// </summary>
        public static bool ClassPatienceOpenQuery(MetaClass Self, TDataSet aDataSet, bool aIsAfficher, bool aIsAnnulable, TDateTime aDelai)
        {
            aDataSet.Open();
            return true;
        }

        public virtual void Liberer()
        {
            Close();
            Dispose();
        }

        public void Free()
        {
            Dispose();
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : DelphiClassRef
        {
            public static MetaClass fye;

            public static MetaClass Instance { get { return fye; } }

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TmrQuery).TypeHandle;
            }

            static MetaClass()
            {
                fye = new TmrQuery.MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrQuery).TypeHandle);
            }
        }
    }
}
