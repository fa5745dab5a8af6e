/*
 * One field of player data: values are read by key and set as a string or a list of strings.
 * ValueData keeps sets in memory until commitChange writes them.
 */
using System.Collections.Generic;

namespace DistortionMission
{
    public interface IValueData
    {
        ValueDataResult getValue(string key);

        void setValue(string key, string value);

        void setValue(string key, List<string> value);

        /// <summary>
        /// 保存这一组数据
        /// </summary>
        void commitChange();
    }
}
