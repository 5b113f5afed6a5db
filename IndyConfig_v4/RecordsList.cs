using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace IndyConfig_v4
{
    /// <summary>
    /// Класс логической записи
    /// </summary>
    public class Record
    {
        /// <summary>
        /// Текст записи
        /// </summary>
        public String Message;

        /// <summary>
        /// Номер записи в списке
        /// </summary>
        public Int32 Number;

        /// <summary>
        /// Формат строки записи для записи в файл
        /// </summary>
        /// <returns>Строка вида [номер записи]=[текст записи]</returns>
        public string GetText()
        {
            // One INI line per record. Number 3 with Message "Hi" gives "3=Hi\r\n".
            return String.Format("{0}={1}\r\n", Number, Message); 
        }

    }

    /// <summary>
    /// Класс для сравнения записей в списке для сортировки по номеру
    /// </summary>
    class RecordComparer : IComparer<Record>
    {
        #region IComparer<Record> Members

        /// <summary>
        /// Orders records by ascending Number. Equal numbers compare as 0.
        /// </summary>
        int IComparer<Record>.Compare(Record r1, Record r2)
        {
            if (r1.Number > r2.Number)
                return 1;
            else if (r1.Number < r2.Number)
                return -1;
            else
                return 0;
        }

        #endregion
    }
 

    /// <summary>
    /// Класс для работы со списком записей
    /// </summary>
    class RecordsList
    {
        /// <summary>
        /// LoadMessagesFile reads only keys 1 to RECORDS_NUM. Records numbered higher are exported
        /// by GetMessagesFile but not read back.
        /// </summary>
        private const Int32 RECORDS_NUM = 16;

        /// <summary>
        /// Список логических записей
        /// </summary>
        private static List<Record> ListOfRecord;

        /// <summary>
        /// The list is shared by the whole program and kept sorted by Number. AddMessage relies on
        /// that order to find a free number.
        /// </summary>
        static RecordsList()
        {
            ListOfRecord = new List<Record>();
        }

        /// <summary>
        /// Сохранение списка записей в файл
        /// </summary>
        public static void SaveMessagesInfo()
        {

            // A failure is shown as on File → Save.
            try
            {
                // File.OpenWrite does not truncate, so without the delete a shorter XML would
                // leave the tail of the old file behind.
                if (File.Exists("Messages.xml")) File.Delete("Messages.xml");

                XmlSerializer xml = new XmlSerializer(typeof(List<Record>));
                using (Stream str = File.OpenWrite("Messages.xml"))
                    xml.Serialize(str, ListOfRecord);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadMain2"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Загрузка списка записей из файла
        /// </summary>
        public static void LoadMessagesInfo()
        {
            Stream str = null;
            try
            {
                str = File.OpenRead("Messages.xml");
                XmlSerializer xml = new XmlSerializer(typeof(List<Record>));
                // ListOfRecord is replaced only after deserialization succeeds. On an error the
                // warning is shown and the previous list stays.
                ListOfRecord = (List<Record>)xml.Deserialize(str);
                RecordComparer c = new RecordComparer();
                // The order in the file is not relied on.
                ListOfRecord.Sort(c);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadSRRT1"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (str != null)
                    str.Close();
            }
        }


        /// <summary>
        /// Формирование текста файла записей
        /// </summary>
        /// <returns>Текст файла записей</returns>
        public static String GetMessagesFile()
        {
            String result;
            // With records 1 "A" and 3 "B" the text is
            // "[NUMBER]\r\nval=2\r\n[MESSAGE]\r\n1=A\r\n3=B\r\n".
            result = String.Format("[NUMBER]\r\nval={0}\r\n[MESSAGE]\r\n", ListOfRecord.Count);
            for (int i = 0; i < ListOfRecord.Count; i++)
                result += ListOfRecord[i].GetText();
            return result;
        }

        /// <summary>
        /// Загрузка списка из файла
        /// </summary>
        /// <param name="path">Путь к файлу</param>
        public static void LoadMessagesFile(String path)
        {
            IniFile ini = new IniFile(path);

            // The list is cleared first, so a missing or non-numeric count leaves it empty.
            ListOfRecord.Clear();
            int i = 0; 
            if (!Int32.TryParse(ini.IniReadValue("NUMBER", "val"), out i))
                return; 

            // The count only gates the read, and keys 1 to 16 are always tried. Empty values are
            // skipped and Number keeps the key, so gaps survive and the list comes out sorted.
            for (int c = 1; c <= RECORDS_NUM; c++)
            {
                try
                {
                    Record r = new Record();
                    r.Message = ini.IniReadValue("MESSAGE", c.ToString());

                    if (r.Message == "") throw new Exception();

                    r.Number = c;
                    ListOfRecord.Add(r);
                }
                catch { }
            }
        }

        /// <summary>
        /// Полуение списка записей
        /// </summary>
        /// <returns>Массив записей</returns>
        public static Record[] GetMessages()
        {
            // This is a new array, but it holds the same Record objects, so edits to their fields
            // change the list.
            return ListOfRecord.ToArray();
        }

        /// <summary>
        /// Добавление записи
        /// </summary>
        /// <param name="Text">Текст записи</param>
        public static void AddMessage(string Text)
        {
            //Поиск свободного номера
            int Num = 1;
            // Takes the lowest unused number. With 1, 2 and 4 present the scan stops at 4 and Num
            // is 3, and an empty list gives 1. This needs the list sorted with unique numbers.
            foreach (Record r in ListOfRecord)
                if (r.Number != Num)
                    break;
                else
                    Num++;

            //Добавление записи
            ListOfRecord.Add(new Record(){Message = Text, Number = Num});            

            // Moves the new record into its place by number.
            RecordComparer c = new RecordComparer();
            ListOfRecord.Sort(c);
        }

        /// <summary>
        /// Удалении записи
        /// </summary>
        /// <param name="Num">Номер записи для удаления</param>
        public static void DeleteMessage(int Num)
        {
            //Поиск записи
            int index;
            for (index = 0; index < ListOfRecord.Count; index++)
                if (ListOfRecord[index].Number == Num)
                {
                    // Only the first record with that number is removed. An unknown number changes
                    // nothing.
                    ListOfRecord.RemoveAt(index);
                    break;
                }

            RecordComparer c = new RecordComparer();
            ListOfRecord.Sort(c);
        }
    }
}
