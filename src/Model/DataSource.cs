/*
 * Reads and saves the main window's lists and the accreditation records in MariaDB through
 * MySqlConnector. Every public method builds one SQL statement and hands it to Query. Query opens
 * a fresh connection from ConnectionString, binds the given values by position as @p0, @p1, … and
 * turns each returned row into an object with the reader it is given. The five plain lists share
 * GetList and ReadRow, while the check list and the search share GetAccreditations, which joins
 * drivers, trucks and trailers into TableModel rows. The column constants fix the ordinals that
 * GetDriver, GetTruck and GetTrailer read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Manager.Model.SqlTables;
using MySqlConnector;

namespace Manager.Model
{
    /// <summary>
    /// IDataSource on MariaDB. Every call opens its own connection.
    /// </summary>
    public class DataSource : IDataSource
    {
        /// <summary>
        /// The connection setting: the environment variable MANAGER_DB, else the local database.
        /// </summary>
        public static string ConnectionString =>
            Environment.GetEnvironmentVariable("MANAGER_DB") ??
            "Server=localhost;Database=manager;User ID=manager;Password=manager";

        /// <summary>
        /// The WHERE condition of each state of the accreditation search, by the state box's index.
        /// </summary>
        private static readonly string[] States =
        {
            "TRUE", "NOT confirm AND NOT is_deleted", "confirm AND NOT is_deleted", "is_deleted"
        };

        /// <summary>
        /// The reader in GetDriver reads these columns by position, so a change in their order or
        /// count here must be matched there.
        /// </summary>
        private const string DriverColumns =
            "id, surname, name, middle_name, phone1, phone2, doc_number, confirm, is_deleted, update_date";
        /// <summary>
        /// GetTruck reads these by position: tonnage is ordinal 3 and confirm is ordinal 7.
        /// </summary>
        private const string TruckColumns =
            "id, plate, brand, tonnage, trailer_type, document, doc_number, confirm, is_deleted, update_date";
        /// <summary>
        /// GetTrailer reads these by position; with no brand or trailer_type, confirm is ordinal 5
        /// here instead of 7.
        /// </summary>
        private const string TrailerColumns =
            "id, plate, tonnage, document, doc_number, confirm, is_deleted, update_date";

        /// <summary>
        /// Each plain list method passes only a fixed table name, which GetList puts into its SQL.
        /// </summary>
        public List<TableModel> GetTasks() => GetList("tasks");

        public List<TableModel> GetEvents() => GetList("events");

        public List<TableModel> GetTrucks() => GetList("trucks");

        public List<TableModel> GetRequests() => GetList("requests");

        public List<TableModel> GetAtps() => GetList("atps");

        /// <summary>
        /// State 1 with empty text gives every unconfirmed, undeleted record, because an empty
        /// pattern matches all of them.
        /// </summary>
        public List<TableModel> GetCheck() => GetAccreditations(1, "");

        /// <summary>
        /// A null Text becomes "", which searches with no text filter. State indexes States, so a
        /// value outside 0 to 3 throws IndexOutOfRangeException before any query runs.
        /// </summary>
        public List<TableModel> AccSearch(SearchConditions search) =>
            GetAccreditations(search.State, search.Text ?? "");

        public AccreditationDriver GetDriver(int id)
        {
            // FirstOrDefault gives null when no row has the id.
            return Query("SELECT " + DriverColumns + " FROM accreditation_drivers WHERE id = @p0", r => new AccreditationDriver
            {
                Id = r.GetInt32(0), Surname = r.GetString(1), Name = r.GetString(2), MiddleName = r.GetString(3),
                Phone1 = r.GetString(4), Phone2 = r.GetString(5), DocNumber = r.GetString(6),
                Confirm = r.GetBoolean(7), IsDeleted = r.GetBoolean(8), UpdateDate = r.GetDateTime(9)
            }, id).FirstOrDefault();
        }

        public AccreditationTruck GetTruck(string plate)
        {
            // If several rows share the plate, the first one the server returns is taken; if none
            // has it, the result is null.
            return Query("SELECT " + TruckColumns + " FROM accreditation_trucks WHERE plate = @p0", r => new AccreditationTruck
            {
                Id = r.GetInt32(0), Plate = r.GetString(1), Brand = r.GetString(2), Tonnage = r.GetInt32(3),
                TrailerType = r.GetInt32(4), Document = r.GetInt32(5), DocNumber = r.GetString(6),
                Confirm = r.GetBoolean(7), IsDeleted = r.GetBoolean(8), UpdateDate = r.GetDateTime(9)
            }, plate).FirstOrDefault();
        }

        public AccreditationTrailer GetTrailer(string plate)
        {
            return Query("SELECT " + TrailerColumns + " FROM accreditation_trailers WHERE plate = @p0", r => new AccreditationTrailer
            {
                Id = r.GetInt32(0), Plate = r.GetString(1), Tonnage = r.GetInt32(2), Document = r.GetInt32(3),
                DocNumber = r.GetString(4), Confirm = r.GetBoolean(5), IsDeleted = r.GetBoolean(6),
                UpdateDate = r.GetDateTime(7)
            }, plate).FirstOrDefault();
        }

        /// <summary>
        /// The ids pick records in the named table, and each record's user_id leads to the user who
        /// sent it in.
        /// </summary>
        public List<User> GetUsersForDrivers(List<int> ids) => GetUsers("accreditation_drivers", ids);

        public List<User> GetUsersForTrucks(List<int> ids) => GetUsers("accreditation_trucks", ids);

        public List<User> GetUsersForTrailers(List<int> ids) => GetUsers("accreditation_trailers", ids);

        public void Save(AccreditationDriver driver)
        {
            // Values bind by position, so Id is @p0 for the WHERE and the rest follow the SET
            // order. The reader is null because an UPDATE returns no rows and Query never calls
            // it.
            Query<object>("UPDATE accreditation_drivers SET surname = @p1, name = @p2, middle_name = @p3, phone1 = @p4, " +
                          "phone2 = @p5, doc_number = @p6, confirm = @p7, is_deleted = @p8, update_date = @p9 WHERE id = @p0",
                null, driver.Id, driver.Surname, driver.Name, driver.MiddleName, driver.Phone1, driver.Phone2,
                driver.DocNumber, driver.Confirm, driver.IsDeleted, driver.UpdateDate);
        }

        public void Save(AccreditationTruck truck)
        {
            // The binding is the same as in the driver's Save: @p0 is Id, and @p1 to @p9 follow
            // the SET list.
            Query<object>("UPDATE accreditation_trucks SET plate = @p1, brand = @p2, tonnage = @p3, trailer_type = @p4, " +
                          "document = @p5, doc_number = @p6, confirm = @p7, is_deleted = @p8, update_date = @p9 WHERE id = @p0",
                null, truck.Id, truck.Plate, truck.Brand, truck.Tonnage, truck.TrailerType, truck.Document,
                truck.DocNumber, truck.Confirm, truck.IsDeleted, truck.UpdateDate);
        }

        public void Save(AccreditationTrailer trailer)
        {
            // Only @p1 to @p7 are set here, matching the trailer's eight columns.
            Query<object>("UPDATE accreditation_trailers SET plate = @p1, tonnage = @p2, document = @p3, doc_number = @p4, " +
                          "confirm = @p5, is_deleted = @p6, update_date = @p7 WHERE id = @p0",
                null, trailer.Id, trailer.Plate, trailer.Tonnage, trailer.Document, trailer.DocNumber,
                trailer.Confirm, trailer.IsDeleted, trailer.UpdateDate);
        }

        private static List<TableModel> GetList(string table)
        {
            // Rows come in id order, and ReadRow reads column1 to column3 as strings.
            return Query("SELECT id, column1, column2, column3 FROM " + table + " ORDER BY id", ReadRow);
        }

        /// <summary>
        /// The drivers, trucks and trailers in the given state whose names, plates or document
        /// numbers contain text: Column1 the update date, Column2 the kind, Column3 the driver's
        /// full name, the truck's "plate brand" or the trailer's plate.
        /// </summary>
        private static List<TableModel> GetAccreditations(int state, string text)
        {
            // string.Format later fills {0} with each table's searchable columns. CONCAT_WS joins
            // them with spaces, so text that spans two columns, such as a surname and a name,
            // still matches. Wrapping @p0 in % lets it match anywhere. string.Format changes only
            // {0} and leaves the % signs alone.
            var where = " WHERE " + States[state] + " AND CONCAT_WS(' ', {0}) LIKE CONCAT('%', @p0, '%')";
            // The update date becomes Column1 as day.month.year hours:minutes; for example, 4
            // March 2026 at 05:06 gives "04.03.2026 05:06".
            var date = "SELECT id, DATE_FORMAT(update_date, '%d.%m.%Y %H:%i'), ";
            // All three parts use the one @p0, so a single bound value filters every table. Each
            // part selects id, date, kind and display name, the four columns ReadRow expects.
            return Query(
                date + "'Водитель', CONCAT_WS(' ', surname, name, middle_name) FROM accreditation_drivers" +
                string.Format(where, "surname, name, middle_name, doc_number") +
                " UNION ALL " + date + "'Автомобиль', CONCAT(plate, ' ', brand) FROM accreditation_trucks" +
                string.Format(where, "plate, brand, doc_number") +
                " UNION ALL " + date + "'Прицеп', plate FROM accreditation_trailers" +
                string.Format(where, "plate, doc_number"),
                ReadRow, text);
        }

        private static List<User> GetUsers(string table, List<int> ids)
        {
            // This makes one placeholder per id: for ids {7, 9, 12} it gives "@p0, @p1, @p2",
            // which Query then binds to 7, 9 and 12 in that order.
            var names = string.Join(", ", ids.Select((id, i) => "@p" + i));
            // DISTINCT lists a user once even when several of the given records came from that
            // user.
            return Query("SELECT DISTINCT u.full_name, u.user_name FROM users u JOIN " + table +
                         " a ON a.user_id = u.id WHERE a.id IN (" + names + ")",
                r => new User { FullName = r.GetString(0), UserName = r.GetString(1) },
                ids.Cast<object>().ToArray());
        }

        private static TableModel ReadRow(MySqlDataReader r)
        {
            // Ordinal 0 must be an integer id and ordinals 1 to 3 text, which is the shape both
            // GetList and GetAccreditations select.
            return new TableModel { Index = r.GetInt32(0), Column1 = r.GetString(1), Column2 = r.GetString(2), Column3 = r.GetString(3) };
        }

        /// <summary>
        /// Runs sql with values as the parameters @p0, @p1, … and reads each row it returns (none
        /// for an UPDATE).
        /// </summary>
        private static List<T> Query<T>(string sql, Func<MySqlDataReader, T> read, params object[] values)
        {
            // Each call gets a new connection, disposed when the method ends, so calls share no
            // connection. ConnectionString is read here each time, so a change to MANAGER_DB takes
            // effect on the next call.
            using var connection = new MySqlConnection(ConnectionString);
            connection.Open();
            using var command = new MySqlCommand(sql, connection);
            for (var i = 0; i < values.Length; i++)
            {
                // Names follow the order of the values: the i-th value becomes @pi, matching the
                // placeholders the callers write.
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            // ExecuteReader also runs the UPDATE statements; they return no rows, so the loop
            // below does not run for them.
            using var reader = command.ExecuteReader();
            var list = new List<T>();
            while (reader.Read())
            {
                list.Add(read(reader));
            }
            // Every row is read before the using declarations close the reader and the connection.
            return list;
        }
    }
}
