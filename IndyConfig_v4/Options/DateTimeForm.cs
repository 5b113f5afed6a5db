/*
 * Modal dialog that sets a device's date and time. The day comes from the calendar and the time of
 * day from the PC clock when OK is pressed. The constructor wraps the given port, timeout and id
 * in an Options object. OK sends the values through it and closes the form only on success; on
 * failure it shows the error and stays open.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace IndyConfig_v4.Options
{
	/// <summary>
	/// Класс - диалог установки даты/времени
	/// </summary>
	public class DateTimeForm : Form
	{
		Options opt = null;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MonthCalendar mcDate;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;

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
			this.mcDate = new System.Windows.Forms.MonthCalendar();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mcDate
			// 
			this.mcDate.Location = new System.Drawing.Point(18, 18);
			this.mcDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.mcDate.Name = "mcDate";
			this.mcDate.TabIndex = 1;
			// 
			// btOK
			// 
			this.btOK.Location = new System.Drawing.Point(18, 192);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(75, 23);
			this.btOK.TabIndex = 3;
			this.btOK.Text = "ОК";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btCancel
			// 
			this.btCancel.Location = new System.Drawing.Point(107, 192);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.TabIndex = 4;
			this.btCancel.Text = LangManager.GetLocalString("CommCancel");
			this.btCancel.UseVisualStyleBackColor = true;
			// 
			// DateTimeForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(202, 227);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.mcDate);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(218, 265);
			this.MinimumSize = new System.Drawing.Size(218, 265);
			this.Name = "DateTimeForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Установка даты/времени";
			this.ResumeLayout(false);

		}

		#endregion

		public DateTimeForm(string port, int timeout, byte id)
		{
			InitializeComponent();
			opt = new Options(port, timeout, id);

			// Cancel closes the form without setting DialogResult; disposing a modal form left its
			// owner disabled under Mono.
			btCancel.Click += (s, e) => this.Close();
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			try//устанавливаем дату/время
			{
				DateTime now = DateTime.Now;
				// The year is sent as an offset from 2000, so 2024 goes as 24; the calendar's
				// MinDate keeps this from going negative.
				opt.SetDateTime((ushort)now.Second, (ushort)now.Minute, (ushort)now.Hour,
					(ushort)mcDate.SelectionStart.Day, (ushort)mcDate.SelectionStart.Month,
					(ushort)(mcDate.SelectionStart.Year - 2000));
			}
			catch (Exception ex)//ошибка
			{
				MessageBox.Show(ex.Message, "Ошибка установки даты/времени", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			//всё ок
			MessageBox.Show(LangManager.GetLocalString("MesID3"), "Дата/время установлены", MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.Close();
		}
	}
}
