// Stand-in for the Delphi for .NET VCL unit Forms (Borland.Vcl.Forms): TCustomForm, TForm,
// TFormBorderStyle, TPosition, TMonitor, TApplication, TScreen, TDataModule and the unit class
// (Application, Screen). Only the members that 004 calls. ShowModal shows a plain
// System.Windows.Forms form (under Mono it needs an X display, e.g. Xvfb) built from the
// form's child controls, and returns the modal result of the button that closed it.
using System.Collections.Generic;
using System.ComponentModel;
using WF = System.Windows.Forms;

namespace Borland.Vcl
{
    public enum TFormBorderStyle : byte { bsNone, bsSingle, bsSizeable, bsDialog, bsToolWindow, bsSizeToolWin }

    public enum TPosition : byte
    {
        poDesigned, poDefault, poDefaultPosOnly, poDefaultSizeOnly, poScreenCenter, poDesktopCenter,
        poMainFormCenter, poOwnerFormCenter,
    }

    public class TMonitor : global::System.MarshalByRefObject
    {
        public int MonitorNum;
        public int Left, Top, Width, Height;
        public bool Primary;
    }

    public class TCustomForm : TWinControl
    {
        private TCanvas FCanvas;
        private int FClientWidth = 400, FClientHeight = 300;
        internal static readonly Stack<TCustomForm> ShownForms = new Stack<TCustomForm>();

        public TCustomForm(Component AOwner) : base(AOwner)
        {
            FWidth = FClientWidth + 8;
            FHeight = FClientHeight + 27;
        }

        public string Caption { get { return FText; } set { FText = value ?? ""; } }
        public TFormBorderStyle BorderStyle { get; set; } = TFormBorderStyle.bsSizeable;
        public TPosition Position { get; set; } = TPosition.poDesigned;
        public TWinControl ActiveControl { get; set; }
        public string HelpFile { get; set; } = "";
        public bool KeyPreview { get; set; }
        public TModalResult ModalResult { get; set; }

        /// <summary>Window frame added to the client area: borders and caption bar.</summary>
        private int FrameWidth { get { return BorderStyle == TFormBorderStyle.bsNone ? 0 : 8; } }
        private int FrameHeight { get { return BorderStyle == TFormBorderStyle.bsNone ? 0 : 27; } }

        public override int ClientWidth
        {
            get { return FClientWidth; }
            set { FClientWidth = value; FWidth = value + FrameWidth; }
        }

        public override int ClientHeight
        {
            get { return FClientHeight; }
            set { FClientHeight = value; FHeight = value + FrameHeight; }
        }

        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
            FClientWidth = AWidth - FrameWidth;
            FClientHeight = AHeight - FrameHeight;
        }

        public TCanvas Canvas
        {
            get
            {
                if (FCanvas == null) { FCanvas = new TCanvas(); FCanvas.Font = Font; }
                return FCanvas;
            }
        }

        /// <summary>The monitor that holds the form's top left corner, else the primary one.</summary>
        public TMonitor Monitor
        {
            get
            {
                TScreen s = global::Borland.Vcl.Units.Forms.Screen;
                TMonitor r = null;
                for (int i = 0; i < s.MonitorCount; i++)
                {
                    TMonitor m = s.get_Monitors(i);
                    if (Left >= m.Left && Left < m.Left + m.Width && Top >= m.Top && Top < m.Top + m.Height) return m;
                    if (m.Primary || r == null) r = m;
                }
                return r;
            }
        }

        /// <summary>Shows the form until a button with a modal result, Esc or the close box ends it.</summary>
        public int ShowModal()
        {
            ModalResult = TModalResult.mrNone;
            // Each call builds a fresh System.Windows.Forms form from the child controls instead
            // of showing this form's own window as the VCL does, so values the user changed reach
            // the VCL controls only through ReadNative after the dialog closes.
            using (var f = new WF.Form())
            {
                f.Text = Caption;
                f.Font = Font.ToDrawingFont();
                f.ShowInTaskbar = false;
                f.KeyPreview = KeyPreview;
                if (BorderStyle == TFormBorderStyle.bsDialog)
                {
                    f.FormBorderStyle = WF.FormBorderStyle.FixedDialog;
                    f.MinimizeBox = false;
                    f.MaximizeBox = false;
                }
                f.ClientSize = new global::System.Drawing.Size(ClientWidth, ClientHeight);
                // Only screen and desktop centring are honoured; every other TPosition, including
                // the owner and main form centring that the VCL supports, places the window at
                // Left and Top.
                if (Position == TPosition.poScreenCenter || Position == TPosition.poDesktopCenter)
                    f.StartPosition = WF.FormStartPosition.CenterScreen;
                else
                {
                    f.StartPosition = WF.FormStartPosition.Manual;
                    f.Location = new global::System.Drawing.Point(Left, Top);
                }
                var natives = new List<KeyValuePair<TControl, WF.Control>>();
                foreach (var c in FControls)
                {
                    var n = c.CreateNative();
                    if (n == null) continue;
                    n.SetBounds(c.Left, c.Top, c.Width, c.Height);
                    n.Enabled = c.Enabled;
                    n.Visible = c.Visible;
                    f.Controls.Add(n);
                    natives.Add(new KeyValuePair<TControl, WF.Control>(c, n));
                    var b = c as TButton;
                    if (b == null) continue;
                    var mr = b.ModalResult;
                    n.Click += (s, e) => { if (mr != TModalResult.mrNone) { ModalResult = mr; f.Close(); } };
                    if (b.Default) f.AcceptButton = (WF.IButtonControl)n;
                    if (b.Cancel) f.CancelButton = (WF.IButtonControl)n;
                    if (ActiveControl == c) f.ActiveControl = n;
                }
                ShownForms.Push(this);
                try { f.ShowDialog(); }
                finally { ShownForms.Pop(); }
                if (ModalResult == TModalResult.mrNone) ModalResult = TModalResult.mrCancel;
                foreach (var p in natives) p.Key.ReadNative(p.Value);
            }
            return (int)ModalResult;
        }

        /// <summary>Frees the form; a modal form is already closed when ShowModal returns.</summary>
        public void Release()
        {
            // Frees the form at once, whereas the VCL's Release posts a message and frees the form
            // only after the messages already pending for it are handled.
            Free();
        }

        public override void Destroy()
        {
            if (FCanvas != null) FCanvas.Free();
            base.Destroy();
        }
    }

    public class TForm : TCustomForm
    {
        public TForm(Component AOwner) : base(AOwner) { }
    }

    public class TApplication : Component
    {
        private string FTitle;

        public TApplication() { }

        public string ExeName
        {
            get
            {
                var a = global::System.Reflection.Assembly.GetEntryAssembly();
                return a != null ? a.Location : global::System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
            }
        }

        public string Title
        {
            get { return FTitle ?? global::System.IO.Path.GetFileNameWithoutExtension(ExeName); }
            set { FTitle = value; }
        }

        /// <summary>
        /// Always zero here, whereas a running VCL application has a real window handle for its
        /// hidden application window.
        /// </summary>
        public global::System.IntPtr Handle { get { return global::System.IntPtr.Zero; } }
        public TBiDiMode BiDiMode { get; set; }
        public bool Terminated { get; private set; }

        /// <summary>Lets a shown form handle its pending messages; with no form shown there are none.</summary>
        public void ProcessMessages()
        {
            // With no modal form shown this does nothing, whereas the VCL's ProcessMessages
            // handles whatever is waiting in the thread's message queue on every call.
            if (TCustomForm.ShownForms.Count > 0) WF.Application.DoEvents();
        }

        public void Terminate()
        {
            Terminated = true;
            if (TCustomForm.ShownForms.Count > 0) WF.Application.Exit();
        }
    }

    public class TScreen : Component
    {
        private List<TMonitor> FMonitors;
        private TCursor FCursor = TCursor.crDefault;

        public TScreen() { }

        private List<TMonitor> Monitors
        {
            get
            {
                if (FMonitors != null) return FMonitors;
                var l = new List<TMonitor>();
                try
                {
                    foreach (var s in WF.Screen.AllScreens)
                        l.Add(new TMonitor { MonitorNum = l.Count, Left = s.Bounds.Left, Top = s.Bounds.Top, Width = s.Bounds.Width, Height = s.Bounds.Height, Primary = s.Primary });
                }
                catch (global::System.Exception) { l.Clear(); }
                // Without a display the screen is taken as one 1024 x 768 monitor.
                if (l.Count == 0) l.Add(new TMonitor { Width = 1024, Height = 768, Primary = true });
                return FMonitors = l;
            }
        }

        public int MonitorCount { get { return Monitors.Count; } }
        public TMonitor get_Monitors(int Index) { return Monitors[Index]; }

        private TMonitor PrimaryMonitor
        {
            get { foreach (var m in Monitors) if (m.Primary) return m; return Monitors[0]; }
        }

        public int Width { get { return PrimaryMonitor.Width; } }
        public int Height { get { return PrimaryMonitor.Height; } }

        public TCursor Cursor
        {
            get { return FCursor; }
            set
            {
                FCursor = value;
                // Only the cursor of a form that is up changes, and only as the wait or the
                // default cursor; the VCL shows whichever cursor is assigned.
                if (TCustomForm.ShownForms.Count > 0)
                    WF.Cursor.Current = value == TCursor.crHourGlass || value == TCursor.crSQLWait ? WF.Cursors.WaitCursor : WF.Cursors.Default;
            }
        }

        /// <summary>The form being shown, or null.</summary>
        public TCustomForm ActiveCustomForm
        {
            get { return TCustomForm.ShownForms.Count > 0 ? TCustomForm.ShownForms.Peek() : null; }
        }
    }

    /// <summary>A non-visual container of components; OnCreate runs when DoCreate is called.</summary>
    public class TDataModule : Component
    {
        public TNotifyEvent OnCreate;
        public TNotifyEvent OnDestroy;

        public TDataModule() { }

        public TDataModule(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        protected internal virtual void DoCreate()
        {
            if (OnCreate != null) OnCreate(this);
        }

        public virtual void Destroy()
        {
            if (OnDestroy != null) OnDestroy(this);
            Dispose();
        }

        public void Free()
        {
            Destroy();
        }
    }
}

namespace Borland.Vcl.Units
{
    using Borland.Vcl;

    public static class Forms
    {
        public static readonly TApplication Application = new TApplication();
        public static readonly TScreen Screen = new TScreen();
    }
}
