/*
 * A static array of Slot objects is shared by the whole program. It is written to and read from
 * Slots.xml in the working directory with XmlSerializer, and it is also turned into and parsed
 * from slot text. Call LoadSlotsInfo first, because the array starts with null entries. After a
 * load, each slot is renamed "ST" plus its index.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace IndyConfig_v4
{
    public class SlotsList
    {
        /// <summary>
        /// Entries stay null until LoadSlotsInfo fills them, and deserializing can replace the
        /// array with one of another length.
        /// </summary>
        public static Slot[] Slots=new Slot[8];

        private static void LoadDefaultSlots()
        {
            for (int i = 0; i < Slots.Length; i++) Slots[i] = new Slot();
            SetNames();
        }

        private static void SetNames()
        {
            // Names are zero-based, so the first slot is ST0.
            for (int i = 0; i < Slots.Length; i++) Slots[i].SetName("ST" + i);
        }

        public static bool CheckSlots()
        {
            for (int i = 0; i < Slots.Length; i++)
            {
                if (Slots[i].InUse)
                    try
                    {
                        Slots[i].CheckSlot();
                    }
                    catch (Exception ex) {
                        // Only slots in use are checked. The first failure reports a one-based
                        // slot number and returns false without checking the remaining slots.
                        MessageBox.Show(LangManager.GetLocalString("CommMenu") + " " + (i + 1) + " - " + ex.Message,
                        LangManager.GetLocalString("HeadSlots1"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
            }

            return true;
        }

        public static string GetSlotsFile()
        {
            string r = "";

            for (int i = 0; i < Slots.Length; i++)
            {
                if (Slots[i].InUse)
                {
                    // The name is reset so it matches the array index whatever the XML held. If no
                    // slot is in use, the result is an empty string.
                    Slots[i].SlotName = "ST" + i;
                    r += Slots[i].GetSlotText();
                }
            }

            return r;
        }

        public static void LoadSlotsFile(string path)
        {

            IniFile file = new IniFile(path);

            for (int i = 0; i < Slots.Length; i++)
            {
                // Every slot parses from the same IniFile, whether it is in use or not.
                Slots[i].ParseText(file);
            }
        }

        public static void SaveSlotsInfo()
        {
 
                try
                {
                    // File.OpenWrite does not truncate, so a shorter new file would keep trailing
                    // bytes from the old one.
                    if (File.Exists("Slots.xml"))
                        File.Delete("Slots.xml");

                    XmlSerializer formatter = new XmlSerializer(typeof(Slot[]));
                    using (Stream stream = File.OpenWrite("Slots.xml"))
                        formatter.Serialize(stream, Slots);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadMain2"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

        }

        public static void LoadSlotsInfo()
        {
            Stream stream = null;
           
            try
            {
                stream = File.OpenRead("Slots.xml");

                XmlSerializer formatter = new XmlSerializer(typeof(Slot[]));
                Slots = (Slot[])formatter.Deserialize(stream);
                SetNames();

            }
            catch (Exception ex)
            {
                // A missing or malformed file replaces all slots with fresh defaults and shows
                // only a warning.
                LoadDefaultSlots();
                MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadSRRT1"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally { if (stream != null) stream.Close(); }

        }


    }
}
