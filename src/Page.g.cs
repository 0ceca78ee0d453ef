// What Silverlight's build would generate from Page.xaml, written by hand.
using System;
using System.Windows;
using Telerik.Windows.Controls;

namespace TreeViewTemplateSelector
{
    public partial class Page
    {
        internal RadTreeView treeView;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/TreeViewTemplateSelector;component/Page.xaml", UriKind.Relative));
            this.treeView = (RadTreeView)this.FindName("treeView");
        }
    }
}
