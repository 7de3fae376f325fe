// Stand-in for the ASP type library's Response, and for IIS, which hands it to a page over the client's connection.
using System.IO;

namespace ASPTypeLibrary
{
    public interface Response
    {
        bool IsClientConnected();
        void BinaryWrite(object varInput);
        void Flush();
    }

    public class StreamResponse : Response
    {
        private readonly Stream client;

        public StreamResponse(Stream client)
        {
            this.client = client;
        }

        public bool IsClientConnected()
        {
            return client.CanWrite;
        }

        public void BinaryWrite(object varInput)
        {
            byte[] bytes = (byte[])varInput;
            client.Write(bytes, 0, bytes.Length);
        }

        public void Flush()
        {
            client.Flush();
        }
    }
}
