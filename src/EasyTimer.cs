/*
 * Wraps System.Timers.Timer in a small scheduling API: SetInterval repeats the callback every
 * delay and SetTimeout runs it once. Callbacks run on thread-pool threads, and disposing the
 * returned timer stops it.
 */
using System;
using System.Timers;

namespace app1
{
    public static class EasyTimer
    {
        public static IDisposable SetInterval(Action method, int delayInMilliseconds) 
        {
            System.Timers.Timer timer = new System.Timers.Timer(delayInMilliseconds);
            timer.Elapsed += (source, e) => { method(); };

            timer.Enabled = true;
            timer.Start();

            return timer;
        }

        public static IDisposable SetTimeout(Action method, int delayInMilliseconds)
        {
            System.Timers.Timer timer = new System.Timers.Timer(delayInMilliseconds);
            timer.Elapsed += (source, e) => { method(); };

            // With AutoReset off, Elapsed fires only once.
            timer.AutoReset = false;
            timer.Enabled = true;    
            timer.Start();

            return timer;
        }
    }
}
