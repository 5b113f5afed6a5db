/*
 * A bordered, auto-scrolling flow panel holds one picture box for each index from zero to
 * MenuIcons.Length, showing the image MenuIcons.GetDirectIcon returns for that index. The
 * constructor first creates and sizes all the boxes. A second pass wires their MouseDown handlers
 * and adds them to the panel in index order. Pressing the mouse on any icon starts a drag that
 * carries a copy of its image.
 */
using System.Windows.Forms;
using System.Drawing;
using ImagesLibrary;

namespace IndyConfig_v4
{
    public class IconsLayout : FlowLayoutPanel
    {
        private PictureBox[] Icons;

        public IconsLayout()
            : base()
        {
            this.AutoScroll = true;
            this.AutoScrollMargin = new Size(5, 5);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(6, 6);
            this.Padding = new Padding(5);
            this.Size = new System.Drawing.Size(760, 85);
            // The panel is 85 pixels high with 5 pixels of padding, and each icon is 58 pixels
            // high, so only one icon fits per column and AutoScroll scrolls sideways.
            this.FlowDirection = FlowDirection.TopDown;

            Icons = new PictureBox[MenuIcons.Length];

            for (int i = 0; i < MenuIcons.Length; i++)
            {
                Icons[i] = new PictureBox();
                Icons[i].Size = new Size(45, 58);
                Icons[i].SizeMode = PictureBoxSizeMode.StretchImage;
                Icons[i].Image = MenuIcons.GetDirectIcon(i);
            }

            for (int i = 0; i < MenuIcons.Length; i++)
            {
                Icons[i].MouseDown += IconsLayout_MouseDown;
                this.Controls.Add(Icons[i]);
            }
        }

        /// <summary>
        /// Drop targets must accept DragDropEffects.Copy and read DataFormats.Bitmap to receive the
        /// image.
        /// </summary>
        void IconsLayout_MouseDown(object sender, MouseEventArgs e)
        {
            ((PictureBox)sender).DoDragDrop(new DataObject(DataFormats.Bitmap, ((PictureBox)sender).Image), DragDropEffects.Copy);
        }
    }
}
