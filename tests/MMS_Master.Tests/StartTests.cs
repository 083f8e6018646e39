/*
 * Checks that the menu XML files under MMS_Master/src/Menus and the English localization file hold
 * what the code that reads them expects. MenusFolder finds the source folder by walking up from
 * the test binaries, and Load parses one named file from it. Each test then queries its document
 * with XPath and asserts on the nodes found. The tests share no state, so they can run in any
 * order.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace MMS_Master.Tests
{
    /// <summary>
    /// The menu documents the main window loads at start (MMS_Master/src/Menus): a page is found
    /// by the part of its ID before the last colon, which must be the ID of the main button it
    /// stands under, and the shuttle keys are read for every setting type.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// Walks up from the test output folder until an ancestor holds MMS_Master/src/Menus, so
        /// the files are found wherever the build output sits inside the repository; if no ancestor
        /// has it, dir ends null and Assert.NotNull fails the test.
        /// </summary>
        private static string MenusFolder()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "MMS_Master", "src", "Menus")))
                dir = dir.Parent;
            Assert.NotNull(dir);
            return Path.Combine(dir.FullName, "MMS_Master", "src", "Menus");
        }

        private static XmlDocument Load(string name)
        {
            XmlDocument doc = new XmlDocument();
            // XmlDocument.Load throws for a missing or malformed file, which fails the calling
            // test before any assertion.
            doc.Load(Path.Combine(MenusFolder(), name));
            return doc;
        }

        /// <summary>
        /// Each row gives the file, the prefix every main ID must carry, an XPath to one known
        /// page, and that page's expected ID, which pins the document's shape before the general
        /// loop runs.
        /// </summary>
        [Theory]
        [InlineData("SWR_Main_Nav.xml", "SWR", "//MainNavRoot/Button_15/Second_Level/Button_13/@ID", "SWR:Eng_Setup:Status")]
        [InlineData("eDPM_Main_Nav.xml", "eDPM", "//MainNavRoot/Button_09/Second_Level/Button_01/@ID", "eDPM:eDPM:Transform")]
        public void EveryPageStandsUnderTheMainLevelOfItsButton(string file, string menu, string firstPagePath, string firstPage)
        {
            XmlDocument doc = Load(file);

            Assert.Equal(firstPage, doc.SelectSingleNode(firstPagePath).InnerText);
            XmlNodeList mainButtons = doc.SelectNodes("/MainNavRoot/*");
            Assert.NotEmpty(mainButtons.Cast<XmlNode>());
            foreach (XmlNode main in mainButtons)
            {
                string mainId = main.Attributes["ID"].InnerText;
                Assert.StartsWith(menu + ":", mainId);
                foreach (XmlNode page in main.SelectNodes("Second_Level/*"))
                {
                    string pageId = page.Attributes["ID"].InnerText;
                    // Example: "SWR:Eng_Setup:Status" has its last colon at index 13, so Substring
                    // gives "SWR:Eng_Setup", which must equal its main button's ID; a page ID with
                    // no colon gives -1 and Substring throws.
                    Assert.Equal(mainId, pageId.Substring(0, pageId.LastIndexOf(':')));
                }
            }
        }

        [Fact]
        public void EveryShuttleSettingHasItsOwnKey()
        {
            XmlDocument doc = Load("ShuttleProKeySettings.xml");
            // Twenty types in all: five knobs, Center_Value, and seven each of Increase_Value_ and
            // Decrease_Value_.
            string[] types = new[] { "KnobControl_1", "KnobControl_2", "KnobControl_3", "KnobControl_4", "KnobControl_5", "Center_Value" }
                .Concat(Enumerable.Range(1, 7).Select(i => "Increase_Value_" + i))
                .Concat(Enumerable.Range(1, 7).Select(i => "Decrease_Value_" + i)).ToArray();

            // The XPath takes the first Setting whose Type child matches; a type with no Setting
            // makes SelectSingleNode return null, and reading InnerText then throws.
            string[] keys = types.Select(t => doc.SelectSingleNode("/Settings/Setting[Type='" + t + "']/Key").InnerText).ToArray();

            Assert.All(keys, k => Assert.False(string.IsNullOrEmpty(k)));
            // Equal counts mean no two setting types share a key.
            Assert.Equal(keys.Length, keys.Distinct().Count());
            Assert.NotNull(Load("QuickLinkTab.xml").SelectSingleNode("/QuickLink"));
        }

        [Fact]
        public void EveryTextOfTheLocalizationTableStandsInTheEnglishFile()
        {
            // The pages read these paths and take .InnerText of the node, so a path the file lacks
            // fails where the message is shown.
            var localization = new MMS_Master.Localization.LocalizationMgr("Localization", "en-US");
            // Reflection gathers every public static const string of the types nested in
            // LocalizationTable (a '+' marks a nested type in FullName); each value is an XPath
            // into the English file.
            string[] paths = typeof(MMS_Master.Localization.LocalizationTable).Assembly.GetTypes()
                .Where(t => t.FullName.StartsWith("MMS_Master.Localization.LocalizationTable+"))
                .SelectMany(t => t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                .Where(f => f.IsLiteral && f.FieldType == typeof(string))
                .Select(f => (string)f.GetRawConstantValue()).ToArray();

            // A known constant must be among the paths, so a reflection query that matched nothing
            // cannot let Assert.All pass on an empty array.
            Assert.Contains(MMS_Master.Localization.LocalizationTable.EngSetupTable.Mocha.SharedDirectoryNotSet, paths);
            Assert.All(paths, path => Assert.NotNull(localization.SelectSingleNode(path)));
        }
    }
}
