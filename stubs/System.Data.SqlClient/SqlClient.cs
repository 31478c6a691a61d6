// Stand-in for System.Data.SqlClient. These machines have no SQL Server, so the members that
// SqlServerSchemaLoader calls hand on to PostgreSQL through Npgsql: the connection string is an
// Npgsql one, and SQL Server's catalog views come from stubs/sys-catalog.sql.
using Npgsql;

namespace System.Data.SqlClient
{
	public class SqlConnection : IDisposable
	{
		internal NpgsqlConnection connection;

		public SqlConnection(string connectionString)
		{
			connection = new NpgsqlConnection(connectionString);
		}

		public void Open()
		{
			connection.Open();
		}

		public void Dispose()
		{
			connection.Dispose();
		}
	}

	public class SqlCommand
	{
		private NpgsqlCommand command;
		private SqlParameterCollection parameters;

		public SqlCommand(string sql, SqlConnection connection)
		{
			command = new NpgsqlCommand(sql, connection.connection);
			parameters = new SqlParameterCollection(command.Parameters);
		}

		public SqlParameterCollection Parameters
		{
			get { return parameters; }
		}

		public SqlDataReader ExecuteReader()
		{
			return new SqlDataReader(command.ExecuteReader());
		}
	}

	public class SqlParameterCollection
	{
		private NpgsqlParameterCollection parameters;

		internal SqlParameterCollection(NpgsqlParameterCollection parameters)
		{
			this.parameters = parameters;
		}

		public void AddWithValue(string parameterName, object value)
		{
			parameters.AddWithValue(parameterName, value);
		}
	}

	public class SqlDataReader : IDisposable
	{
		private NpgsqlDataReader reader;

		internal SqlDataReader(NpgsqlDataReader reader)
		{
			this.reader = reader;
		}

		public bool Read()
		{
			return reader.Read();
		}

		public int GetOrdinal(string name)
		{
			return reader.GetOrdinal(name);
		}

		public int GetInt32(int i)
		{
			return reader.GetInt32(i);
		}

		public string GetString(int i)
		{
			return reader.GetString(i);
		}

		public void Dispose()
		{
			reader.Dispose();
		}
	}
}
