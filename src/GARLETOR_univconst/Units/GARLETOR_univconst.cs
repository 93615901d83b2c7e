namespace GARLETOR_univconst.Units
{
    /// <summary>The universal-constants unit.</summary>
    [Borland.Delphi.TUnitName("GARLETOR_univconst")]
    public partial class GARLETOR_univconst
    {
        /// <summary>The largest double.</summary>
        public const double uc_MaxDouble = double.MaxValue;
        /// <summary>The largest real; Real is a double here.</summary>
        public const double uc_MaxReal = double.MaxValue;
        /// <summary>ln(10).</summary>
        public const double uc_ln10 = 2.302585092994045684;
        /// <summary>1/sqrt(2 pi).</summary>
        public const double uc_sqrt2pitom1 = 0.398942280401432678;
    }
}

namespace SDL_univconst.Units
{
    /// <summary>The same unit under its other name.</summary>
    public sealed class SDL_univconst : GARLETOR_univconst.Units.GARLETOR_univconst
    {
        /// <summary>Declared here too, for callers that import this class with using static.</summary>
        public new const double uc_MaxReal = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxReal;
    }
}
