/*
 * A Windows Forms user control whose only job is to hold two parallel sets of thirteen resource
 * images, filled once in the constructor. Each index gets a plain resource in Images and the
 * resource with the same base name plus an "_In" suffix in InverseImages, so one index selects a
 * matching pair. Callers read the sets through DirectIcons and InverseIcons.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ImagesLibrary
{
    //---------------------------------------------------------------------------
    public class ImagesLib : System.Windows.Forms.UserControl
  {        
       /// <summary>
       /// Sizes both arrays; adding an icon means raising this and assigning the new slot in both
       /// arrays, or the extra slot stays null.
       /// </summary>
       private const int ImagesNumber = 13; // Количество иконок

       /// <summary>
       /// Returns the control's own array, not a copy, so a caller replacing an element changes
       /// what every other reader of this control sees.
       /// </summary>
       public Image[] DirectIcons 
        {
            get
            {
                return Images;
            }
        } 
        public Image[] InverseIcons 
      { get
               {
                   return InverseImages;
               }
      } 
       private System.ComponentModel.IContainer components;

        // Набор иконок
        private Image[] Images = new Image[ImagesNumber];
        private Image[] InverseImages = new Image[ImagesNumber];

        // Конструктор
        public ImagesLib() 
        {
            InitializeComponent();

            // Indices 0 to 12 are filled in order. Code that picks an icon by number depends on
            // this order, for example index 7 is Sum.
            Images[0] = ImagesLibrary.Properties.Resource.Pen;
            Images[1] = ImagesLibrary.Properties.Resource.Service;
            Images[2] = ImagesLibrary.Properties.Resource.Clock;
            Images[3] = ImagesLibrary.Properties.Resource.Kolonka1;
            Images[4] = ImagesLibrary.Properties.Resource.Kolonka2;
            Images[5] = ImagesLibrary.Properties.Resource.Kolonka3;
            Images[6] = ImagesLibrary.Properties.Resource.Kolonka4;
            Images[7] = ImagesLibrary.Properties.Resource.Sum;
            Images[8] = ImagesLibrary.Properties.Resource._1;
            Images[9] = ImagesLibrary.Properties.Resource._2;
            Images[10] = ImagesLibrary.Properties.Resource.Road;
            Images[11] = ImagesLibrary.Properties.Resource.Speed;
            Images[12] = ImagesLibrary.Properties.Resource.Crane;

            // Must mirror the order above, so that InverseImages[i] is the "_In" counterpart of
            // Images[i].
            InverseImages[0] = ImagesLibrary.Properties.Resource.Pen_In;
            InverseImages[1] = ImagesLibrary.Properties.Resource.Service_In;
            InverseImages[2] = ImagesLibrary.Properties.Resource.Clock_In;
            InverseImages[3] = ImagesLibrary.Properties.Resource.Kolonka1_In;
            InverseImages[4] = ImagesLibrary.Properties.Resource.Kolonka2_In;
            InverseImages[5] = ImagesLibrary.Properties.Resource.Kolonka3_In;
            InverseImages[6] = ImagesLibrary.Properties.Resource.Kolonka4_In;
            InverseImages[7] = ImagesLibrary.Properties.Resource.Sum_In;
            InverseImages[8] = ImagesLibrary.Properties.Resource._1_In;
            InverseImages[9] = ImagesLibrary.Properties.Resource._2_In;
            InverseImages[10] = ImagesLibrary.Properties.Resource.Road_In;
            InverseImages[11] = ImagesLibrary.Properties.Resource.Speed_In;
            InverseImages[12] = ImagesLibrary.Properties.Resource.Crane_In;
        }
        //---------------------------------------------------------------------------
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and this check
            // skips the call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths, so the base control releases its own resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ImagesLib";
            this.Size = new System.Drawing.Size(63, 60);
            this.ResumeLayout(false);

        }

        #endregion        
    }
}
