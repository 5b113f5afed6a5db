/*
 * Shows the sensors from SensorsList, each with an on/off check box, and opens a settings dialog
 * for the selected sensor. The check box column is read-only, so clicks are handled in code: the
 * cell is flipped and the new state is written to SensorsList. When a dialog is accepted, its
 * sensor replaces the old one in SensorsList and all check boxes are reloaded from it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IndyConfig_v4
{
    public partial class SensorsMenuPage : UserControl
    {
        public SensorsMenuPage()
        {
            InitializeComponent();

            //получаем список датчиков
            string[] sensors = SensorsList.GetHumanNames();
            // The loop starts at 1, so the first name from GetHumanNames is not listed; an array
            // with one or no names gives an empty grid.
            for (int i = 1; i < sensors.Length; i++)
            {
                tableSensors.Rows.Add(
                    new object[] { sensors[i],
                        SensorsList.IsEnabled(sensors[i], true)});
            }

            //мультиязычность
            tableSensors.Columns[0].HeaderText = LangManager.GetLocalString("CommSensor");
            tableSensors.Columns[1].HeaderText = LangManager.GetLocalString("PSensOnOff");

            // Both columns are read-only; check box state changes only through
            // tableSensors_CellContentClick, which keeps the grid and SensorsList in step.
            tableSensors.Columns[0].ReadOnly = true;
            tableSensors.Columns[1].ReadOnly = true;

            tableSensors.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            tableSensors.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Commits any pending edit, then reloads each row's check box from SensorsList using the
        /// name in the first column; no rows are added or removed.
        /// </summary>
        public void RefreshSensorsInfo()
        {
            tableSensors.EndEdit();
            for (int i = 0; i < tableSensors.Rows.Count; i++)
            {
                string sensor = (tableSensors.Rows[i].Cells[0].Value as string);
                tableSensors.Rows[i].Cells[1].Value = SensorsList.IsEnabled(sensor, true);
            }
        }

        private void btParams_Click(object sender, EventArgs e)
        {
            if (tableSensors.SelectedRows.Count == 0)
            {
                MessageBox.Show("Выберите строку для изменения параметров датчика", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //Ищем выбранный датчик
            string selected_sensor = (tableSensors.SelectedRows[0].Cells[0].Value as string);
            Sensor selected = SensorsList.GetSensorByHumanName(selected_sensor);
            if (selected == null)
            {
                MessageBox.Show("Не удалось найти датчик", "Ошибка датчика", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Создаем окно настроек в соответствии с типом датчика
            Form config = null;
            Sensor result = null;

            // CAN sensors use the CANConfig dialog; every other type listed here gets the
            // SensorConfig overload for that type.
            if (!(selected is CANSensor))
            {
                if (selected is InterfaceSensor)
                    config = new SensorConfig(selected as InterfaceSensor);
                else if (selected is FreqSensor)
                    config = new SensorConfig(selected as FreqSensor);
                else if (selected is AnalogSensor)
                    config = new SensorConfig(selected as AnalogSensor);
                else if (selected is ImpulseSensor)
                    config = new SensorConfig(selected as ImpulseSensor);
                else if (selected is DiscreteSensor)
                    config = new SensorConfig(selected as DiscreteSensor);
                else if (selected is VirtualSensor)
                    config = new SensorConfig(selected as VirtualSensor);
                else if (selected is CounterSensor)
                    config = new SensorConfig(selected as CounterSensor);

                if (config.ShowDialog() != DialogResult.OK)
                {
                    config.Dispose();
                    return;
                }
                result = (config as SensorConfig).sensor;
            }
            else
            {
                config = new CANConfig(selected as CANSensor);
                if (config.ShowDialog() != DialogResult.OK)
                {
                    config.Dispose();
                    return;
                }
                result = (config as CANConfig).sensor;
            }

            // On an accepted dialog, the returned sensor is marked as in use and replaces the old
            // instance in SensorsList, and then all check boxes are reloaded.
            if (result != null)
            {
                //Применение настроек
                result.InUse = true;
                SensorsList.ReplaceSensor(selected, result);
                RefreshSensorsInfo();
            }

            // Disposes the dialog after use; the cancel paths above dispose it before returning.
            config.Dispose();
        }

        /// <summary>
        /// Acts only on column 1: it flips the stored bool and passes the new value to
        /// SetSensorState, using the name in the selected row's first cell.
        /// </summary>
        private void tableSensors_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1 && tableSensors.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                //Сохраняем значение состояния датчика
                bool state = (bool)tableSensors.Rows[e.RowIndex].Cells[1].Value;
                tableSensors.Rows[e.RowIndex].Cells[1].Value = !state;
                state = !state;

                string selectedSensor = (tableSensors.SelectedRows[0].Cells[0].Value as string);
                SensorsList.SetSensorState(selectedSensor, state);
            }
        }
    }
}
