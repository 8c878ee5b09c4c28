// Stand-in for the Amoenus.PclTimer package (not served by any registry here):
// the one member the core calls, new PCLTimer(Action, int seconds), a periodic callback.
using System;
using System.Threading;

namespace Amoenus.PclTimer
{
    public class PCLTimer
    {
        private readonly Timer _timer;

        public PCLTimer(Action callback, int seconds)
        {
            var period = TimeSpan.FromSeconds(seconds);
            _timer = new Timer(_ => callback(), null, period, period);
        }
    }
}
