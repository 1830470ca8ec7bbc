/*
 * View model for the main window. Each Load method asks the IDataSource created in the constructor
 * for one table and assigns it to a property whose setter raises PropertyChanged. The Show methods
 * open modal windows for a chosen row. Updating runs in two steps that share the _runUpdate and
 * _restart flags: CheckUpdate starts an Updater and UpdOnEndLoad records its result, then
 * TryStartUpdate writes the embedded updater executable and launches it only if that result asked
 * for it. Search picks a handler by tab number from a dictionary built in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using Manager.Annotations;
using Manager.Model;
using Manager.Model.SqlTables;
using Manager.Properties;
using Manager.View;

namespace Manager.VewModel
{
    public class Main : INotifyPropertyChanged
    {
        private readonly IDataSource _dataSource;
        private bool _runUpdate;
        private bool _fromMenu;
        private bool _restart;
        /// <summary>
        /// Maps a search tab number to its handler; Search reports any tab with no entry to the
        /// user.
        /// </summary>
        private Dictionary<int, Work> SearchSelect;

        public Main()
        {
            _dataSource = new DataSource();
            // The dictionary is built here rather than in a field initializer because AccrSearch
            // is an instance method, and field initializers cannot refer to the instance. Only tab
            // 6 has a handler.
            SearchSelect = new Dictionary<int, Work>()
            {
                {6, AccrSearch }
            };
        }

        public void CheckUpdate(bool menu = false)
        {
            // Clearing the previous result first means a leftover true cannot make TryStartUpdate
            // launch the updater before this check reports back.
            _runUpdate = false;
            if (menu)
            {
                _fromMenu = true;
            }
            ShowInfoPanel("Загрузка обновлений");
            var updater = new Updater();
            updater.EndLoad += UpdOnEndLoad;
            updater.CheckNewVersion();
        }

        public event EventHandler CloseApp;

        /// <summary>
        /// Handles the updater's result code. Code 0 means nothing to install and shows a message
        /// only when the check came from the menu. Code 1 requests an update with restart and
        /// raises CloseApp. Code 2 requests an update without restart. Any other code clears both
        /// flags. ShowInfoPanel() with no text hides the panel first.
        /// </summary>
        private void UpdOnEndLoad(object sender, int code)
        {
            ShowInfoPanel();
            switch (code)
            {
                case 0:
                    if (_fromMenu)
                    {
                        MessageBox.Show("Обновлений программы пока нет. У вас установлена самая последняя версия", "Обновление", MessageBoxButton.OK, MessageBoxImage.Information);
                        _fromMenu = false;
                    }

                    break;
                case 1:
                    _runUpdate = true;
                    _restart = true;
                    // CloseApp passes null instead of EventArgs.Empty, so a handler must not
                    // dereference its args.
                    CloseApp?.Invoke(this, null);
                    break;
                case 2:
                    _runUpdate = true;
                    _restart = false;
                    break;
                default:
                    _runUpdate = false;
                    _restart = false;
                    break;
            }
        }

        /// <summary>
        /// Does nothing unless UpdOnEndLoad set _runUpdate with code 1 or 2. Otherwise it rewrites
        /// Updater.exe in the working directory from the embedded resource bytes and starts it. The
        /// argument is "1" when a restart was requested and an empty string otherwise.
        /// </summary>
        public void TryStartUpdate()
        {
            if (!_runUpdate)
                return;

            // A failed delete is swallowed. WriteAllBytes below overwrites the file anyway, and it
            // throws on its own if the file is still locked.
            if (File.Exists("Updater.exe"))
                try
                {
                    File.Delete("Updater.exe");
                }
                catch
                {
                    // ignored
                }

            File.WriteAllBytes("Updater.exe", Resources.Updater);
            Process.Start("Updater.exe", (_restart?"1":""));
        }

        private string _searchText;

        private delegate void Work(SearchConditions search);
        /// <summary>
        /// Dispatches on serch.Tab. For example, Tab 6 runs AccrSearch, while Tab 3 finds no key
        /// and shows an error box instead of throwing.
        /// </summary>
        internal void Search(SearchConditions serch)
        {
            if (!SearchSelect.ContainsKey(serch.Tab))
            {
                MessageBox.Show("Поиск для этой позиции не реализован","Упс...", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SearchSelect[serch.Tab](serch);
        }

        private void AccrSearch(SearchConditions search)
        {
            AccTableData = _dataSource.AccSearch(search);
        }

        /// <summary>
        /// Null or empty text hides the panel and leaves InfoText unchanged; any other text is
        /// stored and makes the panel visible.
        /// </summary>
        private void ShowInfoPanel(string text = null)
        {
            if (string.IsNullOrEmpty(text))
            {
                InfoPanelVisible = false;
                return;
            }
            InfoText = text;
            InfoPanelVisible = true;
        }

        public void LoadTasks()
        {
            TasksTableData = _dataSource.GetTasks();
        }

        public void LoadEvents()
        {
            EventsTableData = _dataSource.GetEvents();
        }

        public void LoadTrucks()
        {
            TrucksTableData = _dataSource.GetTrucks();
        }

        public void LoadRequests()
        {
            RequestsTableData = _dataSource.GetRequests();
            // The count is read from the list just assigned, so RquestsCount and RequestsTableData
            // change together.
            RquestsCount = RequestsTableData.Count;
        }

        public void LoadAtp()
        {
            AtpTableData = _dataSource.GetAtps();
        }

        public void ShowTask(TableModel task)
        {
            var view = new TaskViewer(task);
            view.ShowDialog();
        }

        public void ShowEvent(TableModel eventShow)
        {
            var view = new EventViewer(eventShow);
            view.ShowDialog();
        }

        public void ShowTruck(TableModel truckShow)
        {
            var view = new Trucks(truckShow);
            view.ShowDialog();
        }

        /// <summary>
        /// The request and ATP viewers get the row as DataContext directly, while the task, event
        /// and truck windows receive it through their constructors.
        /// </summary>
        public void ShowRequest(TableModel requestShow)
        {
            var view = new RequestViewer { DataContext = requestShow };
            view.ShowDialog();
        }

        public void ShowAtp(TableModel atpShow)
        {
            var view = new AtpViewer { DataContext = atpShow };
            view.ShowDialog();
        }

        /// <summary>
        /// Chooses a check window by the row's Column2 text; a value that matches none of the three
        /// cases opens nothing. Each branch looks the item up in the data source and returns
        /// silently when the lookup gives null.
        /// </summary>
        internal void ShowCheck(TableModel checkShow)
        {
            switch (checkShow.Column2)
            {
                case "Водитель":
                    var driver = _dataSource.GetDriver(checkShow.Index);
                    if (driver == null)
                        return;
                    var checkDriverWindow = new CheckDriverWindow(driver);
                    checkDriverWindow.ShowDialog();
                    break;
                case "Автомобиль":
                    // Only the first space-separated token of Column3 is used as the plate, so
                    // "A123BC 77" gives "A123BC". The trailer branch below passes the whole of
                    // Column3.
                    var plate = checkShow.Column3.Split(' ')[0];
                    var truck = _dataSource.GetTruck(plate);
                    if (truck == null)
                        return;
                    var checkTruckWindow = new CheckTruckWindow(truck);
                    checkTruckWindow.ShowDialog();
                    break;
                case "Прицеп":
                    var trailer = _dataSource.GetTrailer(checkShow.Column3);
                    if (trailer == null)
                        return;
                    var checkTrailerWindow = new CheckTrailerWindow(trailer);
                    checkTrailerWindow.ShowDialog();
                    break;
            }
        }

        internal void LoadCheck()
        {
            CheckTableData = _dataSource.GetCheck();
            // CheckCount is kept equal to the loaded list's Count, as in LoadRequests.
            CheckCount = CheckTableData.Count;
        }

        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                OnPropertyChanged(nameof(SearchText));
            }
        }


        private List<TableModel> _accTableData;
        /// <summary>
        /// Each list property is replaced whole. The setter raises PropertyChanged, but changing
        /// the list's contents in place does not notify.
        /// </summary>
        public List<TableModel> AccTableData
        {
            get => _accTableData;
            set
            {
                _accTableData = value;
                OnPropertyChanged(nameof(AccTableData));
            }
        }

        private List<TableModel> _tasksTableData;
        public List<TableModel> TasksTableData
        {
            get => _tasksTableData;
            set
            {
                _tasksTableData = value;
                OnPropertyChanged(nameof(TasksTableData));
            }
        }

        private List<TableModel> _eventsTableData;
        public List<TableModel> EventsTableData
        {
            get => _eventsTableData;
            set
            {
                _eventsTableData = value;
                OnPropertyChanged(nameof(EventsTableData));
            }
        }

        private List<TableModel> _trucksTableData;

        public List<TableModel> TrucksTableData
        {
            get => _trucksTableData;
            set
            {
                _trucksTableData = value;
                OnPropertyChanged(nameof(TrucksTableData));
            }
        }

        private List<TableModel> _requestsTableData;
        public List<TableModel> RequestsTableData
        {
            get => _requestsTableData;
            set
            {
                _requestsTableData = value;
                OnPropertyChanged(nameof(RequestsTableData));
            }
        }

        private int _rquestsCount;
        public int RquestsCount
        {
            get => _rquestsCount;
            set
            {
                _rquestsCount = value;
                OnPropertyChanged(nameof(RquestsCount));
            }
        }

        private List<TableModel> _atpTableData;
        public List<TableModel> AtpTableData
        {
            get => _atpTableData;
            set
            {
                _atpTableData = value;
                OnPropertyChanged(nameof(AtpTableData));
            }
        }

        private List<TableModel> _checkTableData;
        public List<TableModel> CheckTableData
        {
            get => _checkTableData;
            set
            {
                _checkTableData = value;
                OnPropertyChanged(nameof(CheckTableData));
            }
        }

        private int _checkCount;
        public int CheckCount
        {
            get => _checkCount;
            set
            {
                _checkCount = value;
                OnPropertyChanged(nameof(CheckCount));
            }
        }

        private bool _infoPanelVisible;
        public bool InfoPanelVisible
        {
            get => _infoPanelVisible;
            set
            {
                _infoPanelVisible = value;
                OnPropertyChanged(nameof(InfoPanelVisible));
            }
        }

        private string _infoText;
        public string InfoText
        {
            get => _infoText;
            set
            {
                _infoText = value;
                OnPropertyChanged(nameof(InfoText));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


    }
}
