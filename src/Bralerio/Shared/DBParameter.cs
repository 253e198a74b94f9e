/*
 * Holds the criteria of a query: each DBParameter is one named value, and DBParameters collects
 * them in order, as a drill-down's base criteria.
 */
namespace Bralerio.Shared
{
    public class DBParameter
    {
        private string name = "";
        private object value;

        public DBParameter()
        {
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public object Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }

    /// <summary>
    /// This is a custom collection of DBParameter instances.
    /// </summary>
    public class DBParameters : System.Collections.CollectionBase
    {
        public DBParameters()
        {
        }

        public void Add(DBParameter dbParameter)
        {
            List.Add(dbParameter);
        }

        public DBParameter Item(int index)
        {
            return ((DBParameter)this.List[index]);
        }
    }
}
