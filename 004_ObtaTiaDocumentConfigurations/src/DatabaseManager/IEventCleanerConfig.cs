/*
 * Defines the settings for clearing a database's event table: which operation to run, and how many
 * days to keep when removing older events.
 */
namespace ObtaTia.DocumentConfigurations.DatabaseManager {
    using System.Resources;

    using DocumentLibrary;
    using DocumentLibrary.Forms;

    public enum EventCleanOperation {
        DoNothing,
        RemoveOlderThan,
        ClearAll
    }

    public interface IEventCleanerConfig : IDatabaseConfiguration {
        string TableName { get; }
        string Password { get; }
        int  DaysToKeep { get; set; }
        EventCleanOperation Operation { get; set; }
    }
}
