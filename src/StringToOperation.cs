/*
 * Runs an event's effect list in order, each through the cached effect object that EventManager
 * returns for its id.
 */
using System.Collections.Generic;

namespace DistortionMission
{
    public static class StringToOperation
    {
        /// <summary>
        /// Runs each effect string, "id" or "id:arg,arg", through the event effect registered under that id.
        /// </summary>
        public static void excuteEffectStringList(List<string> effectStringList)
        {
            for (int i = 0; i < effectStringList.Count; i++)
            {
                // For example, "3:a,b" gives id 3 with args [a, b], and "3" gives id 3 with no
                // args. Only the text between the first and second colon becomes args.
                var idArgsSplit = effectStringList[i].Split(':');
                var inputArgs = new List<string>();
                if (idArgsSplit.Length > 1)
                {
                    inputArgs.AddRange(idArgsSplit[1].Split(','));
                }
                var eventEffect = EventManager.Inst.getEventEffect(int.Parse(idArgsSplit[0]));
                // Unknown ids are logged by getEventEffect and skipped here, so later effects
                // still run.
                if (eventEffect != null)
                {
                    eventEffect.excuteEffect(new List<string>(), inputArgs);
                }
            }
        }
    }
}
