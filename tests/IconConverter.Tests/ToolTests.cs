/*
 * Checks the picture and mask boxes' tools: saving the masked image, zoom, freeform and fixed
 * selection, the mask brush and the right-click reset. Tests call the boxes' mouse handlers
 * through Harness helpers, then read DisplayedRegion, SelectedRegion, RectangleSize and Mode. Most
 * also compare MaskBox with ImageBox, which must keep the same region and size.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IconConverter.Tests
{
    public class ToolTests : Harness
    {
        /// <summary>
        /// An opaque 64 by 64 gradient, so no pixel starts out masked.
        /// </summary>
        void load64()
        {
            Load(Picture(64, 64, (x, y) => Color.FromArgb(255, 4 * x, 4 * y, 0)));
        }

        [Fact]
        public void SavedImageIsTransparentExactlyWhereTheMaskIsWhite()
        {
            Load(Picture(8, 8, (x, y) => x == 1 && y == 1 ? Color.Transparent : Color.Blue));
            // The save must honour this mask edit alongside the picture's own transparent pixel at
            // (1,1).
            MaskBox.Image.SetPixel(4, 5, Color.White);
            string tFile = Path.Combine(Dir, "saved.png");

            Assert.Null(Dialog("mImgSaveBtn", tFile));
            using (Bitmap tSaved = new Bitmap(tFile))
                Assert.Equal("1,1 4,5", Where(tSaved, c => c.A == 0));

            // The format follows the extension.
            tFile = Path.Combine(Dir, "saved.bmp");
            Assert.Null(Dialog("mImgSaveBtn", tFile));
            Assert.Equal("BM", File.ReadAllText(tFile).Substring(0, 2));
        }

        [Fact]
        public void ZoomHalvesAndDoublesTheShownRangeAndGoesToTheSelection()
        {
            load64();
            Press("mZoomBtn");
            Click(ImageBox, 40, 40);
            // Zooming in at (40,40) halves the 64 range to 32, centred on the click: 40 - 16 = 24.
            Assert.Equal(new Rectangle(24, 24, 32, 32), ImageBox.DisplayedRegion);
            Click(ImageBox, 50, 50);
            Assert.Equal(new Rectangle(42, 42, 16, 16), ImageBox.DisplayedRegion);
            // Doubled around the pixel, then pulled back inside the image.
            Click(ImageBox, 50, 50, MouseButtons.Right);
            // Doubling to 32 around 50 would span 34 to 66, past 64, so the range is shifted back
            // to start at 32.
            Assert.Equal(new Rectangle(32, 32, 32, 32), ImageBox.DisplayedRegion);
            Assert.Equal(ImageBox.DisplayedRegion, MaskBox.DisplayedRegion);
            // Zoomed in at the corner, the range ends at the image's edge.
            Click(ImageBox, 63, 63);
            // A 16 range centred on 63 would end past the edge, so it starts at 64 - 16 = 48.
            Assert.Equal(new Rectangle(48, 48, 16, 16), ImageBox.DisplayedRegion);

            ImageBox.SelectedRegion = new Rectangle(40, 36, 8, 8);
            Mouse(ImageBox, "OnMouseDoubleClick", 44, 40);
            Assert.Equal(new Rectangle(40, 36, 8, 8), ImageBox.DisplayedRegion);
            Assert.Equal(ImageBox.DisplayedRegion, MaskBox.DisplayedRegion);

            // Only the part of a selection inside the image is zoomed to.
            ImageBox.SelectedRegion = new Rectangle(56, 36, 16, 16);
            // (44,40) lies outside this selection, so the zoom goes to the selection, not to the
            // clicked point.
            Mouse(ImageBox, "OnMouseDoubleClick", 44, 40);
            // The selection spans x 56 to 72 but the image ends at 64, so the width is cut to 8.
            Assert.Equal(new Rectangle(56, 36, 8, 16), ImageBox.DisplayedRegion);

            // Zooming out of halved odd sizes ends at the whole image.
            Load(Picture(50, 50, (x, y) => Color.Red));
            Press("mZoomBtn");
            // Halving 50 three times gives sizes like 25, 12 and 6; doubling those four times
            // passes 50 without meeting it, so the range must be capped at the whole image.
            for (int i = 0; i < 3; i++)
                Click(ImageBox, 25, 25);
            for (int i = 0; i < 4; i++)
                Click(ImageBox, 25, 25, MouseButtons.Right);
            Assert.Equal(new Rectangle(0, 0, 50, 50), ImageBox.DisplayedRegion);
        }

        [Fact]
        public void FreeformDragSelectsAndRightClickClears()
        {
            load64();
            Press("mFreeSelBtn");
            Mouse(ImageBox, "OnMouseDown", 10, 20);
            Mouse(ImageBox, "OnMouseMove", 30, 50);
            Rectangle tSelection = ImageBox.SelectedRegion;
            Assert.Equal(new Point(10, 20), tSelection.Location);
            // Either count of the drag's end pixel passes: 20 or 19 wide, 30 or 29 high.
            Assert.InRange(tSelection.Width, 19, 20);
            Assert.InRange(tSelection.Height, 29, 30);
            Assert.Equal(tSelection, MaskBox.SelectedRegion);

            // A right click resets the selection to the whole image and returns to Normal mode.
            Click(ImageBox, 5, 5, MouseButtons.Right);
            Assert.Equal(new Rectangle(0, 0, 64, 64), ImageBox.SelectedRegion);
            Assert.Equal(ImageBox.SelectedRegion, MaskBox.SelectedRegion);
            Assert.Equal(ImageBox.DisplayMode.Normal, ImageBox.Mode);
        }

        [Fact]
        public void FixedSelectionIsASquareOfTheLargestTickedSize()
        {
            load64();
            Press("mFixedSelBtn");
            // With no size ticked, the fixed tool only shows this instruction and does not switch
            // mode.
            Assert.Equal("You mush first select the size of the icon you wish to create.", Instruction);
            Assert.Equal(ImageBox.DisplayMode.Normal, ImageBox.Mode);

            Tick(32, 16);
            Assert.Equal(32, MaskBox.RectangleSize);
            Press("mFixedSelBtn");
            Mouse(ImageBox, "OnMouseMove", 40, 30);
            // Before any click the square follows the pointer, centred on it: 40 - 16 = 24 and 30
            // - 16 = 14.
            Assert.Equal(new Rectangle(24, 14, 32, 32), ImageBox.SelectedRegion);
            Assert.Equal(ImageBox.SelectedRegion, MaskBox.SelectedRegion);
            // The click fixes the square, so the later move leaves it in place.
            Click(ImageBox, 40, 30);
            Mouse(ImageBox, "OnMouseMove", 20, 20);
            Assert.Equal(new Rectangle(24, 14, 32, 32), ImageBox.SelectedRegion);

            Get<CheckBox>("m32Check").Checked = false;
            Assert.Equal(16, ImageBox.RectangleSize);
            Assert.Equal(16, MaskBox.RectangleSize);
        }

        [Fact]
        public void BrushPaintsTheMaskFromEitherBox()
        {
            Load(Picture(8, 8, (x, y) => Color.Red));
            Press("mDrawTransBtn");
            // Right-button presses and moves paint mask pixels white, from either box.
            Mouse(MaskBox, "OnMouseDown", 2, 3, MouseButtons.Right);
            Mouse(MaskBox, "OnMouseMove", 2, 4, MouseButtons.Right);
            Mouse(ImageBox, "OnMouseDown", 5, 5, MouseButtons.Right);
            Mouse(ImageBox, "OnMouseDown", 6, 6, MouseButtons.Right);
            Assert.Equal("2,3 2,4 5,5 6,6", Where(MaskBox.Image, White));
            // A press or move with no button given clears the pixel again.
            Mouse(MaskBox, "OnMouseDown", 2, 3);
            Mouse(ImageBox, "OnMouseMove", 6, 6);
            Assert.Equal("2,4 5,5", Where(MaskBox.Image, White));

            // Zoomed in past 8x, a grid line is drawn at each pixel's edge.
            Bitmap tShown = (Bitmap)typeof(ImageBox).GetField("myDisplayedImage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MaskBox);
            Assert.Equal(Color.LightGray.ToArgb(), tShown.GetPixel(ToScreen(MaskBox, "X", 3), ToScreen(MaskBox, "Y", 3) + 5).ToArgb());
        }

        [Fact]
        public void RightClickInNormalModeShowsTheWholeImageWithNoSelection()
        {
            // With no image there is nothing to show.
            ImageBox.Mode = ImageBox.DisplayMode.Normal;
            // With no image loaded, the right click only has to return without an exception.
            Call(ImageBox, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));

            load64();
            Press("mZoomBtn");
            Click(ImageBox, 40, 40);
            Tick(16);
            Press("mFixedSelBtn");
            Mouse(ImageBox, "OnMouseMove", 40, 40);
            Click(ImageBox, 40, 40);
            // Inside the zoomed range, the 16 square centred on (40,40) is fixed at (32,32).
            Assert.Equal(new Rectangle(32, 32, 16, 16), MaskBox.SelectedRegion);

            Click(ImageBox, 30, 30, MouseButtons.Right);
            foreach (ImageBox tBox in new[] { ImageBox, MaskBox })
            {
                Assert.Equal(new Rectangle(0, 0, 64, 64), tBox.DisplayedRegion);
                Assert.Equal(new Rectangle(0, 0, 64, 64), tBox.SelectedRegion);
            }
        }
    }
}
