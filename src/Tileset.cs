/*
 * Shows one tileset in a scrolling dialog; clicking a pixel stores its colour in trans and shows
 * it in the swatch panel, and OK or Cancel closes the dialog with that result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tileset_Merger {
    public class Tileset : Form {
        private Label label1;
        private Panel panel1;
        private PictureBox pictureBox1;
        private Panel panel2;
        private Button button1;
        private Button button2;

        /// <summary>
        /// The colour that becomes transparent when merging; Color.Empty until the user clicks a pixel.
        /// </summary>
        public Color trans;

        public Tileset(string file)
        {
            InitializeComponent();
            pictureBox1.Image = new Bitmap(file);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                // The form created this bitmap from the file, so it releases it here.
                pictureBox1.Image.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            panel1 = new Panel();
            pictureBox1 = new PictureBox();
            panel2 = new Panel();
            button1 = new Button();
            button2 = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(13, 13);
            label1.Name = "label1";
            label1.TabIndex = 0;
            label1.Text = "Click the transparent colour:";
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.AutoScroll = true;
            panel1.Controls.Add(pictureBox1);
            panel1.Location = new Point(16, 35);
            panel1.Name = "panel1";
            panel1.TabIndex = 1;
            panel1.Size = new Size(400, 400);
            // 
            // pictureBox1
            // 
            pictureBox1.Name = "pictureBox1";
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.MouseClick += new MouseEventHandler(pictureBox1_MouseClick);
            // 
            // panel2
            // 
            panel2.BorderStyle = BorderStyle.FixedSingle;
            panel2.Location = new Point(180, 10);
            panel2.Name = "panel2";
            panel2.TabIndex = 2;
            panel2.Size = new Size(20, 20);
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button1.DialogResult = DialogResult.OK;
            button1.Location = new Point(260, 441);
            button1.Name = "button1";
            button1.TabIndex = 3;
            button1.Text = "OK";
            // 
            // button2
            // 
            button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button2.DialogResult = DialogResult.Cancel;
            button2.Location = new Point(341, 441);
            button2.Name = "button2";
            button2.TabIndex = 4;
            button2.Text = "Cancel";
            // 
            // Tileset
            // 
            this.AcceptButton = button1;
            this.CancelButton = button2;
            this.ClientSize = new Size(432, 476);
            this.Controls.Add(button2);
            this.Controls.Add(button1);
            this.Controls.Add(panel2);
            this.Controls.Add(panel1);
            this.Controls.Add(label1);
            this.Name = "Tileset";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Tileset";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // AutoSize shows the image unscaled at the box origin, so click coordinates are pixel
            // coordinates.
            trans = ((Bitmap)pictureBox1.Image).GetPixel(e.X, e.Y);
            panel2.BackColor = trans;
        }
    }
}
