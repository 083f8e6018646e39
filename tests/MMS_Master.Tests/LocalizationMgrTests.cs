/*
 * Checks LocalizationMgr against XML language files. With the shipped folder it picks a language
 * by code and answers XPath lookups with a node or its text. With a temporary folder of two files
 * it lists each file's language, falls back to English for an unknown code, and switches texts
 * when the selected language changes.
 */
using System;
using System.IO;
using System.Linq;
using MMS_Master.Localization;
using Xunit;

namespace MMS_Master.Tests
{
    public class LocalizationMgrTests
    {
        [Fact]
        public void SelectsTheTextOfANodeFromTheShippedLanguageFile()
        {
            var localization = new LocalizationMgr("Localization", "en-US");

            Assert.Equal("en-US", localization.SelectedLanguageInfo.ShortName);
            Assert.Equal("English", localization.SelectedLanguageInfo.Name);
            Assert.Equal("Caution", localization.SelectSingleNode("//MMS_Master/Message/Caution").InnerText);
            // Where the resources give a text, the node holds it.
            Assert.Equal("An unknown error has occurred.", localization.SelectSingleValue("//MMS_Master/ImageStore/Library/UnknownError"));
            // The path kept in LocalizationTable must name a node that the shipped English file
            // holds.
            Assert.NotNull(localization.SelectSingleNode(LocalizationTable.MessageViewTable.StoppingRestore));
            // A node the file lacks gives no node and an empty value.
            Assert.Null(localization.SelectSingleNode("//MMS_Master/Message/NoSuchMessage"));
            Assert.Equal(string.Empty, localization.SelectSingleValue("//MMS_Master/Message/NoSuchMessage"));
        }

        [Fact]
        public void SwitchesToAnotherLanguageOfTheFolderAndFallsBackToEnglish()
        {
            // A fresh folder per run, named from a GUID, so that only the two files written here
            // become languages.
            string folder = Path.Combine(Path.GetTempPath(), "loc" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // English is copied in so that the fallback for an unknown code has a file to land
                // on.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Localization", "en-US.xml"), Path.Combine(folder, "en-US.xml"));
                // The Language attribute gives this file's name "Deutsch", and the file name gives
                // its short name "de".
                File.WriteAllText(Path.Combine(folder, "de.xml"),
                    "<MMS_Master Language=\"Deutsch\"><Message><Caution>Vorsicht</Caution></Message></MMS_Master>");

                // An unknown code falls back to English.
                var localization = new LocalizationMgr(folder, "xx");
                Assert.Equal("en-US", localization.SelectedLanguageInfo.ShortName);
                // Sorted here, so the order in which the folder lists its files does not matter.
                Assert.Equal(new[] { "Deutsch", "English" }, localization.LanguageInfos.Select(l => l.Name).OrderBy(n => n));

                // Choosing an entry of the list switches the texts that SelectSingleValue reads.
                localization.SelectedLanguageInfo = localization.LanguageInfos.Single(l => l.ShortName == "de");
                Assert.Equal("Vorsicht", localization.SelectSingleValue("//MMS_Master/Message/Caution"));
                Assert.Equal("de", new LocalizationMgr(folder, "de").SelectedLanguageInfo.ShortName);
            }
            finally
            {
                // Removed with its files even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }
    }
}
