/*
 * Keeps the program-wide list of event rules in static state and converts it between an Events.xml
 * file handled by XmlSerializer, INI-style text and display rows. The static constructor maps
 * localized reaction names to reaction codes, so display names follow the language LangManager
 * loaded at startup. Edits come back through AddEvent, ReplaceEvent and DeleteEvent, which find
 * entries by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Globalization;

namespace IndyConfig_v4
{
    public class EventsList
    {
        /// <summary>
        /// Shared by every method here; LoadEventsInfo swaps in a new list instance while
        /// LoadEventsFile clears this one in place.
        /// </summary>
        private static List<Event> ListOfEvents;

        /// <summary>
        /// Keys are localized display names and values are the codes stored in Event.Reaction;
        /// Dictionary.Add throws on a repeated key, so the seven localized texts must all differ.
        /// </summary>
        private static Dictionary<string, string> ListOfReactions;

        static EventsList()
        {
            ListOfEvents = new List<Event>();
            ListOfReactions = new Dictionary<string, string>();

            ListOfReactions.Add(LangManager.GetLocalString("PEventsSet1"), "SetOut_1");
            ListOfReactions.Add(LangManager.GetLocalString("PEventsClear1"), "ClrOut_1");
            ListOfReactions.Add(LangManager.GetLocalString("PEventsSet2"), "SetOut_2");
            ListOfReactions.Add(LangManager.GetLocalString("PEventsClear2"), "ClrOut_2");
            ListOfReactions.Add(LangManager.GetLocalString("PEventsBacklightOn"), "BL_on");
            ListOfReactions.Add(LangManager.GetLocalString("PEventsBacklightOff"), "BL_off");
            ListOfReactions.Add(LangManager.GetLocalString("PEventsAddRecord"), "WRITE_LOG");
        }

        public static string[] GetReactions()
        {
            List<string> reactions = new List<string>();

            foreach (KeyValuePair<string, string> pair in ListOfReactions)
                reactions.Add(pair.Key);
            return reactions.ToArray();
        }

        public static string GetReactionNameByHumanName(string HumanName)
        {
            string s = "";
            if (!ListOfReactions.TryGetValue(HumanName, out s))
                return null;
            else
                return s;
        }

        /// <summary>
        /// Reverse lookup by linear scan; the first pair whose code matches wins, and an unknown
        /// code returns null.
        /// </summary>
        public static string GetReactionHumanNameByName(string Name)
        {
            foreach (KeyValuePair<string, string> pair in ListOfReactions)
                if (pair.Value == Name)
                    return pair.Key;
            return null;
        }

        /// <summary>
        /// Deletes first so no leftover bytes remain after OpenWrite; an error is shown as on File →
        /// Save.
        /// </summary>
        public static void SaveEventsInfo()
        {
            // The file name is relative, so Events.xml is resolved against the process's current
            // working directory.
            try
            {
                if (File.Exists("Events.xml"))
                    File.Delete("Events.xml");
                XmlSerializer EventsSer = new XmlSerializer(typeof(List<Event>));
                using (Stream fS = File.OpenWrite("Events.xml"))
                    EventsSer.Serialize(fS, ListOfEvents);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadMain2"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// If the file is missing or its XML does not fit List&lt;Event&gt;, Deserialize throws
        /// before the assignment, so a warning is shown and ListOfEvents keeps its previous
        /// contents.
        /// </summary>
        public static void LoadEventsInfo()
        {
            Stream fS = null;
            try
            {
                fS = File.OpenRead("Events.xml");
                XmlSerializer EventsSer = new XmlSerializer(typeof(List<Event>));
                ListOfEvents = (List<Event>)EventsSer.Deserialize(fS);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadSRRT1"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (fS != null)
                    fS.Close();
            }
        }

        public static string GetEventsFile()
        {
            // Example: two events give "[Number]\r\nval=2\r\n" followed by sections [0] and [1];
            // the zero-based numbers match the section names LoadEventsFile reads back.
            string res = string.Format("[Number]\r\nval={0}\r\n", ListOfEvents.Count);
            for (int i = 0; i < ListOfEvents.Count; ++i)
                res += ListOfEvents[i].GetText(i);
            return res;
        }

        public static void LoadEventsFile(string path)
        {
            IniFile f = new IniFile(path);
            // The list is cleared before parsing, so a missing [Number] section or a non-integer
            // val leaves no events at all.
            ListOfEvents.Clear();

            int num = 0;

            if (!int.TryParse(f.IniReadValue("Number", "val"), out num))
                return;

            for (int i = 0; i < num; ++i)
            {
                // Each entry is parsed on its own: an empty Con or E, or a Mes or M that is not an
                // integer, throws and only that entry is skipped, so the list can end shorter than
                // val.
                try
                {
                    Event e = new Event();
                    e.Expression = f.IniReadValue(i.ToString(), "Con");
                    if (e.Expression == "")
                        throw new Exception();
                    e.Reaction = f.IniReadValue(i.ToString(), "E");
                    if (e.Reaction == "")
                        throw new Exception();
                    e.MessageNum = Int32.Parse(f.IniReadValue(i.ToString(), "Mes"));
                    e.Mult = Int32.Parse(f.IniReadValue(i.ToString(), "M"));
                    ListOfEvents.Add(e);
                }
                catch
                {
                }
            }
        }

        public static bool IsArchiveRecordEvent(string Text)
        {
            if (Text == LangManager.GetLocalString("PEventsAddRecord"))
                return true;

            return false;
        }

        public static Event GetEvent(int index)
        {
            // An index past the end returns null; a negative index still throws from the List
            // indexer.
            if (index >= ListOfEvents.Count)
                return null;
            else
                return ListOfEvents[index];
        }

        public static HumanEvent[] GetEventsDesc()
        {
            List<HumanEvent> res = new List<HumanEvent>();

            foreach (Event e in ListOfEvents)
            {
                HumanEvent h = new HumanEvent();
                // } becomes >=, { becomes <=, and both , and . become the current culture's
                // decimal separator; with a comma separator "A0}1.5" becomes "A0>=1,5".
                h.Expression = e.Expression.Replace("}", ">=").Replace("{", "<=").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                h.Mult = e.Mult == 0 ? LangManager.GetLocalString("PEventsMultOnce") : LangManager.GetLocalString("PEventsMultMult");
                h.Reaction = GetReactionHumanNameByName(e.Reaction);
                res.Add(h);
            }
            return res.ToArray();
        }

        public static void AddEvent(Event NewEvent)
        {
            ListOfEvents.Add(NewEvent);
        }

        public static void ReplaceEvent(Event OldEvent, Event NewEvent)
        {
            // Event does not override Equals, so IndexOf matches the exact instance; if OldEvent
            // is absent nothing changes.
            int i = ListOfEvents.IndexOf(OldEvent);
            if (i != -1)
                ListOfEvents[i] = NewEvent;
        }

        public static void DeleteEvent(Event EventToDelete)
        {
            ListOfEvents.Remove(EventToDelete);
        }
    }
}
