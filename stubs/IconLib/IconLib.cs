// Stand-in for the outside icon-file library System.Drawing.IconLib, which no package registry
// here serves: only the members TopLevel calls, written from its callers. It reads and writes
// .ico and .cur files and reads the icon groups in the resources of a Windows .exe or .dll.
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace System.Drawing.IconLib
{
    public enum MultiIconFormat { ICO }

    public enum IconImageFormat { BMP, PNG }

    /// <summary>
    /// The icons of one file, each a SingleIcon.
    /// </summary>
    public class MultiIcon : List<SingleIcon>
    {
        public int SelectedIndex { get; set; }

        public SingleIcon this[string name]
        {
            get { return Find(icon => icon.Name == name); }
        }

        public void Add(string name)
        {
            Add(new SingleIcon(name));
        }

        public void Save(string fileName, MultiIconFormat format)
        {
            this[SelectedIndex].write(fileName, 1, 0, 0);
        }

        /// <summary>
        /// Reads an .ico file, or every icon group in the resources of a PE file.
        /// </summary>
        public void Load(string fileName)
        {
            byte[] tData = File.ReadAllBytes(fileName);
            if (tData[0] == 'M' && tData[1] == 'Z')
            {
                loadResources(tData);
                return;
            }
            SingleIcon tIcon = new SingleIcon(Path.GetFileNameWithoutExtension(fileName));
            for (int i = 0; i < BitConverter.ToUInt16(tData, 4); i++)
                tIcon.Add(IconImage.read(tData, BitConverter.ToInt32(tData, 18 + 16 * i), BitConverter.ToInt32(tData, 14 + 16 * i)));
            Add(tIcon);
        }

        private void loadResources(byte[] file)
        {
            int tPE = BitConverter.ToInt32(file, 0x3C);
            int tOptional = tPE + 24;
            int tSections = tOptional + BitConverter.ToUInt16(file, tPE + 20);
            // The resource table is the third data directory of the optional header.
            int tDirectories = tOptional + (BitConverter.ToUInt16(file, tOptional) == 0x20b ? 112 : 96);
            int tRva = BitConverter.ToInt32(file, tDirectories + 16);
            int tBase = -1, tDelta = 0;
            for (int i = 0; i < BitConverter.ToUInt16(file, tPE + 6); i++)
            {
                int tSection = tSections + 40 * i;
                int tAddress = BitConverter.ToInt32(file, tSection + 12);
                if (tRva != 0 && tRva >= tAddress && tRva < tAddress + BitConverter.ToInt32(file, tSection + 16))
                {
                    tDelta = BitConverter.ToInt32(file, tSection + 20) - tAddress;
                    tBase = tRva + tDelta;
                }
            }
            if (tBase < 0)
                return;

            // Directory entries are sorted by ID, so every RT_ICON (3) is read before the
            // RT_GROUP_ICON (14) entries that list them.
            Dictionary<int, IconImage> tImages = new Dictionary<int, IconImage>();
            foreach (KeyValuePair<int, int> tType in entries(file, tBase, tBase))
                foreach (KeyValuePair<int, int> tName in entries(file, tBase, tType.Value))
                    foreach (KeyValuePair<int, int> tLanguage in entries(file, tBase, tName.Value))
                    {
                        int tData = BitConverter.ToInt32(file, tLanguage.Value) + tDelta;
                        if (tType.Key == 3)
                            tImages[tName.Key] = IconImage.read(file, tData, BitConverter.ToInt32(file, tLanguage.Value + 4));
                        else if (tType.Key == 14)
                        {
                            SingleIcon tIcon = new SingleIcon(tName.Key.ToString());
                            for (int i = 0; i < BitConverter.ToUInt16(file, tData + 4); i++)
                            {
                                IconImage tImage;
                                if (tImages.TryGetValue(BitConverter.ToUInt16(file, tData + 6 + 14 * i + 12), out tImage))
                                    tIcon.Add(tImage);
                            }
                            Add(tIcon);
                        }
                    }
        }

        /// <summary>
        /// The entries of a resource directory: their ID and the file offset of what they point to.
        /// </summary>
        private static IEnumerable<KeyValuePair<int, int>> entries(byte[] file, int resourceBase, int directory)
        {
            int tCount = BitConverter.ToUInt16(file, directory + 12) + BitConverter.ToUInt16(file, directory + 14);
            for (int i = 0; i < tCount; i++)
            {
                int tEntry = directory + 16 + 8 * i;
                yield return new KeyValuePair<int, int>(BitConverter.ToInt32(file, tEntry), resourceBase + (BitConverter.ToInt32(file, tEntry + 4) & 0x7fffffff));
            }
        }
    }

    /// <summary>
    /// One icon: its images of several sizes.
    /// </summary>
    public class SingleIcon : List<IconImage>
    {
        public string Name { get; private set; }

        public SingleIcon(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Adds an image with its 1 bpp AND mask, a set bit marking a transparent pixel.
        /// </summary>
        public void Add(Bitmap image, Bitmap mask)
        {
            Add(new IconImage(image, mask));
        }

        /// <summary>
        /// Writes a cursor; the hot spot is a fraction of each image's size.
        /// </summary>
        public void SaveAsCursor(string fileName, float hotX, float hotY)
        {
            write(fileName, 2, hotX, hotY);
        }

        internal void write(string fileName, int type, float hotX, float hotY)
        {
            using (BinaryWriter tWriter = new BinaryWriter(File.Create(fileName)))
            {
                tWriter.Write((short)0);
                tWriter.Write((short)type);
                tWriter.Write((short)Count);
                int tOffset = 6 + 16 * Count;
                List<byte[]> tImages = ConvertAll(image => image.encode());
                for (int i = 0; i < Count; i++)
                {
                    Size tSize = this[i].Size;
                    tWriter.Write((byte)tSize.Width); // 256 is written as 0
                    tWriter.Write((byte)tSize.Height);
                    tWriter.Write((short)0);
                    tWriter.Write((short)(type == 1 ? 1 : (int)(hotX * tSize.Width)));
                    tWriter.Write((short)(type == 1 ? Image.GetPixelFormatSize(this[i].Image.PixelFormat) : (int)(hotY * tSize.Height)));
                    tWriter.Write(tImages[i].Length);
                    tWriter.Write(tOffset);
                    tOffset += tImages[i].Length;
                }
                tImages.ForEach(tWriter.Write);
            }
        }
    }

    /// <summary>
    /// One image of an icon with its mask.
    /// </summary>
    public class IconImage
    {
        /// <summary>
        /// The picture, with alpha 0 where transparent when it has an alpha channel.
        /// </summary>
        public Bitmap Image { get; private set; }

        /// <summary>
        /// The AND mask: white where transparent, black where opaque.
        /// </summary>
        public Bitmap Mask { get; private set; }

        public IconImageFormat IconImageFormat { get; set; }

        public Size Size
        {
            get { return Image.Size; }
        }

        internal IconImage(Bitmap image, Bitmap mask)
        {
            Image = image;
            Mask = mask;
        }

        /// <summary>
        /// The image as stored in a file: a PNG stream, or a BMP header, the XOR bits and the AND mask.
        /// </summary>
        internal byte[] encode()
        {
            MemoryStream tStream = new MemoryStream();
            if (IconImageFormat == IconImageFormat.PNG)
            {
                Bitmap tImage = new Bitmap(Image.Width, Image.Height, PixelFormat.Format32bppArgb);
                for (int x = 0; x < Image.Width; x++)
                    for (int y = 0; y < Image.Height; y++)
                        tImage.SetPixel(x, y, Mask.GetPixel(x, y).GetBrightness() > 0.5 ? Color.Transparent : Image.GetPixel(x, y));
                tImage.Save(tStream, ImageFormat.Png);
                return tStream.ToArray();
            }
            BinaryWriter tWriter = new BinaryWriter(tStream);
            byte[] tXor = bits(Image), tAnd = bits(Mask);
            tWriter.Write(40);
            tWriter.Write(Image.Width);
            tWriter.Write(Image.Height * 2);
            tWriter.Write((short)1);
            tWriter.Write((short)System.Drawing.Image.GetPixelFormatSize(Image.PixelFormat));
            tWriter.Write(0);
            tWriter.Write(tXor.Length + tAnd.Length);
            tWriter.Write(new byte[16]);
            tWriter.Write(tXor);
            tWriter.Write(tAnd);
            return tStream.ToArray();
        }

        /// <summary>
        /// A bitmap's rows bottom-up at its own depth, each padded to 4 bytes.
        /// </summary>
        private static byte[] bits(Bitmap bitmap)
        {
            int tStride = (bitmap.Width * System.Drawing.Image.GetPixelFormatSize(bitmap.PixelFormat) + 31) / 32 * 4;
            byte[] tBits = new byte[tStride * bitmap.Height];
            BitmapData tData = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, bitmap.PixelFormat);
            for (int y = 0; y < bitmap.Height; y++)
                Marshal.Copy(tData.Scan0 + y * tData.Stride, tBits, (bitmap.Height - 1 - y) * tStride, tStride);
            bitmap.UnlockBits(tData);
            return tBits;
        }

        /// <summary>
        /// Reads an image stored at offset: a PNG stream, or a BMP entry of 1, 4, 8, 24 or 32 bpp.
        /// </summary>
        internal static IconImage read(byte[] file, int offset, int length)
        {
            Bitmap tImage, tMask;
            if (file[offset] == 0x89 && file[offset + 1] == 'P')
            {
                tImage = new Bitmap(new Bitmap(new MemoryStream(file, offset, length)));
                tMask = new Bitmap(tImage.Width, tImage.Height);
                for (int x = 0; x < tImage.Width; x++)
                    for (int y = 0; y < tImage.Height; y++)
                        tMask.SetPixel(x, y, tImage.GetPixel(x, y).A == 0 ? Color.White : Color.Black);
                return new IconImage(tImage, tMask) { IconImageFormat = IconImageFormat.PNG };
            }

            int tWidth = BitConverter.ToInt32(file, offset + 4);
            int tHeight = BitConverter.ToInt32(file, offset + 8) / 2;
            int tBpp = BitConverter.ToUInt16(file, offset + 14);
            int tColors = BitConverter.ToInt32(file, offset + 32);
            if (tColors == 0 && tBpp <= 8)
                tColors = 1 << tBpp;
            int tPalette = offset + BitConverter.ToInt32(file, offset);
            int tXor = tPalette + 4 * tColors;
            int tXorStride = (tWidth * tBpp + 31) / 32 * 4;
            int tAnd = tXor + tXorStride * tHeight;
            int tAndStride = (tWidth + 31) / 32 * 4;

            tImage = new Bitmap(tWidth, tHeight, PixelFormat.Format32bppArgb);
            tMask = new Bitmap(tWidth, tHeight);
            for (int y = 0; y < tHeight; y++)
            {
                int tRow = tXor + (tHeight - 1 - y) * tXorStride;
                for (int x = 0; x < tWidth; x++)
                {
                    bool tTransparent = (file[tAnd + (tHeight - 1 - y) * tAndStride + x / 8] & (0x80 >> (x % 8))) != 0;
                    int tPixel = tRow + x * tBpp / 8;
                    if (tBpp <= 8)
                        tPixel = tPalette + 4 * ((file[tPixel] >> (8 - tBpp - x * tBpp % 8)) & ((1 << tBpp) - 1));
                    int tAlpha = tBpp == 32 ? file[tPixel + 3] : (tTransparent ? 0 : 255);
                    tImage.SetPixel(x, y, Color.FromArgb(tAlpha, file[tPixel + 2], file[tPixel + 1], file[tPixel]));
                    tMask.SetPixel(x, y, tTransparent ? Color.White : Color.Black);
                }
            }
            return new IconImage(tImage, tMask);
        }
    }
}
