namespace BRIBERIO.DatabaseObjects
{
    /// <summary>
    /// SQL constraint interface.  Bookkeeping for constraints.
    /// </summary>
    /// <remarks>Used for mapping positions in the SQL text that was
    /// parsed to the parsed constraint tree nodes.</remarks>
    public interface SQLConstraint
    {
        /// <summary>
        /// TextStart and TextLength locate this node's span within the parsed SQL text.
        /// </summary>
        int TextStart { get; }
        int TextLength { get; }

        /// <summary>
        /// Settable, so the text can be attached after the node is built.
        /// </summary>
        string Text { get; set; }
    }
}
