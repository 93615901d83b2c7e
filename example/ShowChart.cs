// The host's part for a chart: it puts a TRChart on a form, plots a few measured points with a
// fitted line, lets the form paint and writes it to a PNG file.
using Borland.Vcl;
using Borland.Vcl.Units;
using EvsaDex;

static class ShowChart
{
    public static void Run(string pngPath)
    {
        var form = new TForm(null) { Color = TColor.clWhite };
        form.SetBounds(0, 0, 420, 320);
        var chart = new TRChart(form) { Parent = form };
        chart.SetBounds(10, 10, 400, 300);
        chart.Caption = "Measured points";
        chart.Scale1X.Caption = "t [s]";
        chart.Scale1Y.Caption = "U [V]";
        chart.GridStyle = GridStyleType.gsDotLines;
        double[] t = { 0.5, 1.5, 2.0, 3.5, 4.0, 5.5, 7.0 }, u = { 1.2, 2.9, 3.4, 6.1, 7.2, 9.8, 12.5 };
        chart.DataColor = TColor.clBlue;
        for (int i = 0; i < t.Length; i++) chart.MarkAt(t[i], u[i], 3);
        chart.DataColor = TColor.clRed;
        chart.Line(0, 0.3, 7.5, 13.2);
        chart.AutoRange(1, 5);
        Forms.Application.ProcessMessages();
        ShowControl.WritePng(form, pngPath);
    }
}
