/*
 * Reads the tables and columns of one SQL Server schema into a Database object. Load opens a
 * connection, resolves the schema name to its id, then reads every table and column of that schema
 * in one ordered query, closing the connection when done. Each column gets a NullDataType, so no
 * column types are loaded.
 */
#region Using directives

using System;
using System.Text;
using System.Data.SqlClient;

using BRIBERIO.DatabaseObjects;

#endregion

namespace SqlAssertions
{
    /// <summary>
    /// Loads the tables and columns of a SQL Server schema.
    /// </summary>
    class SqlServerSchemaLoader
    {
        public static Database Load(string connectionString, string schemaName, IDs ids)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                int schemaId = SchemaId(conn, schemaName);
                return Database(conn, schemaId, ids);
            }
        }

        private static int SchemaId(SqlConnection conn, string schemaName)
        {
            // The query is parameterized, so the schema name is bound as a value rather than
            // pasted into the SQL text.
            string sql = "select schema_id from sys.schemas where name=@SchemaName";
            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.Parameters.AddWithValue("SchemaName", schemaName);
            using (SqlDataReader r = cmd.ExecuteReader())
            {
                // Returns the id from the first row; when no row comes back, control falls through
                // to the exception below.
                while (r.Read())
                {
                    int id = r.GetInt32(r.GetOrdinal("schema_id"));
                    return id;
                }
            }
            throw new Exception(String.Format("Schema '{0}' not found", schemaName));
        }

        private static Database Database(SqlConnection conn, int schemaId, IDs ids)
        {
            // get all tables and columns at once so we only make one trip to the server
            // and iterate over them without nested loops

            string sql = "select t.name as table_name, c.name as column_name, c.column_id " +
                "from sys.tables t inner join sys.columns c on c.object_id=t.object_id " +
                "where t.schema_id=@SchemaId " +
                "order by t.name asc, c.column_id asc";

            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.Parameters.AddWithValue("SchemaId", schemaId);
            using (SqlDataReader r = cmd.ExecuteReader())
            {
                Database db = new Database(null);
                while (r.Read())
                {
                    // column_id is selected only to order the rows and is never read.
                    string tableName = r.GetString(r.GetOrdinal("table_name"));
                    string columnName = r.GetString(r.GetOrdinal("column_name"));

                    // A table is created the first time its name appears; since rows are ordered
                    // by table name and then column_id, each table's columns are added in their
                    // declared order.
                    Table t = db.GetTable(tableName);
                    if (t == null)
                    {
                        t = new Table(tableName);
                        db.Tables.Add(t);
                    }
                    Column c = new BaseColumn(columnName, new NullDataType(ids));
                    t.Columns.Add(c);
                }
                return db;
            }
        }

    }
}
