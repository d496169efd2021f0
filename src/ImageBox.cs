/*
 * Shows a bitmap scaled to fit the control with its aspect ratio kept, and lets the user zoom,
 * select an area, move a fixed-size square, paint pixels black or white, or pick a colour,
 * depending on the current DisplayMode. Drawing is buffered: drawImage renders the visible part of
 * myImage, given by myDisplayedRange in image pixels, plus the selection outline into
 * myDisplayedImage, and Refresh then makes onPaint copy that buffer to the screen. Mouse handlers
 * turn screen positions into image coordinates through the helper functions, which depend on
 * myDisplayedRange and the control size. They then update the displayed range, the selected range
 * or the image pixels, redraw, and raise the selection, display or image changed events. In
 * DrawGrid mode presses and moves are passed on to a twin box.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace IconConverter
{
    /// <summary>
    /// Image displayer that allows display and input functions
    /// </summary>
    public partial class ImageBox : UserControl
    {

        #region Display Mode Enumeration
        
        /// <summary>
        /// Enumeration representing the various display states while viewing an image
        /// </summary>
        public enum DisplayMode
        {
            /// <summary>
            /// The starting state and the state after Image is set to null; while in it the Mode
            /// setter ignores every value other than Normal.
            /// </summary>
            NoImage, //image has not been loaded
            Normal, //normal viewing
            Zoom, //zoom in/out
            /// <summary>
            /// A left-button drag builds the selection; a right click clears it and returns to
            /// Normal.
            /// </summary>
            Area, //highlight box capup
            /// <summary>
            /// A square of RectangleSize image pixels follows the pointer, centred on it, with no
            /// button held; any click ends the mode.
            /// </summary>
            Rectangle, //moving rectangle
            /// <summary>
            /// Shows the pixel grid once zoomed past 8 screen pixels per image pixel, and forwards
            /// presses and moves to Twin.
            /// </summary>
            DrawGrid, //drawing on a grid
            /// <summary>
            /// The left button paints black and the right button paints white, one image pixel per
            /// event; the grid shows here as in DrawGrid.
            /// </summary>
            Brush, //free brush
            /// <summary>
            /// A click passes the colour of the pixel under the press point to the top-level form.
            /// </summary>
            ColorPick //pick a color from the other image box
        }

        #endregion

        #region Events


        //handlers for when user selection changes
        public delegate void SelectionChanged(object imageBox, EventArgs e);
        /// <summary>
        /// Raised by mouse selection, by a right-click reset and by loading an image; the
        /// SelectedRegion setter does not raise it.
        /// </summary>
        public event SelectionChanged OnSelectionChanged;

        //handler for when displated image changes (zoom)
        public delegate void DisplayChanged(object imageBox, EventArgs e);
        /// <summary>
        /// Raised after zoom clicks, a double-click zoom, a Normal-mode right click and a new
        /// image; the DisplayedRegion setter does not raise it.
        /// </summary>
        public event DisplayChanged OnDisplayChanged;

        //handler for when image has bit changed
        public delegate void ImageChanged(object imageBox, EventArgs e);
        /// <summary>
        /// Raised after each pixel painted in Brush mode.
        /// </summary>
        public event ImageChanged OnImageChanged;

        #endregion

        #region Variables

        //mouse cursors for when selecting
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "LoadCursorFromFileW", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern IntPtr loadCursorFromFile(string filename);
        
        //synched image box, draw in both image boxes at one time
        protected ImageBox myTwin = null;

        //various varaible for displaying and interaction
        protected DisplayMode myMode = DisplayMode.NoImage;

        /// <summary>
        /// The bitmap passed to Image is held by reference, so Brush mode writes into the caller's
        /// Bitmap object.
        /// </summary>
        protected Bitmap myImage = null;
        /// <summary>
        /// Visible part of the image in image pixels; every screen/image conversion divides by its
        /// Width or Height.
        /// </summary>
        protected Rectangle myDisplayedRange = new Rectangle();
        /// <summary>
        /// Selection in image pixels; a Width of 0 means no selection.
        /// </summary>
        protected Rectangle mySelectedRange = new Rectangle();

        /// <summary>
        /// Screen point of the last press; an Area drag uses it as the fixed corner and onClick
        /// maps it rather than the release point.
        /// </summary>
        private Point mouseDownPoint;
        /// <summary>
        /// Buffer the size of the control; drawImage draws into it, onPaint copies it out and
        /// onResize replaces it.
        /// </summary>
        protected Bitmap myDisplayedImage = null;

        /// <summary>
        /// Side length in image pixels of the Rectangle-mode square; at 0 the square does not track
        /// the pointer.
        /// </summary>
        protected int myRectangleSize = 0;

        Pen boxPen = new Pen(Color.Magenta);
        private Pen linePen = new Pen(Color.LightGray);
        #endregion

        /// <summary>
        /// The buffer is created after InitializeComponent so it takes the control's size at that
        /// point; AllPaintingInWmPaint with DoubleBuffer stops the background being erased before
        /// each paint.
        /// </summary>
        public ImageBox()
        {

            InitializeComponent();

            myDisplayedImage = new Bitmap(Width, Height);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        #region Interfaces

        public Bitmap Image
        {
            get
            {
                return myImage;
            }
            set
            {
                // drawImage does nothing without an image, so the buffer is cleared here directly;
                // no events are raised on this path.
                if (value == null)
                {
                    myMode = DisplayMode.NoImage;
                    myImage = null;
                    myDisplayedRange = new Rectangle();
                    mySelectedRange = new Rectangle();
                    using (Graphics g = Graphics.FromImage(myDisplayedImage))
                        g.Clear(BackColor);
                    Refresh();
                }
                else
                {
                    // Any previous mode is replaced by Normal, the whole image is shown and the
                    // old selection is dropped before both events fire.
                    myMode = DisplayMode.Normal;
                    myImage = value;
                    myDisplayedRange = new Rectangle(0, 0, myImage.Width, myImage.Height);
                    mySelectedRange = new Rectangle();
                    drawImage();

                    if (OnSelectionChanged != null)
                        OnSelectionChanged(this, new EventArgs());

                    if (OnDisplayChanged != null)
                        OnDisplayChanged(this, new EventArgs());
                }
            }
        }

        public DisplayMode Mode
        {
            get
            {
                return myMode;
            }
            set
            {
                // With no image loaded only Normal is accepted, and drawImage then has nothing to
                // draw.
                if (value != DisplayMode.Normal && myMode == DisplayMode.NoImage)
                    return;

                myMode = value;
                drawImage();
            }
        }

        public Rectangle SelectedRegion
        {
            get
            {
                // With no selection the whole displayed range is returned, so callers always get a
                // region.
                if (mySelectedRange.Width > 0)
                    return mySelectedRange;
                else
                    return myDisplayedRange;
            }
            set
            {
                // Redraws but raises no event.
                mySelectedRange = value;
                drawImage();

            }
        }

        public Rectangle DisplayedRegion
        {
            get
            {
                return myDisplayedRange;
            }
            set
            {
                // The value is stored as given, not fitted to the image, and no event is raised.
                myDisplayedRange = value;
                drawImage();
            }
        }

        public ImageBox Twin
        {
           get
           {
               return myTwin;
           }
            set
           {
               // The link goes one way; setting it here does not set the other box's Twin.
               myTwin = value;
           }
        }

        public int RectangleSize
        {
            get
            {
                return myRectangleSize;
            }
            set
            {
                // No redraw; the new size takes effect on the next mouse move.
                myRectangleSize = value;


            }
        }

        #endregion

        #region Helper Functions

        // find the lowest width that does not exceed the imageBox width
        private int screenWidth()
        {
            // Width in screen pixels the displayed range fills. For a 200x100 control showing a
            // 32x32 range, 1 < 2, so this gives 100 and the image fills a 100x100 square at the
            // top-left, not centred.
            double selectedAspect = (double)myDisplayedRange.Width / myDisplayedRange.Height;
            double canvasAspect = (double)this.Width / this.Height;

            if (selectedAspect >= canvasAspect)
                return this.Width;
            else
                return (int)(this.Height * selectedAspect);
        }

        // find the lowest height that does not exceed the imageBox height
        private int screenHeight()
        {
            // Same test as screenWidth; the 200x100 control with a 32x32 range gives Height 100.
            double selectedAspect = (double)myDisplayedRange.Width / myDisplayedRange.Height;
            double canvasAspect = (double)this.Width / this.Height;

            if (selectedAspect >= canvasAspect)
                return (int)(this.Width / selectedAspect);
            else
                return this.Height;
        }

        // clip a value to fit within min and max
        private int clip(int value, int min, int max) { return Math.Min(Math.Max(value, min), max); }

        //convert a point on the drawbox to image coordinates
        private int convertScreenXToImage(int screenX) { return clip( myDisplayedRange.Left + screenX*myDisplayedRange.Width/screenWidth(), 0, myDisplayedRange.Right-1); }
        /// <summary>
        /// Maps a screen point to the image pixel under it, with integer division truncating. With
        /// Top 16, Height 32 and screenHeight 100, screen y 50 gives 16 + 1600/100 = 32; the result
        /// is clipped to 0..Bottom-1.
        /// </summary>
        private int convertScreenYToImage(int screenY) { return clip( myDisplayedRange.Top + screenY * myDisplayedRange.Height / screenHeight(), 0, myDisplayedRange.Bottom-1); }

        //convert an image point to screen
        private int convertImageXToScreen(int imageX) { return  clip((imageX - myDisplayedRange.Left) * screenWidth() / myDisplayedRange.Width, 0, screenWidth());  }
        /// <summary>
        /// Inverse mapping to the pixel's top edge on screen; with the same numbers image y 32
        /// gives 16*100/32 = 50, clipped to 0..screenHeight.
        /// </summary>
        private int convertImageYToScreen(int imageY) { return clip((imageY - myDisplayedRange.Top) * screenHeight() / myDisplayedRange.Height, 0, screenHeight()); }

        // convert image measurement to screen measurement
        private int scaleWidthToScreen(int imageWidth)   { return imageWidth * screenWidth() / myDisplayedRange.Width;  }
        /// <summary>
        /// Integer scaling, so with screenWidth 100 and range width 32 one image pixel becomes 3
        /// screen pixels.
        /// </summary>
        private int scaleHeightToScreen(int imageHeight) { return imageHeight * screenHeight() / myDisplayedRange.Height;  }

        // convert screen measurement to image measurement
        private int scaleWidthFromScreen(int widthOnScreen)  {  return widthOnScreen * myDisplayedRange.Width / screenWidth(); }
        /// <summary>
        /// With the same numbers a 50-pixel screen distance becomes 50*32/100 = 16 image pixels.
        /// </summary>
        private int scaleHeightFromScreen(int heightOnScreen){  return heightOnScreen * myDisplayedRange.Height / screenHeight(); }


        // draw the image to the displayed image
        private void drawImage()
        {
            // With no image the buffer keeps whatever it last held.
            if (myImage != null)
            {

                // Whole screen pixels per image pixel; a 200x100 control showing an 8x8 range
                // gives min(25, 12) = 12, above 8, so the grid is drawn in DrawGrid or Brush mode.
                int scaleFactor = Math.Min(Width / myDisplayedRange.Width, Height / myDisplayedRange.Height);
                bool drawGrid = (Mode == ImageBox.DisplayMode.DrawGrid || Mode == ImageBox.DisplayMode.Brush) && scaleFactor > 8;

                Graphics g = Graphics.FromImage(myDisplayedImage);
                g.Clear(BackColor);

                if (!drawGrid )
                {

                    // Nearest-neighbour keeps each enlarged pixel a hard-edged block instead of
                    // blending neighbours.
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                    g.DrawImage(myImage, new Rectangle(0, 0, screenWidth(), screenHeight()), myDisplayedRange, GraphicsUnit.Pixel);
                }
                else
                {

                    // zoomed in enough to draw individul pixels.
                    for (int x = Math.Max(myDisplayedRange.Left, 0); x < Math.Min(myDisplayedRange.Right, myImage.Width); x++)
                        for (int y = Math.Max(myDisplayedRange.Top, 0); y < Math.Min(myDisplayedRange.Bottom, myImage.Height); y++)
                            using (SolidBrush pixelBrush = new SolidBrush(myImage.GetPixel(x, y)))
                                g.FillRectangle(pixelBrush, convertImageXToScreen(x), convertImageYToScreen(y), scaleWidthToScreen(1), scaleHeightToScreen(1));

                    // One line at the left edge of each displayed column, running the full control
                    // height; the row lines follow the same scheme.
                    for (int x = myDisplayedRange.Left; x < myDisplayedRange.Right; x++)
                        g.DrawLine(linePen, convertImageXToScreen(x), 0, convertImageXToScreen(x), Height);

                    for (int y = myDisplayedRange.Top; y < myDisplayedRange.Bottom; y++)
                        g.DrawLine(linePen, 0, convertImageYToScreen(y), Width, convertImageYToScreen(y));

                }

                // The outline is drawn over both the plain and grid renderings, and only when a
                // selection exists.
                if (mySelectedRange.Width > 0)
                    g.DrawRectangle(boxPen, convertImageXToScreen(mySelectedRange.Left), convertImageYToScreen(mySelectedRange.Top), scaleWidthToScreen(mySelectedRange.Width), scaleHeightToScreen(mySelectedRange.Height));
                g.Dispose();

                // Refresh invalidates and repaints at once, so onPaint copies the new buffer
                // straight away.
                Refresh();
            }
        }

        #endregion

        /// <summary>
        /// The cursor is chosen only on entry, so a mode change while the pointer is inside shows
        /// up after it leaves and comes back. Each cursor file is loaded by relative name, and
        /// Cross is used when loading returns zero.
        /// </summary>
        private void onMouseEnter(object sender, EventArgs e)
        {
            switch (myMode)
            {
                case DisplayMode.Zoom:
                    IntPtr zoom = loadCursorFromFile("zoom.cur");
                    if (zoom == IntPtr.Zero)
                        Cursor = Cursors.Cross;
                    else
                        Cursor = new Cursor(zoom);
                    break;

                case DisplayMode.Area:
                    Cursor = Cursors.Cross;
                    break;

                case DisplayMode.Rectangle:
                    Cursor = Cursors.Cross;
                    break;

                case DisplayMode.Brush:
                    IntPtr pen = loadCursorFromFile("aero_pen.cur");
                    if (pen == IntPtr.Zero)
                        Cursor = Cursors.Cross;
                    else
                        Cursor = new Cursor(pen);
                    break;

                case DisplayMode.DrawGrid:
                    IntPtr pen2 = loadCursorFromFile("aero_pen.cur");
                    if (pen2 == IntPtr.Zero)
                        Cursor = Cursors.Cross;
                    else
                        Cursor = new Cursor(pen2);
                    break;

                case DisplayMode.ColorPick:
                    IntPtr drop = loadCursorFromFile("dropper.cur");
                    if (drop == IntPtr.Zero)
                        Cursor = Cursors.Cross;
                    else
                        Cursor = new Cursor(drop);
                    break;

                default:
                    Cursor = Cursors.Default;
                    break;
            }
            
        }

        private void onMouseDown(object sender, MouseEventArgs e)
        {
            // Stored in every mode because onClick and the Area drag both read it later.
            mouseDownPoint = e.Location;

            
            // The old selection is dropped without an event; the new one is built by onMouseMove.
            if (myMode == DisplayMode.Area)
                mySelectedRange = new Rectangle();
            else if (myMode == DisplayMode.Brush)
            {
                // The press paints one pixel; the left button paints black and any other button
                // white.
                if (e.Button == MouseButtons.Left)
                    myImage.SetPixel(convertScreenXToImage(e.X), convertScreenYToImage(e.Y), Color.Black);
                else
                    myImage.SetPixel(convertScreenXToImage(e.X), convertScreenYToImage(e.Y), Color.White);

                drawImage();

                if (OnImageChanged != null)
                    OnImageChanged(this, new EventArgs());
            }
            else if (myMode == DisplayMode.DrawGrid)
            {
                // The same event arguments are passed on, so the twin maps these screen
                // coordinates with its own ranges and acts in its own mode.
                if (Twin != null)
                    Twin.onMouseDown(Twin, e);
            }
                
        }


        private void onMouseMove(object sender, MouseEventArgs e)
        {
            // Works with no button held. With size 8 and the pointer over pixel 20, X = 20 - 4 =
            // 16, so the square covers 16 to 23.
            if (myMode == DisplayMode.Rectangle && RectangleSize > 0)
            {
                mySelectedRange.Width = RectangleSize;
                mySelectedRange.Height = RectangleSize;
                mySelectedRange.X = convertScreenXToImage(e.X) - (mySelectedRange.Width / 2);
                mySelectedRange.Y = convertScreenYToImage(e.Y) - (mySelectedRange.Height / 2);

                drawImage();

                if (OnSelectionChanged != null)
                    OnSelectionChanged(this, new EventArgs());
            }
            else if ((myMode == DisplayMode.Area) && e.Button == MouseButtons.Left)
            {
                // Taking the smaller coordinate lets the drag go in any direction; pressing at x
                // 80 and moving to 30 starts the selection at x 30 with 50 screen pixels of width.
                mySelectedRange.X = convertScreenXToImage(Math.Min(e.X, mouseDownPoint.X));
                mySelectedRange.Y = convertScreenYToImage(Math.Min(e.Y, mouseDownPoint.Y));
                mySelectedRange.Width = scaleWidthFromScreen(Math.Abs(e.X - mouseDownPoint.X));
                mySelectedRange.Height = scaleHeightFromScreen(Math.Abs(e.Y - mouseDownPoint.Y));

                drawImage();

                if (OnSelectionChanged != null)
                    OnSelectionChanged(this, new EventArgs());
            }
            else if (myMode == DisplayMode.Brush)
            {
                // Moving without a button paints nothing.
                if (e.Button == MouseButtons.None)
                    return;

                // While a button is held the control keeps getting moves outside its bounds, so
                // those points are ignored here.
                if (e.X < 0 || e.X > Width || e.Y < 0 || e.Y > Height)
                    return;

                // Unlike the press, a middle-button move paints nothing.
                if (e.Button == MouseButtons.Left)
                    myImage.SetPixel(convertScreenXToImage(e.X), convertScreenYToImage(e.Y), Color.Black);
                else
                    if (e.Button == MouseButtons.Right)
                        myImage.SetPixel(convertScreenXToImage(e.X), convertScreenYToImage(e.Y), Color.White);

                drawImage();

                if (OnImageChanged != null)
                    OnImageChanged(this, new EventArgs());
            }
            else if (myMode == DisplayMode.DrawGrid)
            {
                // Moves are forwarded just like presses, so the twin can draw as the pointer is
                // dragged across this box.
                if (Twin != null)
                    Twin.onMouseMove(Twin, e);
            }
        }

        /// <summary>
        /// The first click of a double click still reaches onClick, so in Zoom mode the view is
        /// halved once before this replaces it with the selection.
        /// </summary>
        private void onDblClick(object sender, MouseEventArgs e)
        {
            switch (myMode)
            {
                case DisplayMode.Zoom:
                    if (mySelectedRange.Width > 0)
                    {
                        // A double click zooms straight to the part of the current selection
                        // that lies in the image.
                        myDisplayedRange = Rectangle.Intersect(mySelectedRange, new Rectangle(0, 0, myImage.Width, myImage.Height));
                        drawImage();

                        if (OnDisplayChanged != null)
                            OnDisplayChanged(this, new EventArgs());
                    }
                    break;
            }
        }

        private void onClick(object sender, MouseEventArgs e)
        {
            // With no image the displayed range is empty and there is no pixel to map a click to.
            if (myImage == null)
                return;

            // Mapped from the press point, which keeps a click bound to the pixel where the button
            // went down.
            int imageX = convertScreenXToImage(mouseDownPoint.X);
            int imageY = convertScreenYToImage(mouseDownPoint.Y);

            switch (myMode)
            {
                case DisplayMode.Zoom:
                    // The check keeps width and height at 1 or more after halving. The new
                    // half-size range is centred on the clicked pixel, but ends no later than the
                    // image. For range 0,0,64,64 clicked at 40, X = 40 - 16 = 24 and width 32,
                    // covering 24 to 55.
                    if (e.Button == MouseButtons.Left && myDisplayedRange.Width > 1 && myDisplayedRange.Height > 1)
                    {
                        int newStartX = imageX - myDisplayedRange.Width / 4;
                        int newStartY = imageY - myDisplayedRange.Height / 4;
                        // Only the end of the range is held inside the image here; the start can
                        // come out below zero.
                        myDisplayedRange.X = Math.Min(newStartX, myImage.Width - myDisplayedRange.Width / 2);
                        myDisplayedRange.Y = Math.Min(newStartY, myImage.Height - myDisplayedRange.Height / 2);
                        myDisplayedRange.Width /= 2;
                        myDisplayedRange.Height /= 2;
                        drawImage();
                    }

                    // Doubling around the clicked pixel: from range 24..55, width 32, a click on
                    // pixel 40 gives X = 8, width 64 capped at a 64-pixel image, and X + 64 > 64
                    // moves X back to 0.
                    if (e.Button == MouseButtons.Right)
                    {
                        // Returns before the event when either side already spans the image.
                        if (myDisplayedRange.Width == myImage.Width || myDisplayedRange.Height == myImage.Height)
                            return;

                        int newStartX = imageX - myDisplayedRange.Width;
                        int newStartY = imageY - myDisplayedRange.Height;
                        myDisplayedRange.X = Math.Max(newStartX, 0);
                        myDisplayedRange.Y = Math.Max(newStartY, 0);
                        myDisplayedRange.Width = Math.Min(myDisplayedRange.Width * 2, myImage.Width);
                        myDisplayedRange.Height = Math.Min(myDisplayedRange.Height * 2, myImage.Height);

                        // After capping the size, the start is pulled back so the range ends at
                        // the image edge.
                        if (myDisplayedRange.X + myDisplayedRange.Width > myImage.Width)
                            myDisplayedRange.X = myImage.Width - myDisplayedRange.Width;

                        if (myDisplayedRange.Y + myDisplayedRange.Height > myImage.Height)
                            myDisplayedRange.Y = myImage.Height - myDisplayedRange.Height;

                        drawImage();
                    }

                    // Raised after any button in Zoom mode, even a button that changed nothing.
                    if (OnDisplayChanged != null)
                        OnDisplayChanged(this, new EventArgs());

                    break;

                case DisplayMode.Rectangle:
                     // The right button also drops the square.
                     if (e.Button == MouseButtons.Right)
                     {
                         mySelectedRange = new Rectangle();

                         if (OnSelectionChanged != null)
                             OnSelectionChanged(this, new EventArgs());

                         drawImage();
                     }

                     // Every click leaves the square where it is and ends tracking, with no redraw
                     // and no cursor change.
                     myMode = DisplayMode.Normal;


                    break;

                case DisplayMode.Area:
                        // A left click does nothing here, so the selection built by the drag
                        // stays.
                        if (e.Button == MouseButtons.Right)
                        {
                            mySelectedRange = new Rectangle();

                            if (OnSelectionChanged != null)
                                OnSelectionChanged(this, new EventArgs());

                            myMode = DisplayMode.Normal;
                            drawImage();
                        }

                    break;

                case DisplayMode.ColorPick:
                    // The pixel under the press point goes to the application's top-level form;
                    // this box is not redrawn.
                    TopLevel.ourTopLevel.setTransparancyColor(myImage.GetPixel(imageX, imageY));
                        break;

                case DisplayMode.Normal:

                    // A right click clears the selection and shows the whole image again.
                    if (e.Button == MouseButtons.Right)
                    {
                        mySelectedRange = new Rectangle();

                        myDisplayedRange.X = 0;
                        myDisplayedRange.Y = 0;
                        myDisplayedRange.Width = myImage.Width;
                        myDisplayedRange.Height = myImage.Height;

                        drawImage();

                        if (OnSelectionChanged != null)
                            OnSelectionChanged(this, new EventArgs());

                        if (OnDisplayChanged != null)
                            OnDisplayChanged(this, new EventArgs());

                    }

                    break;
            }
        }

        private void onResize(object sender, EventArgs e)
        {
            // The old buffer is disposed before the new one, sized to the control, replaces it;
            // with no image the new buffer stays blank.
            if (myDisplayedImage != null)
                myDisplayedImage.Dispose();
            myDisplayedImage = new Bitmap(Width, Height);
            drawImage();
        }

        /// <summary>
        /// Only the area that needs painting is copied, and because buffer and control both start
        /// at the top-left the same rectangle serves as source and target.
        /// </summary>
        private void onPaint(object sender, PaintEventArgs e)
        {
            // draw the image from the buffer to the screen
            e.Graphics.DrawImage(myDisplayedImage, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
        }



    }
}
