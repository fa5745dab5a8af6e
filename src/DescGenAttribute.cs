/*
 * Marks a description generator class with its integer id, as StoryStringDescGen does.
 */
using BDFramework.Mgr;

namespace DistortionMission
{
    public class DescGenAttribute : ManagerAttribute
    {
        public DescGenAttribute(int descGenId) : base(descGenId)
        {
        }
    }
}
