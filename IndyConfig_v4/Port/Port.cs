using System.Windows.Forms;

namespace IndyConfig_v4.Port
{
	/// <summary>
	/// Класс реализует параметры порта и отображение формы настройки порта
	/// </summary>
	class Port
	{
		public static string PortName { get; set; }
		public static int PortTimeout { get; set; }
		public static byte PortID { get; set; }

		static Port()
		{
			string[] PortNames = System.IO.Ports.SerialPort.GetPortNames();//Получаем информацию о имеющихся COM-портах
            if (PortNames.Length > 0)
                PortName = PortNames[PortNames.Length-1];//в качестве порта по умолчанию берём последний из всех по номеру 
            else
                PortName = "";

			PortTimeout = 1000;//таймаут по умолчанию
			// These defaults stay in effect until the user confirms a dialog.
			PortID = 99;
		}

		/// <summary>
		/// Запустить диалог включения порта и отображения его параметров
		/// </summary>
		public static void SetupPort()
		{
			PortForm portform = new PortForm(PortName, PortTimeout, PortID);//Создаём форму
			// Port settings change only when the dialog returns OK.
			if (portform.ShowDialog() != DialogResult.OK) return;//Если закрывают через [крестик] - выходим молча.

            PortName = portform.PortName;//Сохраняем имя порта
			PortTimeout = portform.ReadTimeOut;//Сохраняем таймаут чтения
			PortID = portform.ModbusID;//Сохраняем ModbusID устройства

			portform.Dispose();//После использования - форму стоит прибить
		}

		/// <summary>
		/// Поиск устройств MODBUS в диапазоне ID по заданному COM-порту
		/// </summary>
		public static void SearchDevice()
		{
			SearchForm SearchDialog = new SearchForm(PortName, PortTimeout);//Создаём форму поиска устройства
			if (SearchDialog.ShowDialog() != DialogResult.OK) return;//Если закрывают через [крестик] - выходим молча.

			// Only the ID is taken from the search dialog. The port name and timeout are passed in
			// and not read back.
			PortID = SearchDialog.ModbusID;//Сохраняем ModbusID устройства

			SearchDialog.Dispose();//После использования - форму стоит прибить
		}
	}
}
