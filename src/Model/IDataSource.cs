using System.Collections.Generic;
using Manager.Model.SqlTables;

namespace Manager.Model
{
    /// <summary>
    /// Where the view models read the lists and the accreditation records, and save the records.
    /// </summary>
    public interface IDataSource
    {
        List<TableModel> GetTasks();
        List<TableModel> GetEvents();
        List<TableModel> GetTrucks();
        List<TableModel> GetRequests();
        List<TableModel> GetAtps();

        /// <summary>
        /// The drivers, trucks and trailers that are neither confirmed nor deleted.
        /// </summary>
        List<TableModel> GetCheck();
        List<TableModel> AccSearch(SearchConditions search);

        AccreditationDriver GetDriver(int id);
        AccreditationTruck GetTruck(string plate);
        AccreditationTrailer GetTrailer(string plate);

        List<User> GetUsersForDrivers(List<int> ids);
        List<User> GetUsersForTrucks(List<int> ids);
        List<User> GetUsersForTrailers(List<int> ids);

        void Save(AccreditationDriver driver);
        void Save(AccreditationTruck truck);
        void Save(AccreditationTrailer trailer);
    }
}
