/*
 * Checks the translation components against a small two-language file written to a temporary path
 * and deleted in finally. The file sets the delimiter that splits each string's per-language texts
 * and names French as language 1 and English as language 2. One test drives a component through a
 * dispatcher, one loads a language straight into the component, and one saves everything back to a
 * stream and looks for the file's lines.
 */
using System.IO;
using Borland.Vcl;
using raltaLia;
using Xunit;

namespace Devart.Tests
{
    /// <summary>The translation suite: a dispatcher loads a translation file into its component and switches language.</summary>
    public class TraductionSuiteTests
    {
        [Fact]
        public void DispatcherSwitchesTheLanguageOfTheTexts()
        {
            string file = WriteFrenchEnglishFile();
            try
            {
                var owner = new TDataModule(null);
                var dispatcher = new TsiLangDispatcher(owner);
                dispatcher.FileName = file;
                var lang = new TsiCustomLang(owner);
                lang.LangDispatcher = dispatcher;

                // Language numbers start at 1, and after the file loads the first language is
                // active.
                Assert.Equal(2, dispatcher.NumOfLanguages);
                Assert.Equal("Francais", dispatcher.Language);
                Assert.Equal("Bonjour", lang.GetText("strBonjour"));

                // a language the components refuse leaves the dispatcher on the active one
                Assert.Throws<ELanguageError>(() => dispatcher.ActiveLanguage = 3);
                Assert.Equal(1, dispatcher.ActiveLanguage);
                Assert.Equal(1, lang.ActiveLanguage);

                dispatcher.ActiveLanguage = 2;
                Assert.Equal(2, lang.ActiveLanguage);
                Assert.Equal("English", dispatcher.Language);
                Assert.Equal("Hello", lang.GetText("strBonjour"));
                // strSeul has nothing after the delimiter, so its English text is empty.
                // GetTextOrDefault then returns the French text, "Seul", instead.
                Assert.Equal("", lang.GetText("strSeul"));
                Assert.Equal("Seul", lang.GetTextOrDefault("strSeul"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static string WriteFrenchEnglishFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "traduction_" + System.Guid.NewGuid().ToString("N") + ".sil");
            // Each line in [Strings] holds the component class and string name, then the texts for
            // language 1 and 2 joined by the delimiter from [OPTIONS].
            File.WriteAllText(file,
                "[OPTIONS]\r\nDELIMITER=~!@#\r\n" +
                "[Language names - for internal use only!]\r\nLanguage_1=Francais\r\nLanguage_2=English\r\n" +
                "[Strings]\r\nTDataModule.strBonjour=Bonjour~!@#Hello\r\nTDataModule.strSeul=Seul~!@#\r\n");
            return file;
        }

        [Fact]
        public void LoadingALanguageTheComponentLacksAddsItsTexts()
        {
            string file = WriteFrenchEnglishFile();
            try
            {
                var lang = new TsiCustomLang(new TDataModule(null));
                // No dispatcher is involved here: the component reads the English column straight
                // from the file and ends up with two languages.
                lang.LoadLanguageByProp(TStringsType.stStrings, file, "English");

                Assert.Equal(2, lang.NumOfLanguages);
                lang.ActiveLanguage = 2;
                Assert.Equal("Hello", lang.GetText("strBonjour"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SavingAllKeepsEverySection()
        {
            string file = WriteFrenchEnglishFile();
            try
            {
                var owner = new TDataModule(null);
                var dispatcher = new TsiLangDispatcher(owner);
                dispatcher.FileName = file;
                var lang = new TsiCustomLang(owner);
                lang.LangDispatcher = dispatcher;

                var stream = new TMemoryStream();
                lang.SaveAllToStream(stream, "~!@#");
                // Writing leaves the stream position at the end, so it is rewound before the
                // string list reads it back.
                stream.Position = 0;
                var saved = new TStringList();
                saved.LoadFromStream(stream);

                Assert.Contains("[Strings]", saved.Text);
                // The saved line uses the same delimiter as the source file, so it matches the
                // original text exactly.
                Assert.Contains("TDataModule.strBonjour=Bonjour~!@#Hello", saved.Text);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
