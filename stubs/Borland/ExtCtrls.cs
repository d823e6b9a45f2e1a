// Stand-in for the Delphi for .NET VCL unit ExtCtrls (Borland.Vcl.ExtCtrls): TImage, TTimer and
// the (empty) unit class. Only the members that 004 calls. TTimer calls OnTimer every Interval
// milliseconds while Enabled, on a thread-pool thread (there is no message loop to post to).
using System.ComponentModel;
using WF = System.Windows.Forms;

namespace Borland.Vcl
{
    public class TImage : TGraphicControl
    {
        private readonly TPicture FPicture = new TPicture();

        public TImage(Component AOwner) : base(AOwner)
        {
            FWidth = 105;
            FHeight = 105;
        }

        public TPicture Picture { get { return FPicture; } }

        protected internal override WF.Control CreateNative()
        {
            var p = new WF.PictureBox { SizeMode = WF.PictureBoxSizeMode.CenterImage };
            if (FPicture.Icon.Handle != global::System.IntPtr.Zero)
            {
                try { p.Image = global::System.Drawing.Icon.FromHandle(FPicture.Icon.Handle).ToBitmap(); }
                catch (global::System.Exception) { }
            }
            return p;
        }
    }

    public class TTimer : Component
    {
        private global::System.Threading.Timer FTimer;
        private bool FEnabled = true;
        private uint FInterval = 1000;

        public TNotifyEvent OnTimer;

        public TTimer(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        public bool Enabled { get { return FEnabled; } set { FEnabled = value; UpdateTimer(); } }
        public uint Interval { get { return FInterval; } set { FInterval = value; UpdateTimer(); } }

        private void UpdateTimer()
        {
            if (FTimer != null) { FTimer.Dispose(); FTimer = null; }
            if (FEnabled && FInterval > 0)
                FTimer = new global::System.Threading.Timer(s => { var h = OnTimer; if (h != null) h(this); }, null, FInterval, FInterval);
        }

        public void Free()
        {
            FEnabled = false;
            UpdateTimer();
            Dispose();
        }
    }
}

namespace Borland.Vcl.Units
{
    public static class ExtCtrls
    {
    }
}
