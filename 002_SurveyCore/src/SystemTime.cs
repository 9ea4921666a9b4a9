/*
 * Exposes the current local time through a delegate that code can reassign.
 */
using System;

namespace Survey.Core
{
    public static class SystemTime
    {
        public static Func<DateTime> Now = () => DateTime.Now;
    }
}
