/*
 * Holds the settings for one named sound: the clip's resource path, a group label, whether it
 * loops and its volume. AudioManager reads these when it first creates that sound's source.
 */
using BDFramework.Mgr;

namespace DistortionMission
{
    public class BaseAudioAttribute : ManagerAttribute
    {
        public string path { get; private set; }
        public string group { get; private set; }
        public bool loop { get; private set; }
        public float volume { get; private set; }

        public BaseAudioAttribute(string name, string path, string group, bool loop, float volume) : base(name)
        {
            this.path = path;
            this.group = group;
            this.loop = loop;
            this.volume = volume;
        }
    }
}
