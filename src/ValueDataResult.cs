using System.Collections.Generic;

namespace DistortionMission
{
    /// <summary>
    /// A value is either a single string or a list of strings.
    /// </summary>
    public class ValueDataResult
    {
        public string singleResult;

        public List<string> multipleResult;
    }
}
