// Stand-in for JScript's global object: encodeURIComponent leaves letters, digits and - _ . ! ~ * ' ( ) as they are.
namespace Microsoft.JScript
{
    public static class GlobalObject
    {
        public static string encodeURIComponent(string uriString)
        {
            return System.Uri.EscapeDataString(uriString).Replace("%21", "!").Replace("%2A", "*")
                .Replace("%27", "'").Replace("%28", "(").Replace("%29", ")");
        }
    }
}
