/*
 * Fills in default reply text for RFC-style numeric reply codes. UpdateText first lets the base
 * class update the reply. Only if the reply still has no text does it look up a stored reply for
 * the code's hundred class, falling back to fixed wording. The static constructor runs the unit's
 * initialization, and a nested factory mirrors both constructors.
 */
using IdExceptionCore;
using IdReply;
using IdReplyRFC.Units;
using Borland.Vcl.Units;
using System;

namespace IdReplyRFC
{
    [global::Borland.Delphi.TUnitNameAttribute("IdReplyRFC")]
    public class TIdRepliesRFC : TIdReplies
    {
        /*constructor TIdRepliesRFC.Create;*/
        public TIdRepliesRFC(System.MarshalByRefObject AOwner) : base(AOwner, TIdReplyRFC.amd.eoa)
        {
        }
        /*constructor TIdReplies.Create(AOwner: TPersistent; AReplyClass: TIdReplyClass = nil);*/
        public TIdRepliesRFC(System.MarshalByRefObject AOwner, [System.Runtime.InteropServices.In] IdReply.TIdReply.ama AReplyClass) : base(AOwner, AReplyClass)
        {
        }
        /*procedure TIdRepliesRFC.UpdateText(AReply: TIdReply);*/
        public override void UpdateText(global::IdReply.TIdReply AReply)
        {
            // Runs first, so the defaults below apply only when the base leaves the text empty.
            base.UpdateText(AReply);
            if (AReply.Text.Count == 0)
            {
                // Integer division rounds the code down to its hundred, for example 451 / 100 *
                // 100 = 400.
                System.Int32 i = AReply.NumericCode / 100 * 100;
                // Looks for a stored reply keyed by that rounded code as a string, for example
                // "400".
                TIdReply ir = Find(SysUtils.IntToStr(i));
                if (ir == null)
                {
                    // Classes without a case here, such as 0 for codes 0 to 99 or 600, leave the
                    // text empty.
                    switch (i)
                    {
                        case 100:
                            AReply.Text.Text = "Information";
                            break;
                        case 200:
                            AReply.Text.Text = "Ok";
                            break;
                        case 300:
                            AReply.Text.Text = "Temporary Error";
                            break;
                        case 400:
                            AReply.Text.Text = "Permanent Error";
                            break;
                        case 500:
                            AReply.Text.Text = "Unknown Internal Error";
                            break;
                    }
                }
                else
                {
                    // Copies the stored reply's text instead of sharing the same list.
                    AReply.Text.Assign(ir.Text);
                }
            }
        }
        static TIdRepliesRFC()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdReplyRFC.Units.IdReplyRFC).TypeHandle);
        }
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public new class RepliesRfcFactory : TIdReplies.amb
        {
            public RepliesRfcFactory()
            {
                FInstanceTypeHandle = typeof(TIdRepliesRFC).TypeHandle;
                FClassParent = global::IdReply.TIdReplies.amb.eny;
            }
            static RepliesRfcFactory()
            {
                // Keeps the single factory instance in gil and runs TIdRepliesRFC's static
                // constructor.
                gil = new TIdRepliesRFC.RepliesRfcFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdRepliesRFC).TypeHandle);
            }
            public override System.Object CreateInstance(System.MarshalByRefObject AOwner)
            {
                System.Object result = new TIdRepliesRFC(AOwner);
                return result;
            }
            public override System.Object CreateInstance(System.MarshalByRefObject AOwner, [System.Runtime.InteropServices.In] IdReply.TIdReply.ama AReplyClass)
            {
                System.Object result = new TIdRepliesRFC(AOwner, AReplyClass);
                return result;
            }
        }
    }
}
