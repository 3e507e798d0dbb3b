using System;
using System.Collections.Generic;

namespace ObtaTia.DocumentLibrary
{
    /// <summary>
    /// Pool of PooledConnectionThreads working on computers. It remembers when each computer was
    /// last queued, so a computer reached twice (through a domain and an OU, say) is worked on
    /// once within AvoidableDuration.
    /// </summary>
    public abstract class ConnectionThreadPool : WorkerThreadPool
    {
        private readonly Dictionary<string, DateTime> _Submitted = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// How long a queued computer is not queued again; by default for the life of the pool.
        /// </summary>
        public TimeSpan AvoidableDuration = TimeSpan.MaxValue;

        /// <summary>
        /// True, and the computer is recorded as queued now, when it was not queued within
        /// AvoidableDuration or when force is set; false for a duplicate to avoid. Names are
        /// compared without case.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsNew(string computerName, bool force)
        {
            lock (listLock)
            {
                DateTime now = DateTime.Now;
                DateTime submitted;
                if (!force && _Submitted.TryGetValue(computerName, out submitted) && now - submitted < AvoidableDuration)
                    return false;

                _Submitted[computerName] = now;
                return true;
            }
        }
    }
}
