// Small working replacement of PureMVC (PureMVC.Interfaces, PureMVC.Patterns): mediators registered on a
// facade receive the notifications they list.
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Interfaces
{
    public interface INotification
    {
        string Name { get; }
        object Body { get; }
    }
}

namespace PureMVC.Patterns
{
    public class Notification : INotification
    {
        public Notification(string name, object body = null) => (Name, Body) = (name, body);
        public string Name { get; }
        public object Body { get; }
    }

    public class Mediator
    {
        public Mediator(string mediatorName, object viewComponent) => (MediatorName, ViewComponent) = (mediatorName, viewComponent);
        public string MediatorName { get; }
        public object ViewComponent { get; }
        public virtual IList<string> ListNotificationInterests() => new List<string>();
        public virtual void HandleNotification(INotification notification) { }
    }

    public class Facade
    {
        /// <summary>
        /// Registering a taken name replaces the mediator here, whereas PureMVC ignores the second
        /// registration and keeps the first.
        /// </summary>
        readonly Dictionary<string, Mediator> mediators = new Dictionary<string, Mediator>();

        /// <summary>A second mediator under the same name replaces the first.</summary>
        public void RegisterMediator(Mediator mediator) => mediators[mediator.MediatorName] = mediator;

        public Mediator RetrieveMediator(string mediatorName) => mediators.GetValueOrDefault(mediatorName);

        public void SendNotification(string name, object body = null)
        {
            var notification = new Notification(name, body);
            foreach (Mediator m in new List<Mediator>(mediators.Values))
                if (m.ListNotificationInterests().Contains(name)) m.HandleNotification(notification);
        }
    }
}
