using System;
using Manager.Model;
using MySqlConnector;
using Xunit;

// The tests share one database, and the Updater tests change the connection setting.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Manager.Tests
{
    /// <summary>
    /// Writes the tests' own rows into the database that DataSource reads.
    /// </summary>
    internal static class Db
    {
        public static string Tag() => Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Runs sql with values as @p0, @p1, … and gives the id it inserted.
        /// </summary>
        public static int Run(string sql, params object[] values)
        {
            using var connection = new MySqlConnection(DataSource.ConnectionString);
            connection.Open();
            using var command = new MySqlCommand(sql + "; SELECT LAST_INSERT_ID()", connection);
            for (var i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return Convert.ToInt32(command.ExecuteScalar());
        }

        public static int User(string name) =>
            Run("INSERT INTO users (user_name, full_name) VALUES (@p0, @p1)", name, "Full " + name);

        public static int Driver(int user, string surname, bool confirm = false, bool deleted = false) =>
            Run("INSERT INTO accreditation_drivers (user_id, surname, name, middle_name, doc_number, confirm, is_deleted) " +
                "VALUES (@p0, @p1, 'Иван', 'Петрович', @p2, @p3, @p4)", user, surname, "D" + surname, confirm, deleted);

        public static int Truck(int user, string plate, bool confirm = false, bool deleted = false) =>
            Run("INSERT INTO accreditation_trucks (user_id, plate, brand, tonnage, confirm, is_deleted) " +
                "VALUES (@p0, @p1, 'КАМАЗ', 20, @p2, @p3)", user, plate, confirm, deleted);

        public static int Trailer(int user, string plate, bool confirm = false, bool deleted = false) =>
            Run("INSERT INTO accreditation_trailers (user_id, plate, tonnage, confirm, is_deleted) " +
                "VALUES (@p0, @p1, 10, @p2, @p3)", user, plate, confirm, deleted);
    }
}
