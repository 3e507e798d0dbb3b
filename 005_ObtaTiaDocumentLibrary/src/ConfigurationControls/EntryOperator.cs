namespace ObtaTia.DocumentLibrary.ConfigurationControls
{
    /// <summary>
    /// Operator a check-operator entry starts with: an index in the operator list "=", "&lt;&gt;",
    /// "&lt;", "&gt;", "&lt;=", "&gt;=".
    /// </summary>
    public static class EntryOperator
    {
        /// <summary>
        /// The entry is checked with the first operator, "=".
        /// </summary>
        public const int cotChecked = 0;
    }
}
