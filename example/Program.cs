// The example host program: it does the host's part of the annotation library and no more. It
// shows the image file named on the command line in a page view, hands the view's mouse to the
// annotator, shows the toolbar beside the window, and offers the EDIT, RUN and VIEW modes.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ImageGear.ART;
using ImageGear.ART.Forms;
using ImageGear.Display;
using ImageGear.Formats;
using ImageGear.Windows.Forms;

namespace Example
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example.exe IMAGE-FILE");
                Environment.Exit(2);
            }

            Form form = new Form();
            form.Text = "Annotate " + Path.GetFileName(args[0]);
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(0, 0);
            form.Size = new Size(800, 600);

            ImGearPageView view = new ImGearPageView();
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            using (FileStream stream = File.OpenRead(args[0]))
                view.Display = new ImGearPageDisplay(ImGearFileFormats.LoadPage(stream, 0));

            ImGearARTForms annotator = new ImGearARTForms(view, ImGearARTToolBarModes.ART30);
            view.Display.ARTPage = annotator.Page;
            view.MouseDown += annotator.MouseDown;
            view.MouseUp += annotator.MouseUp;
            view.MouseMove += annotator.MouseMove;
            annotator.HotSpotAction = mark => MessageBox.Show(form, "Hot spot at " + Describe(mark), "HotSpotAction");
            annotator.ButtonAction = mark => MessageBox.Show(form, "Button \"" + mark.Text + "\" at " + Describe(mark), "ButtonAction");

            MainMenu menu = new MainMenu();
            MenuItem modes = menu.MenuItems.Add("Mode");
            foreach (ImGearARTModes mode in Enum.GetValues(typeof(ImGearARTModes)))
            {
                ImGearARTModes chosen = mode;
                modes.MenuItems.Add(mode.ToString(), (sender, e) => annotator.Mode = chosen);
            }
            form.Menu = menu;

            form.Shown += (sender, e) =>
            {
                annotator.ToolBar.StartPosition = FormStartPosition.Manual;
                annotator.ToolBar.Location = new Point(form.Right + 8, form.Top);
                annotator.ToolBar.Show();
            };
            Application.Run(form);
        }

        static string Describe(ImGearARTMark mark)
        {
            return string.Format("({0}, {1}), {2} x {3}", mark.Bounds.Left, mark.Bounds.Top, mark.Bounds.Width, mark.Bounds.Height);
        }
    }
}
