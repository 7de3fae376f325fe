using System;
using System.EnterpriseServices;
using System.IO;
using ASPTypeLibrary;

namespace SELSARO.U8.OA
{
    // Plays the ASP page's part, and IIS's: the file goes to standard output, the rest to standard error.
    public class Program
    {
        public static void Main(string[] args)
        {
            HttpFileDown down = new HttpFileDown();
            Console.Error.WriteLine(down.SayHellow());
            Console.Error.WriteLine(down.convertToUTF8Str(Path.GetFileName(args[0])));
            using (Stream client = Console.OpenStandardOutput())
            {
                ContextUtil.SetNamedProperty("Response", new StreamResponse(client));
                Console.Error.WriteLine(down.TransferFile(args[0]));
            }
        }
    }
}
