/*
 * Effect 9 ignores both argument lists and only calls commitChange on the GameInfo value data.
 */
using System.Collections.Generic;

namespace DistortionMission
{
    [EventEffect(9,"更新0参数的图片组件的runtime的路径")]
    public class GameInfoUpdate : IEventEffect
    {
        public void excuteEffect(List<string> outputArgs, List<string> inputArgs)
        {
            ValueManager.Inst.getValueDataField(ValueDataEnum.GameInfo).commitChange();
        }
    }
}
