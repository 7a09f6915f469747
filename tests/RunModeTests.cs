/*
 * Drives annotation marks through a Host in run, view and edit modes. It covers cursors, the hot
 * spot and button callbacks, audio playback, encryption marks that scramble and restore page
 * pixels, and the 3D toolbar that opens over image marks holding vector pages. Answer replies to
 * password, message and colour dialogs from a timer that ticks inside their modal loops while the
 * triggering call blocks. NativeStandardError redirects file descriptor 2 through libc, so text
 * written by native code can be compared. The private controls of toolbars and input boxes are
 * reached by reflection through Field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ImageGear.ART;
using ImageGear.ART.Forms;
using ImageGear.Core;
using ImageGear.Vector;
using Xunit;

namespace ImageGear.ART.Forms.Tests
{
    public class RunModeTests
    {
        static T Field<T>(object owner, string name)
        {
            // Looks the field up on the object's runtime type, so private fields of base classes
            // are not found.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        static T Add<T>(Host host, T mark) where T : ImGearARTMark
        {
            // Adds the mark in image coordinates and returns it with its own type, so callers can
            // keep a typed reference.
            host.ArtPage.AddMark(mark, ImGearARTCoordinatesType.IMAGE_COORDINATES);
            return mark;
        }

        /// <summary>An image mark holding a vector page with the given views, as a host gives it one.</summary>
        static ImGearARTImage VectorImage(Host host, int x, int y, params ImGearVectorView[] views)
        {
            // The vector page is given the same 200 by 150 size as the mark's bounds.
            return Add(host, new ImGearARTImage(new ImGearRectangle(x, y, 200, 150)) { Page = new ImGearVectPage(200, 150, views) });
        }

        static void Near(double[] expected, params float[] actual)
        {
            // Checks that the counts match, then compares each value to five decimal places.
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
                Assert.Equal(expected[i], actual[i], 5);
        }

        static ImGearART3DToolBar[] OpenToolbars(Host host)
        {
            // Only toolbars owned by this host's form are counted.
            return Application.OpenForms.OfType<ImGearART3DToolBar>().Where(t => t.Owner == host.Form).ToArray();
        }

        static bool Scrambled(Host host, int x, int y)
        {
            // Any pixel that is not pure white counts as scrambled, so the tests rely on untouched
            // areas of the page being white.
            return host.View.Page.DIB.Bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb();
        }

        /// <summary>
        /// Runs the action and answers the modal dialogs it opens, in order, from a timer that
        /// ticks inside their loops.
        /// </summary>
        static void Answer(Action action, params Action<Form>[] answers)
        {
            // Answers are used in the order given, one for each new modal form.
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            // Forms already answered are remembered, so a dialog that is still closing is not
            // answered twice.
            HashSet<Form> seen = new HashSet<Form>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only modal forms are taken, which skips the host form and the toolbars that
                    // are not modal.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && !seen.Contains(f));
                    if (dialog != null && queue.Count > 0)
                    {
                        seen.Add(dialog);
                        queue.Dequeue()(dialog);
                    }
                };
                timer.Start();
                // Blocks while each modal dialog runs, and the timer's ticks are pumped inside
                // those loops.
                action();
            }
            // Every answer must have been used, so a dialog that never appeared fails the test.
            Assert.Empty(queue);
        }

        static Action<Form> Password(string text, string button)
        {
            // Expects an InputBox with masked text, types the password and presses the named
            // button, btnOK or btnCancel.
            return dialog =>
            {
                InputBox box = Assert.IsType<InputBox>(dialog);
                Assert.Equal('*', Field<TextBox>(box, "txtText").PasswordChar);
                Field<TextBox>(box, "txtText").Text = text;
                Field<Button>(box, button).PerformClick();
            };
        }

        /// <summary>
        /// dup, dup2 and close from libc swap file descriptor 2 underneath the .NET Console layer,
        /// which is where native code writes.
        /// </summary>
        [DllImport("libc")]
        static extern int dup(int fd);

        [DllImport("libc")]
        static extern int dup2(int fd, int fd2);

        [DllImport("libc")]
        static extern int close(int fd);

        /// <summary>What native code writes to standard error while the action runs.</summary>
        static string NativeStandardError(Action action)
        {
            // Output goes to a new temporary file that is deleted after it is read.
            string path = Path.GetTempFileName();
            using (FileStream file = new FileStream(path, FileMode.Create))
            {
                // Keeps a copy of the real standard error so it can be put back afterwards.
                int saved = dup(2);
                // Points descriptor 2 at the file by taking the stream's handle value as its file
                // descriptor.
                dup2(file.SafeFileHandle.DangerousGetHandle().ToInt32(), 2);
                try
                {
                    action();
                }
                finally
                {
                    // Restored in finally so a throwing action cannot leave standard error
                    // redirected; the saved copy is then closed.
                    dup2(saved, 2);
                    close(saved);
                }
            }
            // Read only after the FileStream has been disposed.
            string text = File.ReadAllText(path);
            File.Delete(path);
            return text;
        }

        [Fact]
        public void RunModeShowsAHandOverMarksAndRunsHotSpotsButtonsAndAudio()
        {
            using (Host host = new Host())
            {
                ImGearARTHotSpot spot = Add(host, new ImGearARTHotSpot(new ImGearRectangle(10, 10, 50, 40), new ImGearRGBQuad(255, 0, 0), 128));
                ImGearARTButton button = Add(host, new ImGearARTButton(new ImGearRectangle(100, 10, 80, 30), "Go"));
                Add(host, new ImGearARTAudio(new ImGearRectangle(200, 10, 40, 40), "/tmp/run-mode-test.wav"));
                List<ImGearARTMark> calls = new List<ImGearARTMark>();
                host.Annotator.HotSpotAction = m => calls.Add(m);
                host.Annotator.ButtonAction = m => calls.Add(m);
                // In run mode marks act when clicked instead of being edited.
                host.Annotator.Mode = ImGearARTModes.RUN;

                host.Move(30, 30);
                // The cursor is a hand over a mark and an arrow over empty space.
                Assert.Equal(Cursors.Hand, host.View.Cursor);
                host.Move(300, 200);
                Assert.Equal(Cursors.Arrow, host.View.Cursor);

                // A click inside the hot spot calls HotSpotAction once with that mark.
                host.Click(30, 30);
                Assert.Equal(new ImGearARTMark[] { spot }, calls);

                // A press pushes the button without calling ButtonAction.
                host.Press(140, 25);
                Assert.Equal(ImGearARTButtonState.Pushed, button.CurrentState);
                Assert.Single(calls);
                host.Release(140, 25);
                Assert.Equal(ImGearARTButtonState.Normal, button.CurrentState);
                host.Release(140, 25);
                // After both releases, calls holds exactly one button call, following the hot
                // spot's.
                Assert.Equal(new ImGearARTMark[] { spot, button }, calls);

                // Clicking the audio mark makes native playback write its line, with the file
                // path, to standard error.
                Assert.Equal("PlaySound: /tmp/run-mode-test.wav\n", NativeStandardError(() => host.Click(220, 30)));
            }
        }

        [Fact]
        public void TheEncryptionToolScramblesAtOnceAMoveReappliesAndTheRightPasswordRemovesIt()
        {
            using (Host host = new Host())
            {
                host.Choose("btnEncryption");
                // Drawing an encryption mark applies it at once and scrambles the pixels under it.
                host.Drag(20, 20, 119, 79);
                ImGearARTEncryption mark = Assert.IsType<ImGearARTEncryption>(host.ArtPage.MarkGet(0));
                Assert.True(mark.Applied);
                Assert.True(Scrambled(host, 60, 50));

                // Dragging from inside moves the mark by (200,100): its left edge goes from 20 to
                // 220, the old area is restored and the new one scrambled.
                host.Drag(60, 50, 260, 150);
                Assert.Equal(220, mark.Bounds.Left);
                Assert.False(Scrambled(host, 60, 50));
                Assert.True(Scrambled(host, 260, 150));

                host.Annotator.Mode = ImGearARTModes.RUN;
                // The password PASSWORD opens this tool-drawn mark; the right answer deletes the
                // mark and restores the pixels.
                Answer(() => host.Click(260, 150), Password("PASSWORD", "btnOK"));
                Assert.Empty(host.ArtPage.Cast<ImGearARTMark>());
                Assert.False(Scrambled(host, 260, 150));
            }
        }

        [Fact]
        public void AWrongPasswordWarnsAndCancelAsksNoMoreBothKeepingTheMark()
        {
            using (Host host = new Host())
            {
                ImGearARTEncryption mark = Add(host, new ImGearARTEncryption(new ImGearRectangle(20, 20, 100, 60), "secret"));
                // Applies the mark to the page before switching to run mode.
                mark.Encrypt(host.View.Page);
                host.Annotator.Mode = ImGearARTModes.RUN;
                string warning = null;

                // Two dialogs come in order: the password box, then the warning, whose text is
                // read from its msgbox_text field.
                Answer(() => host.Click(60, 50), Password("PASSWORD", "btnOK"), dialog =>
                {
                    warning = Field<string>(dialog, "msgbox_text");
                    dialog.Close();
                });
                Assert.Equal("Incorrect password!", warning);
                // Cancel ends the prompt without checking the typed text, even though it matches
                // the mark's password.
                Answer(() => host.Click(60, 50), Password("secret", "btnCancel"));

                // Both paths leave the same mark on the page with its pixels still scrambled.
                Assert.Same(mark, host.ArtPage.MarkGet(0));
                Assert.True(Scrambled(host, 60, 50));
            }
        }

        [Fact]
        public void SmartEncryptLeavesAMarkOverAnAppliedOneDecryptedAndAnUnappliedOneBlocksNothing()
        {
            using (Host host = new Host())
            {
                host.Choose("btnEncryption");
                host.Drag(20, 20, 119, 79);
                host.Choose("btnEncryption");
                host.Drag(200, 20, 299, 79);
                ImGearARTEncryption first = (ImGearARTEncryption)host.ArtPage.MarkGet(0), second = (ImGearARTEncryption)host.ArtPage.MarkGet(1);

                // Resizing the second mark's left edge over the first leaves it decrypted.
                host.Drag(200, 50, 100, 50);
                // Grabbing the left edge at x 200 and dragging it to 100 overlaps the first mark's
                // 100 to 119 strip; the second mark is then decrypted while the first stays
                // applied.
                Assert.Equal(100, second.Bounds.Left);
                Assert.False(second.Applied);
                Assert.False(Scrambled(host, 250, 50));
                Assert.True(first.Applied);
                Assert.True(Scrambled(host, 110, 50));

                // The first mark moved into the unapplied second one is applied again.
                host.Drag(60, 50, 80, 60);
                // Moving the first mark by (20,10) puts it at x 40 to 139, over the unapplied
                // second mark. It stays applied, and the area it left at (25,25) is restored.
                Assert.True(first.Applied);
                Assert.True(Scrambled(host, 130, 80));
                Assert.False(Scrambled(host, 25, 25));
            }
        }

        [Fact]
        public void AClickOnAVectorImageOpensThe3DToolbarAboveItWhoseControlsChangeTheActiveView()
        {
            using (Host host = new Host())
            {
                ImGearVectorView front = new ImGearVectorView("Front", 1), side = new ImGearVectorView("Side", 1);
                ImGearARTImage image = VectorImage(host, 100, 120, front, side);
                host.Annotator.Mode = ImGearARTModes.RUN;

                // In run mode a click on the vector image opens one toolbar owned by the host
                // form.
                host.Click(150, 200);
                ImGearART3DToolBar toolbar = Assert.Single(OpenToolbars(host));
                // The toolbar sits 64 pixels above the mark's top-left corner, in screen
                // coordinates.
                Assert.Equal(host.View.PointToScreen(new Point(100, 120 - 64)), toolbar.Location);

                // Picking the second entry in the list makes it the page's active view.
                Field<ComboBox>(toolbar, "comboViews").SelectedIndex = 1;
                Assert.Equal(1, ((ImGearVectPage)image.Page).VectorData.ActiveViewIndex);

                host.Drag(150, 200, 170, 200);
                // A horizontal drag of 20 rotates only the active view, by 10 · 20 / (1 + 2 · 200)
                // ≈ 0.499 degrees, where 200 is the mark's width; the front view's matrix keeps 1
                // at index 0.
                double angle = 10.0 * 20 / (1 + 2 * 200) * Math.PI / 180;
                Assert.Equal(-Math.Sin(angle), side.GetMatrix()[2], 5);
                Assert.Equal(1, front.GetMatrix()[0]);

                // Unchecking double-sided rendering sets the view to cull faces behind.
                Field<CheckBox>(toolbar, "chkDoubleSidedRendering").Checked = false;
                Assert.Equal(ImGearVectCullFace.Behind, side.CullFace);

                // Checking the background button opens a colour dialog; its owner field holds the
                // ColorDialog whose colour is set before OK is pressed.
                Answer(() => Field<CheckBox>(toolbar, "buttonBackground").Checked = true, dialog =>
                {
                    Field<ColorDialog>(dialog, "owner").Color = Color.FromArgb(255, 200, 10, 20);
                    dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                });
                // The view's background takes the chosen colour as red, green, blue and alpha
                // bytes, and the button then unchecks itself.
                Assert.Equal(new byte[] { 200, 10, 20, 255 }, new[] { side.GetBkGnd().m_r, side.GetBkGnd().m_g, side.GetBkGnd().m_b, side.GetBkGnd().m_a });
                Assert.False(Field<CheckBox>(toolbar, "buttonBackground").Checked);

                // A click on empty page space closes the toolbar.
                host.Click(20, 20);
                Assert.Empty(OpenToolbars(host));
            }
        }

        [Fact]
        public void Show3DToolbarOpensOnlyForVectorPagesKeepsOnePerMarkAndClosesForAnotherImageMark()
        {
            using (Host host = new Host())
            {
                Add(host, new ImGearARTImage(new ImGearRectangle(10, 10, 50, 50)));
                Add(host, new ImGearARTImage(new ImGearRectangle(70, 10, 50, 50)) { Page = Host.Page(50, 50) });
                VectorImage(host, 10, 100, new ImGearVectorView("A", 1));
                VectorImage(host, 220, 100, new ImGearVectorView("B", 1));
                Add(host, new ImGearARTHotSpot(new ImGearRectangle(300, 10, 50, 50), new ImGearRGBQuad(255, 0, 0), 128));
                Add(host, new ImGearARTButton(new ImGearRectangle(380, 10, 50, 30), "Go"));
                host.Annotator.Mode = ImGearARTModes.RUN;

                // An image mark with no page and one whose page is not a vector page open no
                // toolbar.
                host.Click(30, 30);
                host.Click(90, 30);
                Assert.Empty(OpenToolbars(host));

                host.Click(50, 150);
                ImGearART3DToolBar first = Assert.Single(OpenToolbars(host));
                // A second click on the same mark keeps the same toolbar instead of opening
                // another.
                host.Click(60, 160);
                Assert.Same(first, Assert.Single(OpenToolbars(host)));

                first.Close();
                // After the toolbar is closed, a click on the mark opens a new one.
                host.Click(50, 150);
                ImGearART3DToolBar second = Assert.Single(OpenToolbars(host));
                Assert.NotSame(first, second);

                // Another vector image replaces the toolbar with its own, so still only one is
                // open.
                host.Click(260, 150);
                ImGearART3DToolBar third = Assert.Single(OpenToolbars(host));
                Assert.NotSame(second, third);

                // A mark of another kind is acted on and leaves the toolbar; empty space or another image mark closes it.
                host.Click(320, 30);
                host.Click(400, 20);
                Assert.Same(third, Assert.Single(OpenToolbars(host)));
                // A click on empty space closes the toolbar; after reopening it at (50,150), a
                // click on the image mark with no page closes it too.
                host.Click(450, 350);
                Assert.Empty(OpenToolbars(host));
                host.Click(50, 150);
                host.Click(30, 30);
                Assert.Empty(OpenToolbars(host));
            }
        }

        [Fact]
        public void ToolbarDragsMoveZoomAndLightTheViewScaledByTheMarkAndTheViewsDistance()
        {
            using (Host host = new Host())
            {
                ImGearVectorView view = new ImGearVectorView("V", 2);
                // The translation (0, 3, 8) sits at indices 12 to 14, the last column of this
                // column-major 4x4 matrix.
                view.SetMatrix(new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 3, 8, 1 });
                VectorImage(host, 100, 100, view);
                host.Annotator.Mode = ImGearARTModes.RUN;
                host.Click(150, 150);
                ImGearART3DToolBar toolbar = Assert.Single(OpenToolbars(host));
                // One press, move and release gesture from the mark's centre, with the left button
                // held during the move.
                Action<int, int> step = (dx, dy) =>
                {
                    host.Press(150, 150);
                    host.Move(150 + dx, 150 + dy, MouseButtons.Left);
                    host.Release(150 + dx, 150 + dy);
                };

                // The distance is sqrt(0 + 3 * 3 + (8 / 2) * (8 / 2)) = 5.
                Field<CheckBox>(toolbar, "buttonMove").Checked = true;
                // Move shifts x by −5 · 40 / (1 + 2 · 200) and y by 5 · 30 / (1 + 2 · 150), using
                // the mark's width and height and the distance 5, while z stays 8.
                step(40, 30);
                float[] m = view.GetMatrix();
                Near(new[] { -5.0 * 40 / 401, 3 + 5.0 * 30 / 301, 8 }, m[12], m[13], m[14]);
                // Rotate is not checked while Move is.
                Assert.False(Field<CheckBox>(toolbar, "buttonRotate").Checked);

                Field<CheckBox>(toolbar, "buttonZoom").Checked = true;
                // Zoom: a 1-pixel drag down takes z from 8 to 10.4, and a 50-pixel drag up brings
                // it back to 8.
                step(0, 1);
                Near(new[] { 8 * 1.3 }, view.GetMatrix()[14]);
                step(0, -50);
                Near(new[] { 8.0 }, view.GetMatrix()[14]);

                Field<CheckBox>(toolbar, "buttonLights").Checked = true;
                step(0, -20);
                // Lights: dragging 20 pixels up raises each colour channel of the ambient light
                // from 0.2 by 3 · 20 / 301, and the fourth component stays 0.
                double lighter = 0.2 + 3.0 * 20 / 301;
                Near(new[] { lighter, lighter, lighter, 0 }, view.AmbientColor);
                step(0, 200);
                // Large drags clamp the three colour channels to the range 0 to 1.
                Assert.Equal(new float[] { 0, 0, 0, 0 }, view.AmbientColor);
                step(0, -300);
                Assert.Equal(new float[] { 1, 1, 1, 0 }, view.AmbientColor);
            }
        }

        [Fact]
        public void ViewModeChangesNothingOnPressesAndShowsTheArrow()
        {
            using (Host host = new Host())
            {
                ImGearARTHotSpot spot = Add(host, new ImGearARTHotSpot(new ImGearRectangle(10, 10, 50, 40), new ImGearRGBQuad(255, 0, 0), 128));
                bool called = false;
                host.Annotator.HotSpotAction = m => called = true;
                // A drawing tool is chosen first, so view mode must also stop it from drawing.
                host.Choose("btnRectangle");
                host.Annotator.Mode = ImGearARTModes.VIEW;

                host.Move(30, 30);
                Assert.Equal(Cursors.Arrow, host.View.Cursor);
                host.Drag(30, 30, 200, 200);
                host.Drag(250, 150, 300, 200);

                // Neither drag ran the hot spot's action or created, moved or selected a mark.
                Assert.False(called);
                Assert.Same(spot, Assert.Single(host.ArtPage.Cast<ImGearARTMark>()));
                Assert.Equal(10, spot.Bounds.Left);
                Assert.False(host.ArtPage.MarkIsSelected(spot));
            }
        }

        [Fact]
        public void SwitchingModesKeepsThePageToolbarActionsAndAreaAndRunAndViewClearTheSelection()
        {
            using (Host host = new Host())
            {
                ImGearARTForms.DelegateHotSpotAction spotAction = m => { };
                ImGearARTForms.DelegateButtonAction buttonAction = m => { };
                host.Annotator.HotSpotAction = spotAction;
                host.Annotator.ButtonAction = buttonAction;
                host.Annotator.InteractionArea = ImGearARTInteractionArea.Device;
                ImGearARTPage page = host.ArtPage;
                ImGearARTToolBar toolbar = host.Annotator.ToolBar;
                host.Choose("btnRectangle");
                host.Drag(20, 20, 100, 80);
                ImGearARTMark mark = page.MarkGet(0);

                // Every switch keeps the page, toolbar, actions and interaction area. Run and view
                // clear the selection, while edit keeps the selection made at the end of the
                // previous pass.
                foreach (ImGearARTModes mode in new[] { ImGearARTModes.RUN, ImGearARTModes.EDIT, ImGearARTModes.VIEW, ImGearARTModes.EDIT })
                {
                    host.Annotator.Mode = mode;
                    Assert.Same(page, host.Annotator.Page);
                    Assert.Same(mark, Assert.Single(page.Cast<ImGearARTMark>()));
                    Assert.Same(toolbar, host.Annotator.ToolBar);
                    Assert.Same(spotAction, host.Annotator.HotSpotAction);
                    Assert.Same(buttonAction, host.Annotator.ButtonAction);
                    Assert.Equal(ImGearARTInteractionArea.Device, host.Annotator.InteractionArea);
                    Assert.Equal(mode == ImGearARTModes.EDIT, page.MarkIsSelected(mark));
                    // Selects the mark again, so the next mode starts with it selected.
                    page.MarkSelect(mark, true);
                }
                host.Choose("btnRectangle");
                // Drawing still works after returning to edit mode.
                host.Drag(120, 120, 200, 180);
                Assert.Equal(2, page.Cast<ImGearARTMark>().Count());
            }
        }
    }
}
