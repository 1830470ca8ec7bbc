/*
 * Shows one truck record for checking. The window binds to a CheckTruck built from the record.
 */
using System.Windows;
using Manager.Model.SqlTables;
using Manager.VewModel;

namespace Manager.View
{
    /// <summary>
    /// Логика взаимодействия для CheckTruckWindow.xaml
    /// </summary>
    public partial class CheckTruckWindow
    {
        private readonly CheckTruck _check;

        public CheckTruckWindow(AccreditationTruck record)
        {
            InitializeComponent();
            _check = new CheckTruck(record);
            DataContext = _check;
        }

        private void ConfirmClick(object sender, RoutedEventArgs e)
        {
            // Close comes after the call, so the window stays open if Confirm throws; Delete below
            // follows the same order.
            _check.Confirm();
            Close();
        }

        private void DeleteClick(object sender, RoutedEventArgs e)
        {
            _check.Delete();
            Close();
        }
    }
}
