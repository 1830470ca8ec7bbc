/*
 * Backs a view for checking one accreditation driver record. Each field is held twice: a
 * Db-prefixed copy and an editable copy, both filled from the entity at construction. The
 * constructor also fetches the users linked to the driver and turns each into one display string.
 * Confirm and Delete change flags on the held entity, stamp its update time and save it through
 * the data source, then show a message box.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Manager.Annotations;
using Manager.Model;
using Manager.Model.SqlTables;

namespace Manager.VewModel
{
    public class CheckDriver : INotifyPropertyChanged
    {
        private string _dbSurName;
        private string _surName;
        private string _dbName;
        private string _name;
        private string _dbMiddleName;
        private string _dbPhone1;
        private string _phone1;
        private string _dbPhone2;
        private string _phone2;
        /// <summary>
        /// The entity passed to the constructor; Confirm and Delete change fields on this object
        /// and save it.
        /// </summary>
        private AccreditationDriver _driver;
        private string _middleName;
        private string _dbDocNum;
        private string _docNum;
        /// <summary>
        /// Created once in the constructor; every lookup and save made by this class goes through
        /// it.
        /// </summary>
        private IDataSource _dataBase;
        private List<string> _userList;

        /// <summary>
        /// Copies each driver field into both its Db property and its unprefixed twin, so each pair
        /// starts out equal.
        /// </summary>
        public CheckDriver(AccreditationDriver driver)
        {
            _driver = driver;
            DbSurName = driver.Surname;
            SurName = driver.Surname;
            DbName = driver.Name;
            Name = driver.Name;
            DbMiddleName = driver.MiddleName;
            MiddleName = driver.MiddleName;
            DbPhone1 = driver.Phone1;
            Phone1 = driver.Phone1;
            DbPhone2 = driver.Phone2;
            Phone2 = driver.Phone2;
            DbDocNum = driver.DocNumber;
            DocNum = driver.DocNumber;
            _dataBase = new DataSource();
            // The lookup takes a list of ids; here the list holds only this driver's Id, so it
            // returns just the users tied to this driver.
            var list = _dataBase.GetUsersForDrivers(new List<int>{driver.Id});
            // An empty list is assigned and then filled in place. Add on a List<string> raises no
            // change notification, but nothing can subscribe to PropertyChanged before the
            // constructor returns.
            UserList = new List<string>();
            foreach (var user in list)
            {
                // Each entry is the full name, a space, then the user name, e.g. FullName "A B"
                // and UserName "ab" give "A B ab".
                UserList.Add(user.FullName + " " + user.UserName);
            }
        }

        public List<string> UserList
        {
            get => _userList;
            set
            {
                _userList = value; 
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Every setter in this class stores the value and raises PropertyChanged, even when the
        /// new value equals the old one.
        /// </summary>
        public string DbSurName
        {
            get => _dbSurName;
            set
            {
                _dbSurName = value; 
                OnPropertyChanged();
            }
        }

        public string SurName
        {
            get => _surName;
            set
            {
                _surName = value; 
                OnPropertyChanged();
            }
        }

        public string DbName
        {
            get => _dbName;
            set
            {
                _dbName = value; 
                OnPropertyChanged();
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                _name = value; 
                OnPropertyChanged();
            }
        }

        public string DbMiddleName
        {
            get => _dbMiddleName;
            set
            {
                _dbMiddleName = value; 
                OnPropertyChanged();
            }
        }

        public string MiddleName
        {
            get => _middleName;
            set
            {
                _middleName = value; 
                OnPropertyChanged();
            }
        }

        public string DbPhone1
        {
            get => _dbPhone1;
            set
            {
                _dbPhone1 = value; 
                OnPropertyChanged();
            }
        }

        public string Phone1
        {
            get => _phone1;
            set
            {
                _phone1 = value; 
                OnPropertyChanged();
            }
        }

        public string DbPhone2
        {
            get => _dbPhone2;
            set
            {
                _dbPhone2 = value; 
                OnPropertyChanged();
            }
        }

        public string Phone2
        {
            get => _phone2;
            set
            {
                _phone2 = value; 
                OnPropertyChanged();
            }
        }

        public string DbDocNum
        {
            get => _dbDocNum;
            set
            {
                _dbDocNum = value; 
                OnPropertyChanged();
            }
        }

        public string DocNum
        {
            get => _docNum;
            set
            {
                _docNum = value; 
                OnPropertyChanged();
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Sets only Confirm and UpdateDate on the entity before saving it; SurName, Phone1 and the
        /// other editable properties are not read here. UpdateDate takes local time from
        /// DateTime.Now.
        /// </summary>
        public void Confirm()
        {
            _driver.Confirm = true;
            _driver.UpdateDate = System.DateTime.Now;
            _dataBase.Save(_driver);
            // The message box opens only after Save returns, so if Save throws, no confirmation is
            // shown.
            MessageBox.Show("Подтверждено", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Sets IsDeleted and UpdateDate and saves the entity the same way Confirm does; the
        /// message likewise appears only after Save returns.
        /// </summary>
        public void Delete()
        {
            _driver.IsDeleted = true;
            _driver.UpdateDate = System.DateTime.Now;
            _dataBase.Save(_driver);
            MessageBox.Show("Удалено", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

    }
}
