using System;
using System.Reflection;

namespace CPPWrapper
{
    /// <summary>
    /// Compares two settings objects of this assembly field by field: public fields of the
    /// wrapper classes are followed into nested wrapper objects and arrays, any other value is
    /// compared with Equals. The Comapre/Compare methods of the settings classes use it to tell
    /// whether a page holds anything new to save.
    /// </summary>
    internal static class SettingsCompare
    {
        internal static int Compare(object _settings1, object _settings2)
        {
            if (_settings1 == null || _settings2 == null)
                return -1;
            return AreEqual(_settings1, _settings2) ? 0 : 1;
        }

        private static bool AreEqual(object _a, object _b)
        {
            if (ReferenceEquals(_a, _b))
                return true;
            if (_a == null || _b == null || _a.GetType() != _b.GetType())
                return false;

            Type type = _a.GetType();
            if (type.IsArray)
            {
                Array a = (Array)_a, b = (Array)_b;
                if (a.Length != b.Length)
                    return false;
                for (int i = 0; i < a.Length; i++)
                {
                    if (!AreEqual(a.GetValue(i), b.GetValue(i)))
                        return false;
                }
                return true;
            }

            if (type.Assembly != typeof(SettingsCompare).Assembly || type.IsEnum)
                return _a.Equals(_b);

            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!AreEqual(field.GetValue(_a), field.GetValue(_b)))
                    return false;
            }
            return true;
        }
    }
}
