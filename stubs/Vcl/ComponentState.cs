// Stand-in for the VCL Classes unit's TComponentState: the set bits the code tests
// (csLoading = 1, csDesigning = 16, ...) and TComponentHelper.get_ComponentState.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
    [Flags]
    public enum TComponentState
    {
        csLoading = 1, csReading = 2, csWriting = 4, csDestroying = 8, csDesigning = 16, csAncestor = 32,
        csUpdating = 64, csFixups = 128, csFreeNotification = 256, csInline = 512, csDesignInstance = 1024
    }

    public static partial class TComponentHelper
    {
        public static TComponentState get_ComponentState(Component Self) => Of(Self).ComponentState;
    }
}
