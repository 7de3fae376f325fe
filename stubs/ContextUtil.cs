// Stand-in for COM+'s object context, where ASP puts its intrinsic objects for a component: a plain in-memory store.
using System.Collections.Generic;

namespace System.EnterpriseServices
{
    public static class ContextUtil
    {
        private static readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public static object GetNamedProperty(string name)
        {
            object value;
            properties.TryGetValue(name, out value);
            return value;
        }

        public static void SetNamedProperty(string name, object value)
        {
            properties[name] = value;
        }
    }
}
