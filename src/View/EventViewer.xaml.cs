/*
 * Shows one event row in a window whose bindings come from an EventProcessor built from that row.
 */
using Manager.Model;
using Manager.VewModel;

namespace Manager.View
{
    /// <summary>
    /// Логика взаимодействия для EventViewer.xaml
    /// </summary>
    public partial class EventViewer
    {
        public EventViewer(TableModel eventShow)
        {
            InitializeComponent();
            DataContext = new EventProcessor(eventShow);
        }
    }
}
