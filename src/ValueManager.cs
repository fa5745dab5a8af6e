/*
 * Hands out one ValueData per field, creating it on the first request. Its file or defaults are
 * read once, and later changes are shared by every caller.
 */
using System.Collections.Generic;
using BDFramework.Mgr;

namespace DistortionMission
{
    public class ValueManager : ManagerBase<ValueManager, ManagerAttribute>
    {
        private Dictionary<ValueDataEnum, IValueData> valueDataMap;

        public override void Init()
        {
            valueDataMap = new Dictionary<ValueDataEnum, IValueData>();
        }

        public IValueData getValueDataField(ValueDataEnum valueDataEnum)
        {
            if (!valueDataMap.ContainsKey(valueDataEnum))
            {
                valueDataMap.Add(valueDataEnum, new ValueData(valueDataEnum));
            }
            return valueDataMap[valueDataEnum];
        }
    }
}
