/*
 * Main window of a desktop tool that edits configuration lists for a device and moves them between
 * a folder on disk and the device over a port. The constructor copies saved port settings into the
 * static Port class and localizes the texts. The Load event fills the static lists and builds the
 * tab pages, and FormClosing saves both back. Read and write with the device share one
 * BackgroundWorker: the click handler reads the firmware version, packs it with a command into
 * RWParams, and DoWork moves each file in a fixed order, with RunWorkerCompleted showing the
 * result text. The device option items open dialogs or call Options, all but the password change
 * after a password prompt.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using IndyConfig_v4.Port;
using IndyConfig_v4.Options;
using IndyConfig_v4.Properties;

namespace IndyConfig_v4
{
    public class IndyConfig : Form
    {
        #region private members 
        #region background worker
        /// <summary>
        /// Its IsBusy flag serves as the lock for port and file work: disk save and open check it,
        /// device read and write check it through CheckBusy, and it is handed to every FilesRW
        /// instance created in DoWork.
        /// </summary>
        private BackgroundWorker RWFileWorker;

        //Параметры фонового потока: чтение/запись файла, версия прошивки
        private struct RWParams
        {
            /// <summary>
            /// Either "read" or "write". Any other string makes DoWork do nothing, which leaves
            /// Result null.
            /// </summary>
            public string Command;
            /// <summary>
            /// Firmware version, read on the UI thread before the worker starts. Values of 0x500
            /// (1280) and above add the devcon file to both read and write.
            /// </summary>
            public ushort Version;
        }

        //Данные SRRT, дописываемые к файлу слотов при записи в фоне
        string srrtFile = "";
        #endregion

        private MenuTabControl menuTabControl;      //контрол меню (слоты)
        private IconsLayout iconslayout;            //раскладка иконок
        private SensorsMenuPage sensorsPage;        //страница датчиков
        private EventsMenuPage eventsPage;          //страница событий
        /// <summary>
        /// Besides its page, this object supplies CheckSRRT and the SRRT text that goes after the
        /// slot text in slots.ini.
        /// </summary>
        private SRRTMenuPage srrtPage;              //страница SRRT,устройств
        private CurrentsMenuPage currentsPage;      //текущие значения
        private CANMenuPage canPage;                //страница CAN

        /// <summary>
        /// Index of the tab shown before the current switch. It starts at 0, matching
        /// tabControl.SelectedIndex = 0, so the menu tab's slot check applies from the very first
        /// switch.
        /// </summary>
        private int CurrentTabIndex;
        #endregion

        #region designer members
        private IContainer components;
        private TabControl tabControl;
        public TabPage MenuPage;
        public TabPage SensorsPage;
        private TabPage EventsPage;
        private TabPage CurrentValuesPage;
        private TabPage SRRTPage;
        private TabPage CANPage;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem btOpen;
        private ToolStripMenuItem btSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem btExit;
        private ToolStripDropDownButton toolStripDropDownButton2;
        private ToolStripDropDownButton toolStripDropDownButton3;
        private ToolStripMenuItem btSetDateTime;
        private ToolStripMenuItem btClrCounters;
        private ToolStripMenuItem btClrTimeCounters;
        private ToolStripMenuItem btChangePassword;
        private ToolStripMenuItem btRebootDevice;
        private ToolStrip toolStrip;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lbStatusInfo;
        private Button btRead;
        private Button btWrite;
        private ToolStripMenuItem btSetPortParams;
        private ToolStripMenuItem btSearchDevice;
        /// <summary>
        /// Driven only from ProgressBar_ProgressChanged, which scales the percent to its Maximum.
        /// </summary>
        public ProgressBar progressBar;
        private ToolStripMenuItem btChangeMBID;
        private ToolStripDropDownButton btLanguage;
        private ToolStripDropDownButton toolStripDropDownButton4;
        private ToolStripMenuItem miCAN;
        private ToolStripMenuItem btSniffOn;
        private ToolStripMenuItem btSniffOff;
        #endregion

        #region main form's UI
        /// <summary>
        /// Order matters here: designer controls must exist before their texts are set, and the
        /// port settings are loaded before Load builds the status line from them.
        /// </summary>
        public IndyConfig()
        {
            InitializeComponent();

            // Port settings are restored from application settings into the static Port class.
            // FormClosing writes the same three values back.
            Port.Port.PortID = Properties.Settings.Default.Id;
            Port.Port.PortName = Properties.Settings.Default.Port;
            Port.Port.PortTimeout = Properties.Settings.Default.Timeout;

            #region localize strings
            MenuPage.Text = LangManager.GetLocalString("CommMenu");
            SensorsPage.Text = LangManager.GetLocalString("CommSensors");
            EventsPage.Text = LangManager.GetLocalString("CommEvents");
            CurrentValuesPage.Text = LangManager.GetLocalString("PCurr");
            SRRTPage.Text = LangManager.GetLocalString("PSRRT");

            toolStripDropDownButton1.Text = LangManager.GetLocalString("MFile");
            btOpen.Text = LangManager.GetLocalString("MFileOpen");
            btSave.Text = LangManager.GetLocalString("MFileSave");
            btExit.Text = LangManager.GetLocalString("MFileExit");

            toolStripDropDownButton2.Text = LangManager.GetLocalString("CommPort");
            btSetPortParams.Text = LangManager.GetLocalString("MPortParams");
            btSearchDevice.Text = LangManager.GetLocalString("SearchCapt");

            toolStripDropDownButton3.Text = LangManager.GetLocalString("MOptions");
            btSetDateTime.Text = LangManager.GetLocalString("MOptionsDateTime");
            btClrCounters.Text = LangManager.GetLocalString("MOptionsClearI");
            btClrTimeCounters.Text = LangManager.GetLocalString("MOptionsClearT");
            btChangePassword.Text = LangManager.GetLocalString("MOptionsPass");
            btChangeMBID.Text = LangManager.GetLocalString("MOptionsID");
            btRebootDevice.Text = LangManager.GetLocalString("MOptionsReboot");

            lbStatusInfo.Text = LangManager.GetLocalString("StatusDefString");

            btRead.Text = LangManager.GetLocalString("BTRead");
            btWrite.Text = LangManager.GetLocalString("BTWrite");

            btLanguage.Text = LangManager.GetLocalString("PLang");

            #endregion

            // The window title is set as a literal and does not come from LangManager like the
            // other texts.
            Text = "IndyConfig v4.10.1";

            #region handlers
            // FormClosing and Exit are wired here. Load, tab Selecting and the other clicks are
            // wired in InitializeComponent.
            FormClosing += IndyConfig_FormClosing;

            btExit.Click += (s, e) => this.Close();
            #endregion
            // Progress reporting must be enabled, or BackgroundWorker.ReportProgress throws
            // InvalidOperationException.
            RWFileWorker = new BackgroundWorker() { WorkerReportsProgress = true };
            RWFileWorker.DoWork += RWFileWorker_DoWork;
            // The worker is started from the UI thread, so ProgressChanged and RunWorkerCompleted
            // run on it and can touch controls directly.
            RWFileWorker.ProgressChanged += ProgressBar_ProgressChanged;
            RWFileWorker.RunWorkerCompleted += BGWorker_RunWorkerCompleted;

            //локализация раздела языков
            foreach (string str in LangManager.GetLangs())
            {
                // Each menu item's text is the language name from GetLangs. The click handler
                // passes that text back to ChangeLang, so the text doubles as the language key.
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = str;
                btLanguage.DropDownItems.Add(item);
                item.Click += langItem_Click;
            }

        }

        void langItem_Click(object sender, EventArgs e)
        {
            // The message appears only when ChangeLang reports success. Texts already on the form
            // are not reset here; they were set once in the constructor.
            if (LangManager.ChangeLang((sender as ToolStripMenuItem).Text))
                MessageBox.Show(LangManager.GetLocalString("LangMes"), LangManager.GetLocalString("LangHead"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Читаются списки датчиков, слотов, событий и сообщений, создаются страницы
        /// </summary>
        private void IndyConfig_Load(object sender, EventArgs e)
        {
            // The format receives port name, timeout and ID in that order. The same line is
            // rebuilt after port setup and device search.
            lbStatusInfo.Text = String.Format(LangManager.GetLocalString("StatusString"), Port.Port.PortName, Port.Port.PortTimeout, Port.Port.PortID);
            // All four static lists are loaded before any page is created and before LoadSlots
            // runs.
            SensorsList.LoadSensorsInfo();
            SlotsList.LoadSlotsInfo();
            EventsList.LoadEventsInfo();
            RecordsList.LoadMessagesInfo();

            menuTabControl = new MenuTabControl();
            MenuPage.Controls.Add(menuTabControl);
            // The menu control's preview box is added as a separate child of MenuPage, next to the
            // control itself.
            MenuPage.Controls.Add(menuTabControl.previewBox);
            menuTabControl.LoadSlots();

            iconslayout = new IconsLayout();
            MenuPage.Controls.Add(iconslayout);

            sensorsPage = new SensorsMenuPage();
            SensorsPage.Controls.Add(sensorsPage);

            eventsPage = new EventsMenuPage();
            EventsPage.Controls.Add(eventsPage);

            srrtPage = new SRRTMenuPage();
            SRRTPage.Controls.Add(srrtPage);
            srrtPage.LoadSRRTInfo();

            // The CAN and current-values pages receive CheckBusy so they can test for other port
            // work. CheckBusy in turn reads both of these pages, so it needs both to exist.
            canPage = new CANMenuPage(CheckBusy);                
            CANPage.Controls.Add(canPage);

            currentsPage = new CurrentsMenuPage(CheckBusy);
            CurrentValuesPage.Controls.Add(currentsPage);
        }

        /// <summary>
        /// Сохраняются настройки порта и списки конфигурации
        /// </summary>
        private void IndyConfig_FormClosing(object sender, FormClosingEventArgs ev)
        {
            // The settings save sits in a try with an empty catch, so a failed save neither blocks
            // closing nor skips the list saves below.
            try
            {
                Properties.Settings.Default.Id = Port.Port.PortID;
                Properties.Settings.Default.Port = Port.Port.PortName;
                Properties.Settings.Default.Timeout = Port.Port.PortTimeout;
                Properties.Settings.Default.Save();
            }
            catch
            {
            }

            // The lists are saved whether or not the settings save succeeded. srrtPage saves its
            // own data last.
            SensorsList.SaveSensorsInfo();
            SlotsList.SaveSlotsInfo();
            EventsList.SaveEventsInfo();
            RecordsList.SaveMessagesInfo();
            srrtPage.SaveSRRTInfo();
        }
        #endregion

        #region Read/write/save/load actions

        /// <summary>
        /// Запись конфига на диск
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            // Disk save is refused while a device read or write is running.
            if (RWFileWorker.IsBusy)
            {
                MessageBox.Show(LangManager.GetLocalString("MesCurr1"), "Ошибка записи", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The checks run in order: sensors, slots, then SRRT. The first one that fails ends
            // the save before the folder dialog appears.
            if (!SensorsList.CheckSensors())
                return;

            if (!SlotsList.CheckSlots())
                return;

            if (!srrtPage.CheckSRRT())
                return;

            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            StreamWriter streamWriter = null;

            try
            {
                // Five files are written into the chosen folder. Each is truncated or created by
                // FileMode.Create and encoded with Encoding.Default, the system ANSI code page. An
                // exception stops the remaining files, but files already written stay on disk.
                string path = dialog.SelectedPath + "\\sensors.ini";
                string file = SensorsList.GetSensorsFile();
                streamWriter = new StreamWriter(File.Open(path, FileMode.Create), Encoding.Default);
                streamWriter.Write(file);
                streamWriter.Close();

                path = dialog.SelectedPath + "\\devcon.ini";
                file = SensorsList.GetDevconFile();
                streamWriter = new StreamWriter(File.Open(path, FileMode.Create), Encoding.Default);
                streamWriter.Write(file);
                streamWriter.Close();

                path = dialog.SelectedPath + "\\slots.ini";
                file = SlotsList.GetSlotsFile();
                // slots.ini holds the slot text followed by the SRRT text. Open and read split
                // them again through SlotsList and srrtPage.
                file += srrtPage.GetSRRTFile();
                streamWriter = new StreamWriter(File.Open(path, FileMode.Create), Encoding.Default);
                streamWriter.Write(file);
                streamWriter.Close();

                path = dialog.SelectedPath + "\\events.ini";
                file = EventsList.GetEventsFile();
                streamWriter = new StreamWriter(File.Open(path, FileMode.Create), Encoding.Default);
                streamWriter.Write(file);
                streamWriter.Close();

                path = dialog.SelectedPath + "\\messages.ini";
                file = RecordsList.GetMessagesFile();
                streamWriter = new StreamWriter(File.Open(path, FileMode.Create), Encoding.Default);
                streamWriter.Write(file);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadMain2"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Closes the writer still open when an exception interrupted the sequence, or the
                // last (messages) writer on success.
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
            }
        }

        /// <summary>
        /// Загрузка конфига с диска
        /// </summary>
        private void btOpen_Click(object sender, EventArgs e)
        {
            // Loading from disk is refused while the worker runs, since the worker also loads
            // lists through Invoke.
            if (RWFileWorker.IsBusy)
            {
                MessageBox.Show(LangManager.GetLocalString("MesCurr1"), "Ошибка записи", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            // Each file loads only if it exists, and the matching page refreshes right after. A
            // missing sensors, slots, events or messages file shows a warning; a missing
            // devcon.ini is skipped without a message.
            if (File.Exists(dialog.SelectedPath + "\\sensors.ini"))
            {
                SensorsList.LoadSensorsFile(dialog.SelectedPath + "\\sensors.ini");
                sensorsPage.RefreshSensorsInfo();
            }
            else
                MessageBox.Show(LangManager.GetLocalString("MesMain2"), LangManager.GetLocalString("HeadNameNF"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

            if (File.Exists(dialog.SelectedPath + "\\devcon.ini"))
            {
                SensorsList.LoadDevconFile(dialog.SelectedPath + "\\devcon.ini");
            }

            if (File.Exists(dialog.SelectedPath + "\\slots.ini"))
            {
                // slots.ini is read twice: SlotsList takes the slot data, then srrtPage reads the
                // same file for its SRRT part.
                SlotsList.LoadSlotsFile(dialog.SelectedPath + "\\slots.ini");
                menuTabControl.RefreshSlotsInfo();
                srrtPage.LoadSRRTFile(dialog.SelectedPath + "\\slots.ini");
            }
            else
                MessageBox.Show(LangManager.GetLocalString("MesMain3"), LangManager.GetLocalString("HeadNameNF"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

            if (File.Exists(dialog.SelectedPath + "\\events.ini"))
            {
                EventsList.LoadEventsFile(dialog.SelectedPath + "\\events.ini");
                eventsPage.RefreshEventsInfo();
            }
            else
                MessageBox.Show(LangManager.GetLocalString("MesMain4"), LangManager.GetLocalString("HeadNameNF"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

            if (File.Exists(dialog.SelectedPath + "\\messages.ini"))
            {
                RecordsList.LoadMessagesFile(dialog.SelectedPath + "\\messages.ini");
            }
            else
                MessageBox.Show(LangManager.GetLocalString("MesMain5"), LangManager.GetLocalString("HeadNameNF"), MessageBoxButtons.OK, MessageBoxIcon.Warning);


        }

        /// <summary>
        /// Проверка на переключение с менюшной вкладки
        /// </summary>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Leaving the menu tab (index 0) requires the current slot to pass its check.
            // Otherwise Cancel keeps the menu tab open and CurrentTabIndex stays 0.
            if (CurrentTabIndex == 0)
                if (!menuTabControl.CheckCurrentSlot())
                {
                    e.Cancel = true;
                    return;
                }

            // Indices follow the Controls.Add order in InitializeComponent: 0 is MenuPage and 4 is
            // SRRTPage. Entering either tab reloads sensor info into it.
            if (e.TabPageIndex == 0)
                menuTabControl.RefreshSensorsInfo();
            else if (e.TabPageIndex == 4)
                srrtPage.RefreshSensorsInfo();

            // The new index is stored only after the checks pass, so a cancelled switch leaves the
            // previous index.
            CurrentTabIndex = e.TabPageIndex;
        }

        /// <summary>
        /// Ввод пароля
        /// </summary>
        private bool EnterPassword()
        {
            // An empty port name means no port is set, so no password dialog is shown. Otherwise
            // the result is true only when PassForm closes with OK.
            if (Port.Port.PortName == "")
            {
                MessageBox.Show(LangManager.GetLocalString("MesMain6"), "Ошибка порта", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            PassForm pf = new PassForm(Port.Port.PortName, Port.Port.PortTimeout, Port.Port.PortID);
            return pf.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// A new port operation is blocked while any of three things is running: the file worker,
        /// the current-values page, or the CAN page.
        /// </summary>
        private bool CheckBusy()
        {
            return (RWFileWorker.IsBusy || currentsPage.IsBusy() || canPage.isBusy);
        }

        /// <summary>
        /// Checks only the file worker, unlike CheckBusy, which also checks the two pages.
        /// </summary>
        private bool RWBusy()
        {
            return RWFileWorker.IsBusy;
        }
        #endregion

        #region File's reader/writer methods

        /// <summary>
        /// Чтение конфига с модуля
        /// </summary>
        private void btRead_Click(object sender, EventArgs e)
        {
            if (CheckBusy())
            {
                MessageBox.Show(LangManager.GetLocalString("MesCurr1"), Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ushort version;
            try
            {
                // The version is read on the UI thread before the worker starts. If that fails, a
                // message is shown and nothing starts.
                version = FilesRW.GetVersion();                            
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The struct is boxed into DoWork's e.Argument and unboxed there.
            RWParams param = new RWParams { Command = "read", Version = version };
            RWFileWorker.RunWorkerAsync(param);
        }

        /// <summary>
        /// Запись конфига в сам модуль
        /// </summary>
        private void btWrite_Click(object sender, EventArgs e)
        {
            if (CheckBusy())
            {
                MessageBox.Show(LangManager.GetLocalString("MesCurr1"), Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // These are the same three checks as the disk save, so an invalid configuration never
            // reaches the device.
            if (!SensorsList.CheckSensors())
                return;

            if (!SlotsList.CheckSlots())
                return;

            if (!srrtPage.CheckSRRT())
                return;

            ushort version;
            try
            {
                version = FilesRW.GetVersion();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //все, что есть CAN - не работает на версии ПО меньше 1280
            if (SensorsList.IsCANPresence() && version < 0x500)
            {
                MessageBox.Show(LangManager.GetLocalString("VersionCANWarning"), Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The password is asked last, after every local check and the version test, so a
            // rejected configuration never prompts.
            if (!EnterPassword())
            {
                return;
            }

            // The SRRT text is captured on the UI thread into srrtFile before the worker starts.
            // DoWork appends this field rather than asking srrtPage itself.
            srrtFile = srrtPage.GetSRRTFile();
            RWParams param = new RWParams { Command = "write", Version = version };
            RWFileWorker.RunWorkerAsync(param);
        }

        /// <summary>
        /// Replaces any file at path with exactly the given bytes. The Encoding argument only
        /// affects string writes, so the raw bytes are stored unchanged.
        /// </summary>
        private void SaveFile(byte[] file, string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            BinaryWriter streamWriter = new BinaryWriter(File.Create(path), Encoding.Default);
            streamWriter.Write(file, 0, file.Length);
            streamWriter.Close();
        }

        /// <summary>
        /// This helper and the four below run on the UI thread as Invoke callbacks from DoWork.
        /// Each quietly does nothing when its file is absent.
        /// </summary>
        private void LoadSensorsFile(string file)
        {
            if (File.Exists(file))
            {
                SensorsList.LoadSensorsFile(file);
                sensorsPage.RefreshSensorsInfo();
            }
        }

        private void LoadDevconFile(string file)
        {
            if (File.Exists(file))
            {
                SensorsList.LoadDevconFile(file);
            }
        }

        /// <summary>
        /// Loads slot data, refreshes the menu tab, then reads the SRRT part from the same file.
        /// </summary>
        private void LoadSlotsFile(string file)
        {
            if (File.Exists(file))
            {
                SlotsList.LoadSlotsFile(file);
                menuTabControl.RefreshSlotsInfo();
                srrtPage.LoadSRRTFile(file);
            }
        }

        private void LoadEventsFile(string file)
        {
            if (File.Exists(file))
            {
                EventsList.LoadEventsFile(file);
                eventsPage.RefreshEventsInfo();
            }
        }

        private void LoadMessagesFile(string file)
        {
            if (File.Exists(file))
            {
                RecordsList.LoadMessagesFile(file);
            }
        }

        /// <summary>
        /// Поток в фоне для чтения/записи файлов конфигурации
        /// </summary>
        private void RWFileWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Unboxes the command and version packed by btRead_Click or btWrite_Click.
            RWParams @params = (RWParams)e.Argument;

            // For one file type, this reads the bytes from the device, saves them, and then loads
            // them on the UI thread. Invoke waits for the callback, so the next device read begins
            // only after the previous file has been loaded into the lists.
            void BackgroundWork(FilesRW file, string path, Action<string> action)
            {

                byte[] data = file.ReadFile();
                SaveFile(data, path);
                this.Invoke(action, path);
            }

            // Write order is sensors, devcon (only for version 0x500 and up), slots plus SRRT,
            // events, then messages. An exception stops the rest; files already sent stay on the
            // device, and Result carries the error text.
            if (@params.Command == "write")
            {
                try
                {
                    string str = SensorsList.GetSensorsFile();
                    FilesRW rw = new FilesRW(ConfigFileType.SensorsFile, RWFileWorker);
                    rw.WriteFile(str);

                    // For example, version 0x04FF (1279) skips devcon, while 0x0500 (1280) sends
                    // it.
                    if (@params.Version >= 0x500)
                    {
                        str = SensorsList.GetDevconFile();
                        rw = new FilesRW(ConfigFileType.DevconFile, RWFileWorker);
                        rw.WriteFile(str);
                    }

                    str = SlotsList.GetSlotsFile();
                    str += srrtFile;
                    rw = new FilesRW(ConfigFileType.SlotsFile, RWFileWorker);
                    rw.WriteFile(str);

                    str = EventsList.GetEventsFile();
                    rw = new FilesRW(ConfigFileType.EventsFile, RWFileWorker);
                    rw.WriteFile(str);

                    str = RecordsList.GetMessagesFile();
                    rw = new FilesRW(ConfigFileType.MessagesFile, RWFileWorker);
                    rw.WriteFile(str);

                    // The same success text is used for read, write and several option actions.
                    e.Result = LangManager.GetLocalString("MesID3");
                }
                catch (Exception ex)
                {
                    e.Result = LangManager.GetLocalString("MesMain7") + ": " + ex.Message;
                }
            }
            else if (@params.Command == "read")
            {
                try
                {                
                    // Copies are saved under the application's base directory, replacing earlier
                    // copies of the same names, and then loaded from there.
                    BackgroundWork(new FilesRW(ConfigFileType.SensorsFile, RWFileWorker), AppDomain.CurrentDomain.BaseDirectory  + "sensors.ini", 
                        (string p) => { this.LoadSensorsFile(p); });

                    if (@params.Version >= 0x500)
                    {
                        BackgroundWork(new FilesRW(ConfigFileType.DevconFile, RWFileWorker), AppDomain.CurrentDomain.BaseDirectory + "devcon.ini",
                            (string p) => { this.LoadDevconFile(p); });
                    }

                    BackgroundWork(new FilesRW(ConfigFileType.SlotsFile, RWFileWorker), AppDomain.CurrentDomain.BaseDirectory + "slots.ini",
                        (string p) => { this.LoadSlotsFile(p); });
                    BackgroundWork(new FilesRW(ConfigFileType.EventsFile, RWFileWorker), AppDomain.CurrentDomain.BaseDirectory + "events.ini",
                        (string p) => { this.LoadEventsFile(p); });
                    BackgroundWork(new FilesRW(ConfigFileType.MessagesFile, RWFileWorker), AppDomain.CurrentDomain.BaseDirectory + "messages.ini",
                        (string p) => { this.LoadMessagesFile(p); });

                    e.Result = LangManager.GetLocalString("MesID3");
                }
                catch (Exception ex)
                {
                    // A failure partway through leaves the files and lists fetched before it
                    // already loaded.
                    e.Result = LangManager.GetLocalString("MesMain8") + ": " + ex.Message;
                }
            }
        }

        #endregion

        /// <summary>
        /// Фоновый поток завершил работу - выдается информация о результате
        /// </summary>
        private void BGWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // DoWork catches its own exceptions, so Result holds either the success text or the
            // error text. It is null only for an unknown command.
            MessageBox.Show(e.Result as string, LangManager.GetLocalString("HeadMain4"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Изменение индикатора рида/врайта
        /// </summary>
        private void ProgressBar_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The percent is scaled to the bar's range and truncated. For example, with Maximum
            // 200, 45% gives (int)(200 × 0.45) = 90; with Maximum 100, the same 45% gives 45.
            progressBar.Value = (int)(progressBar.Maximum * (e.ProgressPercentage / 100.0));
        }

        #region  COM's port setup and others

        //Диалог установки параметров порта
        private void btSetPortParams_Click(object sender, EventArgs e)
        {
            // The status line is rebuilt after the dialog whether or not anything changed.
            Port.Port.SetupPort();
            lbStatusInfo.Text = String.Format(LangManager.GetLocalString("StatusString"), Port.Port.PortName, Port.Port.PortTimeout, Port.Port.PortID);
        }

        //Диалог поиска устройства
        private void btSearchDevice_Click(object sender, EventArgs e)
        {
            // The search may change the port name, timeout or ID, so the status line is rebuilt
            // from Port afterwards.
            Port.Port.SearchDevice();
            lbStatusInfo.Text = String.Format(LangManager.GetLocalString("StatusString"), Port.Port.PortName, Port.Port.PortTimeout, Port.Port.PortID);
        }

        //Создать объект опций устройства
        private Options.Options GetOptions()
        {
            // A new Options is built for each action from the current Port values, so changes from
            // the port dialog apply to the next action.
            return new Options.Options(Port.Port.PortName, Port.Port.PortTimeout, Port.Port.PortID);
        }

        //Очистка счетчиков
        private void btClrCounters_Click(object sender, EventArgs e)
        {
            if (!EnterPassword())
            {
                return;
            }

            Options.Options options = GetOptions();
            try
            {
                // Runs only after a successful password prompt. Any exception from the device call
                // is shown as an error message.
                options.ClearImpCounters();
                MessageBox.Show(LangManager.GetLocalString("MesID3"), LangManager.GetLocalString("HeadMain5"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadMain6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Установка даты
        private void btSetDateTime_Click(object sender, EventArgs e)
        {
            if (!EnterPassword())
            {
                return;
            }

            // The dialog receives the current port values and does its own device work.
            DateTimeForm dtF = new DateTimeForm(Port.Port.PortName, Port.Port.PortTimeout, Port.Port.PortID);
            dtF.ShowDialog();
        }

        //Очистка счетчиков времени
        private void btClrTimeCounters_Click(object sender, EventArgs e)
        {
            if (!EnterPassword())
            {
                return;
            }

            Options.Options options = GetOptions();
            try
            {
                options.ClearTimeCounters();
                MessageBox.Show(LangManager.GetLocalString("MesID3"), LangManager.GetLocalString("HeadMain5"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadMain6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Смена пароля
        private void btChangePassword_Click(object sender, EventArgs e)
        {
            // Unlike the other option items, this opens without the EnterPassword prompt.
            ChangePassForm cpf = new ChangePassForm(Port.Port.PortName, Port.Port.PortTimeout, Port.Port.PortID);
            cpf.ShowDialog();
        }

        //Перезагрузка модуля
        private void btRebootDevice_Click(object sender, EventArgs e)
        {
            if (!EnterPassword())
            {
                return;
            }

            Options.Options options = GetOptions();
            try
            {
                // The success message uses MessageBoxIcon.None, unlike the other option messages.
                options.RebootDevice();
                MessageBox.Show(LangManager.GetLocalString("MesID3"), LangManager.GetLocalString("HeadMain7"), MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadMain6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Смена ID
        private void btChangeMBID_Click(object sender, EventArgs e)
        {
            if (!EnterPassword())
            {
                return;
            }

            // Opened only after the password prompt. The ID in Port is not refreshed from this
            // dialog here.
            ChangeIDForm ciF = new ChangeIDForm(Port.Port.PortName, Port.Port.PortTimeout, Port.Port.PortID);
            ciF.ShowDialog();
        }


        private void btSniffOn_Click(object sender, EventArgs e)
        {
            if (!EnterPassword())
            {
                return;
            }

            Options.Options options = GetOptions();
            try
            {
                // The version is checked after the password prompt. Firmware below 0x500 raises an
                // exception so the same catch shows SniffVerError.
                ushort version = FilesRW.GetVersion();
                if (version < 0x500)
                    throw new Exception(LangManager.GetLocalString("SniffVerError"));

                options.SetSniffMode(true);
                MessageBox.Show(LangManager.GetLocalString("SniffRebootinfo"), Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btSniffOff_Click(object sender, EventArgs e)
        {
            if (!EnterPassword())
            {
                return;
            }

            Options.Options options = GetOptions();
            try
            {
                ushort version = FilesRW.GetVersion();
                if (version < 0x500)
                    throw new Exception(LangManager.GetLocalString("SniffVerError"));

                // Same flow as turning sniff mode on, with false passed to SetSniffMode.
                options.SetSniffMode(false);
                MessageBox.Show(LangManager.GetLocalString("SniffRebootinfo"), Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

        #region designer code
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was assigned.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Controls.Add order of the tab pages fixes the indices tested in
        /// tabControl_Selecting. Most item texts are filled in later by the constructor from
        /// LangManager, while the CAN sniffer items keep fixed texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IndyConfig));
            MenuPage = new TabPage();
            SensorsPage = new TabPage();
            tabControl = new TabControl();
            EventsPage = new TabPage();
            CurrentValuesPage = new TabPage();
            SRRTPage = new TabPage();
            CANPage = new TabPage();
            toolStripDropDownButton1 = new ToolStripDropDownButton();
            btOpen = new ToolStripMenuItem();
            btSave = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            btExit = new ToolStripMenuItem();
            toolStripDropDownButton2 = new ToolStripDropDownButton();
            btSetPortParams = new ToolStripMenuItem();
            btSearchDevice = new ToolStripMenuItem();
            toolStripDropDownButton3 = new ToolStripDropDownButton();
            btSetDateTime = new ToolStripMenuItem();
            btClrCounters = new ToolStripMenuItem();
            btClrTimeCounters = new ToolStripMenuItem();
            btChangePassword = new ToolStripMenuItem();
            btChangeMBID = new ToolStripMenuItem();
            btRebootDevice = new ToolStripMenuItem();
            toolStrip = new ToolStrip();
            btLanguage = new ToolStripDropDownButton();
            statusStrip = new StatusStrip();
            lbStatusInfo = new ToolStripStatusLabel();
            progressBar = new ProgressBar();
            btRead = new Button();
            btWrite = new Button();
            toolStripDropDownButton4 = new ToolStripDropDownButton();
            miCAN = new ToolStripMenuItem();
            btSniffOn = new ToolStripMenuItem();
            btSniffOff = new ToolStripMenuItem();
            tabControl.SuspendLayout();
            toolStrip.SuspendLayout();
            statusStrip.SuspendLayout();
            SuspendLayout();
            // 
            // MenuPage
            // 
            MenuPage.Location = new Point(4, 22);
            MenuPage.Name = "MenuPage";
            MenuPage.Padding = new Padding(3);
            MenuPage.Size = new Size(776, 319);
            MenuPage.TabIndex = 1;
            MenuPage.UseVisualStyleBackColor = true;
            // 
            // SensorsPage
            // 
            SensorsPage.Location = new Point(4, 22);
            SensorsPage.Name = "SensorsPage";
            SensorsPage.Padding = new Padding(3);
            SensorsPage.Size = new Size(776, 319);
            SensorsPage.TabIndex = 0;
            SensorsPage.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            tabControl.Controls.Add(MenuPage);
            tabControl.Controls.Add(SensorsPage);
            tabControl.Controls.Add(EventsPage);
            tabControl.Controls.Add(CurrentValuesPage);
            tabControl.Controls.Add(SRRTPage);
            tabControl.Controls.Add(CANPage);
            tabControl.Location = new Point(0, 70);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(784, 345);
            tabControl.TabIndex = 13;
            tabControl.Selecting += tabControl_Selecting;
            // 
            // EventsPage
            // 
            EventsPage.Location = new Point(4, 22);
            EventsPage.Name = "EventsPage";
            EventsPage.Size = new Size(776, 319);
            EventsPage.TabIndex = 2;
            EventsPage.UseVisualStyleBackColor = true;
            // 
            // CurrentValuesPage
            // 
            CurrentValuesPage.Location = new Point(4, 22);
            CurrentValuesPage.Name = "CurrentValuesPage";
            CurrentValuesPage.Size = new Size(776, 319);
            CurrentValuesPage.TabIndex = 4;
            CurrentValuesPage.UseVisualStyleBackColor = true;
            // 
            // SRRTPage
            // 
            SRRTPage.Location = new Point(4, 22);
            SRRTPage.Name = "SRRTPage";
            SRRTPage.Size = new Size(776, 319);
            SRRTPage.TabIndex = 3;
            SRRTPage.UseVisualStyleBackColor = true;
            // 
            // CANPage
            // 
            CANPage.Location = new Point(4, 22);
            CANPage.Name = "CANPage";
            CANPage.Size = new Size(776, 319);
            CANPage.TabIndex = 3;
            CANPage.Text = "CAN";
            CANPage.UseVisualStyleBackColor = true;
            // 
            // toolStripDropDownButton1
            // 
            toolStripDropDownButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] { btOpen, btSave, toolStripSeparator1, btExit });
            toolStripDropDownButton1.ImageTransparentColor = Color.Magenta;
            toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            toolStripDropDownButton1.ShowDropDownArrow = false;
            toolStripDropDownButton1.Size = new Size(4, 22);
            // 
            // btOpen
            // 
            btOpen.Name = "btOpen";
            btOpen.Size = new Size(152, 22);
            btOpen.Click += btOpen_Click;
            // 
            // btSave
            // 
            btSave.Name = "btSave";
            btSave.Size = new Size(152, 22);
            btSave.Click += btSave_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(149, 6);
            // 
            // btExit
            // 
            btExit.Name = "btExit";
            btExit.Size = new Size(152, 22);
            // 
            // toolStripDropDownButton2
            // 
            toolStripDropDownButton2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripDropDownButton2.DropDownItems.AddRange(new ToolStripItem[] { btSetPortParams, btSearchDevice });
            toolStripDropDownButton2.ImageTransparentColor = Color.Magenta;
            toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            toolStripDropDownButton2.ShowDropDownArrow = false;
            toolStripDropDownButton2.Size = new Size(4, 22);
            // 
            // btSetPortParams
            // 
            btSetPortParams.Name = "btSetPortParams";
            btSetPortParams.Size = new Size(67, 22);
            btSetPortParams.Click += btSetPortParams_Click;
            // 
            // btSearchDevice
            // 
            btSearchDevice.Name = "btSearchDevice";
            btSearchDevice.Size = new Size(67, 22);
            btSearchDevice.Click += btSearchDevice_Click;
            // 
            // toolStripDropDownButton3
            // 
            toolStripDropDownButton3.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripDropDownButton3.DropDownItems.AddRange(new ToolStripItem[] { btSetDateTime, btClrCounters, btClrTimeCounters, btChangePassword, btChangeMBID, btRebootDevice, miCAN });
            toolStripDropDownButton3.ImageTransparentColor = Color.Magenta;
            toolStripDropDownButton3.Name = "toolStripDropDownButton3";
            toolStripDropDownButton3.ShowDropDownArrow = false;
            toolStripDropDownButton3.Size = new Size(4, 22);
            // 
            // btSetDateTime
            // 
            btSetDateTime.Name = "btSetDateTime";
            btSetDateTime.Size = new Size(67, 22);
            btSetDateTime.Click += btSetDateTime_Click;
            // 
            // btClrCounters
            // 
            btClrCounters.Name = "btClrCounters";
            btClrCounters.Size = new Size(67, 22);
            btClrCounters.Click += btClrCounters_Click;
            // 
            // btClrTimeCounters
            // 
            btClrTimeCounters.Name = "btClrTimeCounters";
            btClrTimeCounters.Size = new Size(67, 22);
            btClrTimeCounters.Click += btClrTimeCounters_Click;
            // 
            // btChangePassword
            // 
            btChangePassword.Name = "btChangePassword";
            btChangePassword.Size = new Size(67, 22);
            btChangePassword.Click += btChangePassword_Click;
            // 
            // btChangeMBID
            // 
            btChangeMBID.Name = "btChangeMBID";
            btChangeMBID.Size = new Size(67, 22);
            btChangeMBID.Click += btChangeMBID_Click;
            // 
            // btRebootDevice
            // 
            btRebootDevice.Name = "btRebootDevice";
            btRebootDevice.Size = new Size(67, 22);
            btRebootDevice.Click += btRebootDevice_Click;
            // 
            // toolStrip
            // 
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[] { toolStripDropDownButton1, toolStripDropDownButton2, toolStripDropDownButton3, btLanguage });
            toolStrip.Location = new Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(784, 25);
            toolStrip.TabIndex = 15;
            toolStrip.Text = "toolStrip1";
            // 
            // btLanguage
            // 
            btLanguage.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btLanguage.ImageTransparentColor = Color.Magenta;
            btLanguage.Name = "btLanguage";
            btLanguage.ShowDropDownArrow = false;
            btLanguage.Size = new Size(4, 22);
            // 
            // statusStrip
            // 
            statusStrip.Items.AddRange(new ToolStripItem[] { lbStatusInfo });
            statusStrip.Location = new Point(0, 415);
            statusStrip.Name = "statusStrip";
            statusStrip.RightToLeft = RightToLeft.Yes;
            statusStrip.Size = new Size(784, 22);
            statusStrip.TabIndex = 14;
            // 
            // lbStatusInfo
            // 
            lbStatusInfo.Name = "lbStatusInfo";
            lbStatusInfo.Size = new Size(0, 17);
            // 
            // progressBar
            // 
            progressBar.Location = new Point(174, 28);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(598, 36);
            progressBar.TabIndex = 16;
            // 
            // btRead
            // 
            btRead.Location = new Point(12, 28);
            btRead.Name = "btRead";
            btRead.Size = new Size(75, 36);
            btRead.TabIndex = 17;
            btRead.UseVisualStyleBackColor = true;
            btRead.Click += btRead_Click;
            // 
            // btWrite
            // 
            btWrite.Location = new Point(93, 28);
            btWrite.Name = "btWrite";
            btWrite.Size = new Size(75, 36);
            btWrite.TabIndex = 17;
            btWrite.UseVisualStyleBackColor = true;
            btWrite.Click += btWrite_Click;
            // 
            // miCAN
            // 
            miCAN.DropDownItems.AddRange(new ToolStripItem[] { btSniffOn, btSniffOff });
            miCAN.Name = "miCAN";
            miCAN.Size = new Size(152, 22);
            miCAN.Text = "CAN сниффер";
            // 
            // btSniffOn
            // 
            btSniffOn.Name = "btSniffOn";
            btSniffOn.Size = new Size(152, 22);
            btSniffOn.Text = "Вкл";
            btSniffOn.Click += btSniffOn_Click;
            // 
            // btSniffOff
            // 
            btSniffOff.Name = "btSniffOff";
            btSniffOff.Size = new Size(152, 22);
            btSniffOff.Text = "Выкл";
            btSniffOff.Click += btSniffOff_Click;
            // 
            // IndyConfig
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new Size(784, 437);
            Controls.Add(btWrite);
            Controls.Add(btRead);
            Controls.Add(progressBar);
            Controls.Add(toolStrip);
            Controls.Add(statusStrip);
            Controls.Add(tabControl);
            MaximizeBox = false;
            MaximumSize = new Size(800, 475);
            Name = "IndyConfig";
            StartPosition = FormStartPosition.CenterScreen;
            Load += IndyConfig_Load;
            tabControl.ResumeLayout(false);
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
