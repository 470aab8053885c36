using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PhotoMatch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PhotoMatch.Tests
{
    /// <summary>Test photos and the main window as a user meets them, under Xvfb.</summary>
    static class Ui
    {
        /// <summary>
        /// A folder of gray JPEGs, photo i width + i * widthStep pixels wide; draw may paint photo i
        /// (its rectangles are painted in gray 200).
        /// </summary>
        public static string Photos(int count, Func<int, Rectangle[]> draw = null, int width = 80, int widthStep = 0)
        {
            string dir = Path.Combine(Path.GetTempPath(), "pm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            for (int i = 0; i < count; i++)
            {
                using (Bitmap bmp = new Bitmap(width + i * widthStep, 60))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.FromArgb(100, 100, 100));
                    foreach (Rectangle r in draw == null ? new Rectangle[0] : draw(i))
                        g.FillRectangle(new SolidBrush(Color.FromArgb(200, 200, 200)), r);
                    bmp.Save(Path.Combine(dir, "photo" + i.ToString("00") + ".jpg"), ImageFormat.Jpeg);
                }
            }
            return dir;
        }

        /// <summary>The main window, shown, with the folder opened.</summary>
        public static FrmMain Open(string dir)
        {
            FrmMain main = new FrmMain();
            main.Show();
            main.OpenFolder(dir);
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Calls act on each form that opens while the returned timer runs, such as a message box
        /// that waits for a click.
        /// </summary>
        public static Timer WhenOpen(Action<Form> act)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Visible && f.Modal) act(f);
            };
            timer.Start();
            return timer;
        }

        /// <summary>Lets the window work until done() or until ms have passed.</summary>
        public static void Until(Func<bool> done, int ms = 10000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms)
                Application.DoEvents();
        }
    }
}
