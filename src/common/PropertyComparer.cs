using System.Collections.Generic;
using System.Reflection;

namespace nornelio.common
{
    /// <summary>
    /// Compares two objects by the value of one named property, read by reflection. Two null
    /// values count as equal.
    /// </summary>
    public class PropertyComparer<T> : IEqualityComparer<T>
    {
        private PropertyInfo _property;

        public PropertyComparer(string propertyName)
        {
            _property = typeof(T).GetProperty(propertyName);
        }

        public bool Equals(T x, T y)
        {
            return object.Equals(_property.GetValue(x, null), _property.GetValue(y, null));
        }

        public int GetHashCode(T obj)
        {
            object value = _property.GetValue(obj, null);
            return value == null ? 0 : value.GetHashCode();
        }
    }
}
