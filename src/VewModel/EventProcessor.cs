/*
 * View model for one event card. The constructor takes a TableModel, keeps it in a field, and
 * fills the five displayed strings with fixed literals. Every property setter stores the value and
 * raises PropertyChanged with the property's name, so a bound view refreshes whenever a property
 * is reassigned.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Manager.Annotations;
using Manager.Model;

namespace Manager.VewModel
{
    public class EventProcessor : INotifyPropertyChanged
    {
        private string _eventNum;
        private TableModel _eventShow;

        public EventProcessor(TableModel eventShow)
        {
            _eventShow = eventShow;
            // _eventNum is written straight to the field, which skips notification, while the
            // later values go through their setters. No handler can be attached while the
            // constructor runs, so the difference has no visible effect.
            _eventNum = "333";
            DateEvent = "13.03.2018";
            TypeEvent = "Входящий звонок";
            TextBlock =
                "США рассматривают возможность создания космических войск, заявил президент Дональд Трамп, выступая на базе морской пехоты в Сан-Диего.\n«Моя новая национальная стратегия рассматривает космос как такое же поле боя, как суша, воздух или море», — заявил Трамп. «У нас есть Военно-воздушные силы.Мы создадим Космические силы», — добавил президент США.";
            Prioritet = "Приоритет: высокий" ;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers, the ?. skips the call, so setters also work on an unbound
            // instance. Every setter passes nameof explicitly, so the CallerMemberName default is
            // not relied on.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string EventNum
        {
            get => _eventNum;
            set
            {
                _eventNum = value;
                OnPropertyChanged(nameof(EventNum));
            }
        }

        private string _dateEvent;
        public string DateEvent
        {
            get => _dateEvent;
            set
            {
                _dateEvent = value;
                OnPropertyChanged(nameof(DateEvent));
            }
        }

        private string _typeEvent;
        public string TypeEvent
        {
            get => _typeEvent;
            set
            {
                _typeEvent = value;
                OnPropertyChanged(nameof(TypeEvent));
            }
        }

        private string _textBlock;
        public string TextBlock
        {
            get => _textBlock;
            set
            {
                _textBlock = value;
                OnPropertyChanged(nameof(TextBlock));
            }
        }

        private string _prioritet;
        public string Prioritet
        {
            get => _prioritet;
            set
            {
                _prioritet = value;
                OnPropertyChanged(nameof(Prioritet));
            }
        }
    }
}
