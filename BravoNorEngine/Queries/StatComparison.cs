/*
 * Compares integer stats for queries and orders values for target sorting.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    // The serializer's copies name the members differently; names with the same meaning share a value.
    public enum StatComparisonOperator
    {
        LessThan = 0,
        LessThanOrEqual = 1,
        LessThanEqual = 1,
        EqualThan = 2,
        Equals = 2,
        GreaterThanEqual = 3
    }

    public static class StatComparisonEvaluator
    {
        /// <summary>
        /// LessThanEqual and Equals share their values with LessThanOrEqual and EqualThan, so those
        /// cases cover them too. The default branch handles GreaterThanEqual and any unnamed value
        /// as actual &gt;= desired.
        /// </summary>
        public static bool CompareValue(int actual, int desired, StatComparisonOperator comparisonOperator)
        {
            switch (comparisonOperator)
            {
                case StatComparisonOperator.LessThan:
                    return actual < desired;
                case StatComparisonOperator.LessThanOrEqual:
                    return actual <= desired;
                case StatComparisonOperator.EqualThan:
                    return actual == desired;
                default:
                    return actual >= desired;
            }
        }

        public static int CompareValueForSort(int first, int second, TargetScopeSortMethod method)
        {
            // HighToLow swaps the operands: first 3 and second 5 give 5.CompareTo(3) = 1, which
            // places 5 first. Any other method sorts ascending.
            return method == TargetScopeSortMethod.HighToLow ? second.CompareTo(first) : first.CompareTo(second);
        }
    }
}
