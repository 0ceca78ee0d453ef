// What Silverlight's build would generate from App.xaml, written by hand.
using System;
using System.Windows;

namespace TreeViewTemplateSelector
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/TreeViewTemplateSelector;component/App.xaml", UriKind.Relative));
        }
    }
}
