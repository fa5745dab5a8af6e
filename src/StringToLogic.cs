/*
 * Evaluates condition strings against the player's data. "true" and "false" return directly.
 * Anything else is split into field, key, operator and value; the key's current value is read
 * through ValueManager and compared with the value.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DistortionMission
{
    public static class StringToLogic
    {
        // Field.key OP value, for example "GameInfo.role >= 1"
        private static readonly Regex conditionRegex = new Regex(@"^(\w+)\.(\w+)\s*(==|!=|>=|<=|>|<)\s*(.*)$");

        public static bool getConResult(string conString)
        {
            conString = conString.Trim();
            if (conString.CompareTo("true") == 0)
            {
                return true;
            }
            if (conString.CompareTo("false") == 0)
            {
                return false;
            }

            // Regex groups are: 1 the field name, 2 the key, 3 the operator, 4 the value. The
            // two-character operators come first in the pattern, so ">=" is never read as ">"
            // followed by a value starting with "=".
            var match = conditionRegex.Match(conString);
            // The field must match a ValueDataEnum member exactly, for example GameInfo, since
            // Enum.Parse is case-sensitive here.
            var valueDataEnum = (ValueDataEnum)Enum.Parse(typeof(ValueDataEnum), match.Groups[1].Value);
            var left = ValueManager.Inst.getValueDataField(valueDataEnum).getValue(match.Groups[2].Value).singleResult;
            var right = match.Groups[4].Value.Trim();

            // Numbers compare as numbers, anything else as text
            double leftNumber;
            double rightNumber;
            int compare;
            // For example, "2" vs "10" compares as numbers, giving 2 < 10. "b" vs "ab" compares
            // ordinally, giving "b" > "ab".
            if (double.TryParse(left, NumberStyles.Float, CultureInfo.InvariantCulture, out leftNumber) &&
                double.TryParse(right, NumberStyles.Float, CultureInfo.InvariantCulture, out rightNumber))
            {
                compare = leftNumber.CompareTo(rightNumber);
            }
            else
            {
                compare = string.CompareOrdinal(left, right);
            }

            switch (match.Groups[3].Value)
            {
                case "==": return compare == 0;
                case "!=": return compare != 0;
                case ">=": return compare >= 0;
                case "<=": return compare <= 0;
                case ">": return compare > 0;
                // Only "<" reaches the default, since the pattern allows no other operator.
                default: return compare < 0;
            }
        }
    }
}
