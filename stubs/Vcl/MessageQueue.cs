// Stand-in for the message queue of the host (Borland.Vcl): the user's input, as a host program
// posts it, waits in TApplication's queue until ProcessMessages delivers it to its control, in the
// order posted.
using System.Collections.Generic;

namespace Borland.Vcl
{
    public partial class TApplication
    {
        private readonly Queue<(TControl, TMessage)> FPosted = new Queue<(TControl, TMessage)>();

        /// <summary>Queues a message for Target; ProcessMessages delivers it (through Perform).</summary>
        public void PostMessage(TControl Target, int Msg, int WParam, int LParam)
        {
            lock (FPosted) FPosted.Enqueue((Target, new TMessage { Msg = Msg, WParam = WParam, LParam = LParam }));
        }

        private void DeliverPosted()
        {
            while (true)
            {
                (TControl, TMessage) m;
                lock (FPosted)
                {
                    if (FPosted.Count == 0) return;
                    m = FPosted.Dequeue();
                }
                m.Item1.Perform(m.Item2.Msg, m.Item2.WParam, m.Item2.LParam);
            }
        }
    }
}
