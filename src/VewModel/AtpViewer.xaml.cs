/*
 * Code-behind for a window whose only logic is a click handler that closes the window.
 */
using System.Windows;

namespace Manager.VewModel
{
    /// <summary>
    ///     Логика взаимодействия для AtpViewer.xaml
    /// </summary>
    public partial class AtpViewer
    {
        public AtpViewer()
        {
            InitializeComponent();
        }

        private void CloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
