/*
 * Exposes a connection string and provider name for database access.
 */
namespace ObtaTia.DocumentLibrary
{
    public interface IDatabaseConfiguration
    {
        string ConnectionString { get; set; }
        string DatabaseProvider { get; set; }
    }
}
