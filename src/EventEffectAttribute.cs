/*
 * Registers an event effect class under an integer id, together with a text describing it.
 */
using BDFramework.Mgr;

namespace DistortionMission
{
    public class EventEffectAttribute : ManagerAttribute
    {
        public string desc { get; private set; }

        public EventEffectAttribute(int id, string desc) : base(id)
        {
            this.desc = desc;
        }
    }
}
