/*
 * Chooses a DataTemplate for each tree item by matching the short name of the item's runtime type
 * against a list of TypedTemplate entries. The ContentProperty attributes let those entries, and
 * each entry's template, be written as nested XAML content.
 */
using System.Collections.Generic;
using System.Windows;
using Telerik.Windows.Controls;
using System.Windows.Markup;
using System.Collections;

namespace TreeViewTemplateSelector
{
    [ContentProperty("TypedTemplates")] 
    public class TypeTemplateSelector : DataTemplateSelector
    {
        public TypeTemplateSelector()
        {
            this.TypedTemplates = new List<TypedTemplate>();
        }

        /// <summary>
        /// The constructor starts this as an empty list, and the setter is private, so XAML content
        /// adds entries to it rather than replacing it.
        /// </summary>
        IList typedTemplates;
        public IList TypedTemplates
        {
            get { return typedTemplates; }
            private set { typedTemplates = value; }
        }

        public override System.Windows.DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Name has no namespace, so an item of type PersonModel matches the entry
            // "PersonModel", and the first matching entry wins.
            var itemTypeName = item.GetType().Name;
            foreach (var obj in this.TypedTemplates)
            {
                var typedTemplate = obj as TypedTemplate;
                if (typedTemplate.TypeName == itemTypeName)
                {
                    return typedTemplate.DataTemplate;
                }                
            }
            // When no entry matches the type name, the result is null.
            return null;
        }
    }

    [ContentProperty("DataTemplate")]
    public class TypedTemplate
    {
        string typeName;
        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        } 
       
        DataTemplate dataTemplate;
        public DataTemplate DataTemplate
        {
            get { return dataTemplate; }
            set { dataTemplate = value; }
        }       
    }
}
