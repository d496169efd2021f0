/*
 * Drives the main window that turns a loaded picture or icon into .ico or .cur files. Two ImageBox
 * controls are linked as twins: one holds the picture, the other a same-sized black-and-white mask
 * in which white marks a transparent pixel. The handlers copy the picture box's selected and
 * displayed regions onto the mask box so the two stay aligned. Loading fills both boxes and
 * redraws the two 128-pixel previews, and the tool buttons only switch box modes and instruction
 * text. Saving scales the selected region of picture and mask to each ticked size and writes an
 * icon, a cursor with the chosen hot point, or a flat image with the mask applied as alpha.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.IconLib;
using System.Windows.Forms;

namespace IconConverter
{
    /// <summary>
    /// The main application window.
    /// </summary>
    public partial class TopLevel : Form
    {
        /// <summary>
        /// Holds the most recently constructed window, so other code can reach it without being
        /// handed a reference.
        /// </summary>
        public static TopLevel ourTopLevel = null;
        /// <summary>
        /// Stored as fractions of the icon preview's width and height, not as pixels, so (0,0) is
        /// the top-left corner at any icon size.
        /// </summary>
        PointF myHotPoint = new Point(0,0); //Default to upper-left corner
        /// <summary>
        /// True while clicks on the icon preview set the hot point; toggled by the hot point button
        /// and cleared by any other click on the preview.
        /// </summary>
        bool myHotPointMode = false;

        private static string ourDefaultInstruction = "You may select a portion of the image with the freeform selection tool or by selecting an icon size and using the rectangle selection tool. You may also edit the transparency mask with the brush or dropper tool. Finally; select the icon size(s), or cursor size, and save.";

        /// <summary>
        /// Create a new instance
        /// </summary>
        public TopLevel()
        {
            // Set before the controls are built, so the static reference is already valid while
            // InitializeComponent runs.
            ourTopLevel = this;
            InitializeComponent();

            //The two imageboxes show the same image
            mImageBox.Twin = mTransparentBox;
            // The link goes both ways so that either box can reach the other one.
            mTransparentBox.Twin = mImageBox;

            mInstructionText.Text = "Welcome to IconConverter. To begin, load an icon or image";


        }

        /// <summary>
        /// The largest icon size selected
        /// </summary>
        private int MaxIconSize
        {
            // Checks from largest to smallest and returns the first ticked size, e.g. with 32 and
            // 128 ticked it returns 128; returns 0 when nothing is ticked, which the fixed
            // selection button treats as "no size chosen".
            get
            {
                if (m256Check.Checked)
                    return 256;
                if (m128Check.Checked)
                    return 128;
                if (m64Check.Checked)
                    return 64;
                if (m48Check.Checked)
                    return 48;
                if (m32Check.Checked)
                    return 32;
                if (m16Check.Checked)
                    return 16;
                return 0;
            }
        }

        #region File Menu

        /// <summary>
        /// Read in an image from a file
        /// </summary>
        private void onLoadImage(object sender, System.EventArgs e)
        {
            OpenFileDialog tDialog = new OpenFileDialog();
            tDialog.DefaultExt = ".jpg";
            tDialog.Filter = "Images (*.jpg; *.gif; *.tiff; *.ico; *.bmp; *.png)|*.jpg; *.gif; *.tiff; *.ico; *.bmp; *.png|All Files (*.*)|*.*";
            tDialog.Multiselect = false;
            tDialog.RestoreDirectory = true;
            tDialog.Title = "Select Image to Load";

            if (tDialog.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

                // With the mask cleared, any selection or display change raised while the new
                // picture is set skips the handlers' mask updates, because they test the mask box
                // for null.
                mTransparentBox.Image = null;

                //Open the file
                try
                {
                    // Any exception from the Bitmap constructor is treated as an unreadable
                    // format; the picture box is cleared and the mask stays null.
                    mImageBox.Image = new Bitmap(tDialog.FileName);
                }
                catch (Exception)
                {
                    MessageBox.Show("File format not recognized.", "Couldn't load image", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mImageBox.Image = null;
                    return;
                }

                // The mask matches the picture's size and starts all black, so every pixel is
                // opaque until a white line marks it transparent.
                Bitmap tMask = new Bitmap(mImageBox.Image.Width, mImageBox.Image.Height);
                Graphics tMaskGraphics = Graphics.FromImage(tMask);
                tMaskGraphics.Clear(Color.Black);

                // Only formats with an alpha channel are scanned; for any other format the mask
                // stays fully opaque.
                if (Image.IsAlphaPixelFormat(mImageBox.Image.PixelFormat))
                {
                    //Set the Mask based on the alpha channel                    

                    int tStartY;
                    // Each column is walked top to bottom and each run of fully transparent pixels
                    // becomes one white vertical line; tStartY is -1 while no run is open.
                    for (int x = 0; x < tMask.Width; x++)
                    {
                        tStartY = -1;
                        for (int y = 0; y < tMask.Height; y++)
                        {
                            if (mImageBox.Image.GetPixel(x, y).A == 0)
                            {//Pixel is transparent
                                if (tStartY == -1)//No Current Line, start one
                                    tStartY = y;
                                //else, extend the line
                            }
                            else if (tStartY != -1)
                            {//Not transparent
                                // The run ends at the first opaque pixel, so its height is y -
                                // tStartY; e.g. transparent rows 3, 4 and 5 followed by an opaque
                                // row 6 give a 1-by-3 rectangle starting at row 3.
                                tMaskGraphics.FillRectangle(Brushes.White, x, tStartY, 1, y - tStartY);
                                tStartY = -1;
                            }
                        }
                        if (tStartY != -1)
                        {//End the Line at the bottom of the image
                            // A run that reaches the bottom edge is closed here, since no opaque
                            // pixel ended it inside the loop.
                            tMaskGraphics.FillRectangle(Brushes.White, x, tStartY, 1, tMask.Height - tStartY);
                        }
                    }
                }

                mTransparentBox.Image = tMask;


                // Both previews are redrawn from the boxes' current selected regions.
                drawIconPreview();
                drawTransparencyPreview();

                mInstructionText.Text = "Image Loaded. " + ourDefaultInstruction;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Save an icon (ico or cur)
        /// </summary>
        private void onSaveIcon(object sender, System.EventArgs e)
        {
            SaveFileDialog tDialog = new SaveFileDialog();
            tDialog.DefaultExt = ".ico";
            tDialog.Filter = "Icons (*.ico)|*.ico|Cursors (*.cur)|*.cur|All Files (*.*)|*.*";
            tDialog.RestoreDirectory = true;
            tDialog.Title = "Select File To Save as";
            tDialog.FileName = "NewIcon.ico";

            if (tDialog.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

                //Setup an Icon
                MultiIcon tMultiIcon = new MultiIcon();
                // All chosen sizes go into this single named icon as separate images; only index 0
                // is used when saving.
                tMultiIcon.Add("mainIcon");
                SingleIcon tSingleIcon = tMultiIcon["mainIcon"];
                tMultiIcon.SelectedIndex = 0;

                // Sizes are added smallest first, in the order these checks run.
                if (m16Check.Checked)
                    addIcon(tSingleIcon, 16);
                if (m32Check.Checked)
                    addIcon(tSingleIcon, 32);
                if (m48Check.Checked)
                    addIcon(tSingleIcon, 48);
                if (m64Check.Checked)
                    addIcon(tSingleIcon, 64);
                if (m128Check.Checked)
                    addIcon(tSingleIcon, 128);
                if (m256Check.Checked)
                    addIcon(tSingleIcon, 256);

                // No ticked size means no images, so nothing is written.
                if (tSingleIcon.Count == 0)
                {//There are no icons in our icon. Warn the user

                    MessageBox.Show("You must select at least one icon size", "Can't save icon.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                //Save the file based on the type of icon
                if (tDialog.FileName.EndsWith(".cur") || tDialog.FileName.EndsWith(".CUR"))
                {
                    // The hot point is passed as the stored fractions of the preview size, e.g. a
                    // click at (64, 32) on the 128-pixel preview passes (0.5, 0.25).
                    tMultiIcon[0].SaveAsCursor(tDialog.FileName, myHotPoint.X, myHotPoint.Y);
                }
                else
                {
                    tMultiIcon.Save(tDialog.FileName, MultiIconFormat.ICO);
                }

                mInstructionText.Text = ourDefaultInstruction;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Add an icon to our collection of icons
        /// </summary>
        /// <param name="singleIcon">The collection of icons</param>
        /// <param name="size">The size to add</param>
        unsafe private void addIcon(SingleIcon singleIcon, int size)
        {
            // Enlarging or copying at the same size keeps hard pixel edges; shrinking uses bicubic
            // smoothing, e.g. a 100-pixel-wide selection saved at 32 is bicubic while at 128 it is
            // nearest neighbour.
            InterpolationMode tInterpolMode = InterpolationMode.NearestNeighbor;
            if (size < mImageBox.SelectedRegion.Width)
                tInterpolMode = InterpolationMode.Bicubic;


            //Create the Image
            Bitmap tImage = null;
            // The output keeps an alpha channel only when the source has one; a 24-bit result
            // shows transparency solely through the AND mask.
            if (Image.IsAlphaPixelFormat(mImageBox.Image.PixelFormat))
            {
                tImage = new Bitmap(size, size, PixelFormat.Format32bppArgb);
            }
            else
            {
                tImage = new Bitmap(size, size, PixelFormat.Format24bppRgb);
            }

            Graphics tImageGraphics = Graphics.FromImage(tImage);
            tImageGraphics.InterpolationMode = tInterpolMode;
            // The selected region is stretched to a size-by-size square, so a non-square selection
            // is distorted to fit.
            tImageGraphics.DrawImage(mImageBox.Image, new Rectangle(0, 0, size, size), mImageBox.SelectedRegion, GraphicsUnit.Pixel);
            tImageGraphics.Dispose();

            //The alpha channel
            Bitmap tScaledTransparent = new Bitmap(size, size);
            Graphics tTransGraphics = Graphics.FromImage(tScaledTransparent);
            tTransGraphics.InterpolationMode = tInterpolMode;
            // The mask is scaled with the same interpolation; under bicubic, pixels at the edge of
            // a white area can blend to grey, and since only exact white counts below, such pixels
            // stay opaque.
            tTransGraphics.DrawImage(mTransparentBox.Image, new Rectangle(0, 0, size, size), mTransparentBox.SelectedRegion, GraphicsUnit.Pixel);
            tTransGraphics.Dispose();

            //The AND mask
            Bitmap tAndMask = new Bitmap(size, size, PixelFormat.Format1bppIndexed);
            BitmapData tData = tAndMask.LockBits(new Rectangle(0, 0, size, size), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
            byte* tMaskBytes = (byte*)tData.Scan0.ToPointer();
            for (int x = 0; x < tAndMask.Width; x++)
            {
                // One-bit rows pack eight pixels per byte with the leftmost pixel in the high bit;
                // e.g. x = 10 gives byte 1 of the row and bit 0x20.
                byte mask = (byte)(0x80 >> (x & 0x7));
                for (int y = 0; y < tAndMask.Height; y++)
                {
                    // Stride is the padded byte length of one row, so rows are addressed by it
                    // rather than by width / 8.
                    int i = y * tData.Stride + (x >> 3);

                    // A white mask pixel marks transparency: it is cleared to alpha 0 in the image
                    // when the image has alpha, and its AND mask bit is set.
                    if (tScaledTransparent.GetPixel(x, y).ToArgb() == Color.White.ToArgb())
                    {
                        if (Image.IsAlphaPixelFormat(tImage.PixelFormat))
                            tImage.SetPixel(x, y, Color.FromArgb(0, tImage.GetPixel(x, y)));
                        tMaskBytes[i] |= mask;
                    }
                    else if ((tMaskBytes[i] & mask) != 0)
                    {//Bit is set but pixel isn't transparent
                        // Any bit already set for an opaque pixel is cleared, so the finished AND
                        // mask has bits only where the scaled mask is white.
                        tMaskBytes[i] &= (byte)(mask ^ 0xff);
                    }
                }
            }
            tAndMask.UnlockBits(tData);
            tScaledTransparent.Dispose();

            // Each call appends one image plus its AND mask to the icon passed in.
            singleIcon.Add(tImage, tAndMask);
            if (size == 256)
            {
                // The 256-pixel image is switched to PNG storage inside the icon file; smaller
                // sizes keep the library's default format.
                singleIcon[singleIcon.Count - 1].IconImageFormat = IconImageFormat.PNG;
            }
        }


        /// <summary>
        /// Load an icon file
        /// </summary>
        private void onLoadIcon(object sender, System.EventArgs e)
        {
            OpenFileDialog tDialog = new OpenFileDialog();
            tDialog.DefaultExt = ".ico";
            tDialog.Filter = "Icons (*.ico;*.exe)|*.ico;*.exe|All Files (*.*)|*.*";
            tDialog.RestoreDirectory = true;
            tDialog.Title = "Select Icon to Load";

            if (tDialog.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

                // Read before the sizes are cleared, so a file that isn't an icon changes nothing.
                MultiIcon tIcon = new MultiIcon();
                try
                {
                    tIcon.Load(tDialog.FileName);
                }
                catch (Exception)
                {
                    MessageBox.Show("File format not recognized.", "Error loading Icon", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Clearing the boxes raises onSizeChecked each time, so the selection rectangle
                // size follows along; the loop then ticks only the sizes the file holds.
                m16Check.Checked = false;
                m32Check.Checked = false;
                m48Check.Checked = false;
                m64Check.Checked = false;
                m128Check.Checked = false;
                m256Check.Checked = false;

                //Find the Biggest Icon
                IconImage tMax = null;
                int tMaxWidth = 0;
                foreach (SingleIcon tSingleIcon in tIcon)
                {
                    foreach (IconImage tIconImage in tSingleIcon)
                    {
                        // Widths other than the six listed tick no box but still take part in the
                        // search for the widest image.
                        if (tIconImage.Size.Width == 16)
                            m16Check.Checked = true;
                        else if (tIconImage.Size.Width == 32)
                            m32Check.Checked = true;
                        else if (tIconImage.Size.Width == 48)
                            m48Check.Checked = true;
                        else if (tIconImage.Size.Width == 64)
                            m64Check.Checked = true;
                        else if (tIconImage.Size.Width == 128)
                            m128Check.Checked = true;
                        else if (tIconImage.Size.Width == 256)
                            m256Check.Checked = true;

                        // Keeps the widest image found; with equal widths the first one seen is
                        // kept.
                        if (tMax == null || tIconImage.Size.Width > tMaxWidth)
                        {
                            tMaxWidth = tIconImage.Size.Width;
                            tMax = tIconImage;
                        }
                    }
                }

                // A file with no images leaves the size boxes all cleared and the picture and mask
                // boxes unchanged.
                if (tMax == null)
                {
                    MessageBox.Show("Icon file didn't contain any image.", "Error loading Icon", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    // Icon picks one image from the file; if it is narrower than the widest image
                    // found, the widest image is used instead, and if Icon cannot read the file at
                    // all the widest image is the fallback.
                    Icon tBestIcon = new Icon(tDialog.FileName);
                    mImageBox.Image = new Bitmap(tBestIcon.ToBitmap());
                    if (mImageBox.Image.Width < tMax.Image.Width)
                        mImageBox.Image = tMax.Image;
                }
                catch (Exception)
                {
                    mImageBox.Image = tMax.Image;
                }


                // The mask always comes from the widest image, copied into a new bitmap so edits
                // to it do not touch the loaded icon.
                mTransparentBox.Image = new Bitmap(tMax.Mask);

                drawIconPreview();
                drawTransparencyPreview();

                mInstructionText.Text = "Image Loaded. " + ourDefaultInstruction;

                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// Save an image
        /// </summary>
        private void onSaveImage(object sender, System.EventArgs e)
        {
            SaveFileDialog tDialog = new SaveFileDialog();
            tDialog.DefaultExt = ".png";
            tDialog.Filter = "Images (*.jpg; *.gif; *.tiff; *.ico; *.bmp; *.png)|*.jpg; *.gif; *.tiff; *.ico; *.bmp; *.png|All Files (*.*)|*.*";
            tDialog.RestoreDirectory = true;
            tDialog.Title = "Select File To Save as";
            tDialog.FileName = "image.png";

            if (tDialog.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

                // The copy is altered pixel by pixel; the loop reads the mask at the same
                // coordinates, so the mask is expected to match the picture's size.
                Bitmap tInnerImage = new Bitmap(mImageBox.Image);

                for (int x = 0; x < tInnerImage.Width; x++)
                    for (int y = 0; y < tInnerImage.Height; y++)
                    {
                        Color tColor = mTransparentBox.Image.GetPixel(x, y);
                        if (tColor.ToArgb() == Color.White.ToArgb())
                        {//Make this pixel invisible wherever the mask is white
                            // Only pure white mask pixels make a pixel invisible, keeping its
                            // colour but setting alpha to 0.
                            tInnerImage.SetPixel(x, y, Color.FromArgb(0, tInnerImage.GetPixel(x, y)));
                        }

                    }



                // The format follows the chosen extension. GDI+ has no icon encoder, so .ico and any
                // other name get PNG data.
                ImageFormat tFormat = ImageFormat.Png;
                switch (System.IO.Path.GetExtension(tDialog.FileName).ToLower())
                {
                    case ".jpg": tFormat = ImageFormat.Jpeg; break;
                    case ".gif": tFormat = ImageFormat.Gif; break;
                    case ".tiff": tFormat = ImageFormat.Tiff; break;
                    case ".bmp": tFormat = ImageFormat.Bmp; break;
                }
                tInnerImage.Save(tDialog.FileName, tFormat);
                mInstructionText.Text = ourDefaultInstruction;
                Cursor.Current = Cursors.Default;
            }            
        }

        #endregion

        #region ButtonHandling
        /// <summary>
        /// Size check boxes
        /// </summary>
        private void onSizeChecked(object sender, EventArgs e)
        {
            // Uses the same largest-first order as MaxIconSize, so both boxes' selection squares
            // match the biggest ticked size, or 0 when none is ticked.
            if (m256Check.Checked)
            {
                mImageBox.RectangleSize = 256;
                mTransparentBox.RectangleSize = 256;
            }
            else if (m128Check.Checked)
            {
                mImageBox.RectangleSize = 128;
                mTransparentBox.RectangleSize = 128;
            }
            else if (m64Check.Checked)
            {
                mImageBox.RectangleSize = 64;
                mTransparentBox.RectangleSize = 64;
            }
            else if (m48Check.Checked)
            {
                mImageBox.RectangleSize = 48;
                mTransparentBox.RectangleSize = 48;
            }
            else if (m32Check.Checked)
            {
                mImageBox.RectangleSize = 32;
                mTransparentBox.RectangleSize = 32;
            }
            else if (m16Check.Checked)
            {
                mImageBox.RectangleSize = 16;
                mTransparentBox.RectangleSize = 16;
            }
            else
            {
                mImageBox.RectangleSize = 0;
                mTransparentBox.RectangleSize = 0;
            }
        }

        /// <summary>
        /// zoom button
        /// </summary>
        private void mZoomBtn_Click(object sender, EventArgs e)
        {
            // Both boxes get the same mode so the picture and its mask react to the mouse in the
            // same way.
            mImageBox.Mode = ImageBox.DisplayMode.Zoom;
            mTransparentBox.Mode = ImageBox.DisplayMode.Zoom;
            mInstructionText.Text = "Zoom in or out by left or right clicking on the image.";
        }

        /// <summary>
        /// fixed selection button
        /// </summary>
        private void onFixedBtnClick(object sender, EventArgs e)
        {
            // The fixed rectangle takes its size from the boxes' RectangleSize, which is 0 until a
            // size is ticked, so the mode is not entered without one.
            if (MaxIconSize == 0)
            {
                mInstructionText.Text = "You mush first select the size of the icon you wish to create.";
                return;
            }
            mImageBox.Mode = ImageBox.DisplayMode.Rectangle;
            mTransparentBox.Mode = ImageBox.DisplayMode.Rectangle;
            mInstructionText.Text = "Select a square region the same size as the icon. Move the mouse over the image to position the box.";
        }

        /// <summary>
        /// free selection button
        /// </summary>
        private void onAreaClick(object sender, EventArgs e)
        {
            mImageBox.Mode = ImageBox.DisplayMode.Area;
            mTransparentBox.Mode = ImageBox.DisplayMode.Area;
            mInstructionText.Text = "Freeform selection: Use the mouse to draw a rectangle on the image to select the portion of the image to be included in the icon.";
        }

        /// <summary>
        /// Brush button
        /// </summary>
        private void onBrushClick(object sender, EventArgs e)
        {
            //Show the transparency, but select the image
            //as the portion to be edited.
            mImageBox.Mode = ImageBox.DisplayMode.DrawGrid;
            // Only the picture box gets the dropper mode below, while here the two boxes take
            // different modes: the grid on the picture, the brush on the mask.
            mTransparentBox.Mode = ImageBox.DisplayMode.Brush;
            mInstructionText.Text = "Brush Mode: Use the mouse to mark pixels transparent or not. Marking a pixel as transparent will allow the background to show through the icon. You can click on the image or the transparency layer. A pixel grid will be displayed if there is enough room.";
        }

        /// <summary>
        /// dropper button
        /// </summary>
        private void onPickColorBtn(object sender, EventArgs e)
        {
            // Only the picture box changes mode; the mask box keeps whatever mode it had.
            mImageBox.Mode = ImageBox.DisplayMode.ColorPick;
            mInstructionText.Text = "Dropper Mode: Use the mouse to select a pixel on the image. All pixels of that color will be marked transparent. WARNING: This will replace the existing transparency layer." +
                "To include similar colors, set the tolerance to a number between 1 and 255.";
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Turn on the hotpoint picker
        /// </summary>
        private void setHotpoint(object sender, EventArgs e)
        {
            // Each press flips the mode, so a second press leaves hot point mode and restores the
            // default instructions.
            myHotPointMode = !myHotPointMode;
            if (myHotPointMode)
            {
                mInstructionText.Text = "Hotpoint Mode: Use the mouse to select a point on the Icon Preview. This point will be the hotpoint for the cursor.";
            }
            else
            {
                mInstructionText.Text = ourDefaultInstruction;
            }
        }

        /// <summary>
        /// The images' Selection has changed
        /// </summary>
        private void imageSelectionChanged(Object imageBox, EventArgs e)
        {
            // The icon preview is always redrawn; the mask is only synced and redrawn when one
            // exists.
            drawIconPreview();
            if (mTransparentBox.Image != null)
            {
                // Copying the selection keeps the mask cut from the same pixels as the picture
                // when icons and previews are produced.
                mTransparentBox.SelectedRegion = mImageBox.SelectedRegion;
                drawTransparencyPreview();
            }
        }

        /// <summary>
        /// The ImageBox' display was changed, update the twin
        /// </summary>
        private void imageDisplayChanged(Object imageBox, EventArgs e)
        {
            drawIconPreview();
            if (mTransparentBox.Image != null)
            {
                // Keeps the mask box showing the same part of the picture as the picture box.
                mTransparentBox.DisplayedRegion = mImageBox.DisplayedRegion;
                drawTransparencyPreview();
            }
        }

        /// <summary>
        /// The transparency mask changed, redraw its preview
        /// </summary>
        private void onTransparancyChange(Object imageBox, EventArgs e)
        {
            drawTransparencyPreview();
        }

        /// <summary>
        /// Set the transparancy color
        /// </summary>
        public void setTransparancyColor(Color tColor)
        {
            Cursor.Current = Cursors.WaitCursor;
            
            //Create a new transparency mask
            double tTolerance = 0.0;
            // An unparsable tolerance leaves 0, which selects exact colour matching; a negative
            // value matches nothing but pixels that are already transparent.
            Double.TryParse(myToleranceBox.Text, out tTolerance);

            // The new mask is built from scratch in black and replaces the existing one entirely.
            Bitmap tMask = new Bitmap(mImageBox.Image.Width, mImageBox.Image.Height);
            Graphics tMaskGraphics = Graphics.FromImage(tMask);
            tMaskGraphics.Clear(Color.Black);

            int tStartY;

            bool tMatch = false;

            // Each column is scanned top to bottom, and each run of matching pixels is drawn as
            // one vertical white line. A start of -1 means no run is open.
            for (int x = 0; x < tMask.Width; x++)
            {
                tStartY = -1;
                for (int y = 0; y < tMask.Height; y++)
                {
                    Color tPixelColor = mImageBox.Image.GetPixel(x, y);
                    // Fully transparent pixels join the mask whatever the chosen colour or
                    // tolerance.
                    if (tPixelColor.A == 0)
                    {//Pixel already is transparent, add it to the transparency mask
                        tMatch = true;
                    }
                    else if(tTolerance == 0.0)
                    {
                         // With zero tolerance only a pixel equal to the picked Color counts as a
                         // match.
                         tMatch = tPixelColor.Equals(tColor);
                    }
                    else
                    {
                        // The distance is Euclidean in RGB, ignoring alpha; e.g. (100,100,100)
                        // against (103,104,100) gives sqrt(9 + 16 + 0) = 5, which matches at
                        // tolerance 6 but not at 5 because the test is strict.
                        double tError = Math.Sqrt(Math.Pow(tPixelColor.R - tColor.R, 2) + Math.Pow(tPixelColor.G - tColor.G, 2) + Math.Pow(tPixelColor.B - tColor.B, 2));
                        tMatch = (tError < tTolerance);
                    }

                    if (tMatch)
                    {
                        if (tStartY == -1)//No Current Line, start one
                            tStartY = y;
                        //else, extend the line
                    }
                    else if (tStartY != -1)
                    {//The color changed

                        // The run ends at the first non-matching pixel, so its height is y -
                        // tStartY.
                        tMaskGraphics.FillRectangle(Brushes.White, x, tStartY, 1, y - tStartY);
                        tStartY = -1;
                    }


                }
                if (tStartY != -1)
                {//End the Line at the bottom of the image
                    tMaskGraphics.FillRectangle(Brushes.White, x, tStartY, 1, tMask.Height - tStartY);
                }
            }
            

            mTransparentBox.Image = tMask;
            // The new mask takes over the picture box's selected and displayed regions so it lines
            // up with the picture straight away.
            mTransparentBox.SelectedRegion = mImageBox.SelectedRegion;
            mTransparentBox.DisplayedRegion = mImageBox.DisplayedRegion;
            drawTransparencyPreview();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The mouse is down on the icon preview
        /// Set the hot point
        /// </summary>
        private void onIconPreviewDown(object sender, MouseEventArgs e)
        {
            // A left click in hot point mode sets the point and stays in the mode, so further
            // clicks move it; any other click leaves the mode.
            if (myHotPointMode && e.Button == MouseButtons.Left)
            {
                // Dividing by the preview size gives a fraction, e.g. x = 32 on the 128-pixel
                // preview gives 0.25.
                myHotPoint.X = ((float)e.X) / mIconPreview.Width;
                myHotPoint.Y = ((float)e.Y) / mIconPreview.Height;
            }
            else
            {
                myHotPointMode = false;
                mInstructionText.Text = ourDefaultInstruction;
            }
        }
        #endregion

        #region DrawStuff

        /// <summary>
        /// Draw the transparency preview
        /// </summary>
        private void drawTransparencyPreview()
        {
            //Draw the Images
            Graphics tPreviewGraphics = mTransparencyPreview.CreateGraphics();
            // Nearest neighbour keeps each mask pixel a hard-edged block when a small selection is
            // enlarged to the preview size.
            tPreviewGraphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            tPreviewGraphics.Clear(BackColor);
            // Draws straight onto the control through CreateGraphics, stretching the mask's
            // selected region over the whole 128-by-128 preview.
            tPreviewGraphics.DrawImage(mTransparentBox.Image, new Rectangle(0, 0, mTransparencyPreview.Width, mTransparencyPreview.Height), mTransparentBox.SelectedRegion, GraphicsUnit.Pixel);
            tPreviewGraphics.Dispose();
        }

        /// <summary>
        /// Draw the Image Prewview
        /// </summary>
        private void drawIconPreview()
        {
            //Draw the Images
            Graphics tPreviewGraphics = mIconPreview.CreateGraphics();
            // Nearest neighbour shows the picture's pixels as sharp blocks, matching how small
            // selections are scaled up when saved.
            tPreviewGraphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            tPreviewGraphics.Clear(BackColor);
            // The picture's selected region is stretched to fill the preview, so a non-square
            // selection looks distorted here as it will in the saved icon.
            tPreviewGraphics.DrawImage(mImageBox.Image, new Rectangle(0, 0, mIconPreview.Width, mIconPreview.Height), mImageBox.SelectedRegion, GraphicsUnit.Pixel);
            tPreviewGraphics.Dispose();
        }
        #endregion

    }
}
