/*
 * Declares the map components' error with the three usual constructors, each passing its arguments
 * to the base.
 */
using System;

namespace EvviTix
{
    /// <summary>The error the map components raise.</summary>
    public partial class EEvviTixError
    {
        public EEvviTixError() { }
        public EEvviTixError(string message) : base(message) { }
        public EEvviTixError(string message, Exception innerException) : base(message, innerException) { }
    }
}
