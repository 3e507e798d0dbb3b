namespace ObtaTia.DocumentLibrary.ConfigurationControls
{
    /// <summary>
    /// Operator a check-operator entry starts with; its value is the index in the operator list.
    /// </summary>
    public enum EntryOperator
    {
        /// <summary>
        /// The entry is checked with the first operator, "=".
        /// </summary>
        cotChecked = 0
    }
}
