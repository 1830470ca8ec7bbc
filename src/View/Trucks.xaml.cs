/*
 * Shows one truck row in a window bound to a TrucksProcessor built from that row.
 */
using Manager.Model;
using Manager.VewModel;

namespace Manager.View
{
    /// <summary>
    /// Логика взаимодействия для Trucks.xaml
    /// </summary>
    public partial class Trucks
    {
        public Trucks(TableModel truckShow)
        {
            InitializeComponent();
            DataContext = new TrucksProcessor(truckShow);
        }
    }
}
