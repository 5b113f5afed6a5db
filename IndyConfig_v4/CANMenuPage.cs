/*
 * Implements a page that captures CAN packets from the device and lists them in a grid. Starting a
 * capture checks several things in order: the parent is not busy, the value from
 * FilesRW.GetVersion is at least 0x500, and sniffing is allowed. It then switches the device into
 * sniff mode over Modbus RTU and starts a background worker. The worker polls the sniffer file,
 * splits the text into 26-character records and reports each decoded packet to the UI thread,
 * which appends a grid row; when the worker ends, sniff mode is switched off again. Saving to CSV,
 * grouping by PGN and clearing all work on the grid rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using Modbus.Device;
using Modbus.Utility;

namespace IndyConfig_v4
{
    public partial class CANMenuPage : UserControl
    {
        /// <summary>
        /// Takes a callback that the page calls before starting a capture to ask whether the parent
        /// is busy with the device; it must not be null, since btStartStop_Click calls it directly.
        /// </summary>
        public CANMenuPage(CheckBusyDelegate deleg)
        {
            InitializeComponent();

            //мультиязычность
            btSave.Text = LangManager.GetLocalString("MFileSave");
            btStartStop.Text = LangManager.GetLocalString("PCurrStart");
            btClear.Text = LangManager.GetLocalString("btClearSniffer");
            btGroup.Text = LangManager.GetLocalString("btGroupSniffer");
            //заполняем делегат проверки занятости блоком
            CheckParentBusy = deleg;
        }

        public delegate bool CheckBusyDelegate();
        private CheckBusyDelegate CheckParentBusy = null;

        /// <summary>
        /// Lets the owner see whether a capture is currently running.
        /// </summary>
        public bool isBusy
        {
            get { return sniffWorker.IsBusy; }
        }

        /// <summary>
        /// Opens its own serial port at 19200 baud with no parity, using the configured port name
        /// and timeout. Over Modbus RTU it writes the fixed value to register 0, then writes 1
        /// (mode true) or 0 to register 21. Open and write errors reach the caller; only errors
        /// from closing the port are swallowed, so the port is closed on every path.
        /// </summary>
        private void SetSniffMode(bool mode)
        {
            SerialPort port = null;
            try
            {
                string portName = Port.Port.PortName;
                byte deviceId = Port.Port.PortID;
                int timeout = Port.Port.PortTimeout;

                port = new SerialPort(portName, 19200, Parity.None);
                port.WriteTimeout = port.ReadTimeout = timeout;
                port.Open();

                IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);

                //Записываем подтверждение для изменения состояния блока
                master.WriteSingleRegister(deviceId, 0x0000, 0x07c3);
                master.WriteSingleRegister(deviceId, 21, (ushort)(mode ? 1 : 0));
            }
            finally
            {
                //Освобождение ресурсов
                try { if (port != null) port.Close(); }
                catch { }
            }
        }

        #region Обработчики кнопок

        /// <summary>
        /// Acts as a toggle. While the worker runs, a click only requests cancellation; the worker
        /// sees it at its next loop check, which can lag by the 500 ms sleep plus a file read. The
        /// button text is restored in sniffWorker_RunWorkerCompleted, not here.
        /// </summary>
        private void btStartStop_Click(object sender, EventArgs e)
        {
            if (sniffWorker.IsBusy)
            {
                sniffWorker.CancelAsync();
                return;
            }

            if (CheckParentBusy())
            {
                MessageBox.Show(LangManager.GetLocalString("HeadCurr1"), Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                ushort value = FilesRW.GetVersion();
                // Values below 0x500 are rejected with a localized message; an exception from
                // GetVersion itself is shown the same way through the catch.
                if (value < 0x500)
                    throw new Exception(LangManager.GetLocalString("SniffVerError"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Проверка включен ли разрешение на сниффер
            try
            {
                if (!FilesRW.GetSniffState())
                {
                    MessageBox.Show(LangManager.GetLocalString("SniffModeReq"), Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // Sniff mode is switched on before the worker starts; if this fails, nothing is
                // started and the grid keeps its rows.
                SetSniffMode(true);
            }
            catch (Exception)
            {
                MessageBox.Show(LangManager.GetLocalString("SniffModeError"), Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The grid is cleared only after all checks pass, so a refused start leaves earlier
            // results in place.
            dgvPackets.Rows.Clear();
            sniffWorker.RunWorkerAsync();
            btStartStop.Text = LangManager.GetLocalString("PCurrStop");
        }

        /// <summary>
        /// Writes a header, then one line per row with semicolon-separated fields, each line ending
        /// in a trailing semicolon; ID and PGN are written as 8 and 4 hex digits, as in the grid.
        /// The casts require the cells to hold uint, ushort and byte, which is what
        /// sniffWorker_DoWork reports. Any error is shown, and the writer is closed in finally, so
        /// a partly written file can remain.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            if (dgvPackets.Rows.Count == 0)
            {
                MessageBox.Show(LangManager.GetLocalString("NoSniffError"), Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.FileName = "log.csv";
            fileDialog.Filter = "CSV file (*.csv)|*.csv";
            if (fileDialog.ShowDialog() != DialogResult.OK)
                return;

            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(File.Create(fileDialog.FileName), Encoding.Default);
                string line = "";

                //Создаем заголовок фала
                writer.WriteLine(LangManager.GetLocalString("SniffFileID") + ";PGN;" + LangManager.GetLocalString("SniffFileLength") + ";" + LangManager.GetLocalString("SniffFileData") + ";" + LangManager.GetLocalString("SniffFileParams"));

                foreach (DataGridViewRow row in dgvPackets.Rows)
                {
                    line = ((uint)row.Cells[0].Value).ToString("X8") + ";";
                    line += ((ushort)row.Cells[1].Value).ToString("X4") + ";";
                    line += ((byte)row.Cells[2].Value).ToString() + ";";
                    line += (row.Cells[3].Value as string) + ";";
                    line += (row.Cells[4].Value as string) + ";";

                    writer.WriteLine(line);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Refused while capturing. Keeps only the first row for each PGN, in grid order, and
        /// blanks its data cell; for example, rows with PGNs FEF1, F004, FEF1 reduce to two rows.
        /// Every row is checked against the whole kept list, so the cost grows with the square of
        /// the row count.
        /// </summary>
        private void btGroup_Click(object sender, EventArgs e)
        {
            if (sniffWorker.IsBusy)
            {
                MessageBox.Show(LangManager.GetLocalString("SniffGroupError"), Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (dgvPackets.Rows.Count == 0)
                return;

            if (MessageBox.Show(LangManager.GetLocalString("SniffGroupQuestion"), Properties.Resources.MyName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dgvPackets.Rows)
            {
                DataGridViewRow finding = rows.Find((DataGridViewRow r) => (ushort)row.Cells[1].Value == (ushort)r.Cells[1].Value);
                if (finding == null)
                {
                    row.Cells[3].Value = "";
                    rows.Add(row);
                }
            }

            // The kept rows are the same objects taken from the grid; Clear detaches them and
            // AddRange puts them back.
            dgvPackets.Rows.Clear();
            dgvPackets.Rows.AddRange(rows.ToArray());
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            dgvPackets.Rows.Clear();
        }

        #endregion

        /// <summary>
        /// Runs on the worker thread and must not touch controls; each decoded packet goes to the
        /// UI only through ReportProgress.
        /// </summary>
        private void sniffWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            FilesRW rw = new FilesRW(ConfigFileType.SnifferFile, null);
            int PGN = 0;

            J1939ParametersList.InitParamsList();
            // The predicate captures the local PGN, so it matches whatever value PGN holds when
            // FindAll runs; PGN is set just before each lookup.
            Predicate<J1939ParametersList.J1939Parameter> pred = (J1939ParametersList.J1939Parameter p) => { return p.PGN == PGN; };

            // The loop ends on cancellation or at the first exception from reading or converting
            // the file.
            while (!sniffWorker.CancellationPending)
            {
                try
                {
                    byte[] bytes = rw.ReadFile();
                    string toConvert = Encoding.ASCII.GetString(bytes);
                    // Leftover bytes that do not fill a whole packet are ignored; 1024 bytes give 39
                    // packets.
                    int delim = (bytes.Length) / 0x1A; //Один пакет = 26 байт строки
                    for (int i = 0; i < delim; i++)
                    {
                        try
                        {
                            // Each record is 26 characters. Characters 0-7 are the hex ID, and
                            // characters 2-5 of that same ID are taken as the PGN; character 8 is
                            // skipped, characters 9-24 are the data field, and the last character
                            // is unused. For an ID of 18FEF100 the PGN is FEF1.
                            string element = toConvert.Substring(i * 0x1A, 0x1A);

                            //Конвертируем ID
                            uint id = UInt32.Parse(element.Substring(0, 8), System.Globalization.NumberStyles.HexNumber);
                            //Конвертируем PGN
                            ushort pgn = UInt16.Parse(element.Substring(2, 4), System.Globalization.NumberStyles.HexNumber);
                            //Если ID или PGN не валидный то не трогаем строку
                            if (id == 0 || pgn == 0)
                                continue;

                            string dataStr = element.Substring(8 + 1, 16);
                            string paramsStr = "";

                            //Дешифрируем параметры
                            PGN = pgn;
                            // All parameter names defined for the PGN are joined with commas and
                            // the last comma is removed, so names A and B give "A,B"; with no
                            // match the field stays empty.
                            List<J1939ParametersList.J1939Parameter> parms = J1939ParametersList.ParamsList.FindAll(pred);
                            if (parms != null && parms.Count > 0)
                            {
                                foreach (J1939ParametersList.J1939Parameter param in parms)
                                    paramsStr += param.Name + ",";
                                paramsStr = paramsStr.Substring(0, paramsStr.Length - 1);
                            }

                            // The order and types here (uint ID, ushort PGN, byte length, data
                            // string, parameter string) must match the grid columns and the casts
                            // in btSave_Click and btGroup_Click. The length is always reported as
                            // 8 and is not read from the record.
                            sniffWorker.ReportProgress(0, new object[] { id, pgn, (byte)8, dataStr, paramsStr });
                        }
                        catch (Exception)
                        {
                        }
                    }

                    System.Threading.Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    // A read failure ends the capture and hands its message to
                    // sniffWorker_RunWorkerCompleted through e.Result.
                    e.Result = ex.Message;
                    break;
                }
            }
        }

        /// <summary>
        /// Raised on the thread that started the worker, so the grid can be updated directly.
        /// </summary>
        private void sniffWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            dgvPackets.Rows.Add(e.UserState as object[]);
        }

        /// <summary>
        /// Runs after both cancellation and a read failure. It shows any failure message, tries to
        /// switch sniff mode off, and resets the button text even if that switch fails.
        /// </summary>
        private void sniffWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
                MessageBox.Show(e.Result as string, Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            try
            {
                SetSniffMode(false);
            }
            catch (Exception)
            {
                MessageBox.Show(LangManager.GetLocalString("SniffModeError"), Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            btStartStop.Text = LangManager.GetLocalString("PCurrStart");
        }
    }
}
