// Stand-in for the VCL Classes unit's TAlignment (Borland.Vcl).
namespace Borland.Vcl
{
    public enum TAlignment : byte { taLeftJustify, taRightJustify, taCenter }
}
