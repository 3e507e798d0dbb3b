/*
 * Describes one column by its name, display name, type, length and constraint. It turns that
 * description into a column clause for CREATE TABLE, a CLR type, a DbType and a ready DbParameter.
 * Every constructor chains into the five-argument one, which also settles the VarChar length.
 * Table code uses GetCreateTableItem when building tables and CreateParameter when pushing
 * DataTable rows through a command.
 */
using System;
using System.Linq;
using System.Data.Common;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace ObtaTia.DocumentLibrary.DatabaseHelper
{
    public class FieldDefinition
    {
        private string _FieldName;
        private string _DisplayName;
        /// <summary>
        /// Set only for VarChar; other types keep 0, which is what GetDbImplementationType receives
        /// for them.
        /// </summary>
        private int _FieldLength;
        private TableDefinition.FieldType _FieldType;
        private TableDefinition.FieldConstraint _FieldConstraint;

        /// <summary>
        /// Static, so it is shared by every instance; changing it affects every Text parameter
        /// created afterwards.
        /// </summary>
        public static int TextParameterSize = 4000;

        /// <summary>
        /// Starts at -1, and nothing in this class changes it, so only derived types can.
        /// </summary>
        protected int _Version = -1;

        public FieldDefinition(string fieldName, TableDefinition.FieldType fieldType)
            : this(fieldName, fieldName, fieldType)
        {
        }

        /// <summary>
        /// A length of -1 means "use the default" in the main constructor.
        /// </summary>
        public FieldDefinition(string fieldName, string displayName, TableDefinition.FieldType fieldType)
            : this(fieldName, displayName, fieldType, -1, TableDefinition.FieldConstraint.Nullable)
        {
        }

        public FieldDefinition(string fieldName, TableDefinition.FieldType fieldType, int fieldLength)
            : this(fieldName, fieldName, fieldType, fieldLength, TableDefinition.FieldConstraint.Nullable)
        {
        }

        public FieldDefinition(string fieldName, TableDefinition.FieldType fieldType,
            TableDefinition.FieldConstraint nullable)
            : this(fieldName, fieldName, fieldType, nullable)
        {
        }

        public FieldDefinition(string fieldName, string displayName, TableDefinition.FieldType fieldType,
            TableDefinition.FieldConstraint nullable )
            : this(fieldName, displayName, fieldType, -1, nullable)
        {
        }

        public FieldDefinition(string fieldName, string displayName, TableDefinition.FieldType fieldType,
            int fieldLength,TableDefinition.FieldConstraint nullable)
        {
            _FieldName = fieldName;
            _DisplayName = displayName;
            _FieldType = fieldType;
            _FieldConstraint = nullable;

            if (_FieldType == TableDefinition.FieldType.VarChar)
            {
                // VarChar with -1 becomes 254 and VarChar with 64 stays 64. Any other type ignores
                // the argument, so Integer with 10 still has length 0.
                _FieldLength = fieldLength == -1 ? 254 : fieldLength;
            }
        }

        /// <summary>
        /// Get the SQL to create the table
        /// </summary>
        /// <param name="dbImplementation"></param>
        /// <returns></returns>
        public string GetCreateTableItem(SqlGenerator.DbImplementation dbImplementation)
        {
            // NULL is the fallback for Nullable and any constraint not tested below.
            string constraint = "NULL";
            // PartialPrimaryKey emits only NOT NULL; this column clause never declares the
            // composite key itself.
            if (_FieldConstraint == TableDefinition.FieldConstraint.NotNullable 
                || _FieldConstraint == TableDefinition.FieldConstraint.PartialPrimaryKey)
                constraint = "NOT NULL";
            else if (_FieldConstraint == TableDefinition.FieldConstraint.PrimaryKey)
                constraint = "PRIMARY KEY";
            else if (_FieldConstraint == TableDefinition.FieldConstraint.AutoNumber)
            {
                // AutoNumber yields an identity primary key. The MsAccess form uses the fixed
                // constraint name EventIndex, and SQLServer and every other implementation share
                // the same text.
                switch (dbImplementation)
                {
                    case SqlGenerator.DbImplementation.MsAccess:
                        constraint = "IDENTITY(1,1) CONSTRAINT EventIndex PRIMARY KEY";
                        break;
                    case SqlGenerator.DbImplementation.SQLServer:
                        constraint = "NOT NULL PRIMARY KEY IDENTITY(1,1)";
                        break;
                    default:
                        constraint = "NOT NULL PRIMARY KEY IDENTITY(1,1)";
                        break;
                }
            }

            // For example, server_name as VarChar 64 PartialPrimaryKey gives the encoded name, the
            // implementation's type for VarChar with length 64, then NOT NULL.
            return string.Format("{0} {1} {2}", 
                /* 0 */ SqlGenerator.EncodeField(_FieldName, dbImplementation), 
                /* 1 */ SqlGenerator.GetDbImplementationType(_FieldType, dbImplementation, _FieldLength), 
                /* 2 */ constraint );
        }

        /// <summary>
        /// VarChar and Text both map to string; any unlisted type falls back to Object.
        /// </summary>
        public Type ColumnType
        {
            get
            {
                switch (_FieldType)
                {
                    case TableDefinition.FieldType.VarChar:
                        return typeof(string);
                    case TableDefinition.FieldType.Text:
                        return typeof(string);
                    case TableDefinition.FieldType.Double:
                        return typeof(double);
                    case TableDefinition.FieldType.Integer:
                        return typeof(int);
                    case TableDefinition.FieldType.DateTime:
                        return typeof(DateTime);
                    case TableDefinition.FieldType.LongInteger:
                        return typeof(Int64);
                    default:
                        return typeof(Object);
                }
            }
        }

        /// <summary>
        /// Unlisted types fall back to DbType.String, unlike ColumnType, which falls back to
        /// Object.
        /// </summary>
        public DbType DbType
        {
            get
            {
                switch (_FieldType)
                {
                    case TableDefinition.FieldType.VarChar:
                        return DbType.String;
                    case TableDefinition.FieldType.Text:
                        return DbType.String;
                    case TableDefinition.FieldType.Double:
                        return DbType.Double;
                    case TableDefinition.FieldType.Integer:
                        return DbType.Int32;
                    case TableDefinition.FieldType.DateTime:
                        return DbType.DateTime;
                    case TableDefinition.FieldType.LongInteger:
                        return DbType.Int64;
                    default:
                        return DbType.String;
                }
            }
        }


        /// <summary>
        /// Common take on create parameter so that we won't have to keep creating
        /// and deleting our sql parameters used to merge record streams into
        /// existing tables.
        /// </summary>
        /// <param name="command">Command to be updated with parameter</param>
        /// <returns></returns>
        public DbParameter CreateParameter(DbCommand command)
        {
            // Created through the command, so the parameter is the command's own provider type.
            DbParameter result = command.CreateParameter();
            DbType enumType = this.DbType;
            // we may have MS.Oledb compiled with .Net. we should model to the known hosts.
            if (enumType == DbType.DateTime && result is OleDbParameter)
            {
                // we have an oledb parameter. Need to tell it that it is a "DateTime" type.
                ((OleDbParameter)result).OleDbType = OleDbType.Date;
            }
            // dotnet types are consistent from here
            else
            {
                result.DbType = enumType;
            }

            // Only Text gets an explicit size, from the shared TextParameterSize; other types
            // leave size to the provider.
            if (_FieldType == TableDefinition.FieldType.Text)
                result.Size = TextParameterSize;
            result.Direction = ParameterDirection.Input;
            result.ParameterName = ParameterName;
            // SourceColumn ties the parameter to the DataTable column of the same name, so an
            // adapter update pulls each row's value from it.
            result.SourceColumn = FieldName;
            return result;
        }

        public string FieldName
        {
            get { return _FieldName; }
            // A new name changes ParameterName and SourceColumn for parameters created afterwards;
            // existing parameters keep the old values.
            set { _FieldName = value; }
        }

        public TableDefinition.FieldConstraint Constraint { get { return _FieldConstraint; } }

        public string ParameterName { get { return "@" + _FieldName.Replace(" ", ""); } }

        public int Version { get { return _Version; } }
    }
}
