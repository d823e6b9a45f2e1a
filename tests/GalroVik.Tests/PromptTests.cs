/*
 * Checks that Prompt hands each dialog call to the IMessageBoxService given to Initialiser. Prompt
 * keeps that service between calls, so it is set before the first call. A fake service here
 * records what reached it and gives fixed answers.
 */
using GalroVik.FW.Classe;
using GalroVik.FW.Interface;
using GalroVik.FW.MyEnum;
using Xunit;

namespace GalroVik.Tests
{
    public class PromptTests
    {
        /// <summary>
        /// Error, information and warning calls record their message behind a one-letter prefix.
        /// ShowYesNo records the bare message and answers No, and the input dialog returns the
        /// default value with "!" added.
        /// </summary>
        private sealed class Boites : IMessageBoxService
        {
            public string Dernier;
            public void ShowError(string message, string caption = null) { Dernier = "E:" + message; }
            public void ShowInformation(string message, string caption = null) { Dernier = "I:" + message; }
            public void ShowWarning(string message, string caption = null) { Dernier = "W:" + message; }
            public CustomDialogResults ShowYesNo(string message, CustomDialogIcons icon, string caption = null) { Dernier = message; return CustomDialogResults.No; }
            public CustomDialogResults ShowInputDialog(string label, string caption, string valeurdefaut, out string valeursaisie) { valeursaisie = valeurdefaut + "!"; return CustomDialogResults.Ok; }
            public CustomDialogResults ShowYesNoCancel(string message, CustomDialogIcons icon, string caption = null) { return CustomDialogResults.Cancel; }
            public CustomDialogResults ShowOkCancel(string message, CustomDialogIcons icon, string caption = null) { return CustomDialogResults.Ok; }
            public CustomDialogResults ShowSaveFileDialog(string extension, string filter, out string filename) { filename = null; return CustomDialogResults.Cancel; }
            public CustomDialogResults ShowOpenFileDialog(string extension, string filter, out string filename) { filename = null; return CustomDialogResults.Cancel; }
            public CustomDialogResults ShowMyYesNo(string message, CustomDialogIcons icon, string caption = null) { return CustomDialogResults.Yes; }
        }

        [Fact]
        public void LesQuestionsPassentParLeServiceDonne()
        {
            var boites = new Boites();
            Prompt.Initialiser(boites);

            Prompt.ShowError("Disque plein");
            Assert.Equal("E:Disque plein", boites.Dernier);
            // The No comes from the fake, showing the service's answer is passed through.
            Assert.Equal(CustomDialogResults.No, Prompt.ShowYesNo("Supprimer ?", CustomDialogIcons.Question));
            Assert.Equal("Supprimer ?", boites.Dernier);
            string saisie;
            // The out value comes back from the service unchanged: default "abc" gives "abc!".
            Assert.Equal(CustomDialogResults.Ok, Prompt.ShowInputDialog("Nom", "Titre", "abc", out saisie));
            Assert.Equal("abc!", saisie);
        }
    }
}
