// Stand-in for the TObject methods the Delphi runtime for .NET gives every class (Borland.Delphi),
// where the code calls them as methods of the object: ClassType and Free.
namespace Borland.Delphi
{
    public static partial class TObjectHelper
    {
        public static ObjectClass ClassType(this System.MarshalByRefObject Self) => ClassType((object)Self);

        /// <summary>Free: disposes the component.</summary>
        public static void Free(this System.ComponentModel.Component Self) => Free((object)Self);
    }
}
