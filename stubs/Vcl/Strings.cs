// Stand-in for the VCL Classes unit's TStrings (the list of strings TStringList implements; Assign copies another list) and more of TStringList (Clear, IndexOf, Free).
using System;

namespace Borland.Vcl
{
    public abstract partial class TStrings : TPersistent
    {
        protected internal abstract int GetCount();
        protected internal abstract string Get(int Index);
        protected internal abstract void Append(string S);
        public abstract void Clear();

        /// <summary>Takes the strings of another list in place of its own.</summary>
        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TStrings s)
            {
                Clear();
                for (int i = 0; i < s.GetCount(); i++) Append(s.Get(i));
            }
            else base.Assign(Source);
        }
    }

    public partial class TStringList : TStrings
    {
        protected internal override int GetCount() => Count;
        protected internal override string Get(int Index) => get_Strings(Index);
        protected internal override void Append(string S) => Add(S);
        public override void Clear() => FList.Clear();

        /// <summary>The index of the first string equal to S (case ignored), or -1.</summary>
        public int IndexOf(string S) => FList.FindIndex(x => string.Equals(x, S, StringComparison.OrdinalIgnoreCase));

        public void Free() { }
    }
}
