/*
 * Holds one description line and its display type; the type defaults to Phenomenon when the
 * constructor omits it.
 */
namespace DistortionMission
{
    public class DescEntity
    {
        public DescType descType { get; set; }

        public string desc { get; set; }

        public DescEntity(string desc,DescType descType = DescType.Phenomenon)
        {
            this.desc = desc;
            this.descType = descType;
        }
    }
}
