/*
 * An empty UI message type with no fields of its own.
 */
using BDFramework.UFlux;

namespace DistortionMission
{
    public class PropsMessage : UIMsgData
    {
    }
}
