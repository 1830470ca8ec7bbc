/*
 * Backs a view for checking one accreditation trailer record. Plate, tonnage, document and
 * document number are each held as a loaded copy and an editable copy, both filled from the
 * entity. The constructor also lists the users linked to the trailer as display strings. Confirm
 * and Delete set a flag and the update time on the held entity, save it, and then show a message
 * box.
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
    public class CheckTrailer : INotifyPropertyChanged
    {
        private string _dbPlate;

        private string _plate;

        private int _dbTonnage;

        private int _tonnage;

        /// <summary>
        /// BdDoc holds the loaded Document value and Doc is its editable twin, paired the same way
        /// as the Db-prefixed fields.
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
        private AccreditationTrailer _trailer;
        private IDataSource _dataSource;

        /// <summary>
        /// The data source is created before the lookup further down, which needs it. Each
        /// loaded/editable pair is then filled from the same trailer field, so both members of a
        /// pair start out equal.
        /// </summary>
        public CheckTrailer(AccreditationTrailer trailer)
        {
            _trailer = trailer;
            _dataSource = new DataSource();
            DbPlate = trailer.Plate;
            Plate = trailer.Plate;
            DbTonnage = trailer.Tonnage;
            Tonnage = trailer.Tonnage;
            BdDoc = trailer.Document;
            Doc = trailer.Document;
            DbDocNum = trailer.DocNumber;
            DocNum = trailer.DocNumber;
            // Looks up the users linked to this trailer's Id, using the trailers lookup.
            var list = _dataSource.GetUsersForTrailers(new List<int>{trailer.Id});
            // The list is filled in place after it is assigned. Add raises no notification, but no
            // handler can be attached before the constructor returns.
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
            // The property name comes from CallerMemberName. With no handler attached, nothing is
            // raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only Confirm and UpdateDate (local time) are set before the save; the editable Plate,
        /// Tonnage, Doc and DocNum values are not read.
        /// </summary>
        public void Confirm()
        {
            _trailer.Confirm = true;
            _trailer.UpdateDate = System.DateTime.Now;
            _dataSource.Save(_trailer);
            MessageBox.Show("Подтверждено", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Sets IsDeleted instead of Confirm and saves the entity the same way. The message box
        /// opens only after Save returns.
        /// </summary>
        public void Delete()
        {
            _trailer.IsDeleted = true;
            _trailer.UpdateDate = System.DateTime.Now;
            _dataSource.Save(_trailer);
            MessageBox.Show("Удалено", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

    }
}
