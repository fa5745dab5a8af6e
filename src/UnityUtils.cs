/*
 * Schedules an action to run once after a delay, using Task.Delay and a continuation rather than a
 * frame timer.
 */
using System;
using System.Threading.Tasks;

namespace DistortionMission
{
    public static class UnityUtils
    {
        /// <summary>
        /// Runs the action once, that many seconds later.
        /// </summary>
        public static void UIInvokeUtil(Action action, float seconds)
        {
            // The call returns at once; nothing waits on or cancels the task.
            Task.Delay(TimeSpan.FromSeconds(seconds)).ContinueWith(task =>
            {
                try
                {
                    // An exception from the action is logged and not rethrown.
                    action();
                }
                catch (Exception e)
                {
                    BDebug.LogError(e);
                }
            });
        }
    }
}
