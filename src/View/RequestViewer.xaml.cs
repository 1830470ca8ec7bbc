namespace Manager.View
{
    /// <summary>
    /// Логика взаимодействия для RequestViewer.xaml
    /// </summary>
    public partial class RequestViewer
    {
        public RequestViewer()
        {
            InitializeComponent();
        }
    }
}
