/*
 * Collects image tilesets chosen by the user and passes them to a merge window. Adding a file
 * opens a Tileset dialog on it. Only if that dialog returns OK are its path, bare file name and
 * the dialog's trans colour appended to three parallel lists, so index i in each refers to the
 * same tileset. The list box is rebuilt from the names list after every change, which keeps its
 * indices aligned with the lists so a selection can remove the matching entries. Merge hands the
 * paths and colours to a Merged dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace Tileset_Merger {
    public class Form1 : Form {
        private IContainer components;
        private Label label1;
        private ListBox lbSingles;
        private Button button1;
        private Button button3;
        private Button button6;

        /// <summary>
        /// Paths, display names and colours are parallel lists: every add and remove touches all
        /// three at the same index.
        /// </summary>
        List<string> files = new List<string>();
        List<string> names = new List<string>();
        public List<Color> trans = new List<Color>();

        public Form1()
        {
            InitializeComponent();            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            lbSingles = new ListBox();
            button1 = new Button();
            button3 = new Button();
            button6 = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(13, 13);
            label1.Name = "label1";
            label1.Size = new Size(43, 13);
            label1.TabIndex = 0;
            label1.Text = "Tilesets";
            // 
            // lbSingles
            // 
            lbSingles.FormattingEnabled = true;
            lbSingles.Location = new Point(16, 29);
            lbSingles.Name = "lbSingles";
            lbSingles.Size = new Size(155, 95);
            lbSingles.TabIndex = 1;
            lbSingles.SelectedIndexChanged += new EventHandler(lbSingles_SelectedIndexChanged);
            // 
            // button1
            // 
            button1.Location = new Point(177, 29);
            button1.Name = "button1";
            button1.Size = new Size(37, 23);
            button1.TabIndex = 4;
            button1.Text = "+";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // button3
            // 
            button3.Location = new Point(177, 58);
            button3.Name = "button3";
            button3.Size = new Size(37, 23);
            button3.TabIndex = 6;
            button3.Text = "-";
            button3.UseVisualStyleBackColor = true;
            button3.Click += new EventHandler(button3_Click);
            // 
            // button6
            // 
            button6.Location = new Point(16, 130);
            button6.Name = "button6";
            button6.Size = new Size(155, 23);
            button6.TabIndex = 11;
            button6.Text = "Merge";
            button6.UseVisualStyleBackColor = true;
            button6.Click += new EventHandler(button6_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(235, 170);
            this.Controls.Add(button6);
            this.Controls.Add(button3);
            this.Controls.Add(button1);
            this.Controls.Add(lbSingles);
            this.Controls.Add(label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Tileset Merger";
            this.Load += new EventHandler(Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        public void Load_Files() {
            // Clearing first and re-adding from names keeps each list box position equal to its
            // list index.
            lbSingles.Items.Clear();
            foreach (string f in names) {
                lbSingles.Items.Add(f);
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // Merging is refused with fewer than two tilesets; with one file added, the error
            // shows and no dialog opens.
            if (files.Count < 2) {
                MessageBox.Show("Must have at least 2 tilesets.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Merged m = new Merged(files, trans);
            m.ShowDialog();
            m.Dispose();
        }

        private void button7_Click(object sender, EventArgs e)
        {
            if (files.Count < 2) {
                MessageBox.Show("Must have at least 2 tilesets.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog g = new OpenFileDialog();

            g.Filter = "Image Files (*.png, *.jpg, *.jpeg, *.bmp)| *.png; *.jpg; *.jpeg; *.bmp";

            if (g.ShowDialog() == DialogResult.OK) {
                Tileset f = new Tileset(g.FileName);
                if (f.ShowDialog() == DialogResult.OK) {
                    files.Add(g.FileName);
                    names.Add(Path.GetFileNameWithoutExtension(g.FileName));
                    trans.Add(f.trans);
                    Load_Files();
                }
                f.Dispose();
            }
            g.Dispose();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            try {
                // With nothing selected, SelectedIndex is -1, so RemoveAt throws on the first call
                // and the catch leaves all three lists unchanged.
                files.RemoveAt(lbSingles.SelectedIndex);
                names.RemoveAt(lbSingles.SelectedIndex);
                trans.RemoveAt(lbSingles.SelectedIndex);
                Load_Files();
            } catch { }
        }

        private void lbSingles_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
