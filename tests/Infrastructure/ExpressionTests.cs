/*
 * Tests the Expression evaluator: each case evaluates text against the fixed Vars table and checks
 * either the typed result or, for malformed text, the EvaluationException's type.
 */
using System.Collections.Generic;
using MivaTro.Enterprise.Infrastructure.Expressions;
using Xunit;

namespace Shout.Tests.Infrastructure
{
    public class ExpressionTests
    {
        /// <summary>
        /// The names order, band and nothing contain or, and, not; s holds quoted text with or in
        /// it.
        /// </summary>
        private static readonly Dictionary<string, object> Vars = new Dictionary<string, object>
        {
            { "a", 4m }, { "b", 1m }, { "order", 1m }, { "band", 2m }, { "nothing", 3m }, { "s", "\"x or y\"" }
        };

        private static T Eval<T>(string text)
        {
            // A name missing from Vars makes the dictionary lookup throw KeyNotFoundException.
            return new Expression(text, name => Vars[name]).Evaluate<T>();
        }

        [Fact]
        public void EvaluatesArithmeticComparisonAndLogicWithVariables()
        {
            // With a = 4, (4 + 2) * 3 is 18, so >= holds; b is 1, so not (1 == 2) is true.
            Assert.True(Eval<bool>("(${a} + 2) * 3 >= 18 and not (${b} == 2)"));
            Assert.Equal(7, Eval<int>("1 + 2 * 3"));
            // 3 ^ 2 is 9, then 2 ^ 9 is 512, so ^ groups from the right; left grouping would give
            // 64.
            Assert.Equal(512, Eval<int>("2 ^ 3 ^ 2"));
            Assert.Equal(-1.5, Eval<double>("-(3 - 1.5)"));
            // Each function argument is complete at its comma, and a minus after one is unary.
            Assert.Equal(3, Eval<int>("max(1 + 1, 3)"));
            Assert.Equal(2, Eval<int>("max(2, -3)"));
        }

        [Fact]
        public void WordOperatorsInsideNamesDoNotSplitThem()
        {
            Assert.True(Eval<bool>("order == 1"));
            Assert.True(Eval<bool>("(band == 2) and (nothing == 3)"));
            // order is 1, so the left side is false and the result rests on band == 2.
            Assert.True(Eval<bool>("(order == 5) or (band == 2)"));
        }

        [Fact]
        public void OperatorsInsideQuotesAreText()
        {
            Assert.True(Eval<bool>("\"x or y\" == ${s}"));
        }

        [Theory]
        [InlineData("(1 + 2", EvaluationExceptionType.UnmatchedParentheses)]
        [InlineData("1 + 2)", EvaluationExceptionType.UnmatchedParentheses)]
        [InlineData("1 +", EvaluationExceptionType.InsufficientArguments)]
        public void MalformedExpressionsThrow(string text, EvaluationExceptionType type)
        {
            var error = Assert.Throws<EvaluationException>(() => Eval<int>(text));
            Assert.Equal(type, error.Type);
        }
    }
}
