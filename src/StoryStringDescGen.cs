namespace DistortionMission
{
    /// <summary>
    /// The default description generator: queues the current story's string for the index.
    /// </summary>
    [DescGen((int)DescGenEnum.StoryString)]
    public class StoryStringDescGen : IDescGen
    {
        public void getDescGen(int index)
        {
            getDescGen(index, (int)DescType.Phenomenon);
        }

        public void getDescGen(int index, int descType)
        {
            var desc = JsonRelatedManager.Inst.getAString(index.ToString());
            DescGenManager.Inst.eventInnerDescList.Enqueue(new DescEntity(desc, (DescType)descType));
        }
    }
}
