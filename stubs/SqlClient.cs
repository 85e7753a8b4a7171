// Stand-in for SQL Server's System.Data.SqlClient, which can't be had off Windows: only the
// members that SQLServer.cs calls, handed on to MariaDB through MySqlConnector. The server comes
// from the setting COMPTA_DB_SERVER (default: this machine); catalog, user and password come from
// the connection string. A procedure call ("EXEC P", "Exec P @a", "P @a, @b") goes as
// "CALL P(@a, @b)"; any other text goes unchanged.
using System;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public class SqlConnection
    {
        private MySqlConnection connection;

        public SqlConnection(string connectionString)
        {
            DbConnectionStringBuilder given = new DbConnectionStringBuilder();
            given.ConnectionString = connectionString;
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = Environment.GetEnvironmentVariable("COMPTA_DB_SERVER") ?? "localhost";
            builder.Database = (string)given["Initial Catalog"];
            builder.UserID = (string)given["User ID"];
            builder.Password = (string)given["Password"];
            this.connection = new MySqlConnection(builder.ConnectionString);
        }

        public void Open()
        {
            this.connection.Open();
        }

        public void Close()
        {
            this.connection.Close();
        }

        public SqlCommand CreateCommand()
        {
            return new SqlCommand(this.connection.CreateCommand());
        }
    }

    public class SqlCommand
    {
        private static readonly Regex Procedure = new Regex(@"^\s*(?:exec(?:ute)?\s+)?(\w+)((?:\s*,?\s*@\w+)*)\s*$", RegexOptions.IgnoreCase);

        private MySqlCommand command;

        internal SqlCommand(MySqlCommand command)
        {
            this.command = command;
        }

        public string CommandText
        {
            set
            {
                Match match = Procedure.Match(value);
                bool flag = match.Success;
                if (flag)
                {
                    string arguments = string.Join(", ", Regex.Matches(match.Groups[2].Value, @"@\w+").Cast<Match>().Select(m => m.Value));
                    value = "CALL " + match.Groups[1].Value + "(" + arguments + ")";
                }
                this.command.CommandText = value;
            }
        }

        public MySqlParameterCollection Parameters
        {
            get { return this.command.Parameters; }
        }

        public SqlDataReader ExecuteReader()
        {
            return new SqlDataReader(this.command.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            return this.command.ExecuteNonQuery();
        }
    }

    public class SqlDataReader
    {
        private MySqlDataReader reader;

        internal SqlDataReader(MySqlDataReader reader)
        {
            this.reader = reader;
        }

        public object this[string name]
        {
            get { return this.reader[name]; }
        }

        public bool Read()
        {
            return this.reader.Read();
        }
    }
}
