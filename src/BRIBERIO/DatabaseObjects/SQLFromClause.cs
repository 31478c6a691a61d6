namespace BRIBERIO.DatabaseObjects
{
    /// <summary> Join operators. </summary>
    public enum JoinType { InnerJoin, LeftOuterJoin, RightOuterJoin, FullOuterJoin };

    /// <summary>
    /// Relation that produced the current scope.
    /// </summary>
    /// <remarks>Weakest type in the FROM clause hierarchy.  This is a query
    /// scope interface.</remarks>
    public interface JoinableObject
    {
        /// <summary>
        /// Relations visible in this scope, used to resolve names that appear in the query.
        /// </summary>
        DatabaseObjects.NamedRelations RelationOccurrences { get; }
    }
}
