using System.Windows.Forms;
using System.Drawing;

namespace IndyConfig_v4
{
	/// <summary>
	/// Класс, реализующий контроллер превью значений (дисплея)
	/// </summary>
	public class PreviewGroupBox : GroupBox
	{
		/// <summary>
		/// Must be 0..7 because SetPreviewIcon indexes the eight-element array directly, and any
		/// other value throws IndexOutOfRangeException.
		/// </summary>
		public int currentPreviewIcon { get; set; }//Текущий номер иконки для записи
		PictureBox[] previewIcons = new PictureBox[8];
		Label lbHeader = new Label();
		Label lbValue = new Label();

		public PreviewGroupBox()
		{
			Location = new Point(470, 117);
			Size = new Size(294, 194);
			Text = LangManager.GetLocalString("PMenuPreview");

			//Создание иконок
			int xloc = 0;
			// Places eight 30 px icons at a 36 px step, so x runs 6, 42, ... 258. The last icon
			// ends at 288, inside the 294 px width.
			for (int i = 0; i < 8; i++)
			{
				previewIcons[i] = new PictureBox();
				previewIcons[i].Location = new Point(6 + xloc, 149);
				previewIcons[i].Size = new Size(30, 39);
				previewIcons[i].SizeMode = PictureBoxSizeMode.StretchImage;
				xloc += 36;
			}

			//Текстовые дисплеи
			this.lbHeader.Location = new System.Drawing.Point(9, 44);
			this.lbHeader.Size = new System.Drawing.Size(279, 23);
			this.lbHeader.Text = "";
			this.lbHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbValue.Location = new System.Drawing.Point(6, 94);
			this.lbValue.Size = new System.Drawing.Size(282, 23);
			this.lbValue.Text = "";
			this.lbValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			//Добавление элементов управления в группу
			for (int i = 0; i < 8; i++)
				this.Controls.Add(previewIcons[i]);
			this.Controls.Add(lbHeader);
			this.Controls.Add(lbValue);
		}

		/// <summary>
		/// Задать иконку индикатора превью
		/// </summary>
		/// <param name="img">картинка</param>
		public void SetPreviewIcon(Image img)
		{
			previewIcons[currentPreviewIcon].Image = img;
		}

		/// <summary>
		/// Записать текст заголовка превью
		/// </summary>
		/// <param name="header">текст</param>
		public void SetPreviewHeader(string header)
		{
			lbHeader.Text = header;
		}

		/// <summary>
		/// Записать текст значения превью
		/// </summary>
		/// <param name="value">текст</param>
		public void SetPreviewValue(string value)
		{
			lbValue.Text = value;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PreviewGroupBox
			// 
			this.ResumeLayout(false);

		}
	}
}
