using System;
using System.ComponentModel;

namespace Aoe3RecRenamer.BL
{
    /// <summary>
    /// A BindingList that a bound grid can sort by clicking a column header, since BindingList
    /// itself does not sort.
    /// </summary>
    public class SortedBindingList<T> : BindingList<T>
    {
        private bool m_is_sorted_core;
        private PropertyDescriptor m_sort_property_core;
        private ListSortDirection m_sort_direction_core;
        public SortedBindingList()
            :
            base()
        { }
        protected override bool SupportsSortingCore
        {
            get
            {
                //You really want a SupportsSorting = true on your BindingList class
                return true;
            }
        }
        protected override ListSortDirection SortDirectionCore
        {
            get
            {
                return m_sort_direction_core;
            }
        }
        protected override PropertyDescriptor SortPropertyCore
        {
            get
            {
                return m_sort_property_core;
            }
        }
        protected override bool IsSortedCore
        {
            get
            {
                return m_is_sorted_core;
            }
        }
        /// <summary>
        /// The sort is done in place on the inner list, then a ListChanged Reset tells a bound view
        /// to redraw.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            m_sort_property_core = prop;
            m_sort_direction_core = direction;
            //Get the underlying list
            System.Collections.Generic.List<T> temp = Items as System.Collections.Generic.List<T>;
            //Make sure it isn't a null reference
            if (temp != null)
            {
                //Sort it using the PropertyComparer<T> class.
                PropertyComparer<T> comparer = new PropertyComparer<T>(m_sort_property_core, m_sort_direction_core);
                // List.Sort is not stable, so rows with equal keys can swap places.
                temp.Sort(comparer);
                //The list is sorted
                m_is_sorted_core = true;
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
            else
            {
                //There is no underlying list so we should just say it isn't sorted
                m_is_sorted_core = false;
            }
        }
    }
}
