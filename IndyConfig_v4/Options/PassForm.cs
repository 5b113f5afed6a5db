/*
 * Asks for a numeric password and checks it on the device through Options.CheckPass, using the
 * port, timeout and id given to the constructor. Typed keys other than digits and backspace are
 * dropped, and the box holds at most four characters. OK parses the text and, on any error, shows
 * a localized message and keeps the form open. Success sets DialogResult to OK and disposes the
 * form.
 */
using System;
using System.Windows.Forms;
using Modbus;
using System.Drawing;

namespace IndyConfig_v4.Options
{
	/// <summary>
	/// Класс ввода пароля
	/// </summary>
	public class PassForm : Form
	{
		/// <summary>
		/// Built in the constructor; each OK click sends its check through it.
		/// </summary>
		Options opt = null;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox tbPass;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Label label1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.tbPass = new System.Windows.Forms.TextBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// tbPass
			// 
			this.tbPass.Location = new System.Drawing.Point(40, 31);
			this.tbPass.MaxLength = 4;
			this.tbPass.Name = "tbPass";
			this.tbPass.PasswordChar = '*';
			this.tbPass.Size = new System.Drawing.Size(100, 20);
			this.tbPass.TabIndex = 0;
			this.tbPass.UseSystemPasswordChar = true;
			this.tbPass.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPass_KeyPress);
			// 
			// btOK
			// 
			this.btOK.Location = new System.Drawing.Point(12, 60);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(75, 23);
			this.btOK.TabIndex = 1;
			this.btOK.Text = "OK";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btCancel
			// 
			this.btCancel.Location = new System.Drawing.Point(93, 60);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.TabIndex = 2;
			this.btCancel.Text = LangManager.GetLocalString("CommCancel");
			this.btCancel.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(46, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = LangManager.GetLocalString("PassCapt");
			// 
			// PassForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.IndianRed;
			this.ClientSize = new System.Drawing.Size(180, 95);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.tbPass);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(180, 95);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(180, 95);
			this.Name = "PassForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PassForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		public PassForm(string port, int timeout, byte id)
		{
			InitializeComponent();
			opt = new Options(port, timeout, id);

			// Closes without setting DialogResult, so the caller does not see OK.
			btCancel.Click += (s, e) => this.Close();
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Checked here so an empty box shows a localized message instead of the
				// FormatException text from ushort.Parse.
				if (tbPass.Text == "") throw new Exception(LangManager.GetLocalString("MesPass1"));
				// At most four digits give 0..9999, which always fits a ushort.
				opt.CheckPass(ushort.Parse(tbPass.Text));
			}
			catch (SlaveException ex)
			{
				// Modbus exception code 3, illegal data value, gets its own message. Every other
				// slave code shares one message.
				if (ex.SlaveExceptionCode == 3)
					MessageBox.Show(LangManager.GetLocalString("MesPass4"),
					LangManager.GetLocalString("CommPassErrHead"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
					MessageBox.Show(LangManager.GetLocalString("MesPass5"),
					LangManager.GetLocalString("CommPassErrHead"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			catch (Exception ex)//ошибка
			{

				MessageBox.Show(ex.Message, LangManager.GetLocalString("CommPassErrHead"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Set before Dispose so the caller of ShowDialog sees OK only after a successful
			// check.
			DialogResult = DialogResult.OK;
			this.Dispose();
		}

		private void tbPass_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Backspace must stay allowed or the user could not delete typed digits.
			if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b') { e.Handled = true; }
		}
	}
}
