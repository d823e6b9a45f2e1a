// Stand-in for the rest of the InterBase Express unit Borland.Vcl.IBSQL whose class references are in
// 004_Devart/src/Borland/Vcl (IBSQL_Metaclasses.cs, TIBXSQLDA.cs): the constructors those references call,
// Dispose, and the references' shared instances. No InterBase client library is loaded here: the
// descriptor areas and variables keep their statement and hold no native buffer.
using System;
using System.Collections.Generic;
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>The descriptor area (XSQLDA) of a statement: its variables.</summary>
    public partial class TIBXSQLDA : IDisposable
    {
        private readonly TIBSQL FSQL;
        internal readonly List<TIBXSQLVAR> FVars = new List<TIBXSQLVAR>();

        public TIBXSQLDA(TIBSQL Query) { FSQL = Query; }

        public void Dispose()
        {
            foreach (TIBXSQLVAR v in FVars) v.Dispose();
            FVars.Clear();
        }

        public partial class XsqldaFactory : DelphiClassRef { public static XsqldaFactory era; }
    }

    /// <summary>One variable of a descriptor area, registered with its parent.</summary>
    public partial class TIBXSQLVAR : IDisposable
    {
        private TIBXSQLDA FParent;
        private readonly TIBSQL FSQL;

        public TIBXSQLVAR(TIBXSQLDA Parent, TIBSQL Query)
        {
            FParent = Parent;
            FSQL = Query;
            if (Parent != null) Parent.FVars.Add(this);
        }

        public void Dispose()
        {
            if (FParent != null) FParent.FVars.Remove(this);
            FParent = null;
        }

        public partial class XsqlVarFactory : DelphiClassRef { public static XsqlVarFactory erb; }
    }

    public abstract partial class TSQLVAR
    {
        public partial class SqlVarFactory : DelphiClassRef { public static SqlVarFactory erc; }
    }

    public partial class TSQLVAR_V1 : TSQLVAR
    {
        public partial class SqlVarV1Factory : TSQLVAR.SqlVarFactory { public static SqlVarV1Factory erj; }
    }

    public partial class TSQLVAR_V2 : TSQLVAR
    {
        public partial class SqlVarV2Factory : TSQLVAR.SqlVarFactory { public static SqlVarV2Factory erk; }
    }

    public abstract partial class TIBBatch
    {
        public partial class BatchFactory : DelphiClassRef { public static BatchFactory erm; }
    }

    public abstract partial class TIBBatchInput : TIBBatch
    {
        public partial class BatchInputFactory : TIBBatch.BatchFactory { public static BatchInputFactory erl; }
    }

    public abstract partial class TIBBatchOutput : TIBBatch
    {
        public partial class BatchOutputFactory : TIBBatch.BatchFactory { public static BatchOutputFactory ern; }
    }

    public partial class TIBOutputXML
    {
        public partial class OutputXmlFactory : DelphiClassRef { public static OutputXmlFactory ero; }
    }

    /// <summary>Keeps the unit's shared resources; none is native here.</summary>
    internal partial class ResourceHolder : IDisposable
    {
        public void Dispose() { }

        protected internal partial class ResourceHolderFactory : DelphiClassRef { public static ResourceHolderFactory ere; }
    }

    internal partial class WorkerThread : TThread
    {
        protected internal partial class WorkerThreadFactory : TThread.__n91075248e8f09c5a3bfe1d5a { public static WorkerThreadFactory ers; }
    }

    public partial class EIBClientError : EIBError
    {
        public partial class ClientErrorFactory : EIBError.apa { public static ClientErrorFactory erg; }
    }

    public partial class EIBInterBaseError : EIBError
    {
        public partial class InterBaseErrorFactory : EIBError.apa { public static InterBaseErrorFactory erh; }
    }

    public partial class EIBInterBaseRoleError : EIBError
    {
        public partial class InterBaseRoleErrorFactory : EIBError.apa { public static InterBaseRoleErrorFactory eri; }
    }
}
