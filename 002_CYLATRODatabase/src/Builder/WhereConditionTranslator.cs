/*
 * Turns a LINQ predicate expression tree into the text of a SQL Server WHERE condition, plus a
 * list of table-valued parameters. Execute resets the per-call state and visits the tree.
 * VisitLambda records the single lambda parameter, VisitBinary and VisitUnary emit parenthesised
 * operators, and VisitMember turns parameter member paths into column names through the supplied
 * translator and evaluates captured values into literals. VisitMethodCall maps collection Contains
 * to an IN over a table-valued parameter and maps string StartsWith, EndsWith and Contains to
 * LIKE. Scalar values are written into the SQL text by AppendConstantValue, and only IN lists
 * become DbValue entries; most other node kinds throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace CYLATRO.Database.Builder
{
    /// <summary>
    /// Keeps per-call state in instance fields that every Visit method reads and writes, so one
    /// instance should run one Execute at a time.
    /// </summary>
    internal sealed class WhereConditionTranslator : ExpressionVisitor
    {
        /// <summary>
        /// These are matched by reference against m.Member or m.Method. For the string methods, [0]
        /// is whichever overload reflection lists first, and only calls bound to that exact
        /// MethodInfo are translated as LIKE or excluded from the IN handling.
        /// </summary>
        private static readonly MemberInfo MemberInfoDateTimeNow = typeof(DateTime).GetMember("Now")[0];
        private static readonly MemberInfo MemberInfoDateTimeUtcNow = typeof(DateTime).GetMember("UtcNow")[0];
        private static readonly MemberInfo MemberInfoStringStartsWith = typeof(string).GetMember("StartsWith")[0];
        private static readonly MemberInfo MemberInfoStringEndsWith = typeof(string).GetMember("EndsWith")[0];
        private static readonly MemberInfo MemberInfoStringContains = typeof(string).GetMember("Contains")[0];
        private static readonly MemberInfo MemberInfoStringEmpty = typeof(string).GetMember("Empty")[0];

        /// <summary>
        /// Receives SQL text in the order nodes are visited, so the output follows the tree's
        /// left-to-right shape.
        /// </summary>
        private StringBuilder _whereCondition;
        /// <summary>
        /// Holds only the table-valued parameters created by AddInStatement; plain constants are
        /// written straight into the text.
        /// </summary>
        private List<IDbValue> _dbValues;
        private int _parameterCounter;
        /// <summary>
        /// Stays null until VisitLambda sees the predicate's parameter; GetPropertyName uses it to
        /// reject member paths rooted in any other parameter.
        /// </summary>
        private string _parameterName;
        private Type _expectedType;
        /// <summary>
        /// Maps a dotted property path such as "Address.City" to the column text that is emitted;
        /// VisitMethodCall treats a null or empty result as a missing column.
        /// </summary>
        private Func<string, string> _columnNamesTranslator;

        /// <summary>
        /// The expression is expected to be a one-parameter lambda whose parameter type equals
        /// expectedType; SetParameter throws otherwise.
        /// </summary>
        public WhereConditionResult Execute(
            Expression expression,
            Type expectedType,
            Func<string, string> columnNamesTranslator)
        {
            _whereCondition = new StringBuilder();
            _dbValues = new List<IDbValue>(20);
            _expectedType = expectedType;
            // The reset is required because VisitLambda throws once a parameter name is already
            // set, so a stale name would break a second call on the same instance.
            _parameterName = null;
            _columnNamesTranslator = columnNamesTranslator;

            Visit(expression);

            // The returned values are the table-valued parameters referenced by name inside the
            // condition text.
            return new WhereConditionResult(_whereCondition.ToString(), _dbValues.ToArray());
        }

        /// <summary>
        /// Builds the dotted member path from the lambda parameter outward. For x =&gt;
        /// x.Address.City it returns "Address.City". A chain that does not start at a parameter,
        /// such as a captured local or DateTime.Now, returns null, which callers use to fall back
        /// to evaluating the value.
        /// </summary>
        public static string GetPropertyName(MemberExpression m, string parameterName = null)
        {
            var expressionStringBuilder = new StringBuilder();

            // append current member name
            expressionStringBuilder.Append(m.Member.Name);

            // simple parameter expressions might not have "deeper" expressions to go for. for example "x => x.Id > 1", where "x" is the Parameter expression
            var expression = m.Expression;
            // The walk goes inward, prepending each outer name. Starting from "City", it prepends
            // "Address." and then stops at the parameter x.
            while (expression != null && expression.NodeType == ExpressionType.MemberAccess)
            {
                var subMemberExpression = (MemberExpression) expression;
                expressionStringBuilder.Insert(0, ".");
                expressionStringBuilder.Insert(0, ((MemberExpression) expression).Member.Name);
                expression = subMemberExpression.Expression;
            }

            // case "b.Status => ..." would have added a 'b' to the expression, which should not be included in the result
            if (expression != null && expression.NodeType == ExpressionType.Parameter)
            {
                var e = (ParameterExpression) expression;
                // A null or empty parameterName skips this check, so any parameter is accepted
                // before VisitLambda has run.
                if (!string.IsNullOrEmpty(parameterName) && e.Name != parameterName)
                {
                    throw new InvalidOperationException();
                }

                // "return statement" inside "if" indicates that our expression is a MemberExpression with parameter
                return expressionStringBuilder.ToString();
            }

            // an expression which is not tied to a parameter will return null
            return null;
        }

        private static Expression StripQuotes(Expression e)
        {
            while (e.NodeType == ExpressionType.Quote)
            {
                e = ((UnaryExpression) e).Operand;
            }

            return e;
        }

        /// <summary>
        /// Only NOT and Convert are accepted. Convert emits nothing, so casts added by the
        /// compiler, for example for enum or nullable comparisons, reach the operand unchanged.
        /// </summary>
        protected override Expression VisitUnary(UnaryExpression u)
        {
            switch (u.NodeType)
            {
                case ExpressionType.Not:
                    _whereCondition.Append(" NOT ");
                    Visit(u.Operand);
                    break;
                case ExpressionType.Convert:
                    Visit(u.Operand);
                    break;
                default:
                    throw new NotSupportedException(
                        string.Format("The unary operator '{0}' is not supported", u.NodeType));
            }

            return u;
        }

        /// <summary>
        /// Each binary node is wrapped in parentheses, so precedence follows the tree. With an
        /// identity column translator, x =&gt; x.Id &gt; 1 &amp;&amp; x.Name == null becomes "((Id
        /// &gt; 1) AND (Name IS NULL))".
        /// </summary>
        protected override Expression VisitBinary(BinaryExpression b)
        {
            _whereCondition.Append("(");
            Visit(b.Left);

            switch (b.NodeType)
            {
                case ExpressionType.And:
                    _whereCondition.Append(" AND ");
                    break;
                case ExpressionType.AndAlso:
                    _whereCondition.Append(" AND ");
                    break;
                case ExpressionType.Or:
                    _whereCondition.Append(" OR ");
                    break;
                case ExpressionType.OrElse:
                    _whereCondition.Append(" OR ");
                    break;
                case ExpressionType.Equal:
                    // Only the right operand is inspected; a null constant on the left is emitted
                    // with " = ". DateTime.MinValue and DBNull also count as null here, matching
                    // how AppendConstantValue writes them as NULL.
                    _whereCondition.Append(IsNullConstant(b.Right) ? " IS " : " = ");
                    break;
                case ExpressionType.NotEqual:
                    _whereCondition.Append(IsNullConstant(b.Right) ? " IS NOT " : " <> ");
                    break;
                case ExpressionType.LessThan:
                    _whereCondition.Append(" < ");
                    break;
                case ExpressionType.LessThanOrEqual:
                    _whereCondition.Append(" <= ");
                    break;
                case ExpressionType.GreaterThan:
                    _whereCondition.Append(" > ");
                    break;
                case ExpressionType.GreaterThanOrEqual:
                    _whereCondition.Append(" >= ");
                    break;
                default:
                    throw new NotSupportedException(
                        string.Format("The binary operator '{0}' is not supported",
                            b.NodeType));
            }

            Visit(b.Right);
            _whereCondition.Append(")");
            return b;
        }

        /// <summary>
        /// IQueryable constants emit nothing, so a query source in the tree adds no text.
        /// </summary>
        protected override Expression VisitConstant(ConstantExpression c)
        {
            if (!(c.Value is IQueryable))
            {
                AppendConstantValue(c.Value);
            }

            return c;
        }

        /// <summary>
        /// The checks run in this order: a parameter member path becomes a column, then the
        /// DateTime.Now, DateTime.UtcNow and string.Empty members map to server expressions, and
        /// anything else rooted in a constant or member chain is evaluated on the client into a
        /// literal.
        /// </summary>
        protected override Expression VisitMember(MemberExpression m)
        {
            var propertyName = GetPropertyName(m, _parameterName);
            if (propertyName != null)
            {
                _whereCondition.Append(_columnNamesTranslator(propertyName));
                return m;
            }

            // Static members have a null Expression, so GetPropertyName returned null and control
            // reaches these checks.
            if (m.Member == MemberInfoDateTimeNow)
            {
                _whereCondition.Append("GETDATE()");
                return m;
            }

            if (m.Member == MemberInfoDateTimeUtcNow)
            {
                _whereCondition.Append("GETUTCDATE()");
                return m;
            }

            if (m.Member == MemberInfoStringEmpty)
            {
                _whereCondition.Append("''");
                return m;
            }

            // A captured local is a field on a closure constant. With int id = 5, x => x.Id == id
            // compiles and invokes this member and emits "5".
            if (m.Expression?.NodeType == ExpressionType.Constant)
            {
                var expr = Expression.Lambda(m);
                var compiled = expr.Compile();
                var castedValue = compiled.DynamicInvoke(Array.Empty<object>());

                AppendConstantValue(castedValue);

                return m;
            }

            // Covers nested chains such as a captured filter.Id, which is evaluated the same way;
            // evaluation throws if the chain touches the lambda parameter.
            if (m.Expression?.NodeType == ExpressionType.MemberAccess)
            {
                var expr = Expression.Lambda(m);
                var compiled = expr.Compile();
                var result = compiled.DynamicInvoke(Array.Empty<object>());

                AppendConstantValue(result);

                return m;
            }

            throw new NotSupportedException($"The member '{m.Member.Name}' is not supported");
        }

        /// <summary>
        /// A second lambda, or one with several parameters, throws. SetParameter also throws when
        /// the parameter type differs from the type given to Execute.
        /// </summary>
        protected override Expression VisitLambda<T>(Expression<T> node)
        {
            // take only lambdas into account, that work on a single parameter
            if (_parameterName != null || node.Parameters.Count != 1)
            {
                throw new InvalidOperationException();
            }

            // stores the parameter name for property resolution
            SetParameter(node.Parameters[0].Name, node.Parameters[0].Type);
            return base.VisitLambda(node);
        }

        /// <summary>
        /// Emits nothing; a parameter only adds text as the root of a member path handled in
        /// VisitMember.
        /// </summary>
        protected override Expression VisitParameter(ParameterExpression node)
        {
            return base.VisitParameter(node);
        }

        /// <summary>
        /// Each remaining override throws, so block, conditional, loop, object creation,
        /// initializer, invocation, type test and similar nodes cannot appear anywhere in the
        /// predicate.
        /// </summary>
        protected override Expression VisitBlock(BlockExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitConditional(ConditionalExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitDebugInfo(DebugInfoExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitDynamic(DynamicExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitDefault(DefaultExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitExtension(Expression node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitGoto(GotoExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitInvocation(InvocationExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override LabelTarget VisitLabelTarget(LabelTarget node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitLabel(LabelExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitLoop(LoopExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitIndex(IndexExpression node)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Array literals inside a Contains call are read directly in VisitMethodCall and never
        /// visited, so this throw does not block that form.
        /// </summary>
        protected override Expression VisitNewArray(NewArrayExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitNew(NewExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitRuntimeVariables(RuntimeVariablesExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override SwitchCase VisitSwitchCase(SwitchCase node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitSwitch(SwitchExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override CatchBlock VisitCatchBlock(CatchBlock node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitTry(TryExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitTypeBinary(TypeBinaryExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitMemberInit(MemberInitExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitListInit(ListInitExpression node)
        {
            throw new InvalidOperationException();
        }

        protected override ElementInit VisitElementInit(ElementInit node)
        {
            throw new InvalidOperationException();
        }

        protected override MemberBinding VisitMemberBinding(MemberBinding node)
        {
            throw new InvalidOperationException();
        }

        protected override MemberAssignment VisitMemberAssignment(MemberAssignment node)
        {
            throw new InvalidOperationException();
        }

        protected override MemberMemberBinding VisitMemberMemberBinding(MemberMemberBinding node)
        {
            throw new InvalidOperationException();
        }

        protected override MemberListBinding VisitMemberListBinding(MemberListBinding node)
        {
            throw new InvalidOperationException();
        }

        protected override Expression VisitMethodCall(MethodCallExpression m)
        {
            Exception ExpressionNotSupported(Type expressionType, Type targetType) => new NotSupportedException("Expression `" +
                expressionType.FullName +
                "` for type `" +
                targetType.FullName +
                "` is not supported.");

            // in case of "x => new[] { 1, 2, 3 }.Contains(x.DeviceGroups)"
            if (m.Method.Name == "Contains" && (MemberInfo) m.Method != MemberInfoStringContains)
            {
                IEnumerable source;

                // The source must be a field read directly off a constant, which is the shape of a
                // captured local. A property or deeper chain fails the casts with
                // InvalidCastException.
                void SetSource(MemberExpression memberExpression)
                {
                    var fieldInfo = (FieldInfo) memberExpression.Member;
                    var constantExpression = (ConstantExpression) memberExpression.Expression;
                    source = (IEnumerable) fieldInfo.GetValue(constantExpression.Value);
                }

                MemberExpression memberExpressionToCheck;
                // Static Enumerable.Contains(source, value): the collection is argument 0 and the
                // checked member is argument 1.
                if (typeof(Enumerable).IsAssignableFrom(m.Method.DeclaringType))
                {
                    // the static extension method is being used to query (methods defined by IEnumerable<T>)
                    if (m.Method.GetParameters().Length != 2)
                    {
                        throw new InvalidOperationException(
                            "The `IEnumerable.Contains` overload that takes an `IEqualityComparer` is not allowed.");
                    }

                    var firstArg = m.Arguments[0];
                    switch (firstArg)
                    {
                        case MemberExpression nested:
                            SetSource(nested);
                            break;
                        // For new[] { 1, 2, 3 } each element must be a ConstantExpression, or Cast
                        // throws when the sequence is enumerated in AddInStatement.
                        case NewArrayExpression newArrayExpression:
                        {
                            source = newArrayExpression
                                .Expressions
                                .Cast<ConstantExpression>()
                                .Select(x => x.Value);
                            break;
                        }
                        default:
                            throw ExpressionNotSupported(m.Arguments[0].GetType(), m.Arguments[0].Type);
                    }

                    // The checked value must be a member expression such as x.Id; any other node
                    // fails this cast.
                    memberExpressionToCheck = (MemberExpression) m.Arguments[1];
                }
                else if (typeof(IEnumerable).IsAssignableFrom(m.Method.DeclaringType))
                {
                    // possibilities
                    // - instance method `Contains` of `List<T>`
                    // - instance method `Contains` of a class implementing the `IEnumerable` interface (custom types) => not supported (as it might lead to unexpected results)

                    // [1,2,3].Contains(x.Status)

                    // must only have one parameter as the other one should be an `IEnumerable<T>`
                    if (m.Method.GetParameters().Length != 1)
                    {
                        throw new InvalidOperationException(
                            "Method `Contains` must have exactly one parameter.");
                    }

                    // Instance Contains, for example on List<T>: the checked member is the single
                    // argument and the collection is m.Object.
                    memberExpressionToCheck = (MemberExpression) m.Arguments[0];
                    switch (m.Object)
                    {
                        case MemberExpression me:
                            SetSource(me);
                            break;
                        // A list initializer such as new List<int> { 1, 2 } is read from the first
                        // argument of each Add initializer, and each one must be a constant.
                        case ListInitExpression list:
                            source = list.Initializers.Select(x => x.Arguments[0])
                                .Cast<ConstantExpression>()
                                .Select(x => x.Value);
                            break;
                        default:
                            throw ExpressionNotSupported(m.Object?.GetType(), m.Object?.Type);
                    }
                }
                else
                {
                    throw new NotSupportedException(
                        $"Method Contains is not supported on type `{m.Method.DeclaringType?.FullName}` as it does not implement IEnumerable<T>.");
                }

                // With ids captured as { 1, 2 }, ids.Contains(x.Id) emits "Id IN (SELECT * FROM
                // @tvp0)" and adds one DbValue holding two rows.
                var propertyName = GetPropertyName(memberExpressionToCheck, _parameterName);
                var translatedName = _columnNamesTranslator(propertyName);

                _whereCondition.Append(translatedName);
                AddInStatement(source);

                return m;
            }

            // String methods must be called on a member path rooted in the lambda parameter; calls
            // on captured values reach the InvalidOperationException below.
            if (m.Object?.NodeType == ExpressionType.MemberAccess)
            {
                var propertyName = GetPropertyName((MemberExpression) m.Object, _parameterName);
                if (propertyName == null)
                {
                    throw new InvalidOperationException();
                }

                var name = _columnNamesTranslator(propertyName);
                if (string.IsNullOrEmpty(name))
                {
                    throw new InvalidOperationException($"Column not found for property {propertyName}");
                }

                // The search text is evaluated on the client and written into the pattern as a
                // literal, not as a parameter. x.Name.StartsWith("ab") becomes "(Name LIKE
                // 'ab%')".
                if (m.Method == MemberInfoStringStartsWith && m.Arguments.Count == 1)
                {
                    if (m.Arguments[0].NodeType == ExpressionType.Constant ||
                        m.Arguments[0].NodeType == ExpressionType.MemberAccess)
                    {
                        var search = GetExpressionValue(m.Arguments[0]).ToString();

                        _whereCondition.Append("(");
                        _whereCondition.Append(name);
                        _whereCondition.Append(" LIKE '");
                        _whereCondition.Append(EscapeLikeSequence(search));
                        _whereCondition.Append("%')");

                        return m;
                    }
                }
                else if (m.Method == MemberInfoStringEndsWith && m.Arguments.Count == 1)
                {
                    if (m.Arguments[0].NodeType == ExpressionType.Constant ||
                        m.Arguments[0].NodeType == ExpressionType.MemberAccess)
                    {
                        var search = GetExpressionValue(m.Arguments[0]).ToString();

                        _whereCondition.Append("(");
                        _whereCondition.Append(name);
                        _whereCondition.Append(" LIKE '%");
                        _whereCondition.Append(EscapeLikeSequence(search));
                        _whereCondition.Append("')");

                        return m;
                    }
                }
                else if (m.Method == MemberInfoStringContains && m.Arguments.Count == 1)
                {
                    if (m.Arguments[0].NodeType == ExpressionType.Constant ||
                        m.Arguments[0].NodeType == ExpressionType.MemberAccess)
                    {
                        var search = GetExpressionValue(m.Arguments[0]).ToString();

                        _whereCondition.Append("(");
                        _whereCondition.Append(name);
                        _whereCondition.Append(" LIKE '%");
                        _whereCondition.Append(EscapeLikeSequence(search));
                        _whereCondition.Append("%')");

                        return m;
                    }
                }
            }

            // Reached for unmatched methods, and also when a matched string method's argument is
            // neither a constant nor a member access.
            throw new NotSupportedException($"The method '{m.Method.Name}' is not supported");
        }

        /// <summary>
        /// Returns a constant directly, or evaluates a member chain through reflection, starting
        /// from its constant root. Anything else throws.
        /// </summary>
        public static object GetExpressionValue(Expression expression)
        {
            if (expression is ConstantExpression constant)
            {
                return constant.Value;
            }

            if (!(expression is MemberExpression expr))
            {
                throw new InvalidOperationException();
            }

            // The chain is collected from the outermost member inward. For closure.filter.Name it
            // holds [Name, filter], and the last entry's Expression must be the closure constant.
            var exprChain = new List<MemberExpression>();
            while (expr != null)
            {
                exprChain.Add(expr);
                expr = expr.Expression as MemberExpression;
            }

            if (!(exprChain.Last().Expression is ConstantExpression rootAccessor))
            {
                throw new Exception(
                    $"Last expression {exprChain.Last().Expression} of dependency chain of {expression} is not a constant." +
                    "Thus the expression value cannot be found.");
            }

            var resultValue = rootAccessor.Value;
            // The loop runs from the innermost member outward: it first reads filter from the
            // closure, then Name from filter.
            for (var i = exprChain.Count; i > 0; i--)
            {
                resultValue = exprChain[i - 1].Member switch
                {
                    PropertyInfo property => property.GetValue(resultValue),
                    FieldInfo field       => field.GetValue(resultValue),
                    _                     => throw new InvalidOperationException()
                };
            }

            return resultValue;
        }

        /// <summary>
        /// Decides IS versus = in VisitBinary, and only for literal constants; a captured variable
        /// that holds null is not detected here.
        /// </summary>
        private bool IsNullConstant(Expression exp)
        {
            if (exp.NodeType == ExpressionType.Constant)
            {
                return ((ConstantExpression) exp).Value == null ||
                    DateTime.MinValue.Equals(((ConstantExpression) exp).Value) ||
                    ((ConstantExpression) exp).Value == DBNull.Value;
            }

            return false;
        }

        /// <summary>
        /// Writes a value as a SQL literal. Null, DBNull and DateTime.MinValue all become NULL, and
        /// the type code chooses the format for every other value.
        /// </summary>
        private void AppendConstantValue(object value)
        {
            if (value == DBNull.Value || value == null || DateTime.MinValue.Equals(value))
            {
                _whereCondition.Append("NULL");
                return;
            }

            var typeCode = Type.GetTypeCode(value.GetType());
            switch (typeCode)
            {
                case TypeCode.Boolean:
                    // SQL Server has no boolean literal, so true and false are written as 1 and 0.
                    _whereCondition.Append(((bool) value) ? 1 : 0);
                    break;
                case TypeCode.Char:
                case TypeCode.String:
                    _whereCondition.Append("'");
                    // Single quotes are doubled to stay inside the literal, so it's becomes
                    // 'it''s'.
                    _whereCondition.Append(value.ToString().Replace("'", "''"));
                    _whereCondition.Append("'");
                    break;
                case TypeCode.DateTime:
                    // Only the fields down to milliseconds are written, so sub-millisecond ticks
                    // and DateTimeKind are not carried into the SQL.
                    var date = (DateTime) value;
                    _whereCondition.Append("DATETIMEFROMPARTS(");
                    _whereCondition.Append(date.Year);
                    _whereCondition.Append(",");
                    _whereCondition.Append(date.Month);
                    _whereCondition.Append(",");
                    _whereCondition.Append(date.Day);
                    _whereCondition.Append(",");
                    _whereCondition.Append(date.Hour);
                    _whereCondition.Append(",");
                    _whereCondition.Append(date.Minute);
                    _whereCondition.Append(",");
                    _whereCondition.Append(date.Second);
                    _whereCondition.Append(",");
                    _whereCondition.Append(date.Millisecond);
                    _whereCondition.Append(")");
                    break;
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    _whereCondition.Append(value);
                    break;
                case TypeCode.DBNull:
                    _whereCondition.Append("NULL");
                    break;
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    // Written in full with invariant culture (shortest round-trip form), e.g.
                    // 1.005m stays 1.005.
                    _whereCondition.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
                    break;
                // Structs and classes without a primitive type code, such as Guid, cannot be
                // written as literals and throw here.
                case TypeCode.Empty:
                case TypeCode.Object:
                    throw new InvalidOperationException();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Stores the name before checking the type, so on a mismatch the name is already set when
        /// the exception leaves.
        /// </summary>
        private void SetParameter(string name, Type type)
        {
            _parameterName = name;
            if (type != _expectedType)
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Doubles single quotes and wraps the LIKE wildcards and brackets in brackets so they
        /// match literally. For example, 50%_a'b becomes 50[%][_]a''b.
        /// </summary>
        private static string EscapeLikeSequence(string value)
        {
            var sb = new StringBuilder();
            foreach (var ch in value)
            {
                switch (ch)
                {
                    case '\'':
                        sb.Append("''");
                        break;
                    case '[':
                    case ']':
                    case '_':
                    case '%':
                        sb.Append("[");
                        sb.Append(ch);
                        sb.Append("]");
                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Sends the list as a table-valued parameter instead of inlining its values. Each value
        /// becomes a one-column SqlDataRecord, and the condition selects from that parameter.
        /// </summary>
        private void AddInStatement(IEnumerable enumerable)
        {
            _whereCondition.Append(" IN (");

            string typeName = null;
            Microsoft.SqlServer.Server.SqlMetaData metaData = null;
            var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

            foreach (var value in enumerable)
            {
                // The first element alone decides the column metadata and the table type name;
                // later elements reuse them and must fit that type. A null first element throws
                // when GetType is called.
                if (records.Count == 0)
                {
                    var typeCode = Type.GetTypeCode(value.GetType());
                    switch (typeCode)
                    {
                        case TypeCode.Char:
                            // Char uses NChar of length 1; -1 (max) is only allowed for the
                            // variable-length types such as NVarChar below.
                            metaData = new Microsoft.SqlServer.Server.SqlMetaData(string.Empty, SqlDbType.NChar, 1);
                            typeName = "linq.TYPE_nvchar";
                            break;
                        case TypeCode.String:
                            metaData = new Microsoft.SqlServer.Server.SqlMetaData(string.Empty, SqlDbType.NVarChar, -1);
                            typeName = "linq.TYPE_nvarchar";
                            break;
                        case TypeCode.Boolean:
                            metaData = new Microsoft.SqlServer.Server.SqlMetaData(string.Empty, SqlDbType.Bit);
                            typeName = "linq.TYPE_bit";
                            break;
                        case TypeCode.Byte:
                            metaData = new Microsoft.SqlServer.Server.SqlMetaData(string.Empty, SqlDbType.TinyInt);
                            typeName = "linq.TYPE_tinyint";
                            break;
                        case TypeCode.SByte:
                        case TypeCode.Int16:
                            metaData = new Microsoft.SqlServer.Server.SqlMetaData(string.Empty, SqlDbType.SmallInt);
                            typeName = "linq.TYPE_smallint";
                            break;
                        // Unsigned types map to the next wider signed SQL type so their whole
                        // range fits: UInt16 to Int and UInt32 to BigInt.
                        case TypeCode.UInt16:
                        case TypeCode.Int32:
                            metaData = new Microsoft.SqlServer.Server.SqlMetaData(string.Empty, SqlDbType.Int);
                            typeName = "linq.TYPE_int";
                            break;
                        case TypeCode.UInt32:
                        case TypeCode.Int64:
                            metaData = new Microsoft.SqlServer.Server.SqlMetaData(string.Empty, SqlDbType.BigInt);
                            typeName = "linq.TYPE_bigint";
                            break;
                        case TypeCode.DateTime:
                            metaData = new Microsoft.SqlServer.Server.SqlMetaData(string.Empty, SqlDbType.DateTime);
                            typeName = "linq.TYPE_datetime";
                            break;
                        case TypeCode.Single:
                        case TypeCode.Double:
                        case TypeCode.Decimal:
                            // Single and Double share the decimal column, using precision and
                            // scale from Sql's constants.
                            metaData = new Microsoft.SqlServer.Server.SqlMetaData(string.Empty, SqlDbType.Decimal, Sql.ConstMetaDataDecimalColumnDefaultPrecision, Sql.ConstMetaDataDecimalColumnDefaultScale);
                            typeName = "linq.TYPE_decimal";
                            break;
                        case TypeCode.Empty:
                        case TypeCode.Object:
                        case TypeCode.DBNull:
                            throw new InvalidOperationException();
                        case TypeCode.UInt64:
                            throw new InvalidOperationException("Cannot use unsigned 64-Bit (ulong) integer in SQL Server.");
                    }
                }

                // Each value is written to column 0 of its own record, one row per element.
                var record = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
                record.SetValue(0, value);
                records.Add(record);
            }

            // The post-increment gives the first list in an instance the name @tvp0, the next
            // @tvp1, and so on.
            string tempName = $"@tvp{_parameterCounter++}";

            // The typeName set above is passed with the records, so the database type named by
            // typeName has to exist when the query runs.
            _dbValues.Add(
                DbValue.Create(tempName, records, typeName));
            // Together with the opening " IN (", this yields "IN (SELECT * FROM @tvp0)" after the
            // column name.
            _whereCondition.Append("SELECT * FROM " + tempName);
            _whereCondition.Append(')');
        }
    }
}
