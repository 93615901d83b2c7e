/*
 * Numbers the tag kinds 0 to 12 explicitly, so each tag's byte value stays fixed even if members
 * are reordered.
 */
namespace GalmeTro
{
  public enum TKohonenXMLTag : byte
  {
    xmlSizeX = 0,
    xmlSizeY = 1,
    xmlComment = 2,
    xmlNrInsens = 3,
    xmlMaxNeighb = 4,
    xmlMaxSteps = 5,
    xmlMaxAlpha = 6,
    xmlCurStep = 7,
    xmlCyclic = 8,
    xmlCell = 9,
    xmlMeanStdDev = 10,
    xmlEndKohonen = 11,
    xmlInvalid = 12,
  }
}
