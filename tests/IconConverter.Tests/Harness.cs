using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IconConverter.Tests
{
    /// <summary>
    /// Drives the real main window as a user does: its handlers, mouse events on its image boxes,
    /// and the modal dialogs answered by a timer.
    /// </summary>
    public abstract class Harness : IDisposable
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        protected readonly TopLevel Form = new TopLevel();
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        protected Harness()
        {
            Directory.CreateDirectory(Dir);
            Form.Show();
        }

        public void Dispose()
        {
            Form.Dispose();
            Directory.Delete(Dir, true);
        }

        protected T Get<T>(string field)
        {
            return (T)typeof(TopLevel).GetField(field, Private).GetValue(Form);
        }

        protected ImageBox ImageBox { get { return Get<ImageBox>("mImageBox"); } }
        protected ImageBox MaskBox { get { return Get<ImageBox>("mTransparentBox"); } }
        protected string Instruction { get { return Get<TextBox>("mInstructionText").Text; } }

        protected static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethods(Private).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
        }

        /// <summary>
        /// Presses a button of the window.
        /// </summary>
        protected void Press(string button)
        {
            Get<Button>(button).PerformClick();
        }

        protected void Tick(params int[] sizes)
        {
            foreach (int tSize in sizes)
                Get<CheckBox>("m" + tSize + "Check").Checked = true;
        }

        /// <summary>
        /// Presses a button that opens a file dialog, answers it with fileName, and returns the
        /// text of the message box shown after it, or null.
        /// </summary>
        protected string Dialog(string button, string fileName)
        {
            string tMessage = null;
            Timer tTimer = new Timer { Interval = 50 };
            tTimer.Tick += (s, e) =>
            {
                foreach (Form tDialog in Application.OpenForms.Cast<Form>().Where(f => !(f is TopLevel)).ToList())
                {
                    FieldInfo tText = tDialog.GetType().GetField("msgbox_text", Private);
                    if (tText != null)
                    {
                        tMessage = (string)tText.GetValue(tDialog);
                        tDialog.Close();
                    }
                    else
                    {
                        tDialog.ActiveControl.Text = fileName;
                        ((Button)tDialog.AcceptButton).PerformClick();
                    }
                }
            };
            tTimer.Start();
            Press(button);
            tTimer.Dispose();
            return tMessage;
        }

        /// <summary>
        /// Loads an image through the open button, as a user does.
        /// </summary>
        protected string Load(Bitmap image)
        {
            string tFile = Path.Combine(Dir, Guid.NewGuid() + ".png");
            image.Save(tFile);
            return Dialog("mImgOpenBtn", tFile);
        }

        /// <summary>
        /// Sends a mouse event to an image box at the middle of an image pixel.
        /// </summary>
        protected static void Mouse(ImageBox box, string evt, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            Call(box, evt, new MouseEventArgs(button, 1, (ToScreen(box, "X", x) + ToScreen(box, "X", x + 1)) / 2, (ToScreen(box, "Y", y) + ToScreen(box, "Y", y + 1)) / 2, 0));
        }

        /// <summary>
        /// Where the edge of an image pixel is shown in a box.
        /// </summary>
        protected static int ToScreen(ImageBox box, string axis, int value)
        {
            return (int)typeof(ImageBox).GetMethod("convertImage" + axis + "ToScreen", Private).Invoke(box, new object[] { value });
        }

        protected static void Click(ImageBox box, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            Mouse(box, "OnMouseDown", x, y, button);
            Mouse(box, "OnMouseClick", x, y, button);
        }

        /// <summary>
        /// A picture of the given size, with pixel colours from a function.
        /// </summary>
        protected static Bitmap Picture(int width, int height, Func<int, int, Color> color)
        {
            Bitmap tImage = new Bitmap(width, height);
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    tImage.SetPixel(x, y, color(x, y));
            return tImage;
        }

        /// <summary>
        /// The pixels where a test holds, as a list to compare.
        /// </summary>
        protected static string Where(Bitmap image, Func<Color, bool> test)
        {
            List<string> tPixels = new List<string>();
            for (int x = 0; x < image.Width; x++)
                for (int y = 0; y < image.Height; y++)
                    if (test(image.GetPixel(x, y)))
                        tPixels.Add(x + "," + y);
            return string.Join(" ", tPixels);
        }

        protected static bool White(Color color)
        {
            return color.ToArgb() == Color.White.ToArgb();
        }
    }
}
