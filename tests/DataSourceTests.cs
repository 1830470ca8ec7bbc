/*
 * Runs DataSource against the database named by ConnectionString and writes its own rows there
 * through Db. Each test marks its rows with a fresh random tag and filters results by that tag, so
 * rows left by other tests or earlier runs don't change the assertions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Manager.Model;
using Xunit;

namespace Manager.Tests
{
    public class DataSourceTests
    {
        private readonly DataSource _dataSource = new DataSource();

        [Fact]
        public void ListsLoadFromTheirTables()
        {
            // Each list method is paired with the table GetList reads, so one loop covers all
            // five.
            var lists = new Dictionary<string, Func<List<TableModel>>>
            {
                { "tasks", _dataSource.GetTasks }, { "events", _dataSource.GetEvents },
                { "trucks", _dataSource.GetTrucks }, { "requests", _dataSource.GetRequests },
                { "atps", _dataSource.GetAtps }
            };
            foreach (var (table, load) in lists)
            {
                // A fresh tag for each table lets Single find exactly the row just inserted, even
                // when older rows exist.
                var tag = Db.Tag();
                var id = Db.Run("INSERT INTO " + table + " (column1, column2, column3) VALUES (@p0, 'b', 'c')", tag);
                // Single fails on zero matches or on more than one, and Index must equal the id
                // Run returned from LAST_INSERT_ID.
                var row = Assert.Single(load(), r => r.Column1 == tag);
                Assert.Equal((id, "b", "c"), (row.Index, row.Column2, row.Column3));
            }
        }

        [Fact]
        public void CheckListHoldsOnlyPendingRecords()
        {
            var tag = Db.Tag();
            var user = Db.User(tag);
            // Of the five records, only this driver, the truck "T" and the trailer are unconfirmed
            // and undeleted. The confirmed driver and the deleted truck test the state 1
            // condition.
            var driver = Db.Driver(user, "Иванов" + tag);
            Db.Driver(user, "Петров" + tag, confirm: true);
            Db.Truck(user, "T" + tag);
            Db.Truck(user, "X" + tag, deleted: true);
            Db.Trailer(user, "P" + tag);

            var check = _dataSource.GetCheck().Where(r => r.Column3.Contains(tag)).ToList();

            // The driver's text is the surname joined with the fixed 'Иван' and 'Петрович' from
            // Db.Driver, and the truck's is the plate plus the brand Db.Truck stores. The tuple
            // order also expects drivers, then trucks, then trailers.
            Assert.Equal(new[] { ("Водитель", "Иванов" + tag + " Иван Петрович"), ("Автомобиль", "T" + tag + " КАМАЗ"), ("Прицеп", "P" + tag) },
                check.Select(r => (r.Column2, r.Column3)));
            // Index carries the driver's id, the value GetDriver takes.
            Assert.Equal(driver, check[0].Index);
        }

        [Fact]
        public void SearchFiltersByTextAndState()
        {
            var tag = Db.Tag();
            var user = Db.User(tag);
            Db.Driver(user, "Ожидает" + tag);
            Db.Truck(user, "C" + tag, confirm: true);
            Db.Trailer(user, "D" + tag, deleted: true);
            // This driver has a different tag, so it must not match the tag searches, but it does
            // appear when the text is empty.
            Db.Driver(user, "Другой" + Db.Tag());

            string[] Search(string text, int state) => _dataSource.AccSearch(new SearchConditions { Tab = 6, Text = text, State = state })
                .Select(r => r.Column3).ToArray();

            // State 0 is "TRUE", so all three records show whatever their flags.
            Assert.Equal(new[] { "Ожидает" + tag + " Иван Петрович", "C" + tag + " КАМАЗ", "D" + tag }, Search(tag, 0));
            Assert.Equal(new[] { "Ожидает" + tag + " Иван Петрович" }, Search(tag, 1));
            Assert.Equal(new[] { "C" + tag + " КАМАЗ" }, Search(tag, 2));
            Assert.Equal(new[] { "D" + tag }, Search(tag, 3));
            // Db.Driver stores "D" plus the surname as doc_number, so this text matches only
            // through the document number.
            Assert.Single(Search("DОжидает" + tag, 1));
            // Empty text gives LIKE '%%', which matches every row.
            Assert.Contains(Search("", 0), c => c.StartsWith("Другой"));
        }

        [Fact]
        public void LookupsFindTheRecordOrNull()
        {
            var tag = Db.Tag();
            var user = Db.User(tag);
            var driver = Db.Driver(user, tag);
            var truck = Db.Truck(user, "T" + tag);
            var trailer = Db.Trailer(user, "P" + tag);

            var foundDriver = _dataSource.GetDriver(driver);
            var foundTruck = _dataSource.GetTruck("T" + tag);
            // The expected "D" + tag is the doc number Db.Driver builds from the surname.
            Assert.Equal((driver, tag, "D" + tag), (foundDriver.Id, foundDriver.Surname, foundDriver.DocNumber));
            // КАМАЗ and 20 are the fixed values Db.Truck inserts.
            Assert.Equal((truck, "КАМАЗ", 20), (foundTruck.Id, foundTruck.Brand, foundTruck.Tonnage));
            Assert.Equal(trailer, _dataSource.GetTrailer("P" + tag).Id);
            // A missing row gives null, not an exception.
            Assert.Null(_dataSource.GetDriver(-1));
            Assert.Null(_dataSource.GetTruck("N" + tag));
            Assert.Null(_dataSource.GetTrailer("N" + tag));
        }

        [Fact]
        public void SaveStoresConfirmDeletedAndDate()
        {
            var tag = Db.Tag();
            var user = Db.User(tag);
            // A fixed date lets the value read back be compared exactly with the value saved.
            var date = new DateTime(2026, 3, 4, 5, 6, 7);
            var driver = _dataSource.GetDriver(Db.Driver(user, tag));
            driver.Confirm = true;
            driver.UpdateDate = date;
            _dataSource.Save(driver);
            Db.Truck(user, "T" + tag);
            var truck = _dataSource.GetTruck("T" + tag);
            truck.IsDeleted = true;
            truck.UpdateDate = date;
            _dataSource.Save(truck);
            Db.Trailer(user, "P" + tag);
            var trailer = _dataSource.GetTrailer("P" + tag);
            trailer.Confirm = true;
            trailer.UpdateDate = date;
            _dataSource.Save(trailer);

            // Reading again from the database makes the assertions check the stored values, not
            // the objects changed above.
            driver = _dataSource.GetDriver(driver.Id);
            truck = _dataSource.GetTruck("T" + tag);
            trailer = _dataSource.GetTrailer("P" + tag);
            // Each record changed only one flag, and the other staying false shows Save writes
            // both columns as given.
            Assert.Equal((true, false, date), (driver.Confirm, driver.IsDeleted, driver.UpdateDate));
            Assert.Equal((false, true, date), (truck.Confirm, truck.IsDeleted, truck.UpdateDate));
            Assert.Equal((true, false, date), (trailer.Confirm, trailer.IsDeleted, trailer.UpdateDate));
        }

        [Fact]
        public void UsersAreThoseWhoSentTheRecordsIn()
        {
            var tag = Db.Tag();
            var first = Db.User("a" + tag);
            var second = Db.User("b" + tag);
            // The first user sent two of these drivers, so DISTINCT must still give just two
            // users.
            var drivers = new List<int> { Db.Driver(first, tag), Db.Driver(second, tag), Db.Driver(first, tag) };
            var truck = Db.Truck(second, "T" + tag);
            var trailer = Db.Trailer(second, "P" + tag);

            // The names are sorted because the query sets no order.
            Assert.Equal(new[] { "a" + tag, "b" + tag }, _dataSource.GetUsersForDrivers(drivers).Select(u => u.UserName).OrderBy(n => n));
            // Db.User stores the full name as "Full " plus the user name.
            Assert.Equal("Full b" + tag, Assert.Single(_dataSource.GetUsersForTrucks(new List<int> { truck })).FullName);
            Assert.Equal("b" + tag, Assert.Single(_dataSource.GetUsersForTrailers(new List<int> { trailer })).UserName);
        }
    }
}
