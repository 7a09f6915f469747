// The example's joining of the library, for tests: a page view on a form showing an image that the
// test makes, an annotator built on the view, the annotator's page given to the view's display,
// and the view's mouse events handed to the annotator.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ImageGear.ART;
using ImageGear.ART.Forms;
using ImageGear.Core;
using ImageGear.Display;
using ImageGear.Formats;
using ImageGear.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImageGear.ART.Forms.Tests
{
    internal sealed class Host : IDisposable
    {
        public readonly Form Form;
        public readonly ImGearPageView View;
        public readonly ImGearARTForms Annotator;

        public Host(ImGearARTToolBarModes mode = ImGearARTToolBarModes.ART30)
        {
            Form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(500, 400) };
            View = new ImGearPageView { Dock = DockStyle.Fill };
            Form.Controls.Add(View);
            View.Display = new ImGearPageDisplay(Page(400, 300));
            Annotator = new ImGearARTForms(View, mode);
            View.Display.ARTPage = Annotator.Page;
            View.MouseDown += Annotator.MouseDown;
            View.MouseUp += Annotator.MouseUp;
            View.MouseMove += Annotator.MouseMove;
            Form.Show();
            Annotator.ToolBar.Show();
            Application.DoEvents();
        }

        /// <summary>An image page of the given size, loaded from a PNG that is written here.</summary>
        public static ImGearPage Page(int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.White);
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                return ImGearFileFormats.LoadPage(stream, 0);
            }
        }

        public ImGearARTPage ArtPage
        {
            get { return Annotator.Page; }
        }

        /// <summary>Clicks the toolbar button held in the named field, as a user picks a tool.</summary>
        public void Choose(string button)
        {
            ((Button)typeof(ImGearARTToolBar).GetField(button, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Annotator.ToolBar)).PerformClick();
        }

        static void Raise(Control control, string handler, MouseEventArgs e)
        {
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        public void Move(int x, int y, MouseButtons buttons = MouseButtons.None)
        {
            Raise(View, "OnMouseMove", new MouseEventArgs(buttons, 0, x, y, 0));
        }

        public void Press(int x, int y, MouseButtons button = MouseButtons.Left, int clicks = 1)
        {
            Raise(View, "OnMouseDown", new MouseEventArgs(button, clicks, x, y, 0));
        }

        public void Release(int x, int y, MouseButtons button = MouseButtons.Left)
        {
            Raise(View, "OnMouseUp", new MouseEventArgs(button, 1, x, y, 0));
        }

        /// <summary>Hovers at the start, presses, moves to the end in steps, and releases.</summary>
        public void Drag(int x1, int y1, int x2, int y2)
        {
            Move(x1, y1);
            Press(x1, y1);
            for (int i = 1; i <= 4; i++)
                Move(x1 + (x2 - x1) * i / 4, y1 + (y2 - y1) * i / 4, MouseButtons.Left);
            Release(x2, y2);
        }

        // Where each item of the edit processor's context menu lies below and right of the click.
        static readonly Dictionary<string, int> menuItemOffsets = new Dictionary<string, int>
        {
            { "Cut", 12 }, { "Copy", 31 }, { "Delete", 50 }, { "BringToFront", 75 }, { "SendToBack", 94 }, { "Properties", 119 }, { "Cancel", 144 },
        };

        /// <summary>
        /// Right-clicks at (x, y) and picks the named item of the menu that opens. The menu runs
        /// its own loop until it closes, so the item is clicked with real X input from another
        /// thread.
        /// </summary>
        public void ChooseFromContextMenu(int x, int y, string item)
        {
            Point at = View.PointToScreen(new Point(x + 30, y + menuItemOffsets[item]));
            Thread clicker = new Thread(() =>
            {
                Thread.Sleep(700);
                Process.Start("xdotool", "mousemove " + at.X + " " + at.Y + " click 1").WaitForExit();
            });
            clicker.Start();
            Move(x, y);
            Press(x, y, MouseButtons.Right);
            Release(x, y, MouseButtons.Right);
            clicker.Join();
            Application.DoEvents();
        }

        public void Click(int x, int y)
        {
            Move(x, y);
            Press(x, y);
            Release(x, y);
        }

        public void Dispose()
        {
            Annotator.ToolBar.Close();
            Form.Close();
            Form.Dispose();
        }
    }
}
