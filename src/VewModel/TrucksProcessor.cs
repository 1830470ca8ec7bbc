/*
 * View model for the truck card. The constructor stores the given TableModel and assigns every
 * displayed property a fixed literal: header, driver details, plate, firm, status, timeslot,
 * price, three weights, two comments and a task list. Each property has a backing field and a
 * setter that raises PropertyChanged with its own name, so the view refreshes when a value is
 * reassigned. The two list properties notify only when the list object itself is replaced.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Manager.Annotations;
using Manager.Model;

namespace Manager.VewModel
{
    public class TrucksProcessor : INotifyPropertyChanged
    {
        private readonly TableModel _truck;

        public TrucksProcessor(TableModel truck)
        {
            _truck = truck;

            // These assignments go through the setters and raise PropertyChanged, but no handler
            // can be attached while the constructor runs.
            Header = "ст. Каневская - НЗТ, 4 кл., ООО Ромашка на ООО Василёк";
            Rating = 3;
            MainName = "Сидоров Пётр Андреевич";
            Phone = "+7(900)000-00-00";
            Plate = "A192AA93, ET616823";
            FirmName = "ИП Воронов";
            Status = "Погружен 12.02.2018 в 10:15";
            Timeslot = "13.02.2018 14:00";
            Price = "250 000 руб";
            // The weights are kept as display strings that include their unit, not as numbers, so
            // nothing here adds or compares them.
            W1 = "35000 кг";
            W2 = "0 кг";
            W3 = "35000 кг";
            Comments = new List<string>
            {
                "10.02.2018 15:28 Согласился на рейс",
                "12.02.2018 09:00 Прибыл на погрузку"
            };
            // The list is created and set through TaskList, then filled with Add. Add on a List<T>
            // raises no change event, so items added after a view binds would not appear until
            // TaskList is reassigned.
            TaskList = new List<TaskListItem>();
            TaskList.Add(
                new TaskListItem
                {
                    Executor = "Олег Смирнов", Priority = 2, Status = 2, TaskName = "Задача №375 от 12.03.2018",
                    Text =
                        "Президент США Дональд Трамп готов ввести пошлины на импорт из Китая. В первую очередь сборы затронут продукцию телекоммуникационного сектора."
                });
            // One distinct item comes first, followed by ten identical ones from this loop, so
            // TaskList ends with 11 entries.
            for (int i = 0; i < 10; i++)
            {
                TaskList.Add(
                new TaskListItem
                {
                    Executor = "Иван Петров", Priority = 0, Status = 1, TaskName = "Задача №380 от 14.03.2018",
                    Text =
                        "В России обсудили акцизы на соленые огурцы и квашеную капусту."
                });
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With nothing subscribed, the ?. skips the call. Setters pass nameof explicitly, so
            // the CallerMemberName default goes unused.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string _header;
        public string Header
        {
            get => _header;
            set
            {
                _header = value;
                OnPropertyChanged(nameof(Header));
            }
        }


        private int _rating;
        /// <summary>
        /// Rating is the only int among the card's scalar properties. No range is enforced, so any
        /// int is stored and announced.
        /// </summary>
        public int Rating
        {
            get => _rating;
            set
            {
                _rating = value;
                OnPropertyChanged(nameof(Rating));
            }
        }

        private string _mainName;
        public string MainName
        {
            get => _mainName;
            set
            {
                _mainName = value;
                OnPropertyChanged(nameof(MainName));
            }
        }

        private string _phone;
        public string Phone
        {
            get => _phone;
            set
            {
                _phone = value;
                OnPropertyChanged(nameof(Phone));
            }
        }

        private string _plate;
        public string Plate
        {
            get => _plate;
            set
            {
                _plate = value;
                OnPropertyChanged(nameof(Plate));
            }
        }

        private string _firmName;
        public string FirmName
        {
            get => _firmName;
            set
            {
                _firmName = value;
                OnPropertyChanged(nameof(FirmName));
            }
        }

        private string _status;

        public string Status
        {
            get => _status;
            set
            {
                _status = value;
                OnPropertyChanged(nameof(Status));
            }
        }

        private string _timeslot;
        public string Timeslot
        {
            get => _timeslot;
            set
            {
                _timeslot = value;
                OnPropertyChanged(nameof(Timeslot));
            }
        }
        private string _price;

        public string Price
        {
            get => _price;
            set
            {
                _price = value;
                OnPropertyChanged(nameof(Price));
            }
        }

        private string _w1;
        public string W1
        {
            get => _w1;
            set
            {
                _w1 = value;
                OnPropertyChanged(nameof(W1));
            }
        }

        private string _w2;
        public string W2
        {
            get => _w2;
            set
            {
                _w2 = value;
                OnPropertyChanged(nameof(W2));
            }
        }

        private string _w3;
        public string W3
        {
            get => _w3;
            set
            {
                _w3 = value;
                OnPropertyChanged(nameof(W3));
            }
        }

        private List<string> _comments;
        /// <summary>
        /// Replacing Comments notifies, but adding to the existing list does not, since
        /// List&lt;string&gt; has no change events.
        /// </summary>
        public List<string> Comments
        {
            get => _comments;
            set
            {
                _comments = value;
                OnPropertyChanged(nameof(Comments));
            }
        }

        private List<TaskListItem> _taskList;
        /// <summary>
        /// The same rule as Comments applies: assign a new list to refresh a bound view.
        /// </summary>
        public List<TaskListItem> TaskList
        {
            get => _taskList;
            set
            {
                _taskList = value;
                OnPropertyChanged(nameof(TaskList));
            }
        }
    }
}
