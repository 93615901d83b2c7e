// Stand-in for the Delphi System unit's TypeCast (Borland.Delphi.Units.System): a hard cast, which
// hands on the object itself; the caller's 'as' or cast checks the type it then uses.
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        public static object TypeCast(object Obj, global::System.Type T) => Obj;
    }
}
