// Stand-in for Microsoft.Xaml.Behaviors (the package Microsoft.Xaml.Behaviors.Wpf is not served
// here): the attached triggers that run the chooser window's ClosedCommand on its Closed event.
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]

namespace Microsoft.Xaml.Behaviors
{
    public static class Interaction
    {
        /// <summary>
        /// Registered under another name than Triggers, so that XAML fills the collection that
        /// GetTriggers returns instead of setting the property.
        /// </summary>
        private static readonly DependencyProperty TriggersProperty =
            DependencyProperty.RegisterAttached("ShadowTriggers", typeof(FreezableCollection<TriggerBase>), typeof(Interaction));

        /// <summary>
        /// Each trigger added to the collection is attached to the element. As the element's
        /// property value, the collection and its triggers and actions take the element as their
        /// inheritance context, so their bindings resolve against its DataContext.
        /// </summary>
        public static FreezableCollection<TriggerBase> GetTriggers(DependencyObject element)
        {
            var triggers = (FreezableCollection<TriggerBase>)element.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new FreezableCollection<TriggerBase>();
                ((INotifyCollectionChanged)triggers).CollectionChanged += (_, e) =>
                {
                    foreach (TriggerBase trigger in e.NewItems ?? Array.Empty<TriggerBase>())
                    {
                        trigger.Attach(element);
                    }
                };
                element.SetValue(TriggersProperty, triggers);
            }

            return triggers;
        }
    }

    [ContentProperty(nameof(Actions))]
    public abstract class TriggerBase : Freezable
    {
        private static readonly DependencyProperty ActionsProperty =
            DependencyProperty.Register(nameof(Actions), typeof(FreezableCollection<TriggerAction>), typeof(TriggerBase));

        protected TriggerBase()
        {
            this.SetValue(ActionsProperty, new FreezableCollection<TriggerAction>());
        }

        public FreezableCollection<TriggerAction> Actions => (FreezableCollection<TriggerAction>)this.GetValue(ActionsProperty);

        protected DependencyObject AssociatedObject { get; private set; }

        internal void Attach(DependencyObject element)
        {
            this.AssociatedObject = element;
            this.OnAttached();
        }

        protected abstract void OnAttached();

        protected void InvokeActions(object parameter)
        {
            foreach (var action in this.Actions)
            {
                action.Invoke(parameter);
            }
        }
    }

    /// <summary>
    /// Runs its actions each time the element it is attached to raises the event named EventName.
    /// </summary>
    public sealed class EventTrigger : TriggerBase
    {
        private string eventName;

        public string EventName
        {
            get => this.eventName;
            set
            {
                this.eventName = value;
                this.Subscribe();
            }
        }

        protected override void OnAttached() => this.Subscribe();

        private void Subscribe()
        {
            if (this.AssociatedObject == null || this.eventName == null)
            {
                return;
            }

            var eventInfo = this.AssociatedObject.GetType().GetEvent(this.eventName)
                ?? throw new ArgumentException($"{this.AssociatedObject.GetType().Name} has no event '{this.eventName}'.");
            var handler = typeof(EventTrigger).GetMethod(nameof(this.OnEvent), BindingFlags.Instance | BindingFlags.NonPublic);
            eventInfo.AddEventHandler(this.AssociatedObject, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, handler));
        }

        private void OnEvent(object sender, EventArgs e) => this.InvokeActions(e);

        protected override Freezable CreateInstanceCore() => new EventTrigger();
    }

    public abstract class TriggerAction : Freezable
    {
        internal abstract void Invoke(object parameter);
    }

    public sealed class InvokeCommandAction : TriggerAction
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(InvokeCommandAction));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(InvokeCommandAction));

        public ICommand Command
        {
            get => (ICommand)this.GetValue(CommandProperty);
            set => this.SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => this.GetValue(CommandParameterProperty);
            set => this.SetValue(CommandParameterProperty, value);
        }

        internal override void Invoke(object parameter)
        {
            if (this.Command?.CanExecute(this.CommandParameter) == true)
            {
                this.Command.Execute(this.CommandParameter);
            }
        }

        protected override Freezable CreateInstanceCore() => new InvokeCommandAction();
    }

    /// <summary>
    /// Names the trigger that a behavior or action uses by default on a target type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public sealed class DefaultTriggerAttribute : Attribute
    {
        public DefaultTriggerAttribute(Type targetType, Type triggerType, object parameter)
        {
        }
    }
}
