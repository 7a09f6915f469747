using System.Collections.Generic;
using ImageGear.ART;
using ImageGear.ART.Forms;
using Xunit;

namespace ImageGear.ART.Forms.Tests
{
    public class EditingTests
    {
        [Fact]
        public void DraggingWithTheRectangleToolCreatesASelectedRectangleAndReturnsToSelect()
        {
            using (Host host = new Host())
            {
                List<string> calls = new List<string>();
                host.Annotator.ToolBar.NotifyPreCreateMark = (page, m) => calls.Add("pre");
                host.Annotator.ToolBar.NotifyCreateMark = (page, m) => calls.Add("create");
                host.Annotator.MarkCreating += (s, e) => calls.Add("creating");
                host.Annotator.MarkCreated += (s, e) => calls.Add("created");

                host.Choose("btnRectangle");
                host.Drag(20, 30, 119, 79);

                ImGearARTRectangle mark = Assert.IsType<ImGearARTRectangle>(host.ArtPage.MarkGet(0));
                Assert.Equal(new[] { 20, 30, 100, 50 }, new[] { mark.Bounds.Left, mark.Bounds.Top, mark.Bounds.Width, mark.Bounds.Height });
                Assert.Equal(255, mark.FillColor.Red);
                Assert.True(host.ArtPage.MarkIsSelected(mark));
                Assert.Equal(new[] { "pre", "creating", "create", "created" }, calls);
                Assert.Equal(ImGearARTMarkType.UNKNOWN, host.Annotator.ToolBar.Button);
            }
        }
    }
}
