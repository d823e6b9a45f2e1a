/*
 * Declares the PostgreSQL connect-dialog service and its metaclass object, which creates the
 * service with no arguments. The metaclass keeps one Instance and takes the base connect-dialog
 * metaclass's _instance field as its parent.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.UniDac.PostgreSQL;

namespace Devart.UniDac.PostgreSQL
{
    [Borland.Delphi.TUnitName("Devart.UniDac.PostgreSQL.PostgreSQLUniProvider")]
    public partial class TPgConnectDialogService : TConnectDialogService
    {

        #region Class TPgConnectDialogService

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ConnectDialogServiceMeta : TConnectDialogService.ConnectDialogServiceClass
        {
            public static ConnectDialogServiceMeta Instance;
            public ConnectDialogServiceMeta()
            {
                FInstanceTypeHandle = typeof(TPgConnectDialogService).TypeHandle;
                FClassParent = TConnectDialogService.ConnectDialogServiceClass._instance;
            }
            static ConnectDialogServiceMeta()
            {
                Instance = new ConnectDialogServiceMeta();
                // Runs the service class's static constructor after Instance is set, before any
                // service is created through it.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgConnectDialogService).TypeHandle);
            }
            public override object CreateInstance()
            {
                object result = new TPgConnectDialogService();
                return result;
            }
            
        }

        #endregion

    }
}
