/*
 * Describes a task: a date, a name, a duration, a topic, a priority, a note and a state. Text
 * setters cut input to fixed lengths: 100 characters for the name and 20 for the topic and the
 * note. StateName turns the numeric state into text.
 */
using System;
using System.Collections.Generic;

namespace Comp
{
    public class ClassTask
    {
        private int _SN;
        public int SN
        {
            get { return _SN; }
            set { _SN = value; }
        }

        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private DateTime _Data;
        public DateTime Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            // The value must not be null, because its Length is read; the same holds for Topic and
            // Note.
            set { _Name = value; if (_Name.Length > 100) { _Name = _Name.Remove(100); } }
        }

        private int _Duration;
        public int Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }

        private string _Topic;
        public string Topic
        {
            get { return _Topic; }
            set { _Topic = value; if (_Topic.Length > 20) { _Topic = _Topic.Remove(20); } }
        }

        private int _Priority;
        public int Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }

        private string _Note;
        public string Note
        {
            get { return _Note; }
            set { _Note = value; if (_Note.Length > 20) { _Note = _Note.Remove(20); } }
        }

        private int _State;
        public int State
        {
            get { return _State; }
            set { _State = value; }
        }

        public string StateName
        {
            get 
            {
                // States 0, 1 and 2 have names; any other value gives an empty string.
                switch (_State)
                {
                    case 0: return ClassLoc.St("Ожидает|Not Started");
                    case 1: return ClassLoc.St("Выполняется|In Progress");
                    case 2: return ClassLoc.St("Завершена|Completed");
                    default: return "";
                }
            }
        }

        public ClassTask()
        {
            // A new task is dated today, has duration 1 and priority 1, and starts in state 0.
            _SN = 0;
            _ID = 0;
            _Data = DateTime.Today;
            _Name = ClassLoc.St("Новая задача|New Task");
            _Duration = 1;
            _Topic = "";
            _Priority = 1;
            _Note = "";
            _State = 0;
        }
    }
}
