/*
 * Streams a file from disk to the client of a classic ASP page, using the ASP Response object
 * taken from the COM+ context, and percent-encodes file names for use in headers or URLs.
 * TransferFile wraps TransferFileImp, so every failure comes back as message text instead of an
 * exception. An empty string means the whole file was sent or the client disconnected.
 */
using System;
using System.IO;
using ASPTypeLibrary;
using System.EnterpriseServices;
using Microsoft.JScript;
using System.Runtime.InteropServices;

namespace SELSARO.U8.OA
{
    [Guid("21089E68-C1C2-49c0-A97F-8AD2C8D87DD1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class HttpFileDown : IHttpFileDown
    {
        public HttpFileDown()
        {
        }
        public string SayHellow()
        {
            return "You are welcome.";

        }

        //转换文件名为UTF8
        /// <summary>
        /// 转换文件名为UTF8
        /// </summary>
        /// <param name="filename">源文件名</param>
        /// <returns>需要编码的文件名</returns>

        public string convertToUTF8Str(string filename)
        {
            string UTF8 = filename;
            // The 32-hex-digit GUID passes through encodeURIComponent unchanged, so it can be
            // swapped back after encoding; for example "a b.txt" becomes "a b<guid>txt", then
            // "a%20b<guid>txt", then "a%20b.txt".
            string ToReplace = Guid.NewGuid().ToString("N");//原始字符被替换的过渡字符
            //1、文件名称为 AAA.BBB或者是延续体 AAA.BBB.CCC类型
            int dotIndex = UTF8.IndexOf('.');

            if (dotIndex != -1)
            {
                // Only the first dot is protected; later dots go straight to the encoder.
                UTF8 = UTF8.Substring(0, dotIndex) + ToReplace + UTF8.Substring(dotIndex + 1);
            }

            UTF8 = GlobalObject.encodeURIComponent(UTF8);
            UTF8 = UTF8.Replace(ToReplace, ".");

            return UTF8;
        }

        /// <summary>
        /// 处理用户的下载文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public string TransferFile(string path)
        {
            try
            {
                return TransferFileImp(path);
            }
            catch (Exception exp)
            {
                //如果有错误，那么直接返回错误信息
                return exp.Message;
            }
        }

        public string TransferFileImp(string path)
        {
            Response Res;
            //（1）获取文件上下文环境
            try
            {
                // A null Response is reported as a message rather than thrown.
                Res = ContextUtil.GetNamedProperty("Response") as Response;
                if (Res == null)
                {
                    return "创建ASPTypeLibrary.Response失败！";
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }

            //（2）开始传送文件流到客户端
            try
            {
                FileInfo file = new FileInfo(path);
                using Stream os = new FileStream(file.FullName, FileMode.Open, FileAccess.Read);
                using BinaryReader reader = new BinaryReader(os);
                while (true)
                {
                    // ReadBytes returns up to 2048 bytes: the last chunk may be shorter, and an
                    // empty array marks the end of the file.
                    byte[] buff = reader.ReadBytes(2048);
                    if (buff.Length > 0)
                    {
                        // A disconnected client ends the loop early, and the method still returns
                        // the empty success string.
                        if (Res.IsClientConnected())
                        {
                            Res.BinaryWrite(buff);
                            Res.Flush();
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                reader.Close();
                os.Close();
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
