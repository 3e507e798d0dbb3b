/*
 * Same snapshot table as ComputerDomainTable, but the per-row column is domain_name, so every
 * generated delete, select and key uses it instead of server_name.
 */
using System.Data.Common;
using System.Management;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    /// <summary>
    /// Record for computer / domain aware tables
    /// </summary>
    public class DomainTable : ComputerDomainTable
    {
        public DomainTable(string displayName, FieldDefinition[] fields)
            : base(displayName, fields)
        {
        }

        protected override string ComputerDomainField { get { return "domain_name"; } }
    }
}
