/*
 * Code-behind for the main window: it creates the Main view model, sets it as the data context and
 * forwards UI events to it. On load, the window is disabled while a modal login runs, and an
 * update check follows. When the map view loads, it is configured and the requests, tasks and
 * check lists are loaded. Each tab loads its list only on its first selection, and clicks on list
 * items pass the selected TableModel to the matching Show method. Closing the window closes every
 * application window and then calls TryStartUpdate.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GMap.NET;
using GMap.NET.MapProviders;
using Manager.Model;
using Manager.View;
using Manager.VewModel;
using MySqlConnector;

namespace Manager.View
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// The single view model of this window; every handler calls into it.
        /// </summary>
        private readonly Main _main;
        /// <summary>
        /// One flag per tab. Once a flag is set, selecting that tab again does not reload its list.
        /// </summary>
        private bool _isShowTasks;
        private bool _isShowEvents;
        private bool _isShowTrucks;
        private bool _isShowRequests;
        private bool _isShowAtp;

        public MainWindow()
        {
            InitializeComponent();

            _main = new Main();
            // Dispatcher.Invoke runs Close on this window's UI thread, whichever thread raises
            // CloseApp.
            _main.CloseApp += (c, e) => { Dispatcher.Invoke(Close); };
            DataContext = _main;
        }

        private void MapViewLoaded(object sender, RoutedEventArgs e)
        {
            //Объекты карт кешируются в оперативной памяти - база данных не нужна для кеширования.
            GMaps.Instance.Mode = AccessMode.ServerOnly;
            //Устанавливается источник данных для карты(Офлайн карты не поддерживаются ).
            mapView.MapProvider = GoogleMapProvider.Instance;

            // The initial zoom of 10 set below falls inside this range of 2 to 17.
            mapView.MinZoom = 2;
            mapView.MaxZoom = 17;
            ////Установка уровня масштабирования
            mapView.Zoom = 10;
            ////Установка типа масштабирования Курсор/Центр экрана
            mapView.MouseWheelZoomType = MouseWheelZoomType.MousePositionAndCenter;
            ////Установка возможности перетаскивания мышью
            mapView.CanDragMap = true;
            ////Выбор кнопки мыши для переноса карты
            mapView.DragButton = MouseButton.Left;
            // PointLatLng takes latitude first, so this centres the map at latitude 45, longitude
            // 37.46.
            mapView.Position = new PointLatLng(45, 37.46);
            // These loads do not set the tab flags, so the first selection of the tasks or
            // requests tab loads that list again.
            _main.LoadRequests();
            _main.LoadTasks();
            _main.LoadCheck();
        }

        private void SearchBoxLostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void SearchBoxKeyUp(object sender, KeyEventArgs e)
        {
        }

        private void SearchBoxKeyUp2(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    // This must build the same conditions as SearchButtonClick, so Enter and the
                    // button give the same result. Date is the picked date, or null when none is.
                    var c = new SearchConditions { Tab = MainTab.SelectedIndex, Text = SearchBox2.Text, State = StateBox.SelectedIndex, Date = DatePicker.SelectedDate, Executor = ExecutorBox.SelectedIndex, Prioritet=PrioritetBox.SelectedIndex };
                    _main.Search(c);
                    break;
            }
        }

        private void WaterMaskPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Clearing the placeholder label and moving focus lets typing go straight into the
            // search box.
            WaterMask.Content = "";
            SearchBox.Focus();
        }

        private void WaterMaskPreviewMouseUp2(object sender, MouseButtonEventArgs e)
        {
            WaterMask2.Content = "";
            SearchBox2.Focus();
        }

        private void SearchButtonClick(object sender, RoutedEventArgs e)
        {
            // Reads SearchBox2, not SearchBox, as its text. Each selector's SelectedIndex is
            // passed as is.
            var c = new SearchConditions { Tab = MainTab.SelectedIndex, Text = SearchBox2.Text, State = StateBox.SelectedIndex, Date = DatePicker.SelectedDate, Executor = ExecutorBox.SelectedIndex, Prioritet = PrioritetBox.SelectedIndex };
            _main.Search(c);
        }

        private void MainWindowLoaded(object sender, RoutedEventArgs e)
        {
            // The window stays disabled until ShowDialog returns, that is, until the login window
            // closes. Only then is it re-enabled and the update check run.
            IsEnabled = false;
            var login = new Login();
            login.ShowDialog();
            IsEnabled = true;
            _main.CheckUpdate(false);
            
        }

        private void SelectTasks(object sender, MouseButtonEventArgs e)
        {
            // Guarded by its flag, so only the first selection calls LoadTasks; the other Select
            // handlers below follow the same pattern.
            if (_isShowTasks) return;
            _isShowTasks = true;
            _main.LoadTasks();
        }

        private void SelectEvents(object sender, MouseButtonEventArgs e)
        {
            if (_isShowEvents) return;
            _isShowEvents = true;
            _main.LoadEvents();
        }

        private void SelectTrucks(object sender, MouseButtonEventArgs e)
        {
            if (_isShowTrucks) return;
            _isShowTrucks = true;
            _main.LoadTrucks();
        }

        private void SelectReqests(object sender, MouseButtonEventArgs e)
        {
            if (_isShowRequests) return;
            _isShowRequests = true;
            _main.LoadRequests();
        }

        private void SelectAtp(object sender, MouseButtonEventArgs e)
        {
            if (_isShowAtp) return;
            _isShowAtp = true;
            _main.LoadAtp();

        }

        private void TaskClick(object sender, MouseButtonEventArgs e)
        {
            // SelectedItem is null when the sender is not a ListBox or nothing is selected. A
            // selected item that is not a TableModel makes the cast throw.
            var item = (sender as ListBox)?.SelectedItem;
            if (item == null) return;
            _main.ShowTask((TableModel)item);
        }
        private void EventClick(object sender, MouseButtonEventArgs e)
        {
            var item = (sender as ListBox)?.SelectedItem;
            if (item == null) return;
            _main.ShowEvent((TableModel)item);
        }

        private void ButtonShowEventClick(object sender, RoutedEventArgs e)
        {
            Button item = sender as Button;
            if (item == null) return;
            // Tag must hold a boxed int or the cast throws. First throws if no row in
            // EventsTableData has that Index.
            var index = (int)item.Tag;
            _main.ShowEvent(_main.EventsTableData.First(x=>x.Index==index));
        }

        private void TrucksShowClick(object sender, MouseButtonEventArgs e)
        {
            var item = (sender as ListBox)?.SelectedItem;
            if (item == null) return;
            _main.ShowTruck((TableModel)item);
        }

        private void RequestShowClick(object sender, MouseButtonEventArgs e)
        {
            var item = (sender as ListBox)?.SelectedItem;
            if (item == null) return;
            _main.ShowRequest((TableModel)item);
        }
        private void AtpShowClic(object sender, MouseButtonEventArgs e)
        {
            var item = (sender as ListBox)?.SelectedItem;
            if (item == null) return;
            _main.ShowAtp((TableModel)item);
        }

        private void MainWindowClosed(object sender, EventArgs e)
        {
            // Every window still listed by the application is closed before TryStartUpdate runs.
            foreach (Window window in System.Windows.Application.Current.Windows)
            {
                window.Close();
            }
            _main.TryStartUpdate();
        }

        private void CheckShowClic(object sender, MouseButtonEventArgs e)
        {
            var item = (sender as ListBox)?.SelectedItem;
            if (item == null) return;
            _main.ShowCheck((TableModel)item);
        }

        private void CheckClick(object sender, MouseButtonEventArgs e)
        {
            // Unlike the tab selectors, this has no flag, so each click reloads the check list.
            _main.LoadCheck();
        }

        private void AccreditatuinClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }
    }
}
