/*
 * Shows one task row in a window bound to a TaskProcessor built from that row.
 */
using Manager.Model;
using Manager.VewModel;

namespace Manager.View
{
    /// <summary>
    /// Логика взаимодействия для TaskViewer.xaml
    /// </summary>
    public partial class TaskViewer
    {
        public TaskViewer(TableModel task)
        {
            InitializeComponent();
            DataContext = new TaskProcessor(task);
        }
    }
}
