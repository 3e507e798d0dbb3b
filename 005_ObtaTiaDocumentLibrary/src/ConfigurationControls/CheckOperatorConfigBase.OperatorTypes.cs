namespace ObtaTia.DocumentLibrary.ConfigurationControls
{
    public partial class CheckOperatorConfigBase
    {
        /// <summary>
        /// Values of Operator: indexes in the operator list "=", "&lt;&gt;", "&lt;", "&gt;",
        /// "&lt;=", "&gt;=".
        /// </summary>
        public static class OperatorTypes
        {
            public const int Equal = 0;
            public const int GreaterThanOrEquals = 5;
        }
    }
}
