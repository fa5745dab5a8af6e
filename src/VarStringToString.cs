/*
 * Turns each #R{...} span in a string into Unity red rich text, leaving the rest unchanged.
 */
using System.Text.RegularExpressions;

namespace DistortionMission
{
    public static class VarStringToString
    {
        /// <summary>
        /// #R{text} becomes red rich text.
        /// </summary>
        public static string translateVarStringToString(string varString)
        {
            // The lazy match ends each span at its first closing brace, so "#R{a}b#R{c}" becomes
            // two red spans.
            return Regex.Replace(varString, @"#R\{(.*?)\}", "<color=#FF0000>$1</color>");
        }
    }
}
