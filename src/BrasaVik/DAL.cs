/*
 * Runs stored procedures against the database named by the "constr" connection string, returning
 * either one integer or nothing. Each public call opens its own connection, builds the command
 * through CreateCommand, executes it, then disposes both.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace BrasaVik
{
    public class DAL
    {
        /// <summary>
        /// Read in the field initializer, so a missing "constr" entry makes the constructor throw.
        /// </summary>
        private string constr = ConfigurationManager.ConnectionStrings["constr"].ConnectionString;

        public int execute_sprc_with_return(string sprcName, Hashtable hshtableParams)
        {
            using (SqlConnection connection = new SqlConnection(constr))
            using (SqlCommand command = CreateCommand(sprcName, hshtableParams, connection))
            {
                connection.Open();
                // ExecuteScalar yields the first column of the first row; no rows gives null,
                // which converts to 0, but a DBNull value throws.
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        public void execute_sprc(string sprcName, Hashtable hshtableParams)
        {
            using (SqlConnection connection = new SqlConnection(constr))
            using (SqlCommand command = CreateCommand(sprcName, hshtableParams, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private SqlCommand CreateCommand(string sprcName, Hashtable hshtableParams, SqlConnection connection)
        {
            SqlCommand command = new SqlCommand(sprcName, connection);
            command.CommandType = CommandType.StoredProcedure;
            foreach (DictionaryEntry entry in hshtableParams)
            {
                // Each key must be a string parameter name, or the cast throws; a null table
                // throws on enumeration.
                command.Parameters.AddWithValue((string)entry.Key, entry.Value);
            }
            return command;
        }
    }
}
