// Stand-in for the tree view library that Page.xaml maps as telerik:, which no registry serves: a small
// working replacement written from the project's callers, showing the tree as indented lines of text.
using System;
using System.Collections;
using System.IO;
using System.Windows;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public abstract class DataTemplateSelector
    {
        public abstract DataTemplate SelectTemplate(object item, DependencyObject container);
    }

    /// <summary>
    /// The template of an item whose children are read from it through ItemsSource.
    /// </summary>
    public class HierarchicalDataTemplate : DataTemplate
    {
        Binding itemsSource;
        public Binding ItemsSource
        {
            get { return itemsSource; }
            set { itemsSource = value; }
        }
    }

    public class RadTreeViewItem : FrameworkElement
    {
        bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        bool isExpanded;
        public bool IsExpanded
        {
            get { return isExpanded; }
            set { isExpanded = value; }
        }
    }

    public class RadTreeViewItemPreparedEventArgs : EventArgs
    {
        public RadTreeViewItemPreparedEventArgs(RadTreeViewItem preparedItem)
        {
            this.preparedItem = preparedItem;
        }

        readonly RadTreeViewItem preparedItem;
        public RadTreeViewItem PreparedItem
        {
            get { return preparedItem; }
        }
    }

    public class RadTreeView : FrameworkElement
    {
        public event EventHandler<RadTreeViewItemPreparedEventArgs> ItemPrepared;

        IEnumerable itemsSource;
        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set { itemsSource = value; }
        }

        DataTemplateSelector itemTemplateSelector;
        public DataTemplateSelector ItemTemplateSelector
        {
            get { return itemTemplateSelector; }
            set { itemTemplateSelector = value; }
        }

        // Containers are made only when the tree is shown, so handlers added after ItemsSource is set
        // see every item.
        public override void Render(TextWriter output)
        {
            this.Show(output, this.itemsSource, 0);
        }

        void Show(TextWriter output, IEnumerable items, int depth)
        {
            foreach (var item in items ?? new object[0])
            {
                var container = new RadTreeViewItem { DataContext = item };
                var template = this.itemTemplateSelector?.SelectTemplate(item, container);
                this.ItemPrepared?.Invoke(this, new RadTreeViewItemPreparedEventArgs(container));
                output.Write(new string(' ', 2 * depth));
                if (template == null)
                {
                    output.Write(item);
                }
                else
                {
                    template.Content.DataContext = item;
                    template.Content.Render(output);
                }
                output.WriteLine((container.IsSelected ? " (selected)" : "") + (container.IsExpanded ? " (expanded)" : ""));
                var hierarchical = template as HierarchicalDataTemplate;
                if (container.IsExpanded && hierarchical != null)
                {
                    this.Show(output, hierarchical.ItemsSource.Evaluate(item) as IEnumerable, depth + 1);
                }
            }
        }
    }
}
