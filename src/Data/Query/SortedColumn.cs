/*
 * SortedColumn is a value pair of a column name and a sort direction, read by
 * QueryNavigatorManager.AddSortColumn. Its attributes map both fields for DataObjects.NET storage:
 * the name is nullable and limited to 100 characters.
 */
using DataObjects.NET;
using DataObjects.NET.ObjectModel;

namespace Alrato.Data.Query
{
    public struct SortedColumn
    {
        [DataObjects.NET.Attributes.DbNameAttribute("Direction")]
        private SortDirection direction;
        
        [DataObjects.NET.Attributes.NullableAttribute()]
        [DataObjects.NET.Attributes.DbName("Name")]
        [DataObjects.NET.Attributes.LengthAttribute(100)]
        private string name; 

        /// <summary>
        /// Defaults the direction to Ascending.
        /// </summary>
        public SortedColumn(string name) : this(name, SortDirection.Ascending) { }
        public SortedColumn(string name, SortDirection direction)
        {
            this.name = name;
            this.direction = direction;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public SortDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public override string ToString()
        {
            // Produces text such as "Price (Descending)".
            return Name + " (" + Direction + ")";
        }
    }
}
