/*
 * An effect runs with parsed input arguments. StringToOperation passes a fresh, empty output list.
 */
using System.Collections.Generic;

namespace DistortionMission
{
    public interface IEventEffect
    {
        void excuteEffect(List<string> outputArgs, List<string> inputArgs);
    }
}
