using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public partial class TableDefinition
    {
        /// <summary>
        /// A table whose fields the derived class adds itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TableDefinition()
        {
            _Fields = new List<FieldDefinition>();
            _Indexes = new List<IndexDefinition>();
            _DataBaseVersion = -2;
            _PrimaryKey = true;
        }
    }
}
