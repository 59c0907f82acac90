using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace ValleRel.Infrastructure
{
    /// <summary>
    /// Calls the handler registered for a property of the source each time that property changes.
    /// </summary>
    public class PropertyObserver<T> where T : INotifyPropertyChanged
    {
        readonly T _source;
        readonly Dictionary<string, Action<T>> _handlers = new Dictionary<string, Action<T>>();

        public PropertyObserver(T source)
        {
            _source = source;
            // Subscribed directly: Mono lacks PropertyChangedEventManager.
            _source.PropertyChanged += OnPropertyChanged;
        }

        public PropertyObserver<T> RegisterHandler(Expression<Func<T, object>> property, Action<T> handler)
        {
            // A value-type property arrives boxed, wrapped in a Convert.
            var body = property.Body as UnaryExpression;
            var member = (MemberExpression) (body != null ? body.Operand : property.Body);
            _handlers[member.Member.Name] = handler;
            return this;
        }

        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Action<T> handler;
            if (_handlers.TryGetValue(e.PropertyName, out handler))
                handler(_source);
        }
    }
}
