/*
 * Switches the language through LangManager.ChangeLang and reads lang.xml and the dictionaries
 * from the working folder with XmlSerializer to check what was written. Both tests change a file
 * the whole folder shares, so each puts it back in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using IndyConfig_v4;
using Xunit;

namespace IndyConfig.Tests
{
    /// <summary>
    /// The language menu: ChangeLang rewrites lang.xml in the working folder, which the program reads at its next start.
    /// </summary>
    public class LanguageTests
    {
        private static T Read<T>(string path)
        {
            // The stream is disposed once Deserialize returns. A file that doesn't fit T makes
            // Deserialize throw.
            using (Stream stream = File.OpenRead(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        [Fact]
        public void RussianIsStoredAndItsFileReadsBackAsAtStart()
        {
            Assert.Contains("Русский", LangManager.GetLangs());
            try
            {
                Assert.True(LangManager.ChangeLang("Русский"));

                LangManager.LangSettings settings = Read<LangManager.LangSettings>("lang.xml");
                Assert.Equal("ru", settings.CurrentLang);
                // Takes the path from the first LangsInfo entry that has one for the current
                // language. First throws if none does.
                string path = settings.LangsInfo.Select(l => l.GetPath(settings.CurrentLang)).First(p => p != null);
                var russian = Read<LangManager.SerializableDictionary<string, string>>(path);
                var english = Read<LangManager.SerializableDictionary<string, string>>("lang_en.xml");
                // Both key lists are sorted, so only the sets of keys are compared, not their
                // order in the files.
                Assert.Equal(english.Keys.OrderBy(k => k), russian.Keys.OrderBy(k => k));
                Assert.Equal("Идентификатор", russian["SniffFileID"]);
            }
            finally
            {
                LangManager.ChangeLang("English");
            }
            Assert.Equal("en", Read<LangManager.LangSettings>("lang.xml").CurrentLang);
        }

        [Fact]
        public void ChangeWritesAShorterLangXmlWhole()
        {
            string saved = File.ReadAllText("lang.xml");
            try
            {
                // A lang.xml longer than the one ChangeLang writes (another serializer's layout).
                File.WriteAllText("lang.xml", saved.Replace("<LangsInfo>", "<!-- " + new string('x', 200) + " -->\n  <LangsInfo>"));
                // If ChangeLang wrote over the longer file without cutting it to the new length,
                // the leftover tail would make the Read below fail.
                Assert.True(LangManager.ChangeLang("English"));
                Assert.Equal("en", Read<LangManager.LangSettings>("lang.xml").CurrentLang);
            }
            finally
            {
                File.WriteAllText("lang.xml", saved);
            }
        }
    }
}
