/*
 * Searches a serial port for a responding device, trying IDs upward from the one typed in. A
 * BackgroundWorker runs the probe loop, and each ID it moves to is shown in the text box through
 * progress reports. When the worker finishes, the last ID shown becomes ModbusID and the controls
 * are enabled again. The caller reads ModbusID after OK; it stays 1 if no search is run.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Sockets;
using Modbus; 

namespace IndyConfig_v4.Port
{
    public partial class SearchForm : Form
    {
        private BackgroundWorker bgSearcher;
        private String PortName;
        private int ReadTimeout;
        public Byte ModbusID;
        public SearchForm(String port, int timeout)
        {

            InitializeComponent(); 

            PortName = port;
            ReadTimeout = timeout;
            ModbusID = 1;

            bgSearcher = new BackgroundWorker();
            bgSearcher.WorkerReportsProgress = true;
            bgSearcher.WorkerSupportsCancellation = true;
            bgSearcher.DoWork += new DoWorkEventHandler(bgSearcher_DoWork);
            // Progress handlers run on the UI thread, so the text box always shows the ID being
            // tried.
            bgSearcher.ProgressChanged += (s, e) => tbCurrentID.Text = e.ProgressPercentage.ToString(); ;
            bgSearcher.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgSearcher_RunWorkerCompleted);

            
            // Cancellation is only a request; the worker checks it at the start of each attempt.
            btStop.Click += (s, e) => bgSearcher.CancelAsync();
            btCancel.Click += (s, e) => Close();
            
        }

        private void bgSearcher_DoWork(object sender, DoWorkEventArgs e)
        {
            byte start = byte.Parse((string)e.Argument);
            // One Options instance is reused, and only its ID changes between attempts.
            Options.Options o = new Options.Options(PortName, ReadTimeout, start);
            while (start <= 255)
            {
                try
                {
                    if (bgSearcher.CancellationPending)
                    {
                        e.Result = "Поиск отановлен";
                        break;
                    }
                    
                    o.ID = start;
                    // Any exception from this check counts as no device at this ID.
                    o.CheckPass(1987);
                    e.Result = "Найдено устройство с ID " + start.ToString();
                    break;
                }
                catch
                {
                    if (start == Byte.MaxValue)
                    {
                        e.Result = "Устройство не найдено";
                        break;
                    }
                    else
                    {
                        // The ID is increased and reported before the next attempt. Example:
                        // starting at 5 with no answer, the box shows 6 and ID 6 is tried.
                        bgSearcher.ReportProgress(++start);  
                        continue;
                    }
                }
            }
        }

        private void bgSearcher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Takes the last ID shown: the device's ID if one was found, otherwise the last one
            // tried.
            ModbusID = byte.Parse(tbCurrentID.Text);
            btOK.Enabled = true;
            btCancel.Enabled = true;
            btBegin.Enabled = true;
            tbCurrentID.ReadOnly = false;
            MessageBox.Show((e.Result as string), "Поиск завершен", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        private void btBegin_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbCurrentID.Text == "")
                    tbCurrentID.Text = "1";
                
                int start = int.Parse(tbCurrentID.Text);
               
                // Validation only; the text itself is passed to the worker, which parses it again
                // as a byte.
                if (start < 0 || start > 255)
                    throw new Exception("Значение ID не может превышать 255");

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Ошибка ID" , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return; 
            }

            // Cancel is disabled while the worker runs because its handler closes the form.
            btOK.Enabled = false;
            btCancel.Enabled = false;
            btBegin.Enabled = false;
            btStop.Visible = true;
            tbCurrentID.ReadOnly = true;
            bgSearcher.RunWorkerAsync(tbCurrentID.Text);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close(); 
        }
    }
}
