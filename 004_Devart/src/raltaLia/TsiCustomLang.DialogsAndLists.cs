/*
 * Builds localized message and input dialogs at run time and exposes the component's string lists
 * as properties. CreateMessageDialog measures the message and button captions on the new form's
 * canvas in dialog units. It then sizes and places the form and adds an optional system icon, a
 * word-wrapped label and one button per selected flag. MessageDlg, MessageDlgPos, ShowMessage,
 * ShowMessageFmt and ShowMessagePos all end in MessageDlgPosHelp, which shows that form modally
 * and releases it. InputQuery builds its own prompt, edit and OK/Cancel form and writes the edited
 * text back only when the dialog returns 1.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace raltaLia
{
	[TUnitNameAttribute("raltaLia")]
	public partial class TsiCustomLang : Component, IDisposable, IComponentEvents, IPersistent
	{
		/// <summary>
		/// Returns an unshown form owned by Forms.Application, so the caller must show and release
		/// it, as MessageDlgPosHelp does. Sizes come from the canvas's average character size, and
		/// button captions come from GetDlgButtonCaption.
		/// </summary>
		public TForm CreateMessageDialog(
			[In] string Msg,
			TMsgDlgType DlgType,
			TMsgDlgButtons Buttons,
			[In, DefaultParameterValue(TMsgDlgBtn.mbOK)] TMsgDlgBtn DefaultBtn,
			// теоретически не обязательно
			[In, DefaultParameterValue(TMsgDlgBtn.mbCancel)] TMsgDlgBtn CancelBtn)
		{
			TForm fr;

			int X;
			int Y;
			int ButtonWidth;
			int ButtonHeight;
			int ButtonSpacing;
			int ButtonCount;
			int ButtonGroupWidth;
			int IconTextWidth;
			int IconTextHeight;
			int IconID;
			TControl Button;
			TPoint Point;
			TRect TextRect;
			TMsgDlgBtn DefaultButtonControl;
			TMsgDlgBtn CancelButtonControl;
			TMsgDlgBtn B;
			MemberInfo PropInfo;
			TMonitor AlignMon;
			TCustomForm AForm;
			fr = raltaLia.Units.raltaLia.MsgDlgFormClass.CreateInstance(Forms.Application) as TForm;
			fr.BiDiMode = Forms.Application.BiDiMode;
			fr.BorderStyle = TFormBorderStyle.bsDialog;
			// The charset is copied from the owning form, or else from the owner of
			// FFontsInfoHolder, so translated text renders in that charset; with neither, the form
			// keeps its own font charset.
			if (TComponentHelper.get_Owner(this) is TCustomForm)
			{
				fr.Font.Charset = (TComponentHelper.get_Owner(this) as TCustomForm).Font.Charset;
			}
			else
				if (FFontsInfoHolder != null && TComponentHelper.get_Owner(FFontsInfoHolder) is TCustomForm)
				{
					fr.Font.Charset = (TComponentHelper.get_Owner(FFontsInfoHolder) as TCustomForm).Font.Charset;
				}
			// The canvas font must match the form font before any DrawText measuring below, or
			// computed widths would not fit the controls' real text.
			fr.Canvas.Font = fr.Font;
			// poDesigned keeps the Left/Top values computed further down instead of letting the
			// VCL reposition the form.
			fr.Position = TPosition.poDesigned;
			TMessageForm MsgForm = new TMessageForm(fr);
			MsgForm.MessageForm = fr;
			// Properties are set through RTTI only when the form class has them; ordinal 1 is true
			// for a Boolean property.
			PropInfo = TypInfo.GetPropInfo(fr.GetType(), "KeyPreview");
			if (PropInfo != null)
				TypInfo.SetOrdProp(fr, PropInfo, 1);
			// Horizontal sizes scale by average char width/4 and vertical by height/8. With a 6x13
			// average: X=12, Y=13, IconTextWidth=15, IconTextHeight=16, ButtonWidth=75.
			Point = raltaLia.Units.raltaLia.SiGetAveCharSize(fr.Canvas);
			X = Windows.MulDiv(8, Point.X, 4);
			Y = Windows.MulDiv(8, Point.Y, 8);
			IconTextWidth = Windows.MulDiv(10, Point.X, 4);
			IconTextHeight = Windows.MulDiv(10, Point.Y, 8);
			ButtonWidth = Windows.MulDiv(50, Point.X, 4);
			int B_Width;
			B_Width = 0;
			// Walks every button from mbYes to mbHelp and widens ButtonWidth to the widest
			// selected caption plus 8 px. For an unselected button B_Width keeps the last measured
			// value, so the comparison just repeats.
			B = TMsgDlgBtn.mbYes;
			do
			{
				if (((int)Buttons & (1 << (int)B)) != 0)
				{
					var CaptionStr = GetDlgButtonCaption(B);
					var ARect = Types.Rect(0, 0, 0, 0);
					// DT_CALCRECT only measures: ARect comes back sized to the single-line caption
					// and nothing is drawn; -1 means the string is taken as null-terminated.
					Windows.DrawText(fr.Canvas.Handle, CaptionStr, -1, ref ARect,
						(uint)(Windows.DT_CALCRECT | Windows.DT_SINGLELINE | fr.DrawTextBiDiModeFlagsReadingOnly()));
					B_Width = ARect.Right - ARect.Left + 8;
				}
				if (B_Width > ButtonWidth)
					ButtonWidth = B_Width;
				B = (TMsgDlgBtn)((byte)B + 1);
			} while (B <= TMsgDlgBtn.mbHelp);
			// From here all buttons share one width, the widest caption or 50 dialog units,
			// whichever is larger.
			B_Width = ButtonWidth;
			ButtonHeight = Windows.MulDiv(14, Point.Y, 8);
			ButtonSpacing = Windows.MulDiv(4, Point.X, 4);
			// Text wraps at half the screen width; with DT_CALCRECT and DT_WORDBREAK, DrawText
			// returns the height that the wrapped message needs in TextRect.Bottom.
			Windows.SetRect(out TextRect, 0, 0, Forms.Screen.Width / 2, 0);
			Windows.DrawText(fr.Canvas.Handle, Msg, (Msg != null ? Msg.Length : 0) + 1, ref TextRect,
				(uint)(Windows.DT_EXPANDTABS | Windows.DT_CALCRECT | Windows.DT_WORDBREAK | fr.DrawTextBiDiModeFlagsReadingOnly()));
			// An icon ID of 0 means no icon; any other ID reserves 32 px plus IconTextWidth of gap
			// to the left of the text and at least 32 px of height.
			IconID = raltaLia.Units.raltaLia.IconIDs[(byte)(int)DlgType];
			int LabelRectWidth = TextRect.Right;
			int LabelRectHeight = TextRect.Bottom;
			if (IconID != 0)
			{
				LabelRectWidth = (LabelRectWidth + 32 + IconTextWidth);
				if (LabelRectHeight < 32)
					LabelRectHeight = 32;
			}
			// Counts selected buttons so the button row width can be computed before any button
			// exists.
			ButtonCount = 0;
			B = TMsgDlgBtn.mbYes;
			do
			{
				if (((int)Buttons & (1 << (int)B)) != 0)
				{
					ButtonCount = (ButtonCount + 1);
				}
				B = (TMsgDlgBtn)((byte)B + 1);
			} while (B <= TMsgDlgBtn.mbHelp);

			ButtonGroupWidth = 0;
			if (ButtonCount != 0)
			{
				// Example: 3 buttons of width 75 with spacing MulDiv(4,6,4)=6 give 3*75 + 6*2 =
				// 237 px.
				ButtonGroupWidth = (B_Width * ButtonCount + ButtonSpacing * (ButtonCount - 1));
			}
			// Client width is the wider of label area and button row plus an X margin on each
			// side; height stacks label area, a gap, the buttons and two Y margins.
			fr.ClientWidth = (raltaLia.Units.raltaLia.Max(LabelRectWidth, ButtonGroupWidth) + X * 2);
			fr.ClientHeight = (LabelRectHeight + ButtonHeight + IconTextHeight + Y * 2);
			// The form is centered using the active form's monitor, or else the primary monitor.
			// Only the monitor's Width and Height enter the arithmetic, not its position.
			AForm = Forms.Screen.ActiveCustomForm;
			if (AForm != null)
				AlignMon = AForm.Monitor;
			else
			{
				// Monitor 0 stays the choice if no monitor reports Primary.
				AlignMon = Forms.Screen.get_Monitors(0);
				// find the primary monitor
				int I;
				int CNT = Forms.Screen.MonitorCount;
				for (I = 0; (I < CNT); I = (I + 1))
				{
					if (Forms.Screen.get_Monitors(I).Primary)
					{
						AlignMon = Forms.Screen.get_Monitors(I);
						break;
					}
				}
			}
			fr.Left = ((AlignMon.Width / 2) - (fr.Width / 2));
			fr.Top = ((AlignMon.Height / 2) - (fr.Height / 2));
			// The title is looked up in FDlgsCaptions by an English key; mtCustom takes the
			// application title instead.
			if (DlgType != TMsgDlgType.mtCustom)
				switch (DlgType)
				{
					case TMsgDlgType.mtWarning:
						{
							IntSetStringProp(fr, "Caption",
								GetTextFrom(FDlgsCaptions, "Warning", true));
							break;
						}
					case TMsgDlgType.mtError:
						{
							IntSetStringProp(fr, "Caption",
								GetTextFrom(FDlgsCaptions, "Error", true));
							break;
						}
					case TMsgDlgType.mtConfirmation:
						{
							IntSetStringProp(fr, "Caption",
								GetTextFrom(FDlgsCaptions, "Confirm", true));
							break;
						}
					case TMsgDlgType.mtInformation:
						{
							IntSetStringProp(fr, "Caption",
								GetTextFrom(FDlgsCaptions, "Information", true));
							break;
						}
				}
			else IntSetStringProp(fr, "Caption", Forms.Application.Title);
			if (IconID != 0)
			{
				TImage Image = new TImage(fr);
				{
					Image.Name = "Image";
					Image.Parent = fr;
					// LoadIcon with instance 0 loads a system icon by its ID; the image is sized
					// to the system icon metrics.
					Image.Picture.Icon.Handle = Windows.LoadIcon(0, IconID);
					Image.SetBounds(X, Y,
						Windows.GetSystemMetrics(Windows.SM_CXICON),
						Windows.GetSystemMetrics(Windows.SM_CYICON));
					// In right-to-left mode the icon is mirrored to the right edge of the client
					// area.
					if (Image.UseRightToLeftAlignment())
						Image.Left = fr.ClientWidth - Image.Left - Image.Width;
				}
			}

			// The label class is only known as a TControl, so WordWrap, Transparent and Layout are
			// set by RTTI when present, each to ordinal 1.
			TControl Message = raltaLia.Units.raltaLia.MsgDlgLabelClass.CreateInstance(fr) as TControl;
			Message.Name = ("Message");
			Message.Parent = fr;
			PropInfo = TypInfo.GetPropInfo(Message.GetType(), "WordWrap");
			if (PropInfo != null)
				TypInfo.SetOrdProp(Message, PropInfo, 1);
			PropInfo = TypInfo.GetPropInfo(Message.GetType(), "Transparent");
			if (PropInfo != null)
				TypInfo.SetOrdProp(Message, PropInfo, 1);
			PropInfo = TypInfo.GetPropInfo(Message.GetType(), "Layout");
			if (PropInfo != null)
				TypInfo.SetOrdProp(Message, PropInfo, 1);
			// The label is at least as tall as the icon area, so short text sits beside a
			// full-height icon.
			if (TextRect.Bottom < LabelRectHeight)
				TextRect.Bottom = LabelRectHeight;
			IntSetStringProp(Message, "Caption", Msg);
			Message.BoundsRect = TextRect;
			// The label's left edge skips the icon area plus the margin. Example: text 200 px wide
			// with an icon gives LabelRectWidth=200+32+15=247, so Also=47+12=59; in right-to-left
			// mode it is mirrored.
			int Also = (LabelRectWidth - TextRect.Right) + X;
			Message.BiDiMode = fr.BiDiMode;
			if (Message.UseRightToLeftAlignment())
				Also = fr.ClientWidth - Also - Message.Width;
			Message.SetBounds(Also, Y, TextRect.Right, TextRect.Bottom);
			// Implicit default button: OK if present, else Yes, else Retry. Implicit cancel
			// button: Cancel, else No, else OK.
			if (((int)Buttons & (1 << (int)TMsgDlgBtn.mbOK)) != 0)
				DefaultButtonControl = TMsgDlgBtn.mbOK;
			else
				if (((int)Buttons & (1 << (int)TMsgDlgBtn.mbYes)) != 0)
					DefaultButtonControl = TMsgDlgBtn.mbYes;
				else
					DefaultButtonControl = TMsgDlgBtn.mbRetry;

			if (((int)Buttons & (1 << (int)TMsgDlgBtn.mbCancel)) != 0)
				CancelButtonControl = TMsgDlgBtn.mbCancel;
			else
				if (((int)Buttons & (1 << (int)TMsgDlgBtn.mbNo)) != 0)
					CancelButtonControl = TMsgDlgBtn.mbNo;
				else
					CancelButtonControl = TMsgDlgBtn.mbOK;

			// The arguments override only when they differ from mbOK and mbCancel. Passing those
			// values explicitly therefore keeps the implicit choice above.
			if (DefaultBtn != TMsgDlgBtn.mbOK)
				DefaultButtonControl = DefaultBtn;

			if (CancelBtn != TMsgDlgBtn.mbCancel)
				CancelButtonControl = CancelBtn;

			// The button row is centered: the first button starts half the leftover width in, and
			// each next one moves right by ButtonWidth + ButtonSpacing.
			X = ((fr.ClientWidth - ButtonGroupWidth) >> 1);
			B = TMsgDlgBtn.mbYes;
			do
			{
				if (((int)Buttons & (1 << (int)B)) != 0)
				{
					// Name and ModalResult come from tables indexed by the button's ordinal, so
					// ShowModal returns that table's value for the clicked button.
					Button = raltaLia.Units.raltaLia.MsgDlgButtonClass.CreateInstance(fr) as TControl;
					Button.Name = raltaLia.Units.raltaLia.DelphiButtonNames[(byte)B];
					Button.Parent = fr;
					var CaptionStr = GetDlgButtonCaption(B);
					IntSetStringProp(Button, "Caption", CaptionStr);
					PropInfo = TypInfo.GetPropInfo(Button.GetType(), "ModalResult");
					if (PropInfo != null)
						TypInfo.SetOrdProp(Button, PropInfo, raltaLia.Units.raltaLia.DelphiModalResults[(byte)B]);
					PropInfo = TypInfo.GetPropInfo(Button.GetType(), "Default");
					// Store Default/Cancel properties
					if (PropInfo != null && B == DefaultButtonControl)
					{
						TypInfo.SetOrdProp(Button, PropInfo, 1);
						// The default button also gets initial focus, so Enter activates it.
						fr.ActiveControl = Button as TWinControl;
					}
					PropInfo = TypInfo.GetPropInfo(Button.GetType(), "Cancel");
					if (PropInfo != null && B == CancelButtonControl)
						TypInfo.SetOrdProp(Button, PropInfo, 1);
					// Buttons sit below the label area after a gap of IconTextHeight.
					Button.SetBounds(X, LabelRectHeight + Y + IconTextHeight, ButtonWidth, ButtonHeight);
					X += ButtonWidth + ButtonSpacing;
				}
				B = (TMsgDlgBtn)((byte)B + 1);
			} while (B <= TMsgDlgBtn.mbHelp);
			return fr;
		}
		/// <summary>
		/// X and Y of -1 keep the centered position computed by CreateMessageDialog, and the help
		/// file name is empty.
		/// </summary>
		public int MessageDlg(
			[In]string Msg,
			TMsgDlgType DlgType,
			TMsgDlgButtons Buttons,
			int HelpCtx,
			[In, DefaultParameterValue(TMsgDlgBtn.mbOK)] TMsgDlgBtn DefaultBtn,
			[In, DefaultParameterValue(TMsgDlgBtn.mbCancel)] TMsgDlgBtn CancelBtn)
		{
			var defaultHelpFile = MessageDlgPosHelp(Msg, DlgType, Buttons, HelpCtx, -1, -1,
				"", DefaultBtn, CancelBtn);
			return (defaultHelpFile);
		}
		public int MessageDlgPos(
			[In]string Msg,
			TMsgDlgType DlgType,
			TMsgDlgButtons Buttons,
			int HelpCtx,
			int X,
			int Y,
			[In, DefaultParameterValue(TMsgDlgBtn.mbOK)] TMsgDlgBtn DefaultBtn,
			// теоретически не обязательно
			[In, DefaultParameterValue(TMsgDlgBtn.mbCancel)] TMsgDlgBtn CancelBtn)
		{
			int Result = MessageDlgPosHelp(Msg, DlgType, Buttons, HelpCtx, X, Y,
			  "", DefaultBtn, CancelBtn);

			return Result;
		}
		public int MessageDlgPosHelp(
			[In]string Msg,
			TMsgDlgType DlgType,
			TMsgDlgButtons Buttons,
			int HelpCtx,
			int X,
			int Y,
			[In] string HelpFileName,
			[In, DefaultParameterValue(TMsgDlgBtn.mbOK)]TMsgDlgBtn DefaultBtn,
			[In, DefaultParameterValue(TMsgDlgBtn.mbCancel)]TMsgDlgBtn CancelBtn)
		{
			// The dialog is created before the try, so a failure there leaves nothing to release.
			// Release in finally runs after ShowModal has returned its modal result.
			var dialog = CreateMessageDialog(Msg, DlgType, Buttons, DefaultBtn, CancelBtn);
			try
			{
				dialog.HelpContext = (THelpContext)HelpCtx;
				dialog.HelpFile = HelpFileName;
				// Only non-negative coordinates replace the computed position, so -1 keeps it.
				if (X >= 0)
					dialog.Left = X;
				if (Y >= 0)
					dialog.Top = Y;
				return dialog.ShowModal();
			}
			finally
			{
				dialog.Release();
			}
		}
		public void ShowMessage(
			[In] string Msg)
		{
			ShowMessagePos(Msg, -1, -1);
		}
		public void ShowMessageFmt(
			[In] string Msg,
			params object[] Params)
		{
			// Msg is a SysUtils.Format pattern filled from Params before display.
			ShowMessage(SysUtils.Format(Msg, Params));
		}
		public void ShowMessagePos(
			[In] string Msg,
			int X,
			int Y)
		{
			// A plain message: mtCustom uses the application title as caption, and OK is the only
			// button.
			MessageDlgPos(Msg, TMsgDlgType.mtCustom, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0, X, Y,
				TMsgDlgBtn.mbOK, TMsgDlgBtn.mbCancel);
		}
		public string InputBox(
			[In]string ACaption,
			[In]string APrompt,
			[In]string ADefault,
			[In, DefaultParameterValue('\0')] char APasswordChar)
		{
			// Result starts as ADefault because InputQuery changes it only on OK, so Cancel or
			// close returns the default.
			string Result = ADefault;
			InputQuery(ACaption, APrompt, ref Result, APasswordChar);

			return Result;
		}

		public bool InputQuery(
			[In]string ACaption,
			[In]string APrompt,
			ref string Value,
			[In, DefaultParameterValue('\0')] char APasswordChar)
		{
			TForm frResult;
			TRect CRect;
			int ButtonTop;
			int ButtonHeight;
			TMsgDlgBtn TestBtn;
			MemberInfo PropInfo;
			TControl Prompt;
			TControl Edit;
			TControl OKButton;
			TControl CancelButton;
			bool Result = false;

			frResult = raltaLia.Units.raltaLia.MsgDlgFormClass.CreateInstance(Forms.Application) as TForm;
			try
			{
				frResult.Canvas.Font = frResult.Font;
				var point = raltaLia.Units.raltaLia.SiGetAveCharSize(frResult.Canvas);
				frResult.BorderStyle = TFormBorderStyle.bsDialog;
				IntSetStringProp(frResult, "Caption", ACaption);
				// This width is provisional; it is replaced once the button widths are known.
				frResult.ClientWidth = Windows.MulDiv(180, point.X, 4);
				frResult.Position = TPosition.poScreenCenter;
				// ButtonSpacing here holds the running button width, starting at 50 dialog units.
				// Captions are built from DelphiButtonNames with underscores turned into spaces,
				// looked up in FDlgsCaptions, and decoded from UTF-8 when FStoreAsUTF8 is set.
				int ButtonSpacing = (Windows.MulDiv(50, point.X, 4));
				int ButtonWidth = 0;
				TMsgDlgButtons DialogButtons = (TMsgDlgButtons)((1 << (int)TMsgDlgBtn.mbOK) | (1 << (int)TMsgDlgBtn.mbCancel));
				TestBtn = TMsgDlgBtn.mbYes;
				do
				{
					if (((int)DialogButtons & (1 << (int)TestBtn)) != 0)
					{
						string tempCaption = raltaLia.Units.raltaLia.DelphiButtonNames[(byte)TestBtn];
						tempCaption = raltaLia.Units.raltaLia.ReplaceStr(tempCaption, "_", " ", true);
						tempCaption = GetTextFrom(FDlgsCaptions, tempCaption, true);
						if (FStoreAsUTF8)
						{
							AnsiString tmpForUTF8 = new AnsiString();
							tmpForUTF8.Data = Borland.Delphi.Units.System.ToAnsiText(tempCaption);
							tempCaption = raltaLia.Units.raltaLia.siUTF8Decode(tmpForUTF8);
						}
						var ARect = Types.Rect(0, 0, 0, 0);
						Windows.DrawText(frResult.Canvas.Handle, tempCaption, -1, ref ARect,
							(uint)(Windows.DT_CALCRECT | Windows.DT_SINGLELINE | frResult.DrawTextBiDiModeFlagsReadingOnly()));
						ButtonWidth = ARect.Right - ARect.Left + 8;
					}
					if (ButtonWidth > ButtonSpacing)
						ButtonSpacing = ButtonWidth;
					TestBtn = (TMsgDlgBtn)((byte)TestBtn + 1);
				} while (TestBtn <= TMsgDlgBtn.mbHelp);
				ButtonWidth = ButtonSpacing;
				// The width fits two buttons plus 36 px of margins and gap.
				frResult.ClientWidth = ((ButtonWidth << 1) + 36);

				Windows.SetRect(out CRect, 0, 0, Forms.Screen.Width / 2, 0);
				Windows.DrawText(frResult.Canvas.Handle, APrompt, (APrompt != null ? APrompt.Length : 0) + 1, ref CRect,
					(uint)(Windows.DT_EXPANDTABS | Windows.DT_CALCRECT | Windows.DT_WORDBREAK | frResult.DrawTextBiDiModeFlagsReadingOnly()));
				// The form widens when the prompt plus an 8-dialog-unit margin on each side does
				// not fit.
				if (frResult.ClientWidth <= CRect.Right + (Windows.MulDiv(8, point.X, 4) << 1))
					frResult.ClientWidth = (Windows.MulDiv(8, point.X, 4) << 1) +
						CRect.Right + 36;
				Prompt = raltaLia.Units.raltaLia.MsgDlgLabelClass.CreateInstance(frResult) as TControl;
				Prompt.Parent = frResult;
				IntSetStringProp(Prompt, "Caption", APrompt);
				Prompt.Left = Windows.MulDiv(8, point.X, 4);
				Prompt.Top = Windows.MulDiv(8, point.Y, 8);
				// MaxWidth keeps the wrapped prompt inside the side margins.
				Prompt.Constraints.MaxWidth = (TConstraintSize)(frResult.ClientWidth - (Prompt.Left << 1));
				PropInfo = TypInfo.GetPropInfo(Prompt.GetType(), "WordWrap");
				if (PropInfo != null)
					TypInfo.SetOrdProp(Prompt, PropInfo, 1);
				Edit = raltaLia.Units.raltaLia.MsgDlgEditClass.CreateInstance(frResult) as TControl;
				Edit.Parent = frResult;
				Edit.Left = Prompt.Left;
				Edit.Top = Prompt.Top + Prompt.Height + 5;
				Edit.Width = (frResult.ClientWidth - (Edit.Left << 1));
				PropInfo = TypInfo.GetPropInfo(Edit.GetType(), "MaxLength");
				// The edit accepts at most 255 characters when it has a MaxLength property.
				if (PropInfo != null)
					TypInfo.SetOrdProp(Edit, PropInfo, 255);
				IntSetStringProp(Edit, "Text", Value);
				PropInfo = TypInfo.GetPropInfo(Edit.GetType(), "PasswordChar");
				if (PropInfo != null)
					TypInfo.SetOrdProp(Edit, PropInfo, APasswordChar);
				(Edit as TEdit).SelectAll();
				ButtonTop = (Edit.Top + Edit.Height + 15);
				ButtonHeight = (Windows.MulDiv(14, point.Y, 8));
				OKButton = raltaLia.Units.raltaLia.MsgDlgButtonClass.CreateInstance(frResult) as TControl;
				OKButton.Parent = frResult;
				IntSetStringProp(OKButton, "Caption", GetTextFrom(FDlgsCaptions, "OK", true));
				PropInfo = TypInfo.GetPropInfo(OKButton.GetType(), "ModalResult");
				if (PropInfo != null)
					TypInfo.SetOrdProp(OKButton, PropInfo, Controls.mrOk);
				// Store Default/Cancel properties
				PropInfo = TypInfo.GetPropInfo(OKButton.GetType(), "Default");
				if (PropInfo != null)
					TypInfo.SetOrdProp(OKButton, PropInfo, 1);
				// OK sits left of center and Cancel right of center, with 8 px between them.
				OKButton.SetBounds((frResult.ClientWidth >> 1) - ButtonWidth - 4, ButtonTop, ButtonWidth, ButtonHeight);
				CancelButton = raltaLia.Units.raltaLia.MsgDlgButtonClass.CreateInstance(frResult) as TControl;
				CancelButton.Parent = frResult;
				IntSetStringProp(CancelButton, "Caption", GetTextFrom(FDlgsCaptions, "Cancel", true));
				PropInfo = TypInfo.GetPropInfo(CancelButton.GetType(), "ModalResult");
				if (PropInfo != null)
					TypInfo.SetOrdProp(CancelButton, PropInfo, Controls.mrCancel);
				PropInfo = TypInfo.GetPropInfo(CancelButton.GetType(), "Cancel");
				if (PropInfo != null)
					TypInfo.SetOrdProp(CancelButton, PropInfo, 1);
				CancelButton.SetBounds((frResult.ClientWidth >> 1) + 4, ButtonTop, ButtonWidth, ButtonHeight);
				// The height follows the Cancel button's bottom edge plus 13 px.
				frResult.ClientHeight = (CancelButton.Top + CancelButton.Height + 13);
				// 1 is mrOk; any other result leaves Value and Result unchanged.
				if (frResult.ShowModal() == 1)
				{
					PropInfo = TypInfo.GetPropInfo(Edit.GetType(), "Text");
					if (PropInfo != null)
					{
						if (FStoreAsUTF8)
						{
							// FStoreAsUTF8 is cleared only for this read and then restored, so
							// siGetStrprop runs with the flag off.
							FStoreAsUTF8 = false;
							Value = siGetStrprop(Edit, PropInfo);
							FStoreAsUTF8 = true;
						}
						else
							Value = siGetStrprop(Edit, PropInfo);
					}
					else
						Value = (Edit as TEdit).Text;
					Result = true;
				}
			}
			finally
			{
				// Free is used here; the modal loop has already ended when finally runs.
				frResult.Free();
			}
			return Result;
		}
		/// <summary>
		/// Each get returns the backing list itself, not a copy, and each set delegates to its Set
		/// method.
		/// </summary>
		public TStrings get_Captions()
		{
			TStrings Result = FCaptions;
			return Result;
		}
		public void set_Captions(TStrings Value)
		{
			SetCaptions(Value);
		}
		/// <summary>
		/// Returning false means default Delphi streaming does not write this property.
		/// </summary>
		public bool stored_Captions()
		{
			bool Result = false;
			return Result;
		}
		public TStrings get_Hints()
		{
			TStrings Result = FHints;
			return Result;
		}
		public void set_Hints(TStrings Value)
		{
			SetHints(Value);
		}
		public bool stored_Hints()
		{
			bool Result = false;
			return Result;
		}
		public TStrings get_DisplayLabels()
		{
			TStrings Result = FDisplayLabels;
			return Result;
		}
		public void set_DisplayLabels(TStrings Value)
		{
			SetLabels(Value);
		}
		public bool stored_DisplayLabels()
		{
			bool Result = false;
			return Result;
		}
		public TStrings get_Strings()
		{
			TStrings Result = FStrings;
			return Result;
		}
		public void set_Strings(TStrings Value)
		{
			SetStrings(Value);
		}
		public bool stored_Strings()
		{
			bool Result = false;
			return Result;
		}
		public TStrings get_Fonts()
		{
			TStrings Result = FFonts;
			return Result;
		}
		public void set_Fonts(TStrings Value)
		{
			SetFonts(Value);
		}
		public bool stored_Fonts()
		{
			bool Result = false;
			return Result;
		}
		public TStrings get_MultiLines()
		{
			TStrings Result = FMultiLines;
			return Result;
		}
		public void set_MultiLines(TStrings Value)
		{
			SetMultiLines(Value);
		}
		public bool stored_MultiLines()
		{
			bool Result = false;
			return Result;
		}

		public TStrings get_DlgsCaptions()
		{
			TStrings Result = FDlgsCaptions;
			return Result;
		}
		public void set_DlgsCaptions(TStrings Value)
		{
			SetDlgsCaptions(Value);
		}
		public bool stored_DlgsCaptions()
		{
			bool Result = false;
			return Result;
		}

		public TStrings get_OtherStrings()
		{
			TStrings Result = FOthers;
			return Result;
		}
		public void set_OtherStrings(TStrings Value)
		{
			SetOthers(Value);
		}
		public bool stored_OtherStrings()
		{
			bool Result = false;
			return Result;
		}

		/// <summary>
		/// Locales maps to FSystem and SetSystem.
		/// </summary>
		public TStrings get_Locales()
		{
			TStrings Result = FSystem;
			return Result;
		}
		public void set_Locales(TStrings Value)
		{
			SetSystem(Value);
		}
	}
}
