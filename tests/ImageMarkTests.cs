/*
 * Tests that the image tools draw image marks, and that those marks load, show and resize
 * pictures. Each test builds a Host, picks a tool and drags on the view. It then checks the mark
 * on the annotation page: its bounds, file name or loaded page, and pixels of the view painted
 * into a bitmap. Some tools open a modal file dialog that blocks the drag, so a background thread
 * answers it with real X input through xdotool. The property dialog is reached through the context
 * menu and handled by a WinForms timer that ticks inside its modal loop.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ImageGear.ART;
using ImageGear.ART.Forms;
using ImageGear.Core;
using Xunit;

namespace ImageGear.ART.Forms.Tests
{
    public class ImageMarkTests
    {
        /// <summary>Writes an image file, its left half blue and its right half red.</summary>
        static string WriteImage(int width, int height, ImageFormat format)
        {
            // A fresh GUID in the name keeps tests from sharing files; the extension is the
            // format's name in lower case, such as "png" for ImageFormat.Png.
            string path = Path.Combine(Path.GetTempPath(), "imagemark" + Guid.NewGuid().ToString("N") + "." + format.ToString().ToLowerInvariant());
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Red);
                    // Integer halving: for width 20, blue covers x 0 to 9 and red covers 10 to 19,
                    // so pixel checks can tell which half landed where.
                    g.FillRectangle(Brushes.Blue, 0, 0, width / 2, height);
                }
                bitmap.Save(path, format);
            }
            return path;
        }

        /// <summary>
        /// Answers the modal file dialog titled title with real X input once it shows: types the
        /// file name and Return, or Escape when name is null.
        /// </summary>
        static Thread AnswerFileDialog(string title, string name)
        {
            Thread answerer = new Thread(() =>
            {
                // Polls up to 100 times, 100 ms apart, and stops as soon as the window search
                // exits with 0; if the dialog never shows, the keys are still sent after the loop.
                for (int i = 0; i < 100 && Xdotool("search --onlyvisible --name \"" + title + "\"") != 0; i++)
                    Thread.Sleep(100);
                Thread.Sleep(300);
                // Typing the name and then Return accepts the dialog; Escape alone cancels it.
                Xdotool(name == null ? "key Escape" : "type --delay 5 \"" + name + "\"");
                if (name != null)
                    Xdotool("key Return");
            });
            answerer.Start();
            return answerer;
        }

        /// <summary>
        /// Standard output is read to its end before waiting, so the child cannot block on a full
        /// pipe while this thread waits for it to exit.
        /// </summary>
        static int Xdotool(string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        /// <summary>Drags with the tool in the named toolbar field while the file dialog is answered.</summary>
        static void DragAnswering(Host host, string button, string title, string name, int x1, int y1, int x2, int y2)
        {
            host.Choose(button);
            Thread answerer = AnswerFileDialog(title, name);
            try
            {
                // The drag opens the tool's modal file dialog and blocks here until the answerer
                // closes it; the join in finally runs even when the drag throws, as it does for a
                // file that is no image.
                host.Drag(x1, y1, x2, y2);
            }
            finally
            {
                answerer.Join();
            }
        }

        /// <summary>What the view shows, painted as the view paints itself.</summary>
        static Bitmap Shot(Host host)
        {
            // Calling the protected OnPaint with a Graphics over the bitmap paints the view's
            // client area straight into it, with no screen capture.
            Bitmap shot = new Bitmap(host.View.ClientSize.Width, host.View.ClientSize.Height);
            using (Graphics g = Graphics.FromImage(shot))
                typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(host.View, new object[] { new PaintEventArgs(g, new Rectangle(Point.Empty, shot.Size)) });
            return shot;
        }

        static void AssertColour(Color expected, Bitmap shot, int x, int y)
        {
            Color c = shot.GetPixel(x, y);
            // Only red, green and blue are compared, so alpha never fails a check.
            Assert.True(c.R == expected.R && c.G == expected.G && c.B == expected.B, "(" + x + ", " + y + ") is " + c + ", not " + expected.Name);
        }

        static int[] Box(ImGearARTMark mark)
        {
            // Left, top, width and height in one array, so one Assert.Equal compares all four
            // values.
            return new[] { mark.Bounds.Left, mark.Bounds.Top, mark.Bounds.Width, mark.Bounds.Height };
        }

        static T Field<T>(object owner, string name)
        {
            // Reads a non-public instance field of the owner's runtime type by name, such as a
            // control of the property dialog.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Opens the mark's property dialog from the context menu at (x, y), acts on the dialog
        /// once its modal loop runs (a WinForms timer ticks there), and closes it.
        /// </summary>
        static void InPropertyDialog(Host host, int x, int y, Action<ImGearARTPropertyDialog> act)
        {
            // ChooseFromContextMenu blocks in the menu and then in the dialog's modal loop; a
            // WinForms timer ticks on the UI thread inside that loop, so its handler can reach the
            // dialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            Exception failure = null;
            timer.Tick += (s, e) =>
            {
                ImGearARTPropertyDialog dialog = Application.OpenForms.OfType<ImGearARTPropertyDialog>().FirstOrDefault(f => f.Visible);
                // Ticks that come before the dialog is visible do nothing, and the timer tries
                // again 100 ms later.
                if (dialog == null)
                    return;
                // Stopping first keeps a later tick from acting on the same dialog again.
                timer.Stop();
                try
                {
                    act(dialog);
                }
                catch (Exception ex)
                {
                    // The exception is kept and rethrown after the dialog has closed, so a failed
                    // assertion inside act fails the test.
                    failure = ex;
                }
                // Closing the dialog ends its modal loop, which lets ChooseFromContextMenu return.
                dialog.Close();
            };
            timer.Start();
            host.ChooseFromContextMenu(x, y, "Properties");
            timer.Dispose();
            if (failure != null)
                throw failure;
        }

        [Fact]
        public void ImageToolDrawsAnEmptyMarkThatShowsTheFileNamedInThePropertyDialogByFitModeAndAlignmentAndKeepsItEmbedded()
        {
            string file = WriteImage(20, 10, ImageFormat.Png);
            using (Host host = new Host())
            {
                host.Choose("btnImage");
                host.Drag(20, 30, 119, 79);

                ImGearARTImage mark = Assert.IsType<ImGearARTImage>(host.ArtPage.MarkGet(0));
                // Bounds include the end pixel: 119 - 20 + 1 = 100 wide and 79 - 30 + 1 = 50 high.
                Assert.Equal(new[] { 20, 30, 100, 50 }, Box(mark));
                Assert.Null(mark.FileName);
                Assert.Null(mark.Page);

                InPropertyDialog(host, 40, 40, dialog =>
                {
                    Field<TextBox>(dialog, "txtFileName").Text = file;
                    Field<ComboBox>(dialog, "comboImageFitMode").SelectedIndex = 3;
                    Field<ComboBox>(dialog, "comboImageAlign").SelectedIndex = 1;
                    Field<ComboBox>(dialog, "comboImageAlign2").SelectedIndex = 2;
                    // The mark takes the typed name at once, before the dialog closes.
                    Assert.Equal(file, mark.FileName);
                    // Embed, on the File tab, clears the name; the mark keeps the picture.
                    Field<TabControl>(dialog, "tabAttrs").SelectedTab = Field<TabPage>(dialog, "tabFile");
                    Field<Button>(dialog, "btnFileAction").PerformClick();
                });

                Assert.Null(mark.FileName);
                // The name is gone, but the page loaded from the file stays, 20 pixels wide as
                // written.
                Assert.Equal(20, mark.Page.DIB.Width);
                // Actual size, centred and at the bottom: the 20 x 10 image lies at (60, 70).
                using (Bitmap shot = Shot(host))
                {
                    // Worked: a 20-wide image centred in x 20 to 119 starts at 20 + (100 - 20) / 2
                    // = 60, and at the bottom of y 30 to 79 it starts at 80 - 10 = 70. Blue then
                    // covers x 60 to 69 and red 70 to 79, while (62, 66) and (57, 72) fall outside
                    // on the white page.
                    AssertColour(Color.Blue, shot, 62, 72);
                    AssertColour(Color.Red, shot, 77, 72);
                    AssertColour(Color.White, shot, 62, 66);
                    AssertColour(Color.White, shot, 57, 72);
                }
            }
        }

        [Fact]
        public void EmbeddedImageToolLoadsTheChosenFileIntoTheMarkAndDrawsItInTheBounds()
        {
            string file = WriteImage(40, 20, ImageFormat.Bmp);
            using (Host host = new Host(ImGearARTToolBarModes.ART20))
            {
                DragAnswering(host, "btnLEGImageEmb", "Load Image for Embedding", file, 20, 30, 99, 69);

                ImGearARTImageEmb mark = Assert.IsType<ImGearARTImageEmb>(host.ArtPage.MarkGet(0));
                // Bounds 99 - 20 + 1 = 80 by 69 - 30 + 1 = 40, exactly twice the 40 by 20 image.
                Assert.Equal(new[] { 20, 30, 80, 40 }, Box(mark));
                Assert.Equal(new[] { 40, 20 }, new[] { mark.Page.DIB.Width, mark.Page.DIB.Height });
                Assert.True(host.ArtPage.MarkIsSelected(mark));
                // Fit to device, at the top left: twice its size, the page fills the bounds.
                using (Bitmap shot = Shot(host))
                {
                    // Scaled to 80 by 40, blue covers x 20 to 59 and red 60 to 99.
                    AssertColour(Color.Blue, shot, 30, 50);
                    AssertColour(Color.Red, shot, 90, 50);
                }
            }
        }

        [Fact]
        public void ImageReferenceToolRefersToTheChosenFileByNameAndDrawsIt()
        {
            string file = WriteImage(20, 20, ImageFormat.Tiff);
            using (Host host = new Host(ImGearARTToolBarModes.ART20))
            {
                DragAnswering(host, "btnLEGImageRef", "Load Image Reference", file, 20, 30, 119, 79);

                ImGearARTImageRef mark = Assert.IsType<ImGearARTImageRef>(host.ArtPage.MarkGet(0));
                // As before, the drag gives 100 by 50 bounds.
                Assert.Equal(new[] { 20, 30, 100, 50 }, Box(mark));
                Assert.Equal(file, mark.FileName);
                // Fit to device, at the top left: the square page takes the bounds' height.
                using (Bitmap shot = Shot(host))
                {
                    // The 20 by 20 image scaled to 50 by 50 from x 20 leaves blue over x 20 to 44
                    // and red over 45 to 69; from 70 on, the white page shows through.
                    AssertColour(Color.Blue, shot, 30, 55);
                    AssertColour(Color.Red, shot, 60, 55);
                    AssertColour(Color.White, shot, 90, 55);
                }
            }
        }

        [Fact]
        public void CancellingTheFileDialogOfEitherToolCreatesNoMark()
        {
            using (Host host = new Host(ImGearARTToolBarModes.ART20))
            {
                // A null name makes the answerer press Escape, so the drag ends with the dialog
                // cancelled.
                DragAnswering(host, "btnLEGImageEmb", "Load Image for Embedding", null, 20, 30, 119, 79);
                Assert.Empty(host.ArtPage.Cast<ImGearARTMark>());

                DragAnswering(host, "btnLEGImageRef", "Load Image Reference", null, 20, 30, 119, 79);
                Assert.Empty(host.ArtPage.Cast<ImGearARTMark>());
            }
        }

        [Fact]
        public void ChoosingAFileThatIsNotAnImageRaisesTheImagingErrorAndCreatesNoMark()
        {
            // A .png name on a text file, so the file is picked like an image but cannot load as
            // one.
            string file = Path.Combine(Path.GetTempPath(), "imagemark" + Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllText(file, "not an image");
            foreach (string[] tool in new[] { new[] { "btnLEGImageEmb", "Load Image for Embedding" }, new[] { "btnLEGImageRef", "Load Image Reference" } })
            {
                // Each tool gets its own Host, so a failure with one tool leaves nothing behind
                // for the other.
                using (Host host = new Host(ImGearARTToolBarModes.ART20))
                {
                    Exception e = Assert.ThrowsAny<Exception>(() => DragAnswering(host, tool[0], tool[1], file, 20, 30, 119, 79));
                    // The imaging error arrives as the inner exception of whatever the drag
                    // throws, so only the inner type is pinned.
                    Assert.IsType<ImGearException>(e.InnerException);
                    Assert.Empty(host.ArtPage.Cast<ImGearARTMark>());
                }
            }
        }

        [Fact]
        public void EachImageMarkResizesByItsHandleThroughItsController()
        {
            using (Host host = new Host())
            {
                host.Choose("btnImage");
                host.Drag(20, 30, 119, 79);
                ImGearARTMark image = host.ArtPage.MarkGet(0);
                // These two marks are added straight to the page in image coordinates, with no
                // file dialog, each with 100 by 50 bounds.
                ImGearARTMark embedded = new ImGearARTImageEmb(new ImGearRectangle(150, 30, 100, 50));
                ImGearARTMark reference = new ImGearARTImageRef(new ImGearRectangle(280, 30, 100, 50));
                host.ArtPage.AddMark(embedded, ImGearARTCoordinatesType.IMAGE_COORDINATES);
                host.ArtPage.AddMark(reference, ImGearARTCoordinatesType.IMAGE_COORDINATES);

                // Each click inside a mark selects it, and each drag starts on its bottom-right
                // pixel. Image: +20, +20 gives 120 by 70. Embedded: -20, -10 gives 80 by 40.
                // Reference: +10, +40 gives 110 by 90.
                host.Click(60, 50);
                host.Drag(119, 79, 139, 99);
                host.Click(200, 50);
                host.Drag(249, 79, 229, 69);
                host.Click(330, 50);
                host.Drag(379, 79, 389, 119);
                Assert.Equal(new[] { 20, 30, 120, 70 }, Box(image));
                Assert.Equal(new[] { 150, 30, 80, 40 }, Box(embedded));
                Assert.Equal(new[] { 280, 30, 110, 90 }, Box(reference));
            }
        }
    }
}
