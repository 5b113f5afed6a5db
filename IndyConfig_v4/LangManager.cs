/*
 * Loads UI strings once and serves them by key. The static constructor reads lang.xml into
 * LangSettings, takes the entry whose ShortName equals CurrentLang, and deserializes that entry's
 * file into a string dictionary through SerializableDictionary's XML format. Errors there are
 * shown in a message box rather than thrown, so the fields can stay null. ChangeLang only rewrites
 * lang.xml and does not reload the dictionary, so the new choice applies after the next start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace IndyConfig_v4
{
    public class LangManager
    {
        /// <summary>
        /// Uses &lt;item&gt;&lt;key&gt;…&lt;/key&gt;&lt;value&gt;…&lt;/value&gt;&lt;/item&gt;
        /// elements under a Dictionary root; for string types XmlSerializer wraps each key and
        /// value in a &lt;string&gt; element.
        /// </summary>
        [XmlRoot("Dictionary")]
        public class SerializableDictionary<TKey, TValue>
            : Dictionary<TKey, TValue>, IXmlSerializable
        {
            #region IXmlSerializable Members
            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return null;
            }

            public void ReadXml(System.Xml.XmlReader reader)
            {
                XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
                XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

                // IsEmptyElement must be taken before Read moves past the start tag; a
                // self-closing root leaves the dictionary empty and has no end tag to consume.
                bool wasEmpty = reader.IsEmptyElement;
                reader.Read();

                if (wasEmpty)
                    return;

                while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    reader.ReadStartElement("item");

                    reader.ReadStartElement("key");
                    TKey key = (TKey)keySerializer.Deserialize(reader);
                    reader.ReadEndElement();

                    reader.ReadStartElement("value");
                    TValue value = (TValue)valueSerializer.Deserialize(reader);
                    reader.ReadEndElement();

                    // Dictionary.Add throws on a repeated key, so a file with duplicate keys fails
                    // to load.
                    this.Add(key, value);

                    reader.ReadEndElement();
                    // Skips whitespace so the loop test sees the next item or the root's end tag.
                    reader.MoveToContent();
                }
                reader.ReadEndElement();
            }

            /// <summary>
            /// Writes only the items; the enclosing element comes from the caller's serializer.
            /// </summary>
            public void WriteXml(System.Xml.XmlWriter writer)
            {
                XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
                XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

                foreach (TKey key in this.Keys)
                {
                    writer.WriteStartElement("item");

                    writer.WriteStartElement("key");
                    keySerializer.Serialize(writer, key);
                    writer.WriteEndElement();

                    writer.WriteStartElement("value");
                    TValue value = this[key];
                    valueSerializer.Serialize(writer, value);
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
            }
            #endregion
        }

        public class LangSettings
       {
            public struct LangDesc
            {
                public string Name;
                public string ShortName;
                public string PathToLangFile;

                /// <summary>
                /// Returns the path only on an exact, case-sensitive ShortName match, otherwise
                /// null.
                /// </summary>
                public string GetPath(string shortName)
                {
                    if (this.ShortName == shortName)
                        return this.PathToLangFile;
                    else
                        return null;
                }
            }

            public string CurrentLang;
            public List<LangDesc> LangsInfo;

            public LangSettings()
            {
                this.LangsInfo = new List<LangDesc>();
            }
        }

        private static LangSettings langSettings;

        private static SerializableDictionary<string, string> localization;

        static LangManager()
        {
            Stream fS = null;
            try
            {
                fS = File.OpenRead("lang.xml");
                XmlSerializer langSettingsSer = new XmlSerializer(typeof(LangSettings));
                langSettings = langSettingsSer.Deserialize(fS) as LangSettings;

                string currentLangPath = "";
                // The first entry with a matching ShortName wins; if none matches, the loop ends
                // with null.
                foreach(LangSettings.LangDesc l in langSettings.LangsInfo)
                {
                    currentLangPath = l.GetPath(langSettings.CurrentLang);
                    if (currentLangPath != null)
                        break;
                }

                if (currentLangPath == null)
                    throw new Exception("Localization file not found");

                // finally closes only the last stream, so lang.xml is closed before fS is reused.
                fS.Close();
                fS = File.OpenRead(currentLangPath);
                XmlSerializer langDictSer = new XmlSerializer(typeof(SerializableDictionary<string, string>));
                localization = langDictSer.Deserialize(fS) as SerializableDictionary<string, string>;
            }
            catch(FileNotFoundException)
            {
                // A missing lang.xml or language file lands here; both handlers let the type
                // finish initializing.
                MessageBox.Show("Localization file not found", "Language init error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Language init error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (fS != null)
                    fS.Close();
            }
        }

        public static string GetLocalString(string key)
        {
            string s = "";
            // A missing key returns the -error- marker; if the constructor failed, localization is
            // null and this call throws NullReferenceException.
            if (!localization.TryGetValue(key, out s))
                s = "-error-";
            return s;
        }

        public static string[] GetLangs()
        {
            List<string> l = new List<string>();
            foreach (LangSettings.LangDesc d in langSettings.LangsInfo)
            {
                l.Add(d.Name);
            }
            return l.ToArray();
        }

        public static bool ChangeLang(string lang)
        {
            foreach (LangSettings.LangDesc l in langSettings.LangsInfo)
            {
                // An unknown name leaves CurrentLang unchanged, yet the file is still rewritten
                // and true returned.
                if (lang == l.Name)
                    langSettings.CurrentLang = l.ShortName;
            }

            Stream fS = null;
            try
            {
                // Create truncates, so a shorter new XML leaves nothing of the old file behind.
                fS = File.Create("lang.xml");
                XmlSerializer langSettingsSer = new XmlSerializer(typeof(LangSettings));
                langSettingsSer.Serialize(fS, langSettings);
                return true;
            }
            catch(Exception)
            {
                // The failure text comes from the language loaded at startup.
                MessageBox.Show(LangManager.GetLocalString("LangFail"), LangManager.GetLocalString("LangHeader"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (fS != null)
                    fS.Close();
            }
        }
    }
}
