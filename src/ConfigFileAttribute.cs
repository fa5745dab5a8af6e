/*
 * Marks a class with an integer tag, which it passes on to ManagerAttribute.
 */
using BDFramework.Mgr;

namespace DistortionMission
{
    public class ConfigFileAttribute : ManagerAttribute
    {
        public ConfigFileAttribute(int tag) : base(tag)
        {
        }
    }
}
