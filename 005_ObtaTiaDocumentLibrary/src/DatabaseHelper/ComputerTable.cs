/*
 * Keeps every ComputerDomainTable default, so rows are keyed by a server_name column that forms
 * part of the primary key.
 */
using System.Data.Common;
using System.Management;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    /// <summary>
    /// Record for computer / domain aware tables
    /// </summary>
    public class ComputerTable : ComputerDomainTable
    {
        public ComputerTable(string displayName, FieldDefinition[] fields)
            : base(displayName, fields)
        {
        }
    }
}
