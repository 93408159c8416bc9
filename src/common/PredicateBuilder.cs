/*
 * Composes LINQ predicate expressions. True and False give seeds for a chain. Or and And join two
 * lambdas into one lambda that keeps the first lambda's parameter list.
 */
namespace nornelio.common { 

using System; 
using System.Linq; 
using System.Linq.Expressions; 
public static class PredicateBuilder {
	public static Expression<Func<T, bool>> True<T>()  { return f => true; }
	public static Expression<Func<T, bool>> False<T>() { return f => false; }

	public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> expr1,
	                                              Expression<Func<T, bool>> expr2)
	{
		// Invoking expr2 on expr1's parameters rebinds it to them. Its own parameter would be
		// unbound in the new lambda.
		var invokedExpr = Expression.Invoke(expr2, expr1.Parameters.Cast<Expression>());
		// Expression.Or is the non-short-circuit form, so both sides are evaluated.
		return Expression.Lambda<Func<T, bool>>(Expression.Or(expr1.Body, invokedExpr), expr1.Parameters);
	}

	public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> expr1,
	                                               Expression<Func<T, bool>> expr2)
	{
		var invokedExpr = Expression.Invoke(expr2, expr1.Parameters.Cast<Expression>());
		return Expression.Lambda<Func<T, bool>>(Expression.And(expr1.Body, invokedExpr), expr1.Parameters);
	}
}
}
