// Stand-in for the Borland VCL Graphics unit's images (TGraphic, TBitmap, TPicture), kept as
// SkiaSharp bitmaps. TBitmap reads and writes Windows BMP files; TPicture reads any image
// format Skia decodes (BMP, JPEG, PNG, GIF, ...).

using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using SkiaSharp;

namespace Borland.Vcl
{
    /// <summary>
    /// Keeps VCL-style images in SkiaSharp bitmaps: TBitmap owns a TCanvas whose pinned pixel array
    /// holds the image. Resizing and loading swap that canvas's surface, and BMP saving reads the
    /// same pixels back. TPicture decodes a file through Skia and wraps the result in a TBitmap.
    /// </summary>
    public enum TPixelFormat { pfDevice, pf1bit, pf4bit, pf8bit, pf15bit, pf16bit, pf24bit, pf32bit, pfCustom }

    public abstract partial class TGraphic : TPersistent
    {
        public TProgressEvent OnProgress { get; set; }

        public abstract int Width { get; set; }
        public abstract int Height { get; set; }

        /// <summary>Releases the image.</summary>
        public abstract void Free();

        /// <summary>Draws the image stretched onto Rect of ACanvas, combining by its CopyMode.</summary>
        internal abstract void Draw(TCanvas ACanvas, TRect Rect);

        protected void Progress(TProgressStage Stage, byte PercentDone)
        {
            OnProgress?.Invoke(this, Stage, PercentDone, false, new TRect { Right = Width, Bottom = Height }, "");
        }
    }

    /// <summary>
    /// A bitmap. Its pixels are held as 32-bit BGRA whatever the PixelFormat (so a ScanLine row
    /// has 4 bytes a pixel); PixelFormat decides the bit depth SaveToFile writes.
    /// A new or enlarged bitmap is white.
    /// </summary>
    public partial class TBitmap : TGraphic
    {
        private readonly TCanvas FCanvas;
        private int FWidth;
        private int FHeight;
        private TPixelFormat FPixelFormat = TPixelFormat.pfDevice;

        public TBitmap()
        {
            FCanvas = new TCanvas(TCanvas.NewSurface(0, 0));
        }

        public TCanvas Canvas
        {
            get { return FCanvas; }
        }

        public override int Width
        {
            get { return FWidth; }
            set { SetSize(value, FHeight); }
        }

        public override int Height
        {
            get { return FHeight; }
            set { SetSize(FWidth, value); }
        }

        public TPixelFormat PixelFormat
        {
            get { return FPixelFormat; }
            // Setting PixelFormat only records the value that SaveToFile uses; the pixels and the
            // ScanLine layout stay 32-bit. In the VCL, changing PixelFormat converts the bitmap's
            // pixel data.
            set { FPixelFormat = value; }
        }

        /// <summary>The address of row Row's pixels (4 bytes each: blue, green, red, 255).</summary>
        public IntPtr get_ScanLine(int Row)
        {
            if (Row < 0 || Row >= FHeight || FWidth == 0)
                throw new IndexOutOfRangeException("Scan line index out of range");
            return Marshal.UnsafeAddrOfPinnedArrayElement(FCanvas.Pixels, Row * FWidth);
        }

        /// <summary>Resizes, keeping the pixels that still fit; new ones are white.</summary>
        private void SetSize(int width, int height)
        {
            width = Math.Max(width, 0);
            height = Math.Max(height, 0);
            if (width == FWidth && height == FHeight)
                return;
            SKBitmap old = FCanvas.Bitmap;
            uint[] oldPixels = FCanvas.Pixels;
            int oldWidth = FCanvas.SurfaceWidth, oldHeight = FCanvas.SurfaceHeight;
            FCanvas.Attach(TCanvas.NewSurface(width, height));
            int w = Math.Min(oldWidth, FCanvas.SurfaceWidth), h = Math.Min(oldHeight, FCanvas.SurfaceHeight);
            for (int y = 0; y < h; y++)
                Array.Copy(oldPixels, y * oldWidth, FCanvas.Pixels, y * FCanvas.SurfaceWidth, w);
            FWidth = width;
            FHeight = height;
            old.Dispose();
        }

        /// <summary>Takes over a decoded Skia bitmap as this bitmap's image.</summary>
        internal void SetImage(SKBitmap image, TPixelFormat format)
        {
            SKBitmap old = FCanvas.Bitmap;
            FCanvas.Attach(image);
            FWidth = FCanvas.SurfaceWidth;
            FHeight = FCanvas.SurfaceHeight;
            FPixelFormat = format;
            if (old != image)
                old.Dispose();
        }

        /// <summary>Loads a Windows BMP file.</summary>
        public void LoadFromFile(string FileName)
        {
            Progress(TProgressStage.psStarting, 0);
            LoadBmp(File.ReadAllBytes(Units.SysUtils.MapFileName(FileName)));
            Progress(TProgressStage.psEnding, 100);
        }

        private void LoadBmp(byte[] data)
        {
            if (data.Length < 30 || data[0] != 'B' || data[1] != 'M')
                throw new InvalidDataException("Bitmap image is not valid");
            SKBitmap image = SKBitmap.Decode(data);
            if (image == null)
                throw new InvalidDataException("Bitmap image is not valid");
            TPixelFormat format;
            switch (BitConverter.ToUInt16(data, 28))
            {
                case 1: format = TPixelFormat.pf1bit; break;
                case 4: format = TPixelFormat.pf4bit; break;
                case 8: format = TPixelFormat.pf8bit; break;
                case 16: format = TPixelFormat.pf16bit; break;
                case 24: format = TPixelFormat.pf24bit; break;
                case 32: format = TPixelFormat.pf32bit; break;
                default: format = TPixelFormat.pfCustom; break;
            }
            SetImage(image, format);
        }

        /// <summary>
        /// Loads the bitmap named ResName from ResourceAssembly: from the resources BaseName
        /// (as a byte array or stream), else from an embedded file named ResName, with or
        /// without a ".bmp" ending.
        /// </summary>
        public void LoadFromResourceName(string ResName, string BaseName, Assembly ResourceAssembly, CultureInfo Culture)
        {
            object data = null;
            try
            {
                data = new ResourceManager(BaseName, ResourceAssembly).GetObject(ResName, Culture);
            }
            catch (MissingManifestResourceException)
            {
            }
            if (data is Stream s)
            {
                using (var m = new MemoryStream())
                {
                    s.CopyTo(m);
                    data = m.ToArray();
                }
            }
            if (!(data is byte[]))
            {
                foreach (string name in ResourceAssembly.GetManifestResourceNames())
                {
                    if (string.Equals(name, ResName, StringComparison.OrdinalIgnoreCase)
                        || name.EndsWith("." + ResName, StringComparison.OrdinalIgnoreCase)
                        || name.EndsWith("." + ResName + ".bmp", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(name, ResName + ".bmp", StringComparison.OrdinalIgnoreCase))
                    {
                        using (Stream r = ResourceAssembly.GetManifestResourceStream(name))
                        using (var m = new MemoryStream())
                        {
                            r.CopyTo(m);
                            data = m.ToArray();
                        }
                        break;
                    }
                }
            }
            if (!(data is byte[] bytes))
                throw new MissingManifestResourceException("Resource " + ResName + " not found");
            LoadBmp(bytes);
        }

        /// <summary>
        /// Writes a Windows BMP file: 1, 4 or 8 bits a pixel with a palette (black and white,
        /// the 16 VGA colours, a 6x6x6 colour cube and greys) for pf1bit, pf4bit and pf8bit,
        /// 32 bits for pf32bit, and 24 bits otherwise.
        /// </summary>
        public void SaveToFile(string FileName)
        {
            File.WriteAllBytes(Units.SysUtils.MapFileName(FileName), EncodeBmp());
        }

        private byte[] EncodeBmp()
        {
            int bits;
            uint[] palette;
            switch (FPixelFormat)
            {
                case TPixelFormat.pf1bit: bits = 1; palette = MonoPalette; break;
                case TPixelFormat.pf4bit: bits = 4; palette = VgaPalette; break;
                // The pf1bit, pf4bit and pf8bit saves use a fixed palette, and each pixel is
                // mapped to the nearest entry by Nearest. The VCL instead writes the bitmap's own
                // palette.
                case TPixelFormat.pf8bit: bits = 8; palette = CubePalette; break;
                case TPixelFormat.pf32bit: bits = 32; palette = null; break;
                default: bits = 24; palette = null; break;
            }
            int stride = (FWidth * bits + 31) / 32 * 4;
            int paletteSize = palette == null ? 0 : palette.Length * 4;
            int offset = 14 + 40 + paletteSize;
            var data = new byte[offset + stride * FHeight];
            var w = new BinaryWriter(new MemoryStream(data));
            w.Write((byte)'B');
            w.Write((byte)'M');
            w.Write(data.Length);
            w.Write(0);
            w.Write(offset);
            w.Write(40);
            w.Write(FWidth);
            w.Write(FHeight);
            w.Write((short)1);
            w.Write((short)bits);
            w.Write(0);
            w.Write(stride * FHeight);
            w.Write(3780);
            w.Write(3780);
            w.Write(palette == null ? 0 : palette.Length);
            w.Write(0);
            if (palette != null)
                foreach (uint c in palette)
                    w.Write(c & 0xFFFFFF);
            uint[] pixels = FCanvas.Pixels;
            for (int y = 0; y < FHeight; y++)
            {
                int row = offset + (FHeight - 1 - y) * stride;
                for (int x = 0; x < FWidth; x++)
                {
                    uint p = pixels[y * FWidth + x];
                    switch (bits)
                    {
                        case 32:
                            BitConverter.TryWriteBytes(new Span<byte>(data, row + x * 4, 4), p | 0xFF000000u);
                            break;
                        case 24:
                            data[row + x * 3] = (byte)p;
                            data[row + x * 3 + 1] = (byte)(p >> 8);
                            data[row + x * 3 + 2] = (byte)(p >> 16);
                            break;
                        default:
                            int index = Nearest(palette, p);
                            int perByte = 8 / bits;
                            int shift = 8 - bits * (x % perByte + 1);
                            data[row + x / perByte] |= (byte)(index << shift);
                            break;
                    }
                }
            }
            return data;
        }

        private static int Nearest(uint[] palette, uint p)
        {
            int best = 0, bestDistance = int.MaxValue;
            int r = (int)(p >> 16) & 0xFF, g = (int)(p >> 8) & 0xFF, b = (int)p & 0xFF;
            for (int i = 0; i < palette.Length; i++)
            {
                int dr = r - (int)(palette[i] >> 16 & 0xFF), dg = g - (int)(palette[i] >> 8 & 0xFF), db = b - (int)(palette[i] & 0xFF);
                int d = dr * dr + dg * dg + db * db;
                if (d < bestDistance)
                {
                    best = i;
                    bestDistance = d;
                    if (d == 0)
                        break;
                }
            }
            return best;
        }

        // Palettes as 0x00RRGGBB.
        private static readonly uint[] MonoPalette = { 0x000000, 0xFFFFFF };

        private static readonly uint[] VgaPalette =
        {
            0x000000, 0x800000, 0x008000, 0x808000, 0x000080, 0x800080, 0x008080, 0x808080,
            0xC0C0C0, 0xFF0000, 0x00FF00, 0xFFFF00, 0x0000FF, 0xFF00FF, 0x00FFFF, 0xFFFFFF,
        };

        private static readonly uint[] CubePalette = MakeCubePalette();

        private static uint[] MakeCubePalette()
        {
            var palette = new uint[256];
            int i = 0;
            for (int r = 0; r < 6; r++)
                for (int g = 0; g < 6; g++)
                    for (int b = 0; b < 6; b++)
                        palette[i++] = (uint)(r * 51 << 16 | g * 51 << 8 | b * 51);
            for (int k = 0; i < 256; k++)
            {
                uint v = (uint)(8 + k * 6);
                palette[i++] = v << 16 | v << 8 | v;
            }
            return palette;
        }

        /// <summary>Copies another bitmap, or the image of a TPicture.</summary>
        public override void Assign(MarshalByRefObject Source)
        {
            if (Source == null)
            {
                SetSize(0, 0);
                return;
            }
            if (Source is TPicture picture)
            {
                Assign(picture.Graphic);
                return;
            }
            if (!(Source is TBitmap b))
            {
                base.Assign(Source);
                return;
            }
            if (b == this)
                return;
            SetSize(0, 0);
            SetSize(b.FWidth, b.FHeight);
            if (b.FCanvas.Pixels.Length == FCanvas.Pixels.Length)
                Array.Copy(b.FCanvas.Pixels, FCanvas.Pixels, FCanvas.Pixels.Length);
            FPixelFormat = b.FPixelFormat;
            FCanvas.Bitmap.NotifyPixelsChanged();
        }

        internal override void Draw(TCanvas ACanvas, TRect Rect)
        {
            ACanvas.StretchBlt(Rect, FCanvas.Pixels, FCanvas.SurfaceWidth, FCanvas.SurfaceHeight,
                new TRect { Right = FCanvas.SurfaceWidth, Bottom = FCanvas.SurfaceHeight }, ACanvas.CopyMode);
        }

        /// <summary>Releases the pixels; the bitmap is empty afterwards.</summary>
        public override void Free()
        {
            SetSize(0, 0);
        }
    }

    /// <summary>Holds an image read from a file of any format Skia decodes, as a TBitmap.</summary>
    public partial class TPicture : TPersistent
    {
        private TGraphic FGraphic;

        public TProgressEvent OnProgress { get; set; }

        public TGraphic Graphic
        {
            get { return FGraphic; }
        }

        public void LoadFromFile(string FileName)
        {
            OnProgress?.Invoke(this, TProgressStage.psStarting, 0, false, new TRect(), "");
            SKBitmap image = SKBitmap.Decode(File.ReadAllBytes(Units.SysUtils.MapFileName(FileName)));
            if (image == null)
                throw new InvalidDataException("Unknown picture file format: " + Path.GetExtension(FileName));
            var bitmap = new TBitmap();
            // Every decoded picture becomes a pf24bit TBitmap, whatever its file format. In the
            // VCL, TPicture holds a graphic of the class registered for the extension, such as an
            // icon, metafile or JPEG image.
            bitmap.SetImage(image, TPixelFormat.pf24bit);
            FGraphic?.Free();
            FGraphic = bitmap;
            OnProgress?.Invoke(this, TProgressStage.psEnding, 100, false, new TRect { Right = bitmap.Width, Bottom = bitmap.Height }, "");
        }

        public void Free()
        {
            FGraphic?.Free();
            FGraphic = null;
        }
    }
}
