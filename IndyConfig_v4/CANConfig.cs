/*
 * Edits the CAN settings of one sensor: PGN, byte position, byte length, coefficient, offset and
 * timeout. The constructor fills the controls from the sensor it is given and, only when that
 * sensor is in use, offers the J1939 parameter list, preselecting an entry that matches the
 * sensor. Choosing an entry copies its values into the fields. Changing the position rebuilds the
 * length list, so the field stays within the 8-byte frame. OK builds a new CANSensor into the
 * public field and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IndyConfig_v4.Properties; 

namespace IndyConfig_v4
{
    public partial class CANConfig : Form
    {
        /// <summary>
        /// The form keeps the incoming sensor so that OK can carry over its name and channel.
        /// </summary>
        public CANConfig(CANSensor s)
        {
            OldSensor = s;
            
            this.InitializeComponent();
            this.Text = LangManager.GetLocalString("CANConfigHeader");
            this.lbPos.Text = LangManager.GetLocalString("CANlbPos");
            this.lbLen.Text = LangManager.GetLocalString("CANlbLen");
            this.lbCoeff.Text = LangManager.GetLocalString("CANlbCoeff");
            this.lbOffset.Text = LangManager.GetLocalString("CANlbOffset");
            this.lbTout.Text = LangManager.GetLocalString("CANlbTout");

            cbPos.Items.AddRange(new object[]{0,1,2,3,4,5,6,7}); 
            cbLen.Items.AddRange(new object[] { 1, 2, 4 });
            // Length is set before position because setting cbPos.Text raises
            // cbPos_SelectedIndexChanged, which parses cbLen.Text and would fail on an empty
            // value.
            cbLen.Text = "1"; 
            cbPos.Text = "0"; 

            // A sensor not in use leaves PGN, coefficient, offset and timeout empty and the
            // parameter list unfilled.
            if (!s.InUse) return; 

            this.tbPGN.Text = s.PGN.ToString("X6"); 
            if (this.cbLen.Items.Contains(s.Len))
                cbLen.Text = s.Len.ToString(); 

            if (this.cbPos.Items.Contains(s.Pos))
                cbPos.Text = s.Pos.ToString(); 
           
            // Called directly because the position may stay at 0, which raises no event. Example:
            // position 6 with length 4 trims the list to 1 and 2, so length falls back to 1.
            this.cbPos_SelectedIndexChanged(null, null);
            
            tbCoeff.Text = s.Coeff.ToString();
            tbOffset.Text = s.Offset.ToString();
            tbTout.Text = s.Tout.ToString();

            J1939ParametersList.InitParamsList(); 
            if (J1939ParametersList.ParamsCount > 0)
            {
                foreach (J1939ParametersList.J1939Parameter par in J1939ParametersList.ParamsList)
                    this.cbParams.Items.Add(par.Name); 

                // The timeout is not part of the match, so an entry is found whatever timeout the
                // sensor has.
                Int32 index = J1939ParametersList.ParamsList.FindIndex(p => 
                    p.PGN == s.PGN &&
                    p.Position == s.Pos &&
                    p.Length == s.Len &&
                    p.Coefficient == s.Coeff &&
                    p.Offset == s.Offset
                    ); 

                // Setting SelectedIndex raises cbParams_SelectedIndexChanged, which overwrites
                // PGN, position, length, coefficient and offset with that entry's values, so a
                // sensor that matches no entry keeps its own values and no entry is selected.
                if (index >= 0)
                    this.cbParams.SelectedIndex = index;
                               
            }

        }

        /// <summary>
        /// Конфигурация датчика
        /// </summary>
        public Sensor sensor;

        /// <summary>
        /// Конфигурация датчика заданная ранее
        /// </summary>
        private CANSensor OldSensor;

        /// <summary>
        /// Any parse failure or out-of-range value reaches the catch, which shows an error and
        /// leaves the form open for correction.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {
                bool parseSuccess = false;
                Int32 pgn = 0; 
                // The PGN is shown and typed in hex ("X6"), so "001234" is 0x1234.
                parseSuccess = Int32.TryParse(tbPGN.Text, System.Globalization.NumberStyles.HexNumber, null, out pgn);

                // A PGN of zero, a negative value or text that is not hex is rejected.
                if (!parseSuccess || pgn <= 0) throw new Exception(); 

                Int32 pos = Int32.Parse(cbPos.Text);
                Int32 len = Int32.Parse(cbLen.Text);

                // Parsed with the current culture, so the decimal separator follows system
                // settings.
                Single coeff = Single.Parse(tbCoeff.Text);
                Single offset = Single.Parse(tbOffset.Text);

                Int32 tout = Int32.Parse(tbTout.Text);
                // A timeout of zero is accepted; only negative values are rejected.
                if (tout < 0) throw new Exception(); 

                CANSensor sens = new CANSensor();

                sens.DeviceName = "CAN";
                sens.DataFuncName = "Exp"; 
                sens.PhysFuncName = "LAproc";

                // Name and channel come from the sensor the form was opened with; device and
                // function names are fixed.
                sens.SensorName = OldSensor.SensorName;
                sens.Channel = OldSensor.Channel;
                sens.PGN = pgn;
                sens.Pos = pos;
                sens.Len = len;
                sens.Coeff = coeff;
                sens.Offset = offset;
                sens.Tout = tout; 
              
                // The caller reads this field after the dialog returns OK.
                sensor = sens;
                this.DialogResult = DialogResult.OK;
                this.Close(); 
            }
            catch (Exception)
            {
                MessageBox.Show(LangManager.GetLocalString("CANValError"), Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
        }

        /// <summary>
        /// Allowed lengths keep position plus length within 8 bytes: position 0–4 allows 1, 2 or 4
        /// (4+4=8), position 5–6 allows 1 or 2, and position 7 allows only 1.
        /// </summary>
        private void cbPos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Read before the list is cleared, which would otherwise lose the current length.
            Int32 CurrLen = Int32.Parse(this.cbLen.Text);
            Int32 CurrPos = Int32.Parse(this.cbPos.Text);

            object[] LenValues; 

            if (CurrPos <= 4)
                LenValues = new object[] { 1, 2, 4 };
            else if (CurrPos <= 6)
                LenValues = new object[] { 1, 2 };
            else
                LenValues = new object[] { 1 };

            this.cbLen.Items.Clear();
            this.cbLen.Items.AddRange(LenValues);

            // The previous length is kept if it is still allowed; otherwise the first item, 1, is
            // selected.
            if (this.cbLen.Items.Contains(CurrLen))
                this.cbLen.Text = CurrLen.ToString();
            else
                this.cbLen.SelectedIndex = 0;
        }

        private void cbParams_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index refers to ParamsList directly, which holds because the constructor adds
            // the names in list order.
            Int32 i = this.cbParams.SelectedIndex;
            
            this.tbPGN.Text = J1939ParametersList.ParamsList[i].PGN.ToString("X6");
            // The position goes first: it narrows or widens cbLen, which must then hold the
            // entry's length.
            if (this.cbPos.Items.Contains(J1939ParametersList.ParamsList[i].Position))
                this.cbPos.Text = J1939ParametersList.ParamsList[i].Position.ToString();

            if (this.cbLen.Items.Contains(J1939ParametersList.ParamsList[i].Length))
                this.cbLen.Text = J1939ParametersList.ParamsList[i].Length.ToString();

            // Reapplies the length limits for the entry's position; the timeout field is left
            // unchanged.
            this.cbPos_SelectedIndexChanged(null, null);

            this.tbCoeff.Text = J1939ParametersList.ParamsList[i].Coefficient.ToString();
            this.tbOffset.Text = J1939ParametersList.ParamsList[i].Offset.ToString(); 

        }
    }
}
