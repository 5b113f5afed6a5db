using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

namespace IndyConfig_v4
{
	/// <summary>
	/// Класс, хранящий информацию о списке всех датчиков
	/// </summary>
	public class SensorsList
	{
		/// <summary>
		/// Maps each localized display name to its internal sensor name. Add throws on a duplicate
		/// key, so two equal localized strings make the static constructor fail and the whole class
		/// unusable.
		/// </summary>
		private static Dictionary<string, string> NamesOfSensors = new Dictionary<string, string>();//словарь с именами представления датчиков
		/// <summary>
		/// File shape for Sensors.xml, with one list per sensor type. LoadSensorsInfo reads at
		/// least four entries from each list and ten CAN entries.
		/// </summary>
		public class SaveStr
		{
			public List<AnalogSensor> ASensors;//списки каждого из типов датчиков
			public List<FreqSensor> FSensors;
			public List<ImpulseSensor> ISensors;
			public List<DiscreteSensor> DSensors;
			public List<VirtualSensor> VSensors;
			public List<CounterSensor> CSensors;
			public List<InterfaceSensor> IfSensors;
			public List<CANSensor> CANSensors;
			public SaveStr()
			{
				ASensors = new List<AnalogSensor>();
				FSensors = new List<FreqSensor>();
				ISensors = new List<ImpulseSensor>();
				DSensors = new List<DiscreteSensor>();
				VSensors = new List<VirtualSensor>();
				CSensors = new List<CounterSensor>();
				IfSensors = new List<InterfaceSensor>();
				CANSensors = new List<CANSensor>();
			}
		}
		/// <summary>
		/// Null until LoadSensorsInfo or LoadDefaultSensors runs. Every other method here walks it
		/// without a null check, so one of those two must run first.
		/// </summary>
		private static Sensor[] ListOfSensors = null;//хранит все датчики в единообразном представлении

		/// <summary>
		/// Display names are resolved once, in the language active when the type is first used.
		/// Changing the language later does not rename the keys.
		/// </summary>
		static SensorsList()
		{
			//сложные имена представлений датчиков, при переименовании надо править глобально
			NamesOfSensors.Add(LangManager.GetLocalString("SA0"), "A0");
			NamesOfSensors.Add(LangManager.GetLocalString("SA1"), "A1");
			NamesOfSensors.Add(LangManager.GetLocalString("SA2"), "A2");
			NamesOfSensors.Add(LangManager.GetLocalString("SA3"), "A3");
			NamesOfSensors.Add(LangManager.GetLocalString("SA4"), "A4");
			NamesOfSensors.Add(LangManager.GetLocalString("SF1"), "F1");
			NamesOfSensors.Add(LangManager.GetLocalString("SF2"), "F2");
			NamesOfSensors.Add(LangManager.GetLocalString("SF3"), "F3");
			NamesOfSensors.Add(LangManager.GetLocalString("SF4"), "F4");
			NamesOfSensors.Add(LangManager.GetLocalString("SI1"), "I1");
			NamesOfSensors.Add(LangManager.GetLocalString("SI2"), "I2");
			NamesOfSensors.Add(LangManager.GetLocalString("SI3"), "I3");
			NamesOfSensors.Add(LangManager.GetLocalString("SI4"), "I4");
			NamesOfSensors.Add(LangManager.GetLocalString("SD1"), "D1");
			NamesOfSensors.Add(LangManager.GetLocalString("SD2"), "D2");
			NamesOfSensors.Add(LangManager.GetLocalString("SD3"), "D3");
			NamesOfSensors.Add(LangManager.GetLocalString("SD4"), "D4");
			NamesOfSensors.Add(LangManager.GetLocalString("SV1"), "V1");
			NamesOfSensors.Add(LangManager.GetLocalString("SV2"), "V2");
			NamesOfSensors.Add(LangManager.GetLocalString("SV3"), "V3");
			NamesOfSensors.Add(LangManager.GetLocalString("SV4"), "V4");
			NamesOfSensors.Add(LangManager.GetLocalString("SC1"), "C1");
			NamesOfSensors.Add(LangManager.GetLocalString("SC2"), "C2");
			NamesOfSensors.Add(LangManager.GetLocalString("SC3"), "C3");
			NamesOfSensors.Add(LangManager.GetLocalString("SC4"), "C4");
			NamesOfSensors.Add(LangManager.GetLocalString("SIf1"), "If1");
			NamesOfSensors.Add(LangManager.GetLocalString("SIf2"), "If2");
			NamesOfSensors.Add(LangManager.GetLocalString("SIf3"), "If3");
			NamesOfSensors.Add(LangManager.GetLocalString("SIf4"), "If4");
			// CAN sensors use the internal names S1..S10, and the Sensors.xml and exported files
			// refer to them that way.
			NamesOfSensors.Add(LangManager.GetLocalString("SCAN1"), "S1");
			NamesOfSensors.Add(LangManager.GetLocalString("SCAN2"), "S2");
			NamesOfSensors.Add(LangManager.GetLocalString("SCAN3"), "S3");
			NamesOfSensors.Add(LangManager.GetLocalString("SCAN4"), "S4");
			NamesOfSensors.Add(LangManager.GetLocalString("SCAN5"), "S5");
			NamesOfSensors.Add(LangManager.GetLocalString("SCAN6"), "S6");
			NamesOfSensors.Add(LangManager.GetLocalString("SCAN7"), "S7");
			NamesOfSensors.Add(LangManager.GetLocalString("SCAN8"), "S8");
			NamesOfSensors.Add(LangManager.GetLocalString("SCAN9"), "S9");
			NamesOfSensors.Add(LangManager.GetLocalString("SCAN10"), "S10");
		}

		/// <summary>
		/// Загрузить датчики по умолчанию
		/// </summary>
        private static void LoadDefaultSensors()
		{
			// Holds 38 entries in a fixed order. Analog sensors take 1..4 as their second argument
			// while the other numbered types start at 0.
			ListOfSensors = new Sensor[]
			{
				new AnalogSensor("A1", 1), new AnalogSensor("A2", 2), new AnalogSensor("A3", 3), new AnalogSensor("A4", 4),
				new FreqSensor("F1", 0), new FreqSensor("F2", 1), new FreqSensor("F3", 2), new FreqSensor("F4", 3),
				new ImpulseSensor("I1", 0), new ImpulseSensor("I2", 1), new ImpulseSensor("I3", 2), new ImpulseSensor("I4", 3),
				new DiscreteSensor("D1", 0), new DiscreteSensor("D2", 1), new DiscreteSensor("D3", 2), new DiscreteSensor("D4", 3),
				new VirtualSensor("V1"), new VirtualSensor("V2"), new VirtualSensor("V3"), new VirtualSensor("V4"),
				new CounterSensor("C1", 0), new CounterSensor("C2", 1), new CounterSensor("C3", 2), new CounterSensor("C4", 3),
				new InterfaceSensor("If1"), new InterfaceSensor("If2"), new InterfaceSensor("If3"), new InterfaceSensor("If4"),
				new CANSensor("S1", 0), new CANSensor("S2", 1), new CANSensor("S3", 2), new CANSensor("S4", 3),
				new CANSensor("S5", 4), new CANSensor("S6", 5), new CANSensor("S7", 6), new CANSensor("S8", 7),
				new CANSensor("S9", 8), new CANSensor("S10", 9)
			};
		}

		/// <summary>
		/// Сохранить информацию о датчиках в файл
		/// </summary>
		public static void SaveSensorsInfo()
		{
			SaveStr DevicesList = new SaveStr();//создаём структуру для списков
			// The first matching type wins, so each sensor lands in exactly one list. A sensor of
			// none of these types is not written.
			foreach (var sensor in ListOfSensors)//раскидываем датчики по спискам, согласно их типу
			{
				if (sensor is InterfaceSensor) { DevicesList.IfSensors.Add(sensor as InterfaceSensor); continue; }
				if (sensor is FreqSensor) { DevicesList.FSensors.Add(sensor as FreqSensor); continue; }
				if (sensor is AnalogSensor) { DevicesList.ASensors.Add(sensor as AnalogSensor); continue; }
				if (sensor is ImpulseSensor) { DevicesList.ISensors.Add(sensor as ImpulseSensor); continue; }
				if (sensor is DiscreteSensor) { DevicesList.DSensors.Add(sensor as DiscreteSensor); continue; }
				if (sensor is VirtualSensor) { DevicesList.VSensors.Add(sensor as VirtualSensor); continue; }
				if (sensor is CounterSensor) { DevicesList.CSensors.Add(sensor as CounterSensor); continue; }
                if (sensor is CANSensor) { DevicesList.CANSensors.Add(sensor as CANSensor); continue; }
			}

			// A failure is shown as on File → Save. The file path is relative to the current
			// working directory.
			try
			{
				// File.OpenWrite does not truncate, so without the delete a shorter new XML would
				// keep trailing bytes of the old file.
				if (File.Exists("Sensors.xml")) File.Delete("Sensors.xml");
				XmlSerializer formatter = new XmlSerializer(typeof(SaveStr));
				using (Stream writer = File.OpenWrite("Sensors.xml"))
					formatter.Serialize(writer, DevicesList);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadMain2"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Загрузить информацию о датчиках из файла
		/// </summary>
		public static void LoadSensorsInfo()
		{
			SaveStr DevicesList = new SaveStr();//создаём структуру для списка
			Stream reader = null;
			try
			{
				reader = File.OpenRead("Sensors.xml");
				XmlSerializer formatter = new XmlSerializer(typeof(SaveStr));
				DevicesList = (SaveStr)formatter.Deserialize(reader);//парсим весь файл

				#region Заполняем ListOfSensors значениями из списков после десериализации
				// Fewer than four entries in any list, or fewer than ten CAN entries, throws here
				// and falls back to defaults. Extra entries are ignored.
				ListOfSensors = new Sensor[] 
				{ 
					DevicesList.ASensors[0], DevicesList.ASensors[1], DevicesList.ASensors[2], DevicesList.ASensors[3],
					DevicesList.FSensors[0], DevicesList.FSensors[1], DevicesList.FSensors[2], DevicesList.FSensors[3],
					DevicesList.ISensors[0], DevicesList.ISensors[1], DevicesList.ISensors[2], DevicesList.ISensors[3],
					DevicesList.DSensors[0], DevicesList.DSensors[1], DevicesList.DSensors[2], DevicesList.DSensors[3],
					DevicesList.VSensors[0], DevicesList.VSensors[1], DevicesList.VSensors[2], DevicesList.VSensors[3],
					DevicesList.CSensors[0], DevicesList.CSensors[1], DevicesList.CSensors[2], DevicesList.CSensors[3],
					DevicesList.IfSensors[0], DevicesList.IfSensors[1], DevicesList.IfSensors[2], DevicesList.IfSensors[3],
                    DevicesList.CANSensors[0], DevicesList.CANSensors[1], DevicesList.CANSensors[2], DevicesList.CANSensors[3],
					DevicesList.CANSensors[4], DevicesList.CANSensors[5], DevicesList.CANSensors[6], DevicesList.CANSensors[7],
					DevicesList.CANSensors[8], DevicesList.CANSensors[9]
				};
				#endregion
			}
			catch (Exception ex)//ошибка - грузим значения по умолчанию
			{
				// A missing file on first run also lands here, so it shows the warning and then
				// the defaults are used.
				LoadDefaultSensors();

				MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadSRRT1"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				// Runs even when deserialization throws, so the file is never left open.
				if (reader != null) reader.Close();//закрываем файл
			}
		}

		/// <summary>
		/// Получить список CAN-параметров для записи на устройство
		/// </summary>
		/// <returns></returns>
		public static string GetDevconFile()
		{
			// Only CAN sensors that are both configured and in use are exported. With two of them
			// the result is "[CAN]\r\nNum=2\r\nType=0\r\n" followed by two description lines. With
			// none it stops after "Type=0".
			string CANparams = "";
			int count = 0;
			foreach (var sensor in ListOfSensors)
			{
				if (sensor is CANSensor && sensor.IsConfigured() && sensor.InUse)
				{
					CANparams += (sensor as CANSensor).GetCANDesc() + "\r\n";
					count++;
				}
			}

			string retstr = "[CAN]\r\n";
			retstr += "Num=" + count + "\r\n";
			retstr += "Type=0\r\n";
			if (count != 0) retstr += CANparams;
			
			return retstr;
		}

		/// <summary>
		/// Загрузить CAN параметры из файла
		/// </summary>
		/// <param name="path">Путь к файлу</param>
		public static void LoadDevconFile(string path)
		{
			IniFile ini = new IniFile(path);//парсим файл

			// Only CAN sensors read the file, so every other sensor keeps its settings.
			for (int i = 0; i < ListOfSensors.Length; i++)//заполняем структуру
			{
				if (ListOfSensors[i] is CANSensor)
				{
					(ListOfSensors[i] as CANSensor).ParseDevconText(ini);
				}
			}
		}

		/// <summary>
		/// Сохранить параметры датчиков в строку
		/// </summary>
		/// <returns>Строка, совместимая с ini-файлом</returns>
		public static string GetSensorsFile()
		{
			string OutStr = "";

			// Only sensors in use are written, in ListOfSensors order. The result is an empty
			// string when none are in use.
			foreach (var sensor in ListOfSensors)
			{
				if(sensor.InUse) OutStr += sensor.GetText();
			}

			return OutStr;
		}

		/// <summary>
		/// Загрузить параметры датчиков из файла
		/// </summary>
		/// <param name="path">Путь к файлу</param>
		public static void LoadSensorsFile(string path)
		{
			IniFile ini = new IniFile(path);

			// Every sensor parses the file, including those not in use.
			for (int i = 0; i < ListOfSensors.Length; i++)
			{
				ListOfSensors[i].ParseText(ini);
			}
		}

		/// <summary>
		/// Проверить все датчики на соответствие правилу: "Если в использовании - сконфигурирован"
		/// </summary>
		/// <returns>Совсем(!) всё корректно?</returns>
		public static bool CheckSensors()
		{
			List<string> BadSensors = new List<string>();//Список неправильно настроенных датчиков

			// Every sensor whose IsConfigured is false is collected, so the user sees all of them
			// in one message rather than only the first.
			foreach (var sensor in ListOfSensors)
				if (!sensor.IsConfigured()) BadSensors.Add(GetHumanNameByName(sensor.SensorName));

			if (BadSensors.Count > 0)
			{
				String text = "Датчики\r\n";
				foreach (string name in BadSensors) text += "- " + name + "\r\n";
				text += "включены, но не сконфигурированы";
				MessageBox.Show(text, LangManager.GetLocalString("HeadSensList1"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Проверить наличие CAN-датчиков
		/// </summary>
		/// <returns></returns>
		public static bool IsCANPresence()
		{
			// Like GetDevconFile, only a CAN sensor that is configured and in use counts.
			foreach (var sensor in ListOfSensors)
				if (sensor is CANSensor && sensor.IsConfigured() && sensor.InUse)
					return true;
			return false;
		}

		/// <summary>
		/// Задать состояния датчика
		/// </summary>
		/// <param name="HumanName">Имя датчика</param>
		/// <param name="state">Состояние</param>
		public static void SetSensorState(string HumanName, bool state)
		{
			Sensor sensor = GetSensorByHumanName(HumanName);
			// An unknown display name is ignored silently.
			if (sensor == null) return;

			sensor.InUse = state;
		}

		/// <summary>
		/// Получить датчик по его внутреннему имени
		/// </summary>
		/// <param name="name">Внутреннее имя датчика</param>
		/// <returns>Датчик, null - если не найден</returns>
		private static Sensor GetSensorByName(string name)
		{
			// Linear search that returns the first match, or null when nothing matches, for
			// example for "A0".
			foreach (var sensor in ListOfSensors)
				if (sensor.SensorName == name) return sensor;

			return null;
		}

		/// <summary>
		/// Получить датчик по его имени представления
		/// </summary>
		/// <param name="HumanName">Имя представления</param>
		/// <returns>Датчик, null - если не найден</returns>
		public static Sensor GetSensorByHumanName(string HumanName)
		{
			string tempstr = null;
			// TryGetValue throws ArgumentNullException on a null name, unlike the linear lookups
			// below.
			if (!NamesOfSensors.TryGetValue(HumanName, out tempstr)) return null;

			return GetSensorByName(tempstr);
		}

		/// <summary>
		/// Получить внутреннее имя датчика по его имени представления
		/// </summary>
		/// <param name="HumanName">Имя представления</param>
		/// <returns>Внутреннее имя, null - если не найден</returns>
		public static string GetNameByHumanName(string HumanName)
		{
			// Gives the same result as the dictionary lookup but returns null instead of throwing
			// for a null name.
			foreach (var sensor in NamesOfSensors)
				if (sensor.Key == HumanName) return sensor.Value;
			return null;
		}

		/// <summary>
		/// Получить имя представления датчика по его внутреннему имени
		/// </summary>
		/// <param name="Name">Внутреннее имя</param>
		/// <returns>Имя представления, null - если не найден</returns>
		public static string GetHumanNameByName(string Name)
		{
			// Internal names are unique in the dictionary, so the first match is the only one.
			foreach (var sensor in NamesOfSensors)
				if (sensor.Value == Name) return sensor.Key;
			return null;
		}

		/// <summary>
		/// Получить список представлений всех включённых датчиков
		/// </summary>
		/// <returns></returns>
		public static string[] GetEnabledSensors()
		{
			List<string> list = new List<string>();
			// Always listed first whatever its state. A0 has no Sensor, so the loop below never
			// adds it a second time.
			list.Add(LangManager.GetLocalString("SA0"));//виртуальный датчик
			foreach (var sensor in NamesOfSensors)//все остальные
			{
				Sensor tempsensor = GetSensorByName(sensor.Value);
				if (tempsensor != null && tempsensor.InUse)
					list.Add(sensor.Key);
			}

			return list.ToArray();
		}

		/// <summary>
		/// Получить список представлений всех датчиков
		/// </summary>
		/// <returns></returns>
		public static string[] GetHumanNames()
		{
			List<string> list = new List<string>();

			foreach(var sensor in NamesOfSensors)
				list.Add(sensor.Key);

			return list.ToArray();
		}

		/// <summary>
		/// Проверить, включён ли датчик в использование
		/// </summary>
		/// <param name="Name">Имя датчика</param>
		/// <param name="IsHumanName">Имя - внутреннее или представления</param>
		/// <returns></returns>
		public static bool IsEnabled(string Name, bool IsHumanName = true)
		{
			// The lookup runs before the A0 checks, so a null display name throws even though A0
			// is special-cased.
			Sensor sensor = IsHumanName ? GetSensorByHumanName(Name) : GetSensorByName(Name);
			if (IsHumanName && Name == LangManager.GetLocalString("SA0")) return true;
			if (!IsHumanName && Name == "A0") return true;
			return sensor != null && sensor.InUse;
		}

		/// <summary>
		/// Заменить датчик
		/// </summary>
		/// <param name="OldSensor">Старый датчик</param>
		/// <param name="NewSensor">Новый датчик</param>
		public static void ReplaceSensor(Sensor OldSensor, Sensor NewSensor)
		{
			// Only the first entry equal to OldSensor is replaced. Nothing changes when it is not
			// found.
			for (int i = 0; i < ListOfSensors.Length; i++)
				if (ListOfSensors[i] == OldSensor)
				{
					ListOfSensors[i] = NewSensor;
					return;
				}
		}
    }
}
