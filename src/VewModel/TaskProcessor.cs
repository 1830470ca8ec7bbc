/*
 * View model for a task card: it keeps the TableModel passed in and exposes one notifying
 * property, TaskNum.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Manager.Annotations;
using Manager.Model;

namespace Manager.VewModel
{
    public class TaskProcessor : INotifyPropertyChanged
    {
        private string _taskNum;
        private readonly TableModel _task;

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string TaskNum
        {
            get => _taskNum;
            set
            {
                _taskNum = value;
                OnPropertyChanged(nameof(TaskNum));
            }
        }

        public TaskProcessor(TableModel task)
        {
            _task = task;

            // This goes through the setter, so PropertyChanged is raised, though no handler can be
            // attached yet inside the constructor.
            TaskNum = "333";
        }
    }
}
