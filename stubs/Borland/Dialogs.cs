// Stand-in for the Delphi for .NET VCL unit Dialogs (Borland.Vcl.Dialogs): TMsgDlgType,
// TMsgDlgBtn, TMsgDlgButtons, TMessageForm and the unit functions ShowMessage and InputQuery.
// Only the members that 004 calls. The dialogs are plain forms of this stand-in (Forms.cs),
// shown modally.
using System.ComponentModel;

namespace Borland.Vcl
{
    public enum TMsgDlgType : byte { mtWarning, mtError, mtInformation, mtConfirmation, mtCustom }

    public enum TMsgDlgBtn : byte { mbYes, mbNo, mbOK, mbCancel, mbAbort, mbRetry, mbIgnore, mbAll, mbNoToAll, mbYesToAll, mbHelp }

    /// <summary>Set of TMsgDlgBtn: bit n stands for the button of ordinal n.</summary>
    [global::System.Flags]
    public enum TMsgDlgButtons : ushort
    {
        mbYes = 1, mbNo = 2, mbOK = 4, mbCancel = 8, mbAbort = 16, mbRetry = 32, mbIgnore = 64,
        mbAll = 128, mbNoToAll = 256, mbYesToAll = 512, mbHelp = 1024,
    }

    /// <summary>A message dialog form; MessageForm is the form it shows the message in.</summary>
    public class TMessageForm : TForm
    {
        public TForm MessageForm;

        public TMessageForm(Component AOwner) : base(AOwner) { }
    }
}

namespace Borland.Vcl.Units
{
    using Borland.Vcl;

    public static class Dialogs
    {
        private static TForm NewDialog(string Caption, string Prompt, out TLabel Label)
        {
            var f = new TForm(Forms.Application);
            f.BorderStyle = TFormBorderStyle.bsDialog;
            f.Position = TPosition.poScreenCenter;
            f.Caption = Caption;
            Label = new TLabel(f);
            Label.Parent = f;
            Label.WordWrap = true;
            Label.Constraints.MaxWidth = (TConstraintSize)(Forms.Screen.Width / 2);
            Label.Caption = Prompt;
            Label.SetBounds(12, 12, Label.Width, Label.Height);
            return f;
        }

        private static TButton AddButton(TForm Form, string Caption, TModalResult Result, int Left, int Top)
        {
            var b = new TButton(Form);
            b.Parent = Form;
            b.Caption = Caption;
            b.ModalResult = Result;
            b.Default = Result == TModalResult.mrOk;
            b.Cancel = Result == TModalResult.mrCancel;
            b.SetBounds(Left, Top, 75, 25);
            return b;
        }

        /// <summary>Shows Msg with an OK button, titled with the application title.</summary>
        public static void ShowMessage(string Msg)
        {
            TLabel l;
            var f = NewDialog(Forms.Application.Title, Msg, out l);
            try
            {
                f.ClientWidth = global::System.Math.Max(l.Width + 24, 150);
                AddButton(f, "OK", TModalResult.mrOk, (f.ClientWidth - 75) / 2, l.Top + l.Height + 12);
                f.ClientHeight = l.Top + l.Height + 12 + 25 + 12;
                f.ShowModal();
            }
            finally { f.Free(); }
        }

        /// <summary>Asks for a text; Value changes and the result is true only when OK is pressed.</summary>
        public static bool InputQuery(string ACaption, string APrompt, ref string Value)
        {
            TLabel l;
            var f = NewDialog(ACaption, APrompt, out l);
            try
            {
                f.ClientWidth = global::System.Math.Max(l.Width + 24, 270);
                var e = new TEdit(f);
                e.Parent = f;
                e.Text = Value;
                e.SetBounds(12, l.Top + l.Height + 6, f.ClientWidth - 24, 21);
                e.SelectAll();
                int top = e.Top + e.Height + 12;
                AddButton(f, "OK", TModalResult.mrOk, f.ClientWidth / 2 - 79, top);
                AddButton(f, "Cancel", TModalResult.mrCancel, f.ClientWidth / 2 + 4, top);
                f.ClientHeight = top + 25 + 12;
                f.ActiveControl = e;
                if (f.ShowModal() != (int)TModalResult.mrOk) return false;
                Value = e.Text;
                return true;
            }
            finally { f.Free(); }
        }
    }
}
