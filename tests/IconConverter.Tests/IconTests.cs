/*
 * Checks icon and cursor saving and loading through the main form. Each test loads a picture or
 * file with Harness helpers and presses buttons by control name. It then reads the written file's
 * bytes using the ICO/CUR layout: a six-byte header followed by one 16-byte directory entry per
 * image. Dialog is expected to return null when it succeeds and the shown message when it does
 * not.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IconConverter.Tests
{
    public class IconTests : Harness
    {
        // A 32x32 picture, transparent in column 0, at (5,6) and in the square from (8,8) to (11,11).
        static readonly Bitmap ourPicture = Picture(32, 32, (x, y) => x == 0 || (x == 5 && y == 6) || (x / 4 == 2 && y / 4 == 2) ? Color.Transparent : Color.FromArgb(255, 8 * x, 8 * y, 100));

        /// <summary>
        /// Loads the shared picture, ticks the given sizes and saves to Dir under name; the
        /// assertion stops the calling test at once if saving reports a message.
        /// </summary>
        string saveIcon(string name, params int[] sizes)
        {
            Load(ourPicture);
            Tick(sizes);
            string tFile = Path.Combine(Dir, name);
            Assert.Null(Dialog("mIconSaveBtn", tFile));
            return tFile;
        }

        [Fact]
        public void SavesAnImagePerTickedSizeWithItsTransparency()
        {
            // Ticking 16, 32 and 256 should give three directory entries, at offsets 6, 22 and 38.
            byte[] tIcon = File.ReadAllBytes(saveIcon("a.ico", 16, 32, 256));

            // Offset 2 holds the resource type, 1 for an icon, and offset 4 holds the image count.
            Assert.Equal(1, BitConverter.ToInt16(tIcon, 2));
            Assert.Equal(3, BitConverter.ToInt16(tIcon, 4));
            // The first byte of each entry is the width, where 0 stands for 256.
            Assert.Equal(new byte[] { 16, 32, 0 }, new[] { tIcon[6], tIcon[22], tIcon[38] });
            // The 32 image is the selection unscaled: alpha 0 exactly where the mask is white.
            using (Icon t32 = new Icon(new MemoryStream(tIcon), 32, 32))
                Assert.Equal(Where(ourPicture, c => c.A == 0), Where(t32.ToBitmap(), c => c.A == 0));
            // The 256 image is a PNG, the selection scaled up eight times.
            int tOffset = BitConverter.ToInt32(tIcon, 50);
            // Bytes 46 and 50 are the size and data-offset fields of the third entry (38 + 8 and
            // 38 + 12), so the stream covers just the 256 image.
            using (Bitmap t256 = new Bitmap(new MemoryStream(tIcon, tOffset, BitConverter.ToInt32(tIcon, 46))))
            {
                // 0x89 is the first byte of the PNG signature.
                Assert.Equal(0x89, tIcon[tOffset]);
                Assert.Equal(new Size(256, 256), t256.Size);
                // Pixel (80,80) maps back to (10,10), inside the transparent square, and (150,150)
                // maps to (18,18), which is opaque.
                Assert.Equal(0, t256.GetPixel(80, 80).A);
                Assert.Equal(255, t256.GetPixel(150, 150).A);
            }
        }

        [Fact]
        public void RefusesToSaveWithNoSizeTicked()
        {
            Load(ourPicture);
            string tFile = Path.Combine(Dir, "none.ico");
            Assert.Equal("You must select at least one icon size", Dialog("mIconSaveBtn", tFile));
            Assert.False(File.Exists(tFile));
        }

        [Fact]
        public void SavesACursorWithTheHotSpotPickedOnThePreview()
        {
            // The hot spot tool is pressed first so that the preview click sets the hot spot.
            Press("mHotPointBtn");
            Call(Get<PictureBox>("mIconPreview"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 32, 96, 0));
            byte[] tCursor = File.ReadAllBytes(saveIcon("a.cur", 16, 32));

            // Type 2 marks a cursor; bytes 4 and 6 of each entry (offsets 10, 12 and 26, 28) hold
            // the hot spot.
            Assert.Equal(2, BitConverter.ToInt16(tCursor, 2));
            // The 32 image's hot spot (8,24) is the preview point (32,96) divided by four, and the
            // 16 image's (4,12) is half that, so the point scales with each size.
            Assert.Equal(new short[] { 4, 12, 8, 24 }, new[] { BitConverter.ToInt16(tCursor, 10), BitConverter.ToInt16(tCursor, 12), BitConverter.ToInt16(tCursor, 26), BitConverter.ToInt16(tCursor, 28) });
        }

        [Fact]
        public void LoadsASavedIconBack()
        {
            string tFile = saveIcon("b.ico", 16, 256);
            // The boxes are set opposite to the saved sizes, so the assertion shows that opening
            // replaces the ticks.
            Get<CheckBox>("m16Check").Checked = false;
            Get<CheckBox>("m32Check").Checked = true;

            Assert.Null(Dialog("mIconOpenBtn", tFile));
            Assert.Equal(new[] { true, false, true }, new[] { Get<CheckBox>("m16Check").Checked, Get<CheckBox>("m32Check").Checked, Get<CheckBox>("m256Check").Checked });
            // The largest saved image, 256, is the one shown.
            Assert.Equal(256, ImageBox.Image.Width);
            Assert.Equal(Where(ImageBox.Image, c => c.A == 0), Where(MaskBox.Image, White));
            Assert.True(White(MaskBox.Image.GetPixel(80, 80)));
        }

        [Fact]
        public void LoadsTheIconOfAProgramAndRefusesFilesWithout()
        {
            // The test assembly itself is opened as a program file, and a 32 image is expected
            // from it.
            Assert.Null(Dialog("mIconOpenBtn", Assembly.GetExecutingAssembly().Location));
            Assert.True(Get<CheckBox>("m32Check").Checked);
            Assert.Equal(32, ImageBox.Image.Width);

            // A file that is no icon leaves the ticked sizes alone.
            string tFile = Path.Combine(Dir, "text.ico");
            File.WriteAllText(tFile, "no icon at all");
            Assert.Equal("File format not recognized.", Dialog("mIconOpenBtn", tFile));
            Assert.True(Get<CheckBox>("m32Check").Checked);

            // The assembly holding TopLevel is expected to be refused with the message that no
            // image was found.
            Assert.Equal("Icon file didn't contain any image.", Dialog("mIconOpenBtn", typeof(TopLevel).Assembly.Location));
        }
    }
}
