/*
 * COM interface exposing the download component's three methods to script callers.
 */
using System;
using System.Runtime.InteropServices;

namespace SELSARO.U8.OA
{
    [Guid("15C9D5A6-FED2-474c-8EE2-A09AC095E3C8")]
    [ComVisible(true)]
    public interface IHttpFileDown
    {
        string SayHellow();
        string convertToUTF8Str(string filename);
        string TransferFile(string path);

    }
}
