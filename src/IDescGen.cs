/*
 * A description generator queues text for an index, optionally with a description type.
 */
namespace DistortionMission
{
    public interface IDescGen
    {
        void getDescGen(int index);

        void getDescGen(int index, int descType);
    }
}
