/*
 * Checks how the mask box follows the picture. Loading marks exactly the alpha-zero pixels white,
 * a failed load empties both boxes, and the dropper adds the pixels of the clicked colour within
 * the tolerance. Masks are compared as the coordinate lists that Where returns.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace IconConverter.Tests
{
    public class MaskTests : Harness
    {
        // Runs of one pixel mid-column and at the bottom row, longer runs ending mid-column and at
        // the bottom, and a whole column.
        static bool run(int x, int y)
        {
            return (x == 3 && y == 4) || (x == 1 && y == 7) || (x == 5 && y >= 2 && y <= 4) || (x == 7 && y >= 6) || x == 2;
        }

        static readonly Color ourColor = Color.FromArgb(255, 10, 200, 30);

        [Fact]
        public void LoadingMasksExactlyThePixelsOfAlphaZero()
        {
            Bitmap tPicture = Picture(8, 8, (x, y) => run(x, y) ? Color.Transparent : Color.Red);
            Assert.Null(Load(tPicture));

            Assert.Equal(new Size(8, 8), ImageBox.Image.Size);
            Assert.Equal(new Size(8, 8), MaskBox.Image.Size);
            // Comparing whole lists checks both that every alpha-zero pixel is masked and that no
            // other pixel is.
            Assert.Equal(Where(tPicture, c => c.A == 0), Where(MaskBox.Image, White));
        }

        [Fact]
        public void LoadingAFileThatIsNoImageLeavesBothBoxesEmpty()
        {
            Load(Picture(8, 8, (x, y) => Color.Red));
            string tFile = Path.Combine(Dir, "text.png");
            File.WriteAllText(tFile, "no image");

            Assert.Equal("File format not recognized.", Dialog("mImgOpenBtn", tFile));
            // The picture loaded before is dropped too, not kept, when the new file fails.
            Assert.Null(ImageBox.Image);
            Assert.Null(MaskBox.Image);
        }

        [Fact]
        public void DropperMasksExactlyThePickedColourAndAlphaZero()
        {
            Bitmap tPicture = Picture(8, 8, (x, y) => x == 6 && y == 1 ? Color.Transparent : run(x, y) ? ourColor : Color.Red);
            Load(tPicture);
            Press("mSelTransBtn");
            // (3,4) is a run pixel, so the click picks ourColor; the lone transparent pixel at
            // (6,1) must stay masked as well.
            Click(ImageBox, 3, 4);

            Assert.Equal(Where(tPicture, c => c.A == 0 || c == ourColor), Where(MaskBox.Image, White));
        }

        [Fact]
        public void DropperToleranceTakesNearColoursOnly()
        {
            Load(Picture(4, 4, (x, y) => x == 1 ? ourColor : x == 2 ? Color.FromArgb(255, 14, 203, 30) : Color.FromArgb(255, 10, 206, 30)));
            Get<System.Windows.Forms.TextBox>("myToleranceBox").Text = "6";
            Press("mSelTransBtn");
            // Column 2 is off from ourColor by 4 in red and 3 in green and is taken; columns 0 and
            // 3 are off by 6 in green alone and are left out.
            Click(ImageBox, 1, 0);

            Assert.Equal("1,0 1,1 1,2 1,3 2,0 2,1 2,2 2,3", Where(MaskBox.Image, White));
        }
    }
}
