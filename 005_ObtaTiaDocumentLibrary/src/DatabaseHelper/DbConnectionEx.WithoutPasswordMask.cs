namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public partial class DbConnectionEx
    {
        /// <summary>
        /// For a connection string that holds no password mask.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbConnectionEx(string connectionString, string databaseProvider)
            : this(connectionString, databaseProvider, string.Empty)
        {
        }
    }
}
