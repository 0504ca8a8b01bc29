using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using obsario.Model.DomainEvents;

namespace obsario.Model
{
    /// <summary>
    /// Base of the model classes: property-change notification for bound items, and the domain
    /// events raised by the model, kept on it until they are dispatched.
    /// </summary>
    public abstract class obsarioModel : INotifyPropertyChanged
    {
        private readonly List<IDomainEvent> domainEvents = new List<IDomainEvent>();

        public event PropertyChangedEventHandler PropertyChanged;

        [Newtonsoft.Json.JsonIgnore, System.Text.Json.Serialization.JsonIgnore, System.Xml.Serialization.XmlIgnore]
        public IReadOnlyList<IDomainEvent> DomainEvents => domainEvents;

        public void RaiseDomainEvent(IDomainEvent domainEvent)
        {
            domainEvents.Add(domainEvent);
        }

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            RaisePropertyChanged(((MemberExpression)body).Member.Name);
        }

        /// <summary>
        /// An empty property name tells listeners that every property changed.
        /// </summary>
        public void RaiseAllPropertiesChanged()
        {
            RaisePropertyChanged(string.Empty);
        }
    }
}
