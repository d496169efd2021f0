/*
 * Checks that the main window starts with a background image on every tool button, a 32 by 32 form
 * icon and the welcome instruction.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace IconConverter.Tests
{
    public class StartTests : Harness
    {
        [Fact]
        public void MainWindowOpensWithItsImagesAndWelcome()
        {
            foreach (string tButton in new[] { "mImgOpenBtn", "mImgSaveBtn", "mZoomBtn", "mFreeSelBtn", "mFixedSelBtn", "mDrawTransBtn", "mSelTransBtn", "mIconOpenBtn", "mIconSaveBtn", "mHotPointBtn" })
                Assert.NotNull(Get<Button>(tButton).BackgroundImage);
            Assert.Equal(new Size(32, 32), Form.Icon.Size);
            Assert.Equal("Welcome to IconConverter. To begin, load an icon or image", Instruction);
        }
    }
}
