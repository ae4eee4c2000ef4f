/*
 * Exercises the forms directly, reaching private fields and handlers by reflection and loading
 * temporary PNGs whose left column is a key colour; it checks removal of a selected Form1 entry,
 * colour picking in Tileset, and Merged stacking and keying.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tileset_Merger;
using Xunit;

public class Tests {
    static object Get(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    static void Call(object o, string name, EventArgs e)
    {
        // Handlers are invoked with a null sender, so they can rely only on the event arguments.
        o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, e });
    }

    // An image whose left column is `key` and the rest `other`.
    static string WriteImage(int w, int h, Color key, Color other)
    {
        string path = Path.GetTempFileName() + ".png";
        using (Bitmap b = new Bitmap(w, h)) {
            for (int x = 0; x < w; x++) {
                for (int y = 0; y < h; y++) {
                    b.SetPixel(x, y, x == 0 ? key : other);
                }
            }
            b.Save(path);
        }
        return path;
    }

    [Fact]
    public void RemoveDropsSelectedFromAllListsAndNothingWithoutSelection()
    {
        Form1 f = new Form1();
        List<string> files = (List<string>)Get(f, "files"), names = (List<string>)Get(f, "names");
        files.AddRange(new[] { "a.png", "b.png", "c.png" });
        names.AddRange(new[] { "a", "b", "c" });
        f.trans.AddRange(new[] { Color.Red, Color.Green, Color.Blue });
        f.Load_Files();
        ListBox lb = (ListBox)Get(f, "lbSingles");

        // With nothing selected, the remove handler must leave the lists unchanged.
        Call(f, "button3_Click", EventArgs.Empty);
        Assert.Equal(3, files.Count);

        lb.SelectedIndex = 1;
        Call(f, "button3_Click", EventArgs.Empty);
        // Removing index 1 has to drop the same entry from files, names, trans and the list box.
        Assert.Equal(new[] { "a.png", "c.png" }, files);
        Assert.Equal(new[] { "a", "c" }, names);
        Assert.Equal(new[] { Color.Red, Color.Blue }, f.trans);
        Assert.Equal(new object[] { "a", "c" }, lb.Items.Cast<object>());
    }

    [Fact]
    public void ClickPicksTransparentColour()
    {
        Tileset t = new Tileset(WriteImage(4, 3, Color.Red, Color.Blue));
        Assert.Equal(Color.Empty, t.trans);
        // Clicking (1,1) hits a column right of the red key column, so the picked colour is blue.
        Call(t, "pictureBox1_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 0, 0));
        Assert.Equal(Color.Blue.ToArgb(), t.trans.ToArgb());
        Image image = ((PictureBox)Get(t, "pictureBox1")).Image;
        t.Dispose();
        // Reading Width of a disposed GDI+ image throws ArgumentException, proving Dispose
        // released the bitmap.
        Assert.Throws<ArgumentException>(() => image.Width);
    }

    [Fact]
    public void MergeStacksAndKeysOutColours()
    {
        List<string> files = new List<string> { WriteImage(3, 2, Color.Red, Color.Blue), WriteImage(5, 4, Color.Lime, Color.Yellow) };
        Merged m = new Merged(files, new List<Color> { Color.FromArgb(255, 0, 0), Color.FromArgb(0, 255, 0) });
        Bitmap b = (Bitmap)((PictureBox)Get(m, "pictureBox1")).Image;
        // Width is max(3,5)=5 and height 2+4=6; the second image starts at y=2.
        Assert.Equal(new Size(5, 6), b.Size);
        Assert.Equal(0, b.GetPixel(0, 0).A);
        Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(2, 1).ToArgb());
        // (4,0) lies beyond the 3-pixel-wide first image, so it is never drawn and stays
        // transparent.
        Assert.Equal(0, b.GetPixel(4, 0).A);
        // (0,2) is row 0 of the second image's lime column, keyed out by the second colour.
        Assert.Equal(0, b.GetPixel(0, 2).A);
        Assert.Equal(Color.Yellow.ToArgb(), b.GetPixel(4, 5).ToArgb());
        Assert.Equal(Color.Yellow.ToArgb(), b.GetPixel(1, 2).ToArgb());
    }
}
