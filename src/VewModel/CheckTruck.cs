/*
 * Backs a view for checking one accreditation truck record. Plate, brand, tonnage, trailer type,
 * document and document number are each held as a loaded Db copy and an editable copy, both filled
 * from the entity at construction. The constructor also asks the data source for the users linked
 * to this truck and stores one display string per user. Confirm and Delete update flags and the
 * timestamp on the held entity, save it, and then report with a message box.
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
    public class CheckTruck : INotifyPropertyChanged
    {
        private string _dbPlate;
        private string _plate;
        /// <summary>
        /// DbName and Name hold the truck's Brand, not a person's name.
        /// </summary>
        private string _dbName;
        private string _name;
        private int _dbTonnage;
        private int _tonnage;
        /// <summary>
        /// DbTrailer and Trailer hold the truck's TrailerType as an int, not a trailer record.
        /// </summary>
        private int _dbTrailer;
        private int _trailer;
        /// <summary>
        /// BdDoc holds the loaded Document value and Doc is its editable twin.
        /// </summary>
        private int _bdDoc;
        private int _doc;
        private string _dbDocNum;
        private string _docNum;
        private List<string> _userList;
        /// <summary>
        /// The entity passed to the constructor; Confirm and Delete change fields on this object
        /// and save it.
        /// </summary>
        private AccreditationTruck _truck;
        private IDataSource _dataSource;

        /// <summary>
        /// The data source is created first because the user lookup below needs it. Each field is
        /// then copied into both its loaded and its editable property, so each pair starts out
        /// equal.
        /// </summary>
        public CheckTruck(AccreditationTruck truck)
        {
            _truck = truck;
            _dataSource = new DataSource();
            DbPlate = truck.Plate;
            Plate = truck.Plate;
            DbName = truck.Brand;
            Name = truck.Brand;
            DbTonnage = truck.Tonnage;
            Tonnage = truck.Tonnage;
            DbTrailer = truck.TrailerType;
            Trailer = truck.TrailerType;
            BdDoc = truck.Document;
            Doc = truck.Document;
            DbDocNum = truck.DocNumber;
            DocNum = truck.DocNumber;
            // The lookup takes a list of ids; this one holds only the truck's Id, so the result
            // covers this truck alone.
            var list = _dataSource.GetUsersForTrucks(new List<int>(){truck.Id});
            // The list is filled in place after it is assigned. List<string>.Add raises no change
            // notification, but nothing can subscribe before the constructor returns.
            UserList = new List<string>();
            foreach (var user in list)
            {
                // Entry format is FullName, a space, then UserName, e.g. "A B" and "ab" give "A B
                // ab".
                UserList.Add(user.FullName + " " + user.UserName);
            }
        }

        public string DbPlate
        {
            get => _dbPlate;
            set
            {
                _dbPlate = value; 
                OnPropertyChanged();
            }
        }

        public string Plate
        {
            get => _plate;
            set
            {
                _plate = value; 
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

        public int DbTonnage
        {
            get => _dbTonnage;
            set
            {
                _dbTonnage = value; 
                OnPropertyChanged();
            }
        }

        public int Tonnage
        {
            get => _tonnage;
            set
            {
                _tonnage = value; 
                OnPropertyChanged();
            }
        }

        public int DbTrailer
        {
            get => _dbTrailer;
            set
            {
                _dbTrailer = value; 
                OnPropertyChanged();
            }
        }

        public int Trailer
        {
            get => _trailer;
            set
            {
                _trailer = value; 
                OnPropertyChanged();
            }
        }

        public int BdDoc
        {
            get => _bdDoc;
            set
            {
                _bdDoc = value; 
                OnPropertyChanged();
            }
        }

        public int Doc
        {
            get => _doc;
            set
            {
                _doc = value; 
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

        public List<string> UserList
        {
            get => _userList;
            set
            {
                _userList = value; 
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
        /// Sets only Confirm and UpdateDate (local time from DateTime.Now) before saving; the
        /// editable properties such as Plate or Tonnage are not read here.
        /// </summary>
        public void Confirm()
        {
            _truck.Confirm = true;
            _truck.UpdateDate = System.DateTime.Now;
            _dataSource.Save(_truck);
            // Shown only after Save returns, so if Save throws, no message appears.
            MessageBox.Show("Подтверждено", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Sets IsDeleted and UpdateDate and saves the entity the same way Confirm does; the
        /// message follows the save.
        /// </summary>
        public void Delete()
        {
            _truck.IsDeleted = true;
            _truck.UpdateDate = System.DateTime.Now;
            _dataSource.Save(_truck);
            MessageBox.Show("Удалено", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

    }
}
