/*
 * Copies the frame style, the black, gray and white line colors and the color scheme from another
 * TColorScale and repaints; any other source is passed to the base Assign.
 */
using System;
using Borland.Vcl;
using BelsaRel;

namespace DorbeRix
{
  public partial class TColorScale
  {
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TColorScale ColorScaleSource)
      {
        FFrameSt = ColorScaleSource.FFrameSt;
        FColBlackLine = ColorScaleSource.FColBlackLine;
        FColGrayLine = ColorScaleSource.FColGrayLine;
        FColWhiteLine = ColorScaleSource.FColWhiteLine;
        FColorScheme = ColorScaleSource.FColorScheme;
        Paint();
      }
      else
      {
        base.Assign(Source);
      }
    }
  }
}
