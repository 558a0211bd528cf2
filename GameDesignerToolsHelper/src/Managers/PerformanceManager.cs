/*
 * Times code by name. BeginRecord starts a stopwatch under a key in a shared dictionary, or
 * restarts an existing one from zero. GetCostTime(key) stops that stopwatch and returns its
 * elapsed time, or null for an unknown key; repeated reads return the same value until BeginRecord
 * runs again. Uninit drops all stopwatches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace GameDesignerToolsHelper.Managers
{
    public static class PerformanceManager
    {
        private static Dictionary<string, Stopwatch> stopWatchDic = new Dictionary<string, Stopwatch>();

        public static void Uninit()
        {
            stopWatchDic.Clear();
        }

        public static bool HasRecord(string key)
        {
            return stopWatchDic.ContainsKey(key);
        }

        public static void BeginRecord(string key)
        {
            if (stopWatchDic.ContainsKey(key))
            {
                stopWatchDic[key].Restart();
                return;
            }

            stopWatchDic[key] = Stopwatch.StartNew();
        }

        public static TimeSpan? GetCostTime(string key)
        {
            if (!HasRecord(key))
            {
                return null;
            }

            Stopwatch stopWatch = stopWatchDic[key];
            stopWatch.Stop();
            return stopWatch.Elapsed;
        }

        /// <summary>
        /// Times a single call of the delegate; if the delegate throws, the exception propagates
        /// and no time is returned.
        /// </summary>
        public static TimeSpan GetCostTime(Action action)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            action.Invoke();
            stopWatch.Stop();
            return stopWatch.Elapsed;
        }
    }
}
