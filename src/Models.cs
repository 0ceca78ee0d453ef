/*
 * Holds two plain data classes for the tree: a person with a name, and an organisation with a name
 * and an untyped child list that may mix persons and organisations.
 */
using System.Collections.Generic;

namespace TreeViewTemplateSelector
{
    public class PersonModel
    {
        string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }

    public class OrganisationModel
    {
        string organisationName;
        public string OrganisationName
        {
            get { return organisationName; }
            set { organisationName = value; }
        }

        List<object> children;
        public List<object> Children
        {
            get { return children; }
            set { children = value; }
        }
    }
}
