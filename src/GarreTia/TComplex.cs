namespace GarreTia
{
    /// <summary>A complex number in rectangular form: re + im*i.</summary>
    public struct TComplex
    {
        public double re;
        public double im;
    }

    /// <summary>A complex number in polar form: modulus r and angle phi (radians).</summary>
    public struct TComplexPolar
    {
        public double r;
        public double phi;
    }
}
