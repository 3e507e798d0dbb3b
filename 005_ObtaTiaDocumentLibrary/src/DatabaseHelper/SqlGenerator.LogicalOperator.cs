namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public static partial class SqlGenerator
    {
        /// <summary>
        /// How a filter condition joins the previous ones; the value is what TypeBoolOp keeps in
        /// its Operator when none is stored.
        /// </summary>
        public static class LogicalOperator
        {
            public const int And = 0;
            public const int Or = 1;
        }
    }
}
