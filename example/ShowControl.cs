// The host's part for a visual control: it puts a seven-segment display on a form, lets the form
// paint and writes the form's surface to a PNG file.
using System.IO;
using Borland.Vcl;
using Borland.Vcl.Units;
using QuabeDex;
using SkiaSharp;

static class ShowControl
{
    public static void Run(string pngPath)
    {
        var form = new TForm(null) { Color = TColor.clWhite };
        form.SetBounds(0, 0, 232, 92);
        var display = new TSevenSeg(form) { Caption = "-12.5" };
        display.Parent = form;
        display.SetBounds(8, 8, 216, 76);
        Forms.Application.ProcessMessages();
        WritePng(form, pngPath);
    }

    /// <summary>Writes the surface of a control (a form with what is on it) to a PNG file.</summary>
    public static void WritePng(TControl form, string pngPath)
    {
        using var image = new SKBitmap(form.Width, form.Height);
        for (int y = 0; y < form.Height; y++)
            for (int x = 0; x < form.Width; x++)
            {
                int c = (int)form.Canvas.get_Pixels(x, y);   // 0x00BBGGRR
                image.SetPixel(x, y, new SKColor((byte)c, (byte)(c >> 8), (byte)(c >> 16)));
            }
        using SKData png = image.Encode(SKEncodedImageFormat.Png, 100);
        File.WriteAllBytes(pngPath, png.ToArray());
    }
}
