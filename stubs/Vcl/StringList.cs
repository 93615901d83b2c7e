// Stand-in for the VCL Classes unit's TStringList (Borland.Vcl): a list of strings.
using System.Collections.Generic;

namespace Borland.Vcl
{
    public partial class TStringList
    {
        readonly List<string> FList = new List<string>();

        public int Count => FList.Count;

        public string get_Strings(int Index) => FList[Index];

        /// <summary>Appends S and returns its index.</summary>
        public int Add(string S)
        {
            FList.Add(S);
            return FList.Count - 1;
        }
    }
}
