// Stand-in for the rest of the Indy (Internet Direct) unit IdReplyRFC, whose converted file holds
// only TIdRepliesRFC: TIdReplyRFC (a reply of an RFC protocol) with its class reference (nested
// amd, static eoa) and the unit class.
using System;
using Borland.Vcl;

namespace IdReplyRFC
{
    public class TIdReplyRFC : IdReply.TIdReply
    {
        public TIdReplyRFC(TCollection Collection) : base(Collection) { }

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class amd : IdReply.TIdReply.ama
        {
            public static amd eoa = new amd();

            public amd() { FInstanceTypeHandle = typeof(TIdReplyRFC).TypeHandle; }
        }
    }
}

namespace IdReplyRFC.Units
{
    public static class IdReplyRFC
    {
    }
}
