/*
 * Base for model elements with an integer Id and a Name that raises a change notification when it
 * changes; equality and hash code use the Id alone, so elements with equal Ids but different names
 * are equal.
 */
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Helpers;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Elements.Common
{
    public abstract class Element : NotifyPropertyChanged, IElement
    {
        private string _name;

        protected Element(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; protected set; }

        public virtual string Name
        {
            get => _name;
            set
            {
                // Setting the same name again raises no notification.
                if (value == _name)
                    return;
                _name = value;
                OnPropertyChanged();
            }
        }

        public string GetNewName() => ElementHelper.GetNewName(Name);

        public override string ToString() => $"[{Id}] {Name}";

        public override bool Equals(object obj) => obj is IElement element && Id == element.Id;

        public override int GetHashCode() => Id.GetHashCode();
    }
}
