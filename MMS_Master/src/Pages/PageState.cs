/*
 * Holds an ordered list of IProperty items for a page. AddProperty fills the list, Clear empties
 * it, and foreach walks it.
 */
using System.Collections;
using System.Collections.Generic;
using Devices;

namespace MMS_Master.Pages
{
    public class PageState : IEnumerable<IProperty>
    {
        private List<IProperty> properties = null;

        public PageState()
        {
            properties = new  List<IProperty>();
        }

        public void AddProperty(IProperty property) {
            properties.Add(property);
        }
        public void Clear() {
            properties.Clear();
        }

        public IEnumerator<IProperty> GetEnumerator()
        {
            return properties.GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both walk the same list in
        /// insertion order.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
