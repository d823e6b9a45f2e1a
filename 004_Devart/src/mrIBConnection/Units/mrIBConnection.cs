/*
 * Initializes, in a fixed order, the VCL InterBase units (IBDatabase, IBQuery, IBSQL, IBTable and
 * IBCustomDataSet) together with the mr model and connection units. It then calls an initializer
 * with an empty body. Apart from the InterBase units, the list matches mrADOConnection's except
 * that mrADOConnection also includes Dialogs and Variants.
 */
namespace mrIBConnection.Units
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using mrChamp.Units;
    using mrChampBI.Units;
    using mrCommun.Units;
    using mrComponent.Units;
    using mrConnection.Units;
    using mrConnexion.Units;
    using mrModele.Units;
    using mrResourceString.Units;
    using mrTable.Units;
    using System.Runtime.CompilerServices;

    public sealed class mrIBConnection
    {
        /// <summary>
        /// Runs once, before the first use of mrIBConnection.
        /// </summary>
        static mrIBConnection()
        {
            // Initializes each listed type once and in this order. IBCustomDataSet is initialized
            // after IBQuery, IBSQL and IBTable, and mrComponent is initialized last.
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.IBDatabase).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.IBQuery).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrChamp.Units.mrChamp).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConnection.Units.mrConnection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrModele.Units.mrModele).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrTable.Units.mrTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.IBSQL).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.IBTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrChampBI.Units.mrChampBI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrCommun.Units.mrCommun).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConnexion.Units.mrConnexion).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.IBCustomDataSet).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            // Runs after all eighteen dependency initializers have finished.
            InitializeIbConnectionUnit();
        }

        /// <summary>
        /// Has an empty body, so initializing the unit only ensures that its dependencies are
        /// ready.
        /// </summary>
        public static void InitializeIbConnectionUnit()
        {
        }
    }
}
