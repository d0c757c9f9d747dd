/*
 * Test assertion helpers for MSTest. Only the nullable DateTime comparison with a tolerance has
 * logic of its own, and it throws AssertFailedException directly. The other overloads pass their
 * arguments straight to Assert.
 */
namespace MineSched.MSTest
{
    using System;
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    /// <summary>
    /// Unit test assertion helper.
    /// </summary>
    public static class AssertHelpers
    {
        /// <summary>
        /// Asserts that two nullable DateTime values are equal within <paramref name="tolerance"/>.
        /// </summary>
        public static void AreEqual(DateTime? expected, DateTime? actual, TimeSpan tolerance, string message = "",
            params object[] args)
        {
            // Two missing values count as equal.
            if (!expected.HasValue && !actual.HasValue)
            {
                return;
            }

            if (expected.HasValue && actual.HasValue)
            {
                // An exact match passes without measuring the gap.
                if (expected.Value == actual.Value)
                {
                    return;
                }

                // Subtracting the earlier time from the later one keeps the difference
                // non-negative. For example, expected 10:00:02 and actual 10:00:00 gives 2
                // seconds, which passes with a 2-second tolerance because the check below is
                // inclusive.
                TimeSpan diff = expected.Value < actual.Value ? actual.Value - expected.Value : expected.Value - actual.Value;
                if (diff <= tolerance)
                {
                    return;
                }

                // The default text is used only when the caller gave no message, and it replaces
                // any caller arguments.
                if (string.IsNullOrEmpty(message))
                {
                    message = "DateTime values are not equal. Expected {0} (with tolerance of {1}), but got {2}";
                    args = new object[] { expected, tolerance, actual };
                }

                throw new AssertFailedException(string.Format(message, args));
            }

            // Reached only when exactly one of the two values is missing.
            if (string.IsNullOrEmpty(message))
            {
                message = "DateTime does not have a value";
                args = new object[] { };
            }

            throw new AssertFailedException(string.Format(message, args));
        }

        /// <summary>
        /// No tolerance here: the values must be exactly equal, and two nulls also pass.
        /// </summary>
        public static void AreEqual(DateTime? lhs, DateTime? rhs, string message = "", params object[] args)
        {
            Assert.AreEqual<DateTime?>(lhs, rhs, message, args);
        }

        /// <summary>
        /// Equivalent: Assert.AreEqual(expected, actual, delta);
        /// </summary>
        public static void AreEqual(double expected, double actual, double delta)
        {
            Assert.AreEqual(expected, actual, delta);
        }

        /// <summary>
        /// Equivalent: Assert.IsTrue(condition);
        /// </summary>
        public static void IsTrue(bool condition)
        {
            Assert.IsTrue(condition);
        }

        /// <summary>
        /// Equivalent: Assert.IsTrue(condition, message);
        /// </summary>
        public static void IsTrue(bool condition, string message)
        {
            Assert.IsTrue(condition, message);
        }

        /// <summary>
        /// Equivalent: Assert.IsFalse(condition);
        /// </summary>
        public static void IsFalse(bool condition)
        {
            Assert.IsFalse(condition);
        }

        /// <summary>
        /// Equivalent: Assert.IsNotNull(obj);
        /// </summary>
        public static void IsNotNull(this object obj)
        {
            // Declared as an extension method, so it can be called as value.IsNotNull().
            Assert.IsNotNull(obj);
        }
    }
}
