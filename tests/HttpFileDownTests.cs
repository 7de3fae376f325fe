/*
 * Tests HttpFileDown against the in-memory ContextUtil store, putting a StreamResponse over a
 * MemoryStream under "Response" before each TransferFile call so the written bytes can be read
 * back. Because that store is static and shared, each transfer test sets "Response" itself rather
 * than relying on an earlier test.
 */
using System;
using System.EnterpriseServices;
using System.IO;
using ASPTypeLibrary;
using Xunit;

namespace SELSARO.U8.OA.Tests
{
    public class HttpFileDownTests
    {
        private readonly HttpFileDown down = new HttpFileDown();

        [Fact]
        public void SayHellowGreets()
        {
            Assert.Equal("You are welcome.", down.SayHellow());
        }

        [Fact]
        public void ConvertToUTF8StrEncodesTheFileName()
        {
            // The space becomes %20, each CJK character becomes three percent-encoded UTF-8 bytes,
            // and digits, dots and parentheses stay as they are.
            Assert.Equal("%E6%8A%A5%E5%91%8A%20(%E7%AC%AC1%E7%89%88).v2.bin", down.convertToUTF8Str("报告 (第1版).v2.bin"));
        }

        [Fact]
        public void TransferFileStreamsTheWholeFileInOrder()
        {
            byte[] data = new byte[5000];
            // A fixed seed keeps the 5000 bytes the same on every run.
            new Random(1).NextBytes(data);
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, data);
            MemoryStream client = new MemoryStream();
            ContextUtil.SetNamedProperty("Response", new StreamResponse(client));

            Assert.Equal("", down.TransferFile(path));
            Assert.Equal(data, client.ToArray());
            File.Delete(path);
        }

        [Fact]
        public void TransferFileErrors()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[10]);
            MemoryStream client = new MemoryStream();
            ContextUtil.SetNamedProperty("Response", new StreamResponse(client));
            string missing = path + ".missing";
            // The expected text comes from File.OpenRead on the same path, so the assertion holds
            // whatever the system's message wording is.
            Assert.Equal(Assert.Throws<FileNotFoundException>(() => File.OpenRead(missing)).Message, down.TransferFile(missing));

            ContextUtil.SetNamedProperty("Response", null);
            Assert.Equal("创建ASPTypeLibrary.Response失败！", down.TransferFile(path));

            client.Close();
            ContextUtil.SetNamedProperty("Response", new StreamResponse(client));
            // A closed MemoryStream reports CanWrite false, so StreamResponse says the client is
            // gone: the transfer returns an empty string and writes nothing.
            Assert.Equal("", down.TransferFile(path));
            Assert.Empty(client.ToArray());
            File.Delete(path);
        }
    }
}
