/*
 * Shows one trailer record for checking. The window binds to a CheckTrailer built from the record.
 */
using System.Windows;
using Manager.Model.SqlTables;
using Manager.VewModel;

namespace Manager.View
{
    /// <summary>
    /// Логика взаимодействия для CheckTrailerWindow.xaml
    /// </summary>
    public partial class CheckTrailerWindow
    {
        private readonly CheckTrailer _check;

        public CheckTrailerWindow(AccreditationTrailer record)
        {
            InitializeComponent();
            _check = new CheckTrailer(record);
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
