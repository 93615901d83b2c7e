/*
 * Lists nine weighting window kinds as the byte values 0 to 8.
 */
namespace ValtaTo
{
  public enum TFastFourierWgtWin : byte
  {
    fwRectangle,
    fwTriangle,
    fwCos2,
    fwGauss,
    fwHamming,
    fwBlackman,
    fwBlkmHarris,
    fwBlkmNuttall,
    fwUserDef,
  }
}
