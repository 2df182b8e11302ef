/*
 * Compares two list items by the value of one named property, which lets SortedBindingList sort in
 * place. Values are read by reflection on each item's runtime type. They are compared through
 * IComparable when the first value supports it, and through their strings otherwise. The result is
 * negated for descending order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Aoe3RecRenamer.BL
{
    public class PropertyComparer<T> : IComparer<T>
    {
        private PropertyDescriptor _sortPropertyCore;
        private ListSortDirection _sortDirectionCore;
        public PropertyComparer(PropertyDescriptor SortPropertyCore, ListSortDirection SortDirectionCore)
        {
            _sortPropertyCore = SortPropertyCore;
            _sortDirectionCore = SortDirectionCore;
        }
        int System.Collections.Generic.IComparer<T>.Compare(T obj1, T obj2)
        {
            int cmpVal;
            Object value1 = obj1.GetType()
                .GetProperty(_sortPropertyCore.Name).GetValue(obj1, null);
            Object value2 = obj2.GetType()
                .GetProperty(_sortPropertyCore.Name).GetValue(obj2, null);

            if (value1 is IComparable)
            {
                cmpVal = ((IComparable)value1).CompareTo(value2);
            }
            //Just in case they don't...use the ToString() method.

            else
            {
                cmpVal = value1.ToString().CompareTo(value2.ToString());
            }

            if (_sortDirectionCore == ListSortDirection.Ascending)
            {
                return cmpVal;
            }
            // Example: Team values "1" and "2" give a negative result ascending and a positive one
            // descending.
            return -cmpVal;
        }
    }
}
