/*
 * Builds a sample organisation tree and binds it as a one-element root list to the Telerik tree
 * view. The ItemPrepared event then sets each prepared container's initial state: the container
 * whose DataContext is the chosen person is selected, and every other prepared container is
 * expanded. The chosen person is stored in a field before the handler is attached, because the
 * handler compares against that exact instance.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace TreeViewTemplateSelector
{
    public partial class Page : UserControl
    {
        object selectedItem;

        public static OrganisationModel GetTopOrganisation()
        {
            return new OrganisationModel
            {
                OrganisationName = "Top Organisation",
                Children = new List<object>
                {
                    new PersonModel{Name = "Person1"},
                    new OrganisationModel
                    {
                        OrganisationName = "Organisation 1.1",
                        Children = new List<object>
                        {
                            new OrganisationModel
                            {
                                OrganisationName = "Organisation 2.1",
                                Children = new List<object>
                                {
                                    new OrganisationModel
                                    {
                                        // This leaf organisation never sets Children, so its list
                                        // stays null.
                                        OrganisationName = "Organisation 3.1",
                                    }
                                }
                            },
                            new PersonModel{Name = "Person 1.1"},
                            new PersonModel{Name = "Person 1.2"}
                        }
                    }                
                }
            };
        }

        public Page()
        {
            this.InitializeComponent();

            // The top organisation is the single root, wrapped in an array because ItemsSource
            // takes a sequence of roots.
            var itemsSource = new object[] {GetTopOrganisation()};
            this.treeView.ItemsSource = itemsSource;
            // This picks the first child of the top organisation, "Person1". The instance is the
            // same one bound into the tree, so the comparison in the handler can match it.
            this.selectedItem = (itemsSource[0] as OrganisationModel).Children[0] as PersonModel;
            this.treeView.ItemPrepared += treeView_ItemPrepared;
        }

        void treeView_ItemPrepared(object sender, RadTreeViewItemPreparedEventArgs e)
        {
            // Both sides are typed as object, so this is a reference comparison, not a comparison
            // by name.
            if (e.PreparedItem.DataContext == selectedItem)
            {
                e.PreparedItem.IsSelected = true;
            }
            else
            {
                e.PreparedItem.IsExpanded = true;
            }
        }
    }
}
