/*
 * Represents one display slot as an INI section named by SlotName, with HD for the header, MI for
 * the icon, SC for one sensor or two joined by + or -, and VL for the scale. Archive, clock and
 * service slots write only a fixed localized header, while regular slots write every key.
 * ParseText tells the types apart by comparing HD with the same localized texts, so a special slot
 * read under another language has no MI and loads as an empty, unused slot.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace IndyConfig_v4
{
    public class Slot
    {
        public string SlotName;
        public int SlotIconNumber;
        public string Header;
        public string Scale;
        public string SensorName1;
        public string SensorName2;
        public string SensorsOperation;
        public bool InUse;
        public SlotType Type;

        public Slot()
        {
            this.InUse = false;
        }

        /// <summary>
        /// Example: a regular slot S1 with header Temp, icon 3, sensors A0 and A1 joined by +, and
        /// scale C gives [S1], HD=Temp, MI=3, SC=A0+A1 and VL=C, each line ending in \r\n.
        /// </summary>
        public string GetSlotText()
        {
            string res = "";
            res += string.Format("[{0}]\r\n", SlotName);
            string hdr = "";

            switch (this.Type)
            {
                case SlotType.ARCHIVE:
                    hdr = LangManager.GetLocalString("SlotsDef1");
                    break;
                case SlotType.CLOCK:
                    hdr = LangManager.GetLocalString("SlotsDef2");
                    break;
                case SlotType.SERVICE:
                    hdr = LangManager.GetLocalString("SlotsDef3");
                    break;
                case SlotType.REGULAR:
                    hdr = this.Header;
                    break;
            }
            res += string.Format("HD={0}\r\n", hdr);
            // Special types stop after HD; the icon numbers set by SetArchive, SetService and
            // SetClock are not written.
            if(this.Type != SlotType.REGULAR)
                return res;
            res += string.Format("MI={0}\r\n", SlotIconNumber);
            if(this.SensorName2=="")
                res += string.Format("SC={0}\r\n", SensorName1);
            else
                res += string.Format("SC={0}{1}{2}\r\n", SensorName1, SensorsOperation, SensorName2);
            res += string.Format("VL={0}\r\n", this.Scale);
            return res;
        }

        /// <summary>
        /// Only regular slots are checked, the second sensor only when the first passes; the bad
        /// name is reset, the first to A0 and the second to empty, before throwing, so the slot
        /// changes even when the check fails.
        /// </summary>
        public void CheckSlot()
        {
            if (this.Type != SlotType.REGULAR)
                return;
            if (!SensorsList.IsEnabled(this.SensorName1, false))
            {
                this.SensorName1 = "A0";
                throw new Exception(LangManager.GetLocalString("MesSlots1"));
            }
            if (this.SensorName2 != "" && !SensorsList.IsEnabled(this.SensorName2, false))
            {
                this.SensorName2 = "";
                throw new Exception(LangManager.GetLocalString("MesSlots1"));
            }                
        }

        /// <summary>
        /// Type and SlotName are left as they were.
        /// </summary>
        public void Clear()
        {
            this.SlotIconNumber = 0;
            this.Header = "";
            this.Scale = "";
            this.SensorName1 = "";
            this.SensorName2 = "";
            this.SensorsOperation = "";
            this.InUse = false;
        }

        public void SetArchive()
        {
            this.Clear();
            this.SlotIconNumber = 0;
            this.Type = SlotType.ARCHIVE;
            this.InUse = true;
        }

        public void SetService()
        {
            this.Clear();
            this.SlotIconNumber = 1;
            this.Type = SlotType.SERVICE;
            this.InUse = true;
        }

        public void SetClock()
        {
            this.Clear();
            this.SlotIconNumber = 2;
            this.Type = SlotType.CLOCK;
            this.InUse = true;
        }

        public void SetName(string name)
        {
            this.SlotName = name;
        }

        public void ParseText(IniFile file)
        {
            try
            {
                this.Header = file.IniReadValue(SlotName, "HD");
                // Service, archive and clock are checked in that order against the current
                // language's texts.
                if (this.Header == LangManager.GetLocalString("SlotsDef3"))
                {
                    this.Type = SlotType.SERVICE;
                    this.InUse = true;
                    return;
                }
                if (this.Header == LangManager.GetLocalString("SlotsDef1"))
                {
                    this.Type = SlotType.ARCHIVE;
                    this.InUse = true;
                    return;
                }
                if (this.Header == LangManager.GetLocalString("SlotsDef2"))
                {
                    this.Type = SlotType.CLOCK;
                    this.InUse = true;
                    return;
                }
                this.Type = SlotType.REGULAR;
                // A header or scale longer than 12 characters is rejected.
                if (this.Header.Length > 12)
                    throw new Exception();
                this.Scale = file.IniReadValue(SlotName, "VL");
                if (this.Scale.Length > 12)
                    throw new Exception();
                this.SlotIconNumber = Int32.Parse(file.IniReadValue(SlotName, "MI"));
                // A missing or non-numeric MI makes Int32.Parse throw, and an icon at or past
                // MenuIcons.Length is rejected.
                if (this.SlotIconNumber >= MenuIcons.Length)
                    throw new Exception();
                string sens = file.IniReadValue(SlotName, "SC");

                // Example: A0-A1 gives A0 and A1 with operation -, while A0+A1-A2 splits into
                // three parts and is rejected.
                string[] tSens = sens.Split(new char[]{'+', '-'});
                
                if (tSens.Length == 1)
                {
                    this.SensorName1 = tSens[0];
                    this.SensorName2 = "";
                }
                else if (tSens.Length == 2)
                {
                    this.SensorName1 = tSens[0];
                    this.SensorName2 = tSens[1];
                    this.SensorsOperation = sens.Contains('+') ? "+" : "-";
                }
                else
                    throw new Exception();
                this.InUse = true;
            }
            catch
            {
                // Any failure above resets this to an empty, unused regular slot, so parse errors
                // never reach the caller.
                this.SlotIconNumber = 0;
                this.Header = "";
                this.Scale = "";
                this.SensorName1 = "";
                this.SensorName2 = "";
                this.SensorsOperation = "";
                this.InUse = false;
                this.Type = SlotType.REGULAR;
            }
        }
    }
}
