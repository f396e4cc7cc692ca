using F23.StringSimilarity;

namespace ArcMiraViaTools
{
    internal static class DiceCoefficientExtensions
    {
        /// <summary>
        /// Sørensen–Dice similarity of the two strings' letter pairs: 1 for the same pairs, 0 for
        /// none in common.
        /// </summary>
        public static double DiceCoefficient(this string input, string compareTo)
        {
            return new SorensenDice(2).Similarity(input, compareTo);
        }
    }
}
