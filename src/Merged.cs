/*
 * Loads each listed file as a bitmap and draws them one below another, in list order, into a new
 * bitmap shown in a scrolling picture box, with pixels of each file's chosen colour left
 * transparent. trans needs an entry for every file index, and the Save button writes the shown
 * image as PNG.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace Tileset_Merger {
    public class Merged : Form {
        private Panel panel1;
        private PictureBox pictureBox1;
        private Button button1;

        /// <summary>
        /// Stacks the tilesets top to bottom in list order; each pixel of trans[i] in files[i]
        /// becomes transparent.
        /// </summary>
        public Merged(List<string> files, List<Color> trans)
        {
            InitializeComponent();
            List<Bitmap> images = files.Select(f => new Bitmap(f)).ToList();
            // Widest width by summed heights: a 3x2 and a 5x4 give 5x6, and any area beside a
            // narrower image stays transparent.
            Bitmap merged = new Bitmap(images.Max(i => i.Width), images.Sum(i => i.Height));
            using (Graphics g = Graphics.FromImage(merged)) {
                int y = 0;
                for (int i = 0; i < images.Count; i++) {
                    int w = images[i].Width, h = images[i].Height;
                    using (ImageAttributes a = new ImageAttributes()) {
                        // Color.Empty means no colour was picked, so nothing is keyed out; equal
                        // low and high keys remove exactly one colour.
                        if (!trans[i].IsEmpty) {
                            a.SetColorKey(trans[i], trans[i]);
                        }
                        g.DrawImage(images[i], new Rectangle(0, y, w, h), 0, 0, w, h, GraphicsUnit.Pixel, a);
                    }
                    y += h;
                    images[i].Dispose();
                }
            }
            pictureBox1.Image = merged;
        }

        private void InitializeComponent()
        {
            panel1 = new Panel();
            pictureBox1 = new PictureBox();
            button1 = new Button();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.AutoScroll = true;
            panel1.Controls.Add(pictureBox1);
            panel1.Location = new Point(16, 13);
            panel1.Name = "panel1";
            panel1.TabIndex = 0;
            panel1.Size = new Size(400, 400);
            // 
            // pictureBox1
            // 
            pictureBox1.Name = "pictureBox1";
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button1.Location = new Point(341, 419);
            button1.Name = "button1";
            button1.TabIndex = 1;
            button1.Text = "Save";
            button1.Click += new EventHandler(button1_Click);
            // 
            // Merged
            // 
            this.ClientSize = new Size(432, 454);
            this.Controls.Add(button1);
            this.Controls.Add(panel1);
            this.Name = "Merged";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Merged";
            this.ResumeLayout(false);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            SaveFileDialog s = new SaveFileDialog();

            s.Filter = "PNG Image (*.png)| *.png";

            if (s.ShowDialog() == DialogResult.OK) {
                pictureBox1.Image.Save(s.FileName, ImageFormat.Png);
            }
        }
    }
}
