/*
 * Holds every database call the forms make. Each method opens its own SqlConnection with the same
 * connection string, runs one command and closes it when done. The class keeps no fields, so calls
 * share no state and can come in any order. Reads build lists row by row: periods, category names,
 * formatted movement lines, or a single period total. Writes pass the form text as parameters to
 * stored procedures. The credit and expense methods come in pairs that differ only in the
 * procedure, filter or alias they use.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Comptabilité_V2
{
    internal class SQLServer
    {
        /// <summary>
        /// Returns the Periode column of every row from GetPeriod, in the order the procedure
        /// returns them. Form2 and Form3 rely on that order, since the last entry becomes the
        /// period shown first.
        /// </summary>
        public List<string> Periode()
        {
            List<string> list = new List<string>();
            SqlConnection sqlConnection = new SqlConnection("Data Source=db-server.example\\SQLEXPRESS;Initial Catalog=Comptabilité;User ID=app_user;Password=<password>");
            sqlConnection.Open();
            string cmdText = "EXEC GetPeriod";
            SqlCommand sqlCommand = sqlConnection.CreateCommand();
            sqlCommand.CommandText = cmdText;
            SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
            while (sqlDataReader.Read())
            {
                // DBNull.ToString gives an empty string, so a null period still produces an entry
                // in the list.
                string item = sqlDataReader["Periode"].ToString();
                list.Add(item);
            }
            sqlConnection.Close();
            return list;
        }

        /// <summary>
        /// Totals Chiffre over Compta rows marked 'Dépense' for one period. SUM without GROUP BY
        /// always yields exactly one row, so the list holds one value.
        /// </summary>
        public List<decimal> Depense(string Periode)
        {
            List<decimal> list = new List<decimal>();
            SqlConnection sqlConnection = new SqlConnection("Data Source=db-server.example\\SQLEXPRESS;Initial Catalog=Comptabilité;User ID=app_user;Password=<password>");
            sqlConnection.Open();
            string cmdText = "select sum(Chiffre) as 'Dépense' from Compta where Valeur='Dépense' and Periode = @Period";
            SqlCommand sqlCommand = sqlConnection.CreateCommand();
            sqlCommand.CommandText = cmdText;
            // The period is bound as a parameter and not pasted into the SQL text. AddWithValue
            // sends it typed as a string.
            sqlCommand.Parameters.AddWithValue("@Period", Periode);
            SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
            while (sqlDataReader.Read())
            {
                object value = sqlDataReader["Dépense"];
                // SUM over no rows is NULL, which arrives as DBNull and is mapped to 0. Otherwise
                // the unboxing cast needs the value to arrive as a decimal.
                decimal item = value is DBNull ? 0m : (decimal)value;
                list.Add(item);
            }
            sqlConnection.Close();
            return list;
        }

        /// <summary>
        /// Same as Depense, with the 'Crédit' filter and alias. The name read from the reader must
        /// match the alias in the query text.
        /// </summary>
        public List<decimal> Crédit(string Periode)
        {
            List<decimal> list = new List<decimal>();
            SqlConnection sqlConnection = new SqlConnection("Data Source=db-server.example\\SQLEXPRESS;Initial Catalog=Comptabilité;User ID=app_user;Password=<password>");
            sqlConnection.Open();
            string cmdText = "select sum(Chiffre) as 'Crédit' from Compta where Valeur='Crédit' and Periode = @Period";
            SqlCommand sqlCommand = sqlConnection.CreateCommand();
            sqlCommand.CommandText = cmdText;
            sqlCommand.Parameters.AddWithValue("@Period", Periode);
            SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
            while (sqlDataReader.Read())
            {
                object value = sqlDataReader["Crédit"];
                decimal item = value is DBNull ? 0m : (decimal)value;
                list.Add(item);
            }
            sqlConnection.Close();
            return list;
        }

        /// <summary>
        /// Builds one display line per row from AfficheDepense, joining date, amount, idType and
        /// description with " - ". For example, amount 12.50, idType 3 and description Pain give
        /// "&lt;date&gt; - 12.50 - 3 - Pain".
        /// </summary>
        public List<string> ListeDepense(string periode)
        {
            List<string> list = new List<string>();
            SqlConnection sqlConnection = new SqlConnection("Data Source=db-server.example\\SQLEXPRESS;Initial Catalog=Comptabilité;User ID=app_user;Password=<password>");
            sqlConnection.Open();
            // The procedure's result must contain the columns DateFrais, Chiffre, idType and
            // Description. A missing one makes the reader's indexer throw.
            string cmdText = "Exec AfficheDepense @Periode";
            SqlCommand sqlCommand = sqlConnection.CreateCommand();
            sqlCommand.CommandText = cmdText;
            sqlCommand.Parameters.AddWithValue("@Periode", periode);
            SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
            while (sqlDataReader.Read())
            {
                string dateFrais = sqlDataReader["DateFrais"].ToString();
                string chiffre = sqlDataReader["Chiffre"].ToString();
                string idType = sqlDataReader["idType"].ToString();
                // ToString turns any NULL column into an empty string, which leaves an empty field
                // between two separators.
                string description = sqlDataReader["Description"].ToString();
                string item = dateFrais + " - " + chiffre + " - " + idType + " - " + description;
                list.Add(item);
            }
            sqlConnection.Close();
            return list;
        }

        /// <summary>
        /// Produces the same line format as ListeDepense, but from AfficheCredit. Form3 shows these
        /// lines.
        /// </summary>
        public List<string> ListeCredit(string periode)
        {
            List<string> list = new List<string>();
            SqlConnection sqlConnection = new SqlConnection("Data Source=db-server.example\\SQLEXPRESS;Initial Catalog=Comptabilité;User ID=app_user;Password=<password>");
            sqlConnection.Open();
            string cmdText = "Exec AfficheCredit @Periode";
            SqlCommand sqlCommand = sqlConnection.CreateCommand();
            sqlCommand.CommandText = cmdText;
            sqlCommand.Parameters.AddWithValue("@Periode", periode);
            SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
            while (sqlDataReader.Read())
            {
                string dateFrais = sqlDataReader["DateFrais"].ToString();
                string chiffre = sqlDataReader["Chiffre"].ToString();
                string idType = sqlDataReader["idType"].ToString();
                string description = sqlDataReader["Description"].ToString();
                string item = dateFrais + " - " + chiffre + " - " + idType + " - " + description;
                list.Add(item);
            }
            sqlConnection.Close();
            return list;
        }

        /// <summary>
        /// Passes the three form strings unconverted to AddCredit, in the order amount,
        /// description, type. The command text has no EXEC, which SQL Server accepts because the
        /// procedure call is the first statement in the batch.
        /// </summary>
        public void AjoutCredit(string Montant, string Description, string Type)
        {
            SqlConnection sqlConnection = new SqlConnection("Data Source=db-server.example\\SQLEXPRESS;Initial Catalog=Comptabilité;User ID=app_user;Password=<password>");
            sqlConnection.Open();
            string cmdText = "AddCredit @Montant, @Description, @Type";
            SqlCommand sqlCommand = sqlConnection.CreateCommand();
            sqlCommand.CommandText = cmdText;
            sqlCommand.Parameters.AddWithValue("@Montant", Montant);
            sqlCommand.Parameters.AddWithValue("@Description", Description);
            sqlCommand.Parameters.AddWithValue("@Type", Type);
            // The finally block closes the connection even when the procedure fails. The exception
            // still reaches Form4's click handler, which then shows no confirmation.
            try
            {
                sqlCommand.ExecuteNonQuery();
            }
            finally
            {
                sqlConnection.Close();
            }
        }

        /// <summary>
        /// Expense counterpart of AjoutCredit. It calls AddDebit with the same three parameters in
        /// the same order and closes the connection the same way.
        /// </summary>
        public void AjoutDepense(string Montant, string Description, string Type)
        {
            SqlConnection sqlConnection = new SqlConnection("Data Source=db-server.example\\SQLEXPRESS;Initial Catalog=Comptabilité;User ID=app_user;Password=<password>");
            sqlConnection.Open();
            string cmdText = "AddDebit @Montant, @Description, @Type";
            SqlCommand sqlCommand = sqlConnection.CreateCommand();
            sqlCommand.CommandText = cmdText;
            sqlCommand.Parameters.AddWithValue("@Montant", Montant);
            sqlCommand.Parameters.AddWithValue("@Description", Description);
            sqlCommand.Parameters.AddWithValue("@Type", Type);
            try
            {
                sqlCommand.ExecuteNonQuery();
            }
            finally
            {
                sqlConnection.Close();
            }
        }

        /// <summary>
        /// Expense categories use the procedures ending in 2: GetType2 here and AddType2 in
        /// AjoutTypeDepense. Credit categories use GetType and AddType.
        /// </summary>
        public List<string> TypeDepense()
        {
            List<string> list = new List<string>();
            SqlConnection sqlConnection = new SqlConnection("Data Source=db-server.example\\SQLEXPRESS;Initial Catalog=Comptabilité;User ID=app_user;Password=<password>");
            sqlConnection.Open();
            string cmdText = "EXEC GetType2";
            SqlCommand sqlCommand = sqlConnection.CreateCommand();
            sqlCommand.CommandText = cmdText;
            SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
            while (sqlDataReader.Read())
            {
                // Each row's NomType becomes one entry in Form4's category combo, in the order
                // returned.
                string item = sqlDataReader["NomType"].ToString();
                list.Add(item);
            }
            sqlConnection.Close();
            return list;
        }

        /// <summary>
        /// Credit counterpart of TypeDepense. Form4 calls it when its flag is nonzero.
        /// </summary>
        public List<string> TypeCredit()
        {
            List<string> list = new List<string>();
            SqlConnection sqlConnection = new SqlConnection("Data Source=db-server.example\\SQLEXPRESS;Initial Catalog=Comptabilité;User ID=app_user;Password=<password>");
            sqlConnection.Open();
            string cmdText = "EXEC GetType";
            SqlCommand sqlCommand = sqlConnection.CreateCommand();
            sqlCommand.CommandText = cmdText;
            SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
            while (sqlDataReader.Read())
            {
                string item = sqlDataReader["NomType"].ToString();
                list.Add(item);
            }
            sqlConnection.Close();
            return list;
        }

        /// <summary>
        /// Runs AddType with the name from Form5. If the call fails, the exception reaches Form5's
        /// click handler before its confirmation message.
        /// </summary>
        public void AjoutTypeCrédit(string Type)
        {
            SqlConnection sqlConnection = new SqlConnection("Data Source=db-server.example\\SQLEXPRESS;Initial Catalog=Comptabilité;User ID=app_user;Password=<password>");
            sqlConnection.Open();
            string cmdText = "Exec AddType @Type";
            SqlCommand sqlCommand = sqlConnection.CreateCommand();
            sqlCommand.CommandText = cmdText;
            sqlCommand.Parameters.AddWithValue("@Type", Type);
            sqlCommand.ExecuteNonQuery();
            sqlConnection.Close();
        }

        /// <summary>
        /// Expense counterpart of AjoutTypeCrédit, calling AddType2 with the same single parameter.
        /// </summary>
        public void AjoutTypeDepense(string type)
        {
            SqlConnection sqlConnection = new SqlConnection("Data Source=db-server.example\\SQLEXPRESS;Initial Catalog=Comptabilité;User ID=app_user;Password=<password>");
            sqlConnection.Open();
            string cmdText = "Exec AddType2 @Type";
            SqlCommand sqlCommand = sqlConnection.CreateCommand();
            sqlCommand.CommandText = cmdText;
            sqlCommand.Parameters.AddWithValue("@Type", type);
            sqlCommand.ExecuteNonQuery();
            sqlConnection.Close();
        }
    }
}
