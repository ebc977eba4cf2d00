/*
 * Evaluates an infix expression string in two passes each time Evaluate<T> is called. Parse hides
 * double-quoted text behind placeholder keys, splits the text into tokens and uses an operator
 * stack to reorder them into a postfix queue. Evaluate then walks that queue with a value stack,
 * resolving variables and placeholders through Resolve and the caller's callback, and applying the
 * operation classes to the values. The output queue, operator stack and placeholder table are
 * instance fields shared by both passes and rebuilt on every call, so Parse must finish before the
 * queue is walked. The single value left at the end goes to a typed evaluator chosen by T, whose
 * result is returned.
 */
using MivaTro.Enterprise.Infrastructure.Expressions.Evaluators;
using MivaTro.Enterprise.Infrastructure.Expressions.Operations;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace MivaTro.Enterprise.Infrastructure.Expressions
{
    /// <summary>
    /// Represents a class that is responsible for evaluating a logical expression.
    /// </summary>
    /// <remarks>
    /// This expression evaluation mechanism is based on Dijkstra's Shunting Yard algorithm.
    /// (See http://en.wikipedia.org/wiki/Shunting_yard_algorithm).
    /// </remarks>
    public class Expression
    {
        /// <summary>
        /// Called by Resolve with the name inside ${...}, or with the whole token text when it
        /// lacks that form; its return value is pushed as the operand.
        /// </summary>
        private readonly Func<string, object> variableEvaluator;
        /// <summary>
        /// Maps each placeholder key such as QS0 to the quoted text it replaced, outer quotes
        /// included; QuoteEvaluator fills it during Parse and Resolve reads it during Evaluate.
        /// </summary>
        private readonly IDictionary<string, string> quoteLookup;
        /// <summary>
        /// The postfix token sequence, with operands before their operator, built by Parse and
        /// consumed in order by Evaluate.
        /// </summary>
        private readonly Queue<ExpressionToken> output;
        /// <summary>
        /// Holds operators, functions, commas and left parentheses that are still waiting for their
        /// right operand or closing parenthesis during Parse; Parse empties it before returning
        /// normally.
        /// </summary>
        private readonly Stack<ExpressionToken> operators;

        /// <summary>
        /// Constructs a new Expression instance.
        /// </summary>
        /// <param name="expression">The expression that will be evaluated.</param>
        /// <param name="variableEvaluator">The variable evaluator that will evaluate ${Name} where Name is identified in the evaluator.</param>
        public Expression(string expression, Func<string, object> variableEvaluator)
        {
            this.ExpressionText = expression;
            this.variableEvaluator = variableEvaluator;

            // Nothing is parsed here; the text is tokenized again on every Evaluate call, so a
            // malformed expression only fails when it is evaluated.
            this.output = new Queue<ExpressionToken>();
            this.operators = new Stack<ExpressionToken>();
            this.quoteLookup = new Dictionary<string, string>();
        }

        #region Public Properties

        /// <summary>
        /// Gets the expression that will be evaluated when the `Evaluate` method is called.
        /// </summary>
        public string ExpressionText
        {
            get;
            private set;
        }

        /// <summary>
        /// Evaluates the `Expression` using the given output type.
        /// </summary>
        /// <typeparam name="T">The output type of the returned operand.</typeparam>
        /// <returns>Gets the result of evaluation with the given type.</returns>
        public T Evaluate<T>()
        {
            // Parse clears and refills the shared fields, so repeated calls start fresh. It runs
            // before the output type is checked, so a malformed expression raises its parse error
            // even when T is unsupported.
            this.Parse(this.ExpressionText);

            var evaluator = GetTypedEvaluator<T>();
            // A non-generic stack of operands held as objects: raw token text for literals, and
            // whatever the callback or the operations return.
            var stack = new Stack();

            // For 1 + 2 * 3 the queue is 1 2 3 * +. The three literals are pushed, Multiply
            // replaces 2 and 3 with its result, and Plus then combines 1 with that result.
            foreach (var token in this.output)
            {
                // Comma, parenthesis and None tokens are never acted on here; a comma goes to the
                // output when its function's ')' or the end of the expression flushes the stack.
                switch (token.Type)
                {
                    case ExpressionTokenType.Literal:
                        // A literal is pushed as its original text, for example 2.5 or true; each
                        // operation parses the text it receives.
                        stack.Push(token.Value);
                        break;

                    case ExpressionTokenType.Variable:
                        // Variable tokens include the placeholder keys for quoted text, which
                        // Resolve turns back into the quoted string.
                        stack.Push(this.Resolve(token.Value));
                        break;

                    // Binary Operators
                    case ExpressionTokenType.Plus:
                    case ExpressionTokenType.Minus:
                    case ExpressionTokenType.Multiply:
                    case ExpressionTokenType.Divide:
                    case ExpressionTokenType.Modulus:
                    case ExpressionTokenType.Exponent:
                    case ExpressionTokenType.Equals:
                    case ExpressionTokenType.NotEquals:
                    case ExpressionTokenType.LessThan:
                    case ExpressionTokenType.GreaterThan:
                    case ExpressionTokenType.LessThanOrEquals:
                    case ExpressionTokenType.GreaterThanOrEquals:
                    case ExpressionTokenType.LogicalOr:
                    case ExpressionTokenType.LogicalAnd:
                    case ExpressionTokenType.Maximum:
                    case ExpressionTokenType.Minimum:
                        // Max and Min are binary here; their two arguments reach the stack
                        // separated only by an ignored Comma token.
                        ExecuteBinaryOperation(token.Type, stack);
                        break;

                    // Unary Operators
                    case ExpressionTokenType.UnaryMinus:
                    case ExpressionTokenType.LogicalNot:
                    case ExpressionTokenType.Absolute:
                    case ExpressionTokenType.Sine:
                    case ExpressionTokenType.Cosine:
                    case ExpressionTokenType.Tangent:
                    case ExpressionTokenType.ArcSine:
                    case ExpressionTokenType.ArcCosine:
                    case ExpressionTokenType.ArcTangent:
                    case ExpressionTokenType.HyperbolicSine:
                    case ExpressionTokenType.HyperbolicCosine:
                    case ExpressionTokenType.HyperbolicTangent:
                    case ExpressionTokenType.SquareRoot:
                    case ExpressionTokenType.Sign:
                        // A function arrives after its parenthesized argument has been evaluated,
                        // so sqrt(16) is queued as 16 SquareRoot.
                        ExecuteUnaryOperation(token.Type, stack);
                        break;
                }
            }

            // A well-formed expression leaves exactly one value. (1)(2) leaves two and an empty or
            // blank expression leaves none, and both reach the exception below.
            if (stack.Count == 1)
            {
                return evaluator.Evaluate(stack.Pop());
            }

            throw new EvaluationException();
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Execute a binary operation on the operands specified in the stack.
        /// </summary>
        /// <param name="type">The type of operation that will be performed.</param>
        /// <param name="stack">The stack containing operand values.</param>
        /// <remarks>
        /// The top two items from the stack will be popped off and act as the arguments for the operation.
        /// The resulting value will pushed onto the stack.
        /// </remarks>
        /// <exception cref="MivaTro.Enterprise.Infrastructure.Expressions.EvaluationException">
        /// There was an error evaluating the operation.
        /// </exception>
        private static void ExecuteBinaryOperation(ExpressionTokenType type, Stack stack)
        {
            if (stack.Count >= 2)
            {
                // The right operand is on top, so it is popped first. For 5 - 2 the stack holds 5
                // then 2, giving argument1 = 5 and argument2 = 2.
                var argument2 = stack.Pop();
                var argument1 = stack.Pop();

                var result = ExecuteBinaryOperation(type, argument1, argument2);
                stack.Push(result);
            }
            else
            {
                // For example, the text 1 + queues as 1 +, and Plus then finds a single operand.
                throw new EvaluationException(EvaluationExceptionType.InsufficientArguments);
            }
        }

        /// <summary>
        /// Evaluates a unary operation on the operand specified in the stack.
        /// </summary>
        /// <param name="type">The type of operation that will be performed.</param>
        /// <param name="stack">The stack containing operand values.</param>
        /// <remarks>
        /// The top item from the stack will be popped off and act as the argument for the operation.
        /// The resulting value will pushed onto the stack.
        /// </remarks>
        /// <exception cref="MivaTro.Enterprise.Infrastructure.Expressions.EvaluationException">
        /// There was an error evaluating the operation.
        /// </exception>
        private static void ExecuteUnaryOperation(ExpressionTokenType type, Stack stack)
        {
            if (stack.Count >= 1)
            {
                // For example, a lone - is read as unary minus and queued with no operand, so this
                // branch is skipped and the exception below is thrown.
                var argument = stack.Pop();

                var result = ExecuteUnaryOperation(type, argument);
                stack.Push(result);
            }
            else
            {
                throw new EvaluationException(EvaluationExceptionType.InsufficientArguments);
            }
        }

        /// <summary>
        /// Executes a binary expression operation (e.g "ARG1" + "ARG2").
        /// </summary>
        /// <param name="type">The expression operation type that will be performed.</param>
        /// <param name="argument1">The first argument to be processed.</param>
        /// <param name="argument2">The second argument to be processed.</param>
        /// <returns>Gets the resulting value from processing both arguments.</returns>
        /// <exception cref="MivaTro.Enterprise.Infrastructure.Expressions.EvaluationException">
        /// There was an error evaluating the operation.
        /// </exception>
        private static object ExecuteBinaryOperation(ExpressionTokenType type, object argument1, object argument2)
        {
            // Multiply, Divide, Modulus, Maximum and Minimum share MathOperation, which receives
            // the token type to pick the calculation; every other type has its own operation
            // class.
            switch (type)
            {
                case ExpressionTokenType.Plus:
                    return PlusOperation.Evaluate(argument1, argument2);
                case ExpressionTokenType.Minus:
                    return MinusOperation.Evaluate(argument1, argument2);
                case ExpressionTokenType.Multiply:
                    return MathOperation.Evaluate(type, argument1, argument2);
                case ExpressionTokenType.Divide:
                    return MathOperation.Evaluate(type, argument1, argument2);
                case ExpressionTokenType.Modulus:
                    return MathOperation.Evaluate(type, argument1, argument2);
                case ExpressionTokenType.Exponent:
                    return ExponentOperation.Evaluate(argument1, argument2);
                case ExpressionTokenType.Equals:
                    return EqualsOperation.Evaluate(argument1, argument2);
                case ExpressionTokenType.NotEquals:
                    return NotEqualsOperation.Evaluate(argument1, argument2);
                case ExpressionTokenType.LessThan:
                    return LessThanOperation.Evaluate(argument1, argument2);
                case ExpressionTokenType.LessThanOrEquals:
                    return LessThanOrEqualsOperation.Evaluate(argument1, argument2);
                case ExpressionTokenType.GreaterThan:
                    return GreaterThanOperation.Evaluate(argument1, argument2);
                case ExpressionTokenType.GreaterThanOrEquals:
                    return GreaterThanOrEqualsOperation.Evaluate(argument1, argument2);
                case ExpressionTokenType.LogicalOr:
                    return OrOperation.Evaluate(argument1, argument2);
                case ExpressionTokenType.LogicalAnd:
                    return AndOperation.Evaluate(argument1, argument2);
                case ExpressionTokenType.Maximum:
                    return MathOperation.Evaluate(type, argument1, argument2);
                case ExpressionTokenType.Minimum:
                    return MathOperation.Evaluate(type, argument1, argument2);
                default:
                    throw new EvaluationException(EvaluationExceptionType.InsufficientArguments);
            }
        }

        /// <summary>
        /// Executes a unary expression operation (e.g !"ARG1").
        /// </summary>
        /// <param name="type">The expression operation type that will be performed.</param>
        /// <param name="argument">The argument to use in the unary operation.</param>
        /// <returns>Gets the resulting value from processing the specified argument with the specified unary operation.</returns>
        /// <exception cref="MivaTro.Enterprise.Infrastructure.Expressions.EvaluationException">
        /// There was an error evaluating the operation.
        /// </exception>
        private static object ExecuteUnaryOperation(ExpressionTokenType type, object argument)
        {
            // LogicalNot has its own class; unary minus and every single-argument function go to
            // MathOperation together with the token type.
            switch (type)
            {
                case ExpressionTokenType.LogicalNot:
                    return NotOperation.Evaluate(argument);
                case ExpressionTokenType.UnaryMinus:
                case ExpressionTokenType.Absolute:
                case ExpressionTokenType.Sine:
                case ExpressionTokenType.Cosine:
                case ExpressionTokenType.Tangent:
                case ExpressionTokenType.ArcSine:
                case ExpressionTokenType.ArcCosine:
                case ExpressionTokenType.ArcTangent:
                case ExpressionTokenType.HyperbolicSine:
                case ExpressionTokenType.HyperbolicCosine:
                case ExpressionTokenType.HyperbolicTangent:
                case ExpressionTokenType.SquareRoot:
                case ExpressionTokenType.Sign:
                    return MathOperation.Evaluate(type, argument);
                default:
                    throw new EvaluationException(EvaluationExceptionType.InsufficientArguments);
            }
        }

        /// <summary>
        /// Maps T to the converter for the final stack value. Only bool, byte[], DateTime, double,
        /// int, long, string and TimeSpan are matched; any other type throws UnsupportedOutputType.
        /// </summary>
        private static ITypedEvaluator<T> GetTypedEvaluator<T>()
        {
            if (typeof(T) == typeof(bool))
            {
                return (ITypedEvaluator<T>)new BoolEvaluator();
            }
            else if (typeof(T) == typeof(byte[]))
            {
                return (ITypedEvaluator<T>)new ByteArrayEvaluator();
            }
            else if (typeof(T) == typeof(DateTime))
            {
                return (ITypedEvaluator<T>)new DateTimeEvaluator();
            }
            else if (typeof(T) == typeof(double))
            {
                return (ITypedEvaluator<T>)new DoubleEvaluator();
            }
            else if (typeof(T) == typeof(int))
            {
                return (ITypedEvaluator<T>)new Int32Evaluator();
            }
            else if (typeof(T) == typeof(long))
            {
                return (ITypedEvaluator<T>)new Int64Evaluator();
            }
            else if (typeof(T) == typeof(string))
            {
                return (ITypedEvaluator<T>)new StringEvaluator();
            }
            else if (typeof(T) == typeof(TimeSpan))
            {
                return (ITypedEvaluator<T>)new TimeSpanEvaluator();
            }
            else
            {
                throw new EvaluationException(EvaluationExceptionType.UnsupportedOutputType);
            }
        }

        /// <summary>
        /// Functions are the names followed by a parenthesized argument list. When ')' is reached,
        /// a function found under the removed '(' is moved to the output right after its arguments.
        /// Max and Min are listed here, though they are evaluated as binary operations.
        /// </summary>
        private static bool IsFunctionToken(ExpressionTokenType tokenType)
        {
            switch (tokenType)
            {
                case ExpressionTokenType.Absolute:
                case ExpressionTokenType.Sine:
                case ExpressionTokenType.Cosine:
                case ExpressionTokenType.Tangent:
                case ExpressionTokenType.ArcSine:
                case ExpressionTokenType.ArcCosine:
                case ExpressionTokenType.ArcTangent:
                case ExpressionTokenType.HyperbolicSine:
                case ExpressionTokenType.HyperbolicCosine:
                case ExpressionTokenType.HyperbolicTangent:
                case ExpressionTokenType.SquareRoot:
                case ExpressionTokenType.Sign:
                case ExpressionTokenType.Maximum:
                case ExpressionTokenType.Minimum:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// These are the tokens the precedence loops may pop, and after which a '-' is unary.
        /// Functions, parentheses and commas are not in the list, so every loop stops at the start
        /// of a group or an argument. UnaryMinus, Modulus and Exponent count as operators, so a
        /// following + - * or / pops them.
        /// </summary>
        private static bool IsOperatorToken(ExpressionTokenType tokenType)
        {
            switch (tokenType)
            {
                case ExpressionTokenType.Plus:
                case ExpressionTokenType.Minus:
                case ExpressionTokenType.Multiply:
                case ExpressionTokenType.Divide:
                case ExpressionTokenType.Modulus:
                case ExpressionTokenType.Exponent:
                case ExpressionTokenType.UnaryMinus:
                case ExpressionTokenType.Equals:
                case ExpressionTokenType.NotEquals:
                case ExpressionTokenType.LogicalNot:
                case ExpressionTokenType.LessThan:
                case ExpressionTokenType.GreaterThan:
                case ExpressionTokenType.LessThanOrEquals:
                case ExpressionTokenType.GreaterThanOrEquals:
                case ExpressionTokenType.LogicalOr:
                case ExpressionTokenType.LogicalAnd:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Parse the given expression into a series of tokens that can be evaluated.
        /// </summary>
        /// <param name="expression">The expression that will be parsed.</param>
        private void Parse(string expression)
        {
            // Records the previous handled token so that '-' and '!' can tell a prefix position
            // (start, after '(' or after an operator) from an infix one.
            ExpressionToken lastToken = default(ExpressionToken);

            // All three are cleared before the quote replacement, so placeholder numbering
            // restarts at QS0 and no tokens from a previous call remain.
            this.output.Clear();
            this.operators.Clear();
            this.quoteLookup.Clear();
            // Each double-quoted run, which may contain backslash escapes, is swapped for a key
            // such as QS0 before splitting. Operators, commas and parentheses inside quotes are
            // therefore not split off; for example, name == "a+b" becomes name == QS0.
            expression = Regex.Replace(expression, @"""([^""\\]*(\\.[^""\\]*)*)""", QuoteEvaluator, RegexOptions.Multiline);
            // The capture group keeps each delimiter as its own token. Word operators must be
            // preceded and followed by whitespace or a parenthesis,
            // so 'order' is not split at 'or', but 'x and' at the very end stays whole.
            var tokens = Regex.Split(expression, @"([+\-*/^%()]|==|!=|>=|>|<=|<|\|\||\&\&|!|,|(?:(?<=[\s\(\)])(?:not|or|and)(?=[\s\(\)])))", RegexOptions.Multiline | RegexOptions.IgnoreCase);

            lastToken.Type = ExpressionTokenType.None;

            // Each piece is trimmed, and empty pieces from adjacent delimiters are skipped. Text
            // between two delimiters forms one token even if it contains spaces, so 1 2 is a
            // single operand.
            foreach (string value in tokens.Select(x => x.Trim()))
            {
                if (!string.IsNullOrEmpty(value))
                {
                    var token = new ExpressionToken()
                    {
                        Value = value,
                        Type = ExpressionTokenType.None
                    };

                    // Only the switch uses the lowercase form. Function names and word operators
                    // therefore match in any letter case, while token.Value keeps the original
                    // spelling for literals, variables and placeholder keys.
                    var valueLower = value.ToLower();
                    switch (valueLower)
                    {
                        // Logical Expressions             
                        case "!":
                        case "not":
                            token.Type = ExpressionTokenType.LogicalNot;
                            // In prefix position the operator is pushed without popping, so it
                            // applies to the operand that follows: ! a && b gives a ! b &&.
                            if (lastToken.Type == ExpressionTokenType.None || lastToken.Type == ExpressionTokenType.LeftParenthesis || IsOperatorToken(lastToken.Type))
                            {
                                this.operators.Push(token);
                            }
                            else
                            {
                                ProcessOperatorToken(token);
                            }
                            break;
                        // Every logical and comparison operator goes through ProcessOperatorToken,
                        // which gives them a single shared precedence below arithmetic.
                        case "||":
                        case "or":
                            token.Type = ExpressionTokenType.LogicalOr;
                            ProcessOperatorToken(token);
                            break;
                        case "&&":
                        case "and":
                            token.Type = ExpressionTokenType.LogicalAnd;
                            ProcessOperatorToken(token);
                            break;
                        case "==":
                            token.Type = ExpressionTokenType.Equals;
                            ProcessOperatorToken(token);
                            break;
                        case "!=":
                            token.Type = ExpressionTokenType.NotEquals;
                            ProcessOperatorToken(token);
                            break;
                        case ">":
                            token.Type = ExpressionTokenType.GreaterThan;
                            ProcessOperatorToken(token);
                            break;
                        case ">=":
                            token.Type = ExpressionTokenType.GreaterThanOrEquals;
                            ProcessOperatorToken(token);
                            break;
                        case "<":
                            token.Type = ExpressionTokenType.LessThan;
                            ProcessOperatorToken(token);
                            break;
                        case "<=":
                            token.Type = ExpressionTokenType.LessThanOrEquals;
                            ProcessOperatorToken(token);
                            break;

                        // Binary Operations
                        case "+":
                            token.Type = ExpressionTokenType.Plus;

                            // Pops pending arithmetic operators (+, -, *, /, %, ^ and unary minus)
                            // so that they run first, which makes + left-associative and weaker
                            // than * and /. It stops at comparisons, logical operators, '!', '(',
                            // commas and functions, because those must apply after the sum. For
                            // example, 6 - 2 + 1 gives 6 2 - 1 +.
                            while (operators.Count > 0)
                            {
                                var top = operators.Peek();

                                if (!IsOperatorToken(top.Type) ||
                                    top.Type == ExpressionTokenType.Equals || top.Type == ExpressionTokenType.NotEquals ||
                                    top.Type == ExpressionTokenType.GreaterThan || top.Type == ExpressionTokenType.GreaterThanOrEquals ||
                                    top.Type == ExpressionTokenType.LessThan || top.Type == ExpressionTokenType.LessThanOrEquals ||
                                    top.Type == ExpressionTokenType.LogicalAnd || top.Type == ExpressionTokenType.LogicalOr ||
                                    top.Type == ExpressionTokenType.LogicalNot)
                                {
                                    break;
                                }
                                else
                                {
                                    this.output.Enqueue(this.operators.Pop());
                                    if (!(operators.Count > 0 && IsOperatorToken(operators.Peek().Type)))
                                    {
                                        break;
                                    }
                                }
                            }
                            this.operators.Push(token);
                            break;
                        case "-":
                            // Unary minus condition: at the start of an expression or of an argument
                            if ((lastToken.Type == ExpressionTokenType.None || lastToken.Type == ExpressionTokenType.LeftParenthesis || lastToken.Type == ExpressionTokenType.Comma || IsOperatorToken(lastToken.Type)))
                            {
                                // Unary minus is pushed without popping so it binds to the next
                                // operand; a later + - * or / pops it first, so -2 * 3 gives 2
                                // UnaryMinus 3 *, and in 2 - -3 the second '-' is unary.
                                token.Type = ExpressionTokenType.UnaryMinus;
                                this.operators.Push(token);
                            }
                            else
                            {
                                // Binary minus uses the same popping rule as +, so 5 - 2 - 1 gives
                                // 5 2 - 1 - and groups from the left.
                                token.Type = ExpressionTokenType.Minus;

                                while (operators.Count > 0)
                                {
                                    var top = operators.Peek();

                                    if (!IsOperatorToken(top.Type) ||
                                        top.Type == ExpressionTokenType.Equals || top.Type == ExpressionTokenType.NotEquals ||
                                        top.Type == ExpressionTokenType.GreaterThan || top.Type == ExpressionTokenType.GreaterThanOrEquals ||
                                        top.Type == ExpressionTokenType.LessThan || top.Type == ExpressionTokenType.LessThanOrEquals ||
                                        top.Type == ExpressionTokenType.LogicalAnd || top.Type == ExpressionTokenType.LogicalOr ||
                                        top.Type == ExpressionTokenType.LogicalNot)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        this.output.Enqueue(this.operators.Pop());
                                        if (!(operators.Count > 0 && IsOperatorToken(operators.Peek().Type)))
                                        {
                                            break;
                                        }
                                    }
                                }
                                this.operators.Push(token);
                            }
                            break;
                        case "*":
                            token.Type = ExpressionTokenType.Multiply;

                            // Unlike the + loop, this also stops at + and -, so a pending sum
                            // stays below the product. For example, 1 + 2 * 3 gives 1 2 3 * +,
                            // while 8 / 2 * 2 pops the '/' first and gives 8 2 / 2 *.
                            while (operators.Count > 0)
                            {
                                var top = operators.Peek();

                                if (!IsOperatorToken(top.Type) ||
                                    top.Type == ExpressionTokenType.Plus || top.Type == ExpressionTokenType.Minus ||
                                    top.Type == ExpressionTokenType.Equals || top.Type == ExpressionTokenType.NotEquals ||
                                    top.Type == ExpressionTokenType.GreaterThan || top.Type == ExpressionTokenType.GreaterThanOrEquals ||
                                    top.Type == ExpressionTokenType.LessThan || top.Type == ExpressionTokenType.LessThanOrEquals ||
                                    top.Type == ExpressionTokenType.LogicalAnd || top.Type == ExpressionTokenType.LogicalOr ||
                                    top.Type == ExpressionTokenType.LogicalNot)
                                {
                                    break;
                                }
                                else
                                {
                                    this.output.Enqueue(this.operators.Pop());
                                    if (!(operators.Count > 0 && IsOperatorToken(operators.Peek().Type)))
                                    {
                                        break;
                                    }
                                }
                            }
                            this.operators.Push(token);
                            break;
                        case "/":
                            token.Type = ExpressionTokenType.Divide;

                            // Uses the same rule as *, so 2 * 6 / 3 gives 2 6 * 3 / and products
                            // and quotients are evaluated from the left.
                            while (operators.Count > 0)
                            {
                                var top = operators.Peek();

                                if (!IsOperatorToken(top.Type) ||
                                    top.Type == ExpressionTokenType.Plus || top.Type == ExpressionTokenType.Minus ||
                                    top.Type == ExpressionTokenType.Equals || top.Type == ExpressionTokenType.NotEquals ||
                                    top.Type == ExpressionTokenType.GreaterThan || top.Type == ExpressionTokenType.GreaterThanOrEquals ||
                                    top.Type == ExpressionTokenType.LessThan || top.Type == ExpressionTokenType.LessThanOrEquals ||
                                    top.Type == ExpressionTokenType.LogicalAnd || top.Type == ExpressionTokenType.LogicalOr ||
                                    top.Type == ExpressionTokenType.LogicalNot)
                                {
                                    break;
                                }
                                else
                                {
                                    this.output.Enqueue(this.operators.Pop());
                                    if (!(operators.Count > 0 && IsOperatorToken(operators.Peek().Type)))
                                    {
                                        break;
                                    }
                                }
                            }
                            this.operators.Push(token);
                            break;
                        case "%":
                            token.Type = ExpressionTokenType.Modulus;
                            // Pushed without popping anything, so it takes the operand on its
                            // right before any pending operator: 2 * 7 % 4 gives 2 7 4 % *.
                            this.operators.Push(token);
                            break;
                        case "^":
                            token.Type = ExpressionTokenType.Exponent;
                            // Also pushed without popping, so chains group from the right: 2 ^ 3 ^
                            // 2 gives 2 3 2 ^ ^, that is 2 ^ (3 ^ 2). A following + - * or / still
                            // pops it.
                            this.operators.Push(token);
                            break;

                        // Mathematical Operations
                        case "abs":
                            // Function names wait on the stack until their closing ')' moves them
                            // to the output; the '(' that follows is pushed on top of them.
                            token.Type = ExpressionTokenType.Absolute;
                            this.operators.Push(token);
                            break;
                        case "max":
                            // max and min expect two comma-separated arguments, because they are
                            // evaluated as binary operations.
                            token.Type = ExpressionTokenType.Maximum;
                            this.operators.Push(token);
                            break;
                        case "min":
                            token.Type = ExpressionTokenType.Minimum;
                            this.operators.Push(token);
                            break;
                        case "sqrt":
                            token.Type = ExpressionTokenType.SquareRoot;
                            this.operators.Push(token);
                            break;
                        case "sign":
                            token.Type = ExpressionTokenType.Sign;
                            this.operators.Push(token);
                            break;

                        // Trigonometry
                        case "sin":
                            token.Type = ExpressionTokenType.Sine;
                            this.operators.Push(token);
                            break;
                        case "cos":
                            token.Type = ExpressionTokenType.Cosine;
                            this.operators.Push(token);
                            break;
                        case "tan":
                            token.Type = ExpressionTokenType.Tangent;
                            this.operators.Push(token);
                            break;
                        case "asin":
                            token.Type = ExpressionTokenType.ArcSine;
                            this.operators.Push(token);
                            break;
                        case "acos":
                            token.Type = ExpressionTokenType.ArcCosine;
                            this.operators.Push(token);
                            break;
                        case "atan":
                            token.Type = ExpressionTokenType.ArcTangent;
                            this.operators.Push(token);
                            break;
                        case "sinh":
                            token.Type = ExpressionTokenType.HyperbolicSine;
                            this.operators.Push(token);
                            break;
                        case "cosh":
                            token.Type = ExpressionTokenType.HyperbolicCosine;
                            this.operators.Push(token);
                            break;
                        case "tanh":
                            token.Type = ExpressionTokenType.HyperbolicTangent;
                            this.operators.Push(token);
                            break;

                        // Parameter Related Operations
                        case ",":
                            token.Type = ExpressionTokenType.Comma;
                            // The argument before the comma is finished: its operators are output
                            // down to the '('. The comma itself stays on the stack and is output
                            // with everything above the '(' when ')' is reached.
                            while (operators.Count > 0 && operators.Peek().Type != ExpressionTokenType.LeftParenthesis)
                            {
                                this.output.Enqueue(this.operators.Pop());
                            }
                            // Because the comma becomes lastToken, a '-' right after it is read as
                            // unary, as in max(1, -2).
                            this.operators.Push(token);
                            break;

                        // Grouping Operations
                        case "(":
                            token.Type = ExpressionTokenType.LeftParenthesis;
                            // Acts as a floor for the precedence loops, which stop at any
                            // non-operator token, so operators inside the group are kept apart
                            // from those outside it.
                            this.operators.Push(token);
                            break;

                        case ")":
                            token.Type = ExpressionTokenType.RightParenthesis;

                            // Moves everything above the matching '(' to the output, commas
                            // included, and then discards the '('. Running out of stack first
                            // means there is no matching '(', so 1 + 2) throws
                            // UnmatchedParentheses.
                            if (operators.Count > 0)
                            {
                                while (operators.Peek().Type != ExpressionTokenType.LeftParenthesis)
                                {
                                    this.output.Enqueue(this.operators.Pop());
                                    if (operators.Count == 0)
                                    {
                                        throw new EvaluationException(EvaluationExceptionType.UnmatchedParentheses);
                                    }
                                }

                                operators.Pop();
                            }

                            // A function name found under the removed '(' follows its arguments
                            // into the output, so sqrt(x + 1) gives x 1 + sqrt.
                            if (operators.Count > 0 && IsFunctionToken(operators.Peek().Type))
                            {
                                this.output.Enqueue(this.operators.Pop());
                            }

                            break;

                        default:
                            // Anything else is an operand. Text that decimal.TryParse accepts
                            // under the current culture, or that reads as true or false, becomes a
                            // Literal. Everything else becomes a Variable for Resolve to look up
                            // later, including ${name} forms, bare names and QS placeholder keys.
                            token.Type = (decimal.TryParse(token.Value, out _) || bool.TryParse(token.Value, out _)) ? ExpressionTokenType.Literal : ExpressionTokenType.Variable;
                            this.output.Enqueue(token);
                            break;
                    }

                    // Every handled token becomes lastToken, including ')', so in (1) - 2 the
                    // minus is read as binary.
                    lastToken = token;
                }
            }

            // Flushes pending operators in stack order; a '(' still present never had its ')', so
            // (1 + 2 throws UnmatchedParentheses.
            while (operators.Count > 0)
            {
                ExpressionToken token = this.operators.Pop();
                if (token.Type == ExpressionTokenType.LeftParenthesis)
                {
                    throw new EvaluationException(EvaluationExceptionType.UnmatchedParentheses);
                }
                this.output.Enqueue(token);
            }
        }

        /// <summary>
        /// Handles comparison and logical operators, and '!' in infix position. It pops every
        /// pending operator down to the nearest '(', comma, function or the stack bottom, so
        /// arithmetic and earlier comparisons all run first, and then pushes the new token. These
        /// operators therefore share one precedence and group from the left: 1 + 2 == 3 gives 1 2 +
        /// 3 ==, and a || b &amp;&amp; c gives a b || c &amp;&amp;.
        /// </summary>
        private void ProcessOperatorToken(ExpressionToken token)
        {
            while (operators.Count > 0)
            {
                var top = operators.Peek();

                if (!IsOperatorToken(top.Type))
                {
                    break;
                }
                else
                {
                    this.output.Enqueue(this.operators.Pop());
                    if (!(operators.Count > 0))
                    {
                        break;
                    }
                }
            }
            this.operators.Push(token);
        }

        /// <summary>
        /// Regex callback used by Parse. It stores the whole match, quotes and escapes included,
        /// under the next free key and puts that key in the text, so the first quoted string
        /// becomes QS0 and the second QS1. The keys stay distinct because Parse clears the lookup
        /// before replacing.
        /// </summary>
        private string QuoteEvaluator(Match match)
        {
            var key = string.Format("QS{0}", this.quoteLookup.Count);
            this.quoteLookup.Add(key, match.Value);
            return key;
        }

        /// <summary>
        /// Turns a Variable token into a value. A placeholder key returns its quoted text with
        /// escape sequences converted by Regex.Unescape, still wrapped in the outer quotes that
        /// GetLiteralString later strips. ${name} passes only the name to the callback, so
        /// ${order.total} passes order.total. Any other text, including ${...} containing
        /// characters other than letters, digits and dots, is passed to the callback whole.
        /// </summary>
        private object Resolve(object input)
        {
            var key = input.ToString();

            string value;
            if (this.quoteLookup.TryGetValue(key, out value))
            {
                return Regex.Unescape(value);
            }

            var regex = new Regex(@"^\$\{([a-zA-Z0-9.]+)\}$");
            var match = regex.Match(key);
            if (match.Success)
            {
                return this.variableEvaluator(match.Groups[1].Value);
            }
            else
            {
                return this.variableEvaluator(key);
            }
        }

        #endregion Private Methods
    }
}
