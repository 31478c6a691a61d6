namespace BRIBERIO.DatabaseObjects
{
    /// <summary>
    /// A condition is a simple predicate.
    /// </summary>
    /// <remarks>A negated condition can be produced from a condition.</remarks>
    public interface Condition
    {
        /// <summary>
        /// Returns a new condition for the negation and leaves this condition unchanged.
        /// </summary>
        Condition Negated();
    }
}
