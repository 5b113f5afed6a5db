using System;
using System.Globalization;
namespace IndyConfig_v4
{
    // обобщенный класс датчиков
    public class Sensor
    {
        public Boolean InUse { get; set; } // вкл-выкл датчика

        public String SensorName { get; set; } // имя датчика

        public String DeviceName { get; set; } // устройство, с которого считывается датчик

        public String DataFuncName { get; set; } // функция получения данных датчика с устройства

        public String PhysFuncName { get; set; } // функция преобразования данных с датчика в физическую величину
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public Sensor(){}

        /// <summary>
        /// конструктор, задающий только имя датчика
        /// </summary>
        /// <param name="name"></param>
        public Sensor(string name)
        {
            SensorName = name;
        }
        /// <summary>
        /// Проверка - все ли обязательные свойства заполнены, и корректны ли они
        /// </summary>
        /// <returns>True, если все хорошо и false - в противном случае</returns>
        public virtual Boolean IsConfigured() 
        {
            if (InUse)
            {
                // These fields are checked only while the sensor is in use. A sensor that is
                // switched off always counts as configured, whatever its fields hold.
                if (SensorName == "" || SensorName == null || DeviceName == "" || DeviceName == null || DataFuncName == "" || DataFuncName == null || PhysFuncName == "" || PhysFuncName == null) return false;
            }
            return true;
        }
        /// <summary>
        /// Выдача параметров датчика в текстовом формате для записи в файл
        /// </summary>
        /// <returns>Текст параметров датчика</returns>
        public virtual String GetText()
        {
            String resultStr = String.Format("[{0}]\r\n", SensorName);
            resultStr += String.Format("D={0}\r\n", DeviceName);
            resultStr += String.Format("DF={0}\r\n", DataFuncName);
            resultStr += String.Format("PF={0}\r\n", PhysFuncName);
            return resultStr;
        }
       /// <summary>
       /// Разбор текста файла конфигурации для чтения конфигурации этого датчика
       /// </summary>
       /// <param name="file">Файл log.cfg</param>
        public virtual void ParseText(IniFile file)
        {
            DeviceName = file.IniReadValue(SensorName, "D");
            // An empty value means the key or section is missing. Throwing here lets the
            // subclasses' catch blocks clear the whole sensor.
            if (DeviceName == "") throw new Exception();
            DataFuncName = file.IniReadValue(SensorName, "DF");
            if (DataFuncName == "") throw new Exception();
            PhysFuncName = file.IniReadValue(SensorName, "PF");
            if (PhysFuncName == "") throw new Exception();
        }

        /// <summary>
        /// This resets the sensor to an unused state. SensorName is kept so the section can still
        /// be found and written out.
        /// </summary>
        protected virtual void Clear()
        {
            InUse = false;
            DeviceName = "";
            DataFuncName = "";
            PhysFuncName = "";
        }
    }
    // класс аналоговых датчиков
    public class AnalogSensor : Sensor
    {
        public Single Alpha { get; set; } // непонятное поле, явно идущее от старых конфигурационных файлов

        public Single BottomLevel { get; set; } // минимальное значение величины датчика

        public Single TopLevel { get; set; } // максимальное значение величины датчика

        public Single[] ScaleX { get; set; } // вектор значений физической величины

        public Single[] ScaleY { get; set; } // вектор значений величины, получаемых с датчика

        public int TableSize { get; set; } // количество точек преобразования (размер векторов выше)

        public int Channel { get; set; } // номер аналогового канала (модуля) контроллера, к которому подключен датчик
       /// <summary>
       /// Конструктор по умолчанию
       /// </summary>
        public AnalogSensor(){}
       /// <summary>
       /// Конструктор с параметрами
       /// </summary>
       /// <param name="name">Имя датчика</param>
       /// <param name="channel">Номер аналогового канала</param>
        public AnalogSensor(string name, int channel)
            : base(name) 
        {
            Channel = channel;
        }
        public override bool IsConfigured()
        {
            if (!base.IsConfigured()) return false;
            // The base check covers the common names. A sensor in use also needs at least two
            // calibration points.
            if (InUse && TableSize < 2) return false;
            return true;
        }

        public override string GetText()
        {
            String resultStr = base.GetText();
            // Formatting follows the current culture, so a decimal comma is swapped for a dot.
            // ParseText accepts either form.
            resultStr += String.Format("Dd={0};{1};\r\n", Channel, Alpha.ToString().Replace(',', '.'));
            // This line has no line break at the end. The scale pairs are appended to the same
            // "Pd=" line, and the break comes before "OD=1".
            resultStr += String.Format("Pd={0};{1};{2};", TableSize, BottomLevel.ToString().Replace(',', '.'), TopLevel.ToString().Replace(',', '.'));
            // ScaleX and ScaleY must hold at least TableSize items. After Clear they are null, but
            // TableSize is 0 then, so this loop does not run.
            for (int i = 0; i < TableSize; i++)
            {
                resultStr += String.Format("{0};{1};", ScaleX[i].ToString().Replace(',', '.'), ScaleY[i].ToString().Replace(',', '.'));
            }
            resultStr += "\r\nOD=1\r\n";
            return resultStr;
        }

        public override void ParseText(IniFile file)
        {
            try 
            {
                base.ParseText(file);
                string str = file.IniReadValue(SensorName, "Dd");
                // Commas and dots are both turned into the current culture's decimal separator, so
                // "0,5" and "0.5" both parse with the default Single.Parse. The ';' separator is
                // kept, which is why the split comes after the replacements.
                string[] vals = str.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Split(';');
                // GetText writes "Dd=<channel>;<alpha>;" with a trailing ';', so a well-formed
                // value splits into exactly three parts, and the last part is empty.
                if (vals.Length != 3) throw new Exception();
                Alpha = Single.Parse(vals[1]);
                Channel = Int32.Parse(vals[0]);
                
                str = file.IniReadValue(SensorName, "Pd");
                vals = str.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Split(';');
                // The smallest valid table is "n;bottom;top;x1;y1;x2;y2;" plus the empty part
                // after the trailing ';'. That gives 3 + 2*2 + 1 = 8 parts.
                if (vals.Length < 8) throw new Exception();
                TableSize = Int32.Parse(vals[0]);
                BottomLevel = Single.Parse(vals[1]);
                TopLevel = Single.Parse(vals[2]);
                // TableSize is only range-checked after the length test. If TableSize claims more
                // points than the string holds, indexing vals throws, and the catch clears the
                // sensor.
                if (TableSize < 2 || TableSize > 32) throw new Exception();
                ScaleX = new Single[TableSize];
                ScaleY = new Single[TableSize];
                for (int i = 0; i < TableSize; i++)
                {
                    // Point i sits after the three header fields. For example, i = 2 reads vals[7]
                    // as X and vals[8] as Y.
                    ScaleX[i] = Single.Parse(vals[3 + i * 2]);
                    ScaleY[i] = Single.Parse(vals[3 + i * 2 + 1]);
                }
                // InUse is set only when every field has parsed. Any failure above falls into the
                // catch, which resets the sensor to unused and empty.
                InUse = true;
            }
            catch
            {
                Clear();
            }
        }

        protected override void Clear()
        {
            base.Clear();
            Alpha = 0;
            BottomLevel = 0;
            TopLevel = 0;
            ScaleX = null;
            ScaleY = null;
            TableSize = 0;
        }
       
    }

    // класс частотных датчиков
    public class FreqSensor : Sensor
    {
        public Single Alpha { get; set; } // непонятное поле, явно идущее от старых конфигурационных файлов

        public Single BottomLevel { get; set; }  // минимальное значение величины датчика

        public Single TopLevel { get; set; } // максимальное значение величины датчика

        public Single[] ScaleX { get; set; } // вектор значений физической величины
        
        public Single[] ScaleY { get; set; } // вектор значений величины, получаемых с датчика

        public int TableSize { get; set; } // количество точек преобразования (размер векторов выше)

        public int Channel { get; set; } // номер канала (модуля) контроллера, применяемого для получения значений
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public FreqSensor() { }
        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        /// <param name="name">Имя датчика</param>
        /// <param name="channel">Номер частотного канала</param>
        public FreqSensor(string name, int channel)
            : base(name)
        {
            Channel = channel;
        }

        public override bool IsConfigured()
        {
            if (!base.IsConfigured()) return false;
            if (InUse && TableSize < 2) return false;
            return true;
        }

        public override string GetText()
        {
            String resultStr = base.GetText();
            resultStr += String.Format("Dd={0};{1};\r\n", Channel, Alpha.ToString().Replace(',', '.'));
            resultStr += String.Format("Pd={0};{1};{2};", TableSize, BottomLevel.ToString().Replace(',', '.'), TopLevel.ToString().Replace(',', '.'));
            for (int i = 0; i < TableSize; i++)
            {
                resultStr += String.Format("{0};{1};", ScaleX[i].ToString().Replace(',', '.'), ScaleY[i].ToString().Replace(',', '.'));
            }
            resultStr += "\r\nOD=1\r\n";
            return resultStr;
        }

        public override void ParseText(IniFile file)
        {
            try 
            {
                base.ParseText(file);
                string str = file.IniReadValue(SensorName, "Dd");
                string[] vals = str.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Split(';');
                if (vals.Length != 3) throw new Exception();
                Alpha = Single.Parse(vals[1]);
                Channel = Int32.Parse(vals[0]);

                str = file.IniReadValue(SensorName, "Pd");
                vals = str.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Split(';');
                if (vals.Length < 8) throw new Exception();
                TableSize = Int32.Parse(vals[0]);
                BottomLevel = Single.Parse(vals[1]);
                TopLevel = Single.Parse(vals[2]);
                if (TableSize < 2 || TableSize > 32) throw new Exception();
                ScaleX = new Single[TableSize];
                ScaleY = new Single[TableSize];
                for (int i = 0; i < TableSize; i++)
                {
                    ScaleX[i] = Single.Parse(vals[3 + i * 2]);
                    ScaleY[i] = Single.Parse(vals[3 + i * 2 + 1]);
                }
                InUse = true;
            }
            catch
            {
                Clear();
            }
        }

        protected override void Clear()
        {
            base.Clear();
            Alpha = 0;
            BottomLevel = 0;
            TopLevel = 0;
            ScaleX = null;
            ScaleY = null;
            TableSize = 0;
        }
    }
    
    // класс таймерных датчиков
    public class ImpulseSensor : Sensor
    {
        public Single CoeffA { get; set; } // коэффициент пересчета таймерного значения в физическую величину

        public Single CoeffB { get; set; } // смещение пересчета таймерного значения в физическую величину

        public int Channel { get; set; } // таймерный канал контроллера, использующийся для получения значений
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public ImpulseSensor() { }
        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        /// <param name="name">Имя датчика</param>
        /// <param name="channel">Номер таймерного канала</param>
        public ImpulseSensor(string name, int channel)
            : base(name)
        {
            Channel = channel;
        }
        public override bool IsConfigured()
        {
            return base.IsConfigured();
        }

        public override string GetText()
        {
            String resultStr = base.GetText();
            resultStr += String.Format("Dd={0};\r\n", Channel);
            // The first two fields are always written as 0 and UInt32.MaxValue, so they are fixed
            // bounds rather than stored settings.
            resultStr += String.Format("Pd={0};{1};{2};{3};\r\n", 0, UInt32.MaxValue, CoeffA.ToString().Replace(',', '.'), CoeffB.ToString().Replace(',', '.'));
            resultStr += "OD=1\r\n";
            return resultStr;
        }

        public override void ParseText(IniFile file)
        {
            try 
            {
                base.ParseText(file);
                string str = file.IniReadValue(SensorName, "Pd");
                string[] vals = str.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Split(';');
                // The written form "0;max;A;B;" splits into five parts, the last one empty. Only
                // the coefficients at positions 2 and 3 are read back, and the 0 and the maximum
                // are ignored.
                if (vals.Length != 5) throw new Exception();
                CoeffA = Single.Parse(vals[2]);
                CoeffB = Single.Parse(vals[3]);
                InUse = true;
            }
            catch
            {
                Clear();
            }
        }

        protected override void Clear()
        {
            base.Clear();
            CoeffA = 0;
            CoeffB = 0;
        }
    }
    // класс дискретных датчиков
    public class DiscreteSensor : Sensor
    {
        public Int32 NumLowLevel { get; set; } // максимальное значение периода опроса в дискретных циклах (1 дискретный цикл = 5 миллисекунд)

        public Int32 NumHighLevel { get; set; } // минимальное значение периода опроса в дискретных циклах

        public Int32 Channel { get; set; } // номер канала (модуля) контроллера для доступа к значениям датчика

        public Boolean IsButton { get; set; } // если true - работает антидребезг
       /// <summary>
       /// Конструктор по умолчанию
       /// </summary>
        public DiscreteSensor() { }
        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        /// <param name="name">Имя датчика</param>
        /// <param name="channel">Номер дискретного канала</param>
        public DiscreteSensor(string name, int channel)
            : base(name)
        {
            Channel = channel;
        }

        public override bool IsConfigured()
        {
            if (!base.IsConfigured()) return false;
            if (InUse)
            {
                // A value of zero in either cycle count marks a sensor in use as unconfigured.
                if (NumLowLevel == 0 || NumHighLevel == 0) return false;
            }
            return true;
        }

        public override string GetText()
        {
            String resultStr = base.GetText();
            resultStr += String.Format("Dd={0};{1};{2};\r\n", Channel, NumLowLevel, NumHighLevel);
            resultStr += "Pd=0;\r\n";
            resultStr += "OD=1\r\n";
            return resultStr;
        }

        public override void ParseText(IniFile file)
        {
            try 
            {
                base.ParseText(file);
                string str = file.IniReadValue(SensorName, "Dd");
                // The integers here are split without any decimal-separator handling.
                // "Dd=<ch>;<low>;<high>;" gives four parts including the trailing empty one.
                string[] vals = str.Split(';');
                if (vals.Length != 4) throw new Exception();
                // Channel at vals[0] is not read back. It keeps the value given to the
                // constructor.
                NumLowLevel = Int32.Parse(vals[1]);
                NumHighLevel = Int32.Parse(vals[2]);
                // Debounce is not stored as its own key. It is inferred from the data function
                // name, and only the exact string "BFunc" enables it.
                if (DataFuncName == "BFunc")
                    IsButton = true;
                else
                    IsButton = false;
                InUse = true;
            }
            catch
            {
                Clear();
            }
        }

        protected override void Clear()
        {
            base.Clear();
            NumLowLevel = 0;
            NumHighLevel = 0;
            IsButton = false;
        }
    }
    // класс виртуальных датчиков
    public class VirtualSensor : Sensor
    {
        public String Expression { get; set; } // арифметическое выражение для вычисления значения датчика
       /// <summary>
       /// Конструктор по умолчанию
       /// </summary>
        public VirtualSensor() { }
        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        /// <param name="name">Имя датчика</param>
        public VirtualSensor(string name)
            : base(name)
        {
        }

        /// <summary>
        /// This does not call the base check. A virtual sensor needs only an expression, not a
        /// device or functions.
        /// </summary>
        public override bool IsConfigured()
        {
            if (InUse)
            {
                if (Expression == "" || Expression == null) return false;
            }
            return true;
        }

        public override string GetText()
        {
            String resultStr = String.Format("[{0}]\r\n", SensorName);
            // Commas in the expression become dots when it is written.
            resultStr += String.Format("Dd={0}\r\n", Expression.Replace(',', '.'));
            resultStr += "OD=1\r\n";
            return resultStr;
        }

        public override void ParseText(IniFile file)
        {
            try
            {
                // Every ';' is removed from the expression as it is read. The written form ends
                // with no ';', so a read followed by a write drops any ';' that was inside the
                // expression.
                Expression = file.IniReadValue(SensorName, "Dd").Replace(";", "");
                if (Expression == "") throw new Exception();
                InUse = true;
            }
            catch
            {
                Clear();
            }
        }

        protected override void Clear()
        {
            base.Clear();
            Expression = "";
        }
    }
    // класс счетчиков
    public class CounterSensor : Sensor
    {
        public String Event { get; set; } // вид события, по которому считывается счетчик

        public Int32 Channel { get; set; } // номер канала контроллера, к которому привязан данный счетчик
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public CounterSensor() { }
        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        /// <param name="name">Имя датчика</param>
        /// <param name="channel">Номер канала счетчика</param>
        public CounterSensor(string name, int channel)
            : base(name)
        {
            Channel = channel;
        }

        /// <summary>
        /// Only Event is required. The base device and function names are not checked.
        /// </summary>
        public override bool IsConfigured()
        {
            if (InUse)
            {
                if (Event == "" || Event == null) return false;
            }
            return true;
        }

        public override string GetText()
        {
            String resultStr = String.Format("[{0}]\r\n", SensorName);
            // Event must not be null here. Clear sets it to "", but a sensor built with a
            // constructor and never parsed still has null.
            resultStr += String.Format("Dd={0};{1}\r\n", Channel, Event.Replace(',', '.'));
            resultStr += "OD=1\r\n";
            return resultStr;
        }

        public override void ParseText(IniFile file)
        {
            try
            {
                // Only the second field is kept. A value with no ';' throws
                // IndexOutOfRangeException, and the sensor is then cleared. Channel is not read
                // from the file.
                Event = file.IniReadValue(SensorName, "Dd").Split(';')[1];
                InUse = true;
            }
            catch
            {
                Clear();
            }
        }

        protected override void Clear()
        {
            base.Clear();
            Event = "";
        }
    }
    // класс интерфейсных датчиков
    public class InterfaceSensor : Sensor
    {
        public Byte OmniID { get; set; } // порядковый номер опрашиваемого датчика (от 0 до 125)

        public Single[] ScaleX { get; set; } // вектор значений физической величины

        public Single[] ScaleY { get; set; } // вектор значений величины, получаемых с датчика

        public Int32 TableSize { get; set; } // количество точек преобразования (размер векторов выше)

        public override string GetText()
        {
            String resultStr = base.GetText();
            resultStr += String.Format("Dd={0};\r\n", OmniID);
            resultStr += String.Format("Pd={0};{1};{2};", TableSize, 0, 65535);
            for (int i = 0; i < TableSize; i++)
            {
                resultStr += String.Format("{0};{1};", ScaleX[i].ToString().Replace(',', '.'), ScaleY[i].ToString().Replace(',', '.'));
            }
            resultStr += "\r\nOD=1\r\n";
            return resultStr;
        }

        public override bool IsConfigured()
        {
            if (!base.IsConfigured()) return false;
            if (InUse && TableSize < 2) return false;
            return true;
        }
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public InterfaceSensor() { }
        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        /// <param name="name">Имя датчика</param>
        public InterfaceSensor(string name)
            : base(name)
        {
        }

        public override void ParseText(IniFile file)
        {
            try
            {
                base.ParseText(file);
                string str = file.IniReadValue(SensorName, "Dd");
                string[] vals = str.Split(';');
                // OmniID is written as "<id>;", which splits into two parts. Byte.Parse limits the
                // id to the range 0 to 255.
                if (vals.Length != 2) throw new Exception();
                OmniID = Byte.Parse(vals[0]);

                str = file.IniReadValue(SensorName, "Pd");
                vals = str.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Split(';');
                // The length is checked before the header is parsed. Bottom and top are not read
                // back, and GetText always writes them as 0 and 65535.
                if (vals.Length < 8) throw new Exception();
                TableSize = Int32.Parse(vals[0]);
                if (TableSize < 2 || TableSize > 32) throw new Exception();
                ScaleX = new Single[TableSize];
                ScaleY = new Single[TableSize];
                for (int i = 0; i < TableSize; i++)
                {
                    // The layout is the same as for the analog table: pair i starts at index 3 +
                    // 2*i.
                    ScaleX[i] = Single.Parse(vals[3 + i * 2]);
                    ScaleY[i] = Single.Parse(vals[3 + i * 2 + 1]);
                }
                InUse = true;
            }
            catch
            {
                Clear();
            }
        }

        protected override void Clear()
        {
            base.Clear();
            OmniID = 0;
            ScaleX = null;
            ScaleY = null;
            TableSize = 0;
        }
    }

    /// <summary>
    /// A sensor counts as in use if either ParseText or ParseDevconText succeeds.
    /// </summary>
    public class CANSensor : Sensor
    {
        #region CAN датчики
        //пользовательские CAN датчики, в отличие от системных имеют в конфигурации дополнительную функцию PF - 
        //производится пересчет 16-битного значения в физическую величину
        public int Channel { get; set; }//порядковый номер датчика

        public int PGN { get; set; }//номер сообщения в шине CAN

        public int Len { get; set; }//длина сообщения в шине CAN

        public int Pos { get; set; }//позиция (смещение) данных в сообщении

        public Single Coeff { get; set; }//коэффициент перевода 16-битного представления в физическую величину

        public Single Offset { get; set; }//смещение ...

        public int Tout { get; set; }//время, через которое считанные данные считаются протухшими (если нет новых данных)
               /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public CANSensor() { }
        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        /// <param name="name">Имя датчика</param>
        /// <param name="channel">Номер канала CAN</param>
        public CANSensor(string name, int channel) : base(name) 
        {
            Channel = channel;
        }
        public override bool IsConfigured()
        {
            return base.IsConfigured();
        }

        public override string GetText()
        {
            String resultStr = base.GetText();
            // The second Dd field is always 1.
            resultStr += String.Format("Dd={0};1;\r\n", Channel);
            // Unlike the other sensors, Coeff and Offset are formatted without replacing a comma
            // with a dot. Parsing accepts both, so this stays readable on the same machine.
            resultStr += String.Format("Pd={0};{1};{2};{3};\r\n", 0, UInt32.MaxValue, Coeff, Offset);
            resultStr += "OD=1\r\n";
            return resultStr;
        }

        /// <summary>
        /// This builds one line of the "CAN" section, keyed by Channel + 1. For example, Channel 0
        /// with PGN 0xFEF1 gives "1=0000FEF1;&lt;len&gt;;&lt;pos&gt;;&lt;tout&gt;".
        /// </summary>
        public string GetCANDesc()
        {
            string tmp = (Channel + 1).ToString() + "=";
            tmp += PGN.ToString("X8") + ";";
            tmp += Len.ToString() + ";";
            tmp += Pos.ToString() + ";";
            tmp += Tout.ToString();
            return tmp;
        }

        public override void ParseText(IniFile file)
        {
            try
            {
                base.ParseText(file);
                string str = file.IniReadValue(SensorName, "Pd");
                string[] vals = str.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Split(';');
                // "0;max;coeff;offset;" splits into five parts, including the empty one after the
                // trailing ';'.
                if (vals.Length != 5) throw new Exception();
                Coeff = Single.Parse(vals[2]);
                Offset = Single.Parse(vals[3]);
                InUse = true;
            }
            catch
            {
                Clear();
            }
        }

        /// <summary>
        /// This reads a different file from ParseText. It expects the "CAN" section, keyed by
        /// Channel + 1 and without a trailing ';', so it splits into exactly four parts.
        /// </summary>
        public void ParseDevconText(IniFile file)
        {
            try
            {
                string str = file.IniReadValue("CAN", (Channel + 1).ToString());
                string[] vals = str.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Split(';');
                if (vals.Length != 4) throw new Exception();
                // PGN is stored as hexadecimal, which matches the "X8" format used in GetCANDesc.
                PGN = Int32.Parse(vals[0], NumberStyles.HexNumber);
                Len = Int32.Parse(vals[1]);
                Pos = Int32.Parse(vals[2]);
                Tout = Int32.Parse(vals[3]);
                InUse = true;
            }
            catch
            {
                // Only the fields of the CAN line are reset: the names, Coeff, Offset and InUse
                // that ParseText read stay, as the class summary says.
                PGN = 0;
                Len = 0;
                Pos = 0;
                Tout = 0;
            }
        }

        protected override void Clear()
        {
            base.Clear();
            PGN = 0;
            Len = 0;
            Pos = 0;
            Coeff = 0;
            Offset = 0;
            Tout = 0;
        }
        #endregion
    }
}
