/*
 * Shows one driver record for checking. The window binds to a CheckDriver built from the record.
 */
using System.Windows;
using Manager.Model.SqlTables;
using Manager.VewModel;

namespace Manager.View
{
    /// <summary>
    /// Логика взаимодействия для CheckDriverWindow.xaml
    /// </summary>
    public partial class CheckDriverWindow
    {
        private readonly CheckDriver _check;

        public CheckDriverWindow(AccreditationDriver record)
        {
            InitializeComponent();
            _check = new CheckDriver(record);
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
