// Stand-in for Silverlight, the browser plug-in and its runtime, which no registry serves: only the
// members that the project's files and XAML use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Xaml;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Data")]

namespace System.Windows
{
    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        FrameworkElement rootVisual;
        public FrameworkElement RootVisual
        {
            get { return rootVisual; }
            set { rootVisual = value; }
        }

        // Reads the XAML embedded under the file name that ends resourceLocator onto component.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var stream = component.GetType().Assembly.GetManifestResourceStream(Path.GetFileName(resourceLocator.OriginalString));
            using (var reader = new XamlXmlReader(stream))
            {
                var settings = new XamlObjectWriterSettings
                {
                    RootObjectInstance = component,
                    ExternalNameScope = component as INameScope,
                    RegisterNamesOnExternalNamescope = true
                };
                XamlServices.Transform(reader, new XamlObjectWriter(reader.SchemaContext, settings));
            }
        }

        // Plays the plug-in, which shows RootVisual as text on standard output.
        public void Run()
        {
            this.Guard(delegate { this.Startup?.Invoke(this, new StartupEventArgs()); });
            this.Guard(delegate { this.rootVisual?.Render(Console.Out); });
            var queue = Deployment.Current.Dispatcher.Queue;
            while (queue.Count > 0)
            {
                this.Guard(queue.Dequeue());
            }
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        // An exception that escapes the application's code is raised as UnhandledException; one that
        // no handler marks handled goes on.
        void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                var args = new ApplicationUnhandledExceptionEventArgs(exception, false);
                this.UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                {
                    throw;
                }
            }
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            this.exceptionObject = ex;
            this.handled = handled;
        }

        readonly Exception exceptionObject;
        public Exception ExceptionObject
        {
            get { return exceptionObject; }
        }

        bool handled;
        public bool Handled
        {
            get { return handled; }
            set { handled = value; }
        }
    }

    public class Deployment
    {
        static readonly Deployment current = new Deployment();
        public static Deployment Current
        {
            get { return current; }
        }

        readonly Dispatcher dispatcher = new Dispatcher();
        public Dispatcher Dispatcher
        {
            get { return dispatcher; }
        }
    }

    public class DependencyObject
    {
    }

    // A name scope, so that the XAML loaded onto an element registers its x:Name entries there.
    public class FrameworkElement : DependencyObject, INameScope
    {
        readonly Dictionary<string, object> names = new Dictionary<string, object>();

        object dataContext;
        public object DataContext
        {
            get { return dataContext; }
            set { dataContext = value; }
        }

        public object FindName(string name)
        {
            object element;
            this.names.TryGetValue(name, out element);
            return element;
        }

        public void RegisterName(string name, object scopedElement)
        {
            this.names[name] = scopedElement;
        }

        public void UnregisterName(string name)
        {
            this.names.Remove(name);
        }

        // The renderer's stand-in: writes what the element shows as text.
        public virtual void Render(TextWriter output)
        {
        }
    }

    [ContentProperty("Content")]
    public class DataTemplate
    {
        FrameworkElement content;
        public FrameworkElement Content
        {
            get { return content; }
            set { content = value; }
        }
    }
}

namespace System.Windows.Controls
{
    [ContentProperty("Content")]
    public class UserControl : FrameworkElement
    {
        FrameworkElement content;
        public FrameworkElement Content
        {
            get { return content; }
            set { content = value; }
        }

        public override void Render(TextWriter output)
        {
            this.content?.Render(output);
        }
    }

    public class TextBlock : FrameworkElement
    {
        object text;
        // An object rather than a string, to hold a Binding that is read from DataContext when shown.
        public object Text
        {
            get { return text; }
            set { text = value; }
        }

        public override void Render(TextWriter output)
        {
            var binding = this.text as Binding;
            output.Write(binding == null ? this.text : binding.Evaluate(this.DataContext));
        }
    }
}

namespace System.Windows.Data
{
    public class Binding : MarkupExtension
    {
        public Binding(string path)
        {
            this.path = path;
        }

        string path;
        [ConstructorArgument("path")]
        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        // Kept as the value, to be evaluated against the data context of whatever shows it.
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Evaluate(object source)
        {
            return source.GetType().GetProperty(this.path).GetValue(source, null);
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal readonly Queue<Action> Queue = new Queue<Action>();

        public void BeginInvoke(Action action)
        {
            this.Queue.Enqueue(action);
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        static readonly HtmlWindow window = new HtmlWindow();
        public static HtmlWindow Window
        {
            get { return window; }
        }
    }

    public class HtmlWindow
    {
        // The host page's stand-in: writes the script to standard error rather than running it.
        public void Eval(string code)
        {
            Console.Error.WriteLine(code);
        }
    }
}
