// Stand-in for the host program's (Expression Blend's) extensibility and framework API: only the
// types and members that the add-in calls, doing the plainest work that lets the add-in run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace Microsoft.Expression.Extensibility
{
    public interface IServices
    {
        object GetService(Type serviceType);
    }

    /// <summary>A package that the host loads at start and unloads at exit.</summary>
    public interface IPackage
    {
        void Load(IServices services);
        void Unload();
    }
}

namespace Microsoft.Expression.Framework
{
    public interface IExpressionInformationService
    {
    }

    public class ExpressionInformationService : IExpressionInformationService
    {
        public ExpressionApplication Application { get; set; }
    }

    public class ExpressionApplication
    {
        public Window WelcomeSplashScreen { get; set; }
    }

    /// <summary>Runs work on the host's user interface thread.</summary>
    public class UIThreadDispatcher
    {
        private static readonly UIThreadDispatcher instance = new UIThreadDispatcher(Dispatcher.CurrentDispatcher);
        private readonly Dispatcher dispatcher;

        private UIThreadDispatcher(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        public static UIThreadDispatcher Instance
        {
            get { return instance; }
        }

        public void BeginInvoke(DispatcherPriority priority, Action action)
        {
            dispatcher.BeginInvoke(priority, action);
        }
    }
}

namespace Microsoft.Expression.Framework.Commands
{
    public interface ICommand
    {
        void Execute();
        bool IsAvailable { get; }
        bool IsEnabled { get; }
    }

    public abstract class Command : ICommand
    {
        public abstract void Execute();

        public virtual bool IsAvailable
        {
            get { return true; }
        }

        public virtual bool IsEnabled
        {
            get { return true; }
        }
    }

    /// <summary>Commands by the names that menu buttons refer to.</summary>
    public class CommandTarget
    {
        private readonly Dictionary<string, ICommand> commands = new Dictionary<string, ICommand>();

        public void AddCommand(string commandName, ICommand command)
        {
            commands[commandName] = command;
        }
    }

    public interface ICommandService
    {
    }

    public class CommandService : ICommandService
    {
        private readonly List<CommandTarget> targets = new List<CommandTarget>();

        public void AddTarget(CommandTarget target)
        {
            targets.Add(target);
        }
    }
}

namespace Microsoft.Expression.Framework.UserInterface
{
    public interface ICommandBarService
    {
    }

    public class CommandBarService : ICommandBarService
    {
        public ICommandBarCollection CommandBars { get; set; }
    }

    public interface ICommandBarCollection : IEnumerable
    {
        int Count { get; }
    }

    public interface ICommandBarItem
    {
    }

    public interface ICommandBarButton : ICommandBarItem
    {
        string CommandName { get; }
    }

    public interface ICommandBarItemCollection : IEnumerable
    {
        ICommandBarMenu InsertMenu(int index, string identifier, string text);
        ICommandBarButton AddButton(string commandName, string text);
        ICommandBarButton InsertButton(int index, string commandName, string text);
        void AddSeparator();
    }

    public interface ICommandBar
    {
        string Identifier { get; }
        ICommandBarItemCollection Items { get; }
    }

    public interface ICommandBarMenu : ICommandBarItem, ICommandBar
    {
    }
}

namespace Microsoft.Expression.Framework.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>Index of the first item that matches, or -1.</summary>
        public static int FindIndex<T>(this IEnumerable<T> items, Func<T, bool> match)
        {
            int index = 0;
            foreach (T item in items)
            {
                if (match(item)) return index;
                index++;
            }
            return -1;
        }
    }
}

namespace Microsoft.Expression.Framework.Extensions.Enumerable
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items) action(item);
        }
    }
}
