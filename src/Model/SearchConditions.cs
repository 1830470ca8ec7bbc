using System;

namespace Manager.Model
{
    /// <summary>
    /// What the search boxes of the main window hold; Tab selects the search, the rest are its
    /// filters (State is the state box's index: 0 all, 1 awaiting check, 2 confirmed, 3 deleted).
    /// </summary>
    public class SearchConditions
    {
        public int Tab { get; set; }
        public string Text { get; set; }
        public int State { get; set; }
        public DateTime? Date { get; set; }
        public int Executor { get; set; }
        public int Prioritet { get; set; }
    }
}
