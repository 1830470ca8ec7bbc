using System.Windows;

namespace Manager.View
{
    /// <summary>
    /// A stand-in for sign-in: nothing in the program checks credentials, so the button only closes
    /// the dialog and the main window goes on.
    /// </summary>
    public partial class Login
    {
        public Login()
        {
            InitializeComponent();
        }

        private void EnterClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
