namespace BRIBERIO.DatabaseObjects
{
    /// <summary>
    /// Give access to expression's data type.
    /// </summary>
    public interface ComparableExpression
    {
        /// <summary>
        /// The data type decides which other expressions this one can be compared with.
        /// </summary>
        DataType DataType { get; }
    }
}
