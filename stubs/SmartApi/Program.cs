// Stand-in for Smart API, the Windows trading program: answers GetUnfinished with the unfinished orders of file args[0].
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SmartApi
{
    class Program
    {
        static void Main(string[] args)
        {
            UdpClient Server = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.1"), 5556));
            IPEndPoint IP = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                if (Encoding.UTF8.GetString(Server.Receive(ref IP)) != "GetUnfinished")
                    continue;
                foreach (string datastring in File.ReadAllLines(args[0]))
                {
                    string[] stringarray = datastring.Split(',');
                    string state = stringarray[stringarray.Length - 1];
                    if (state != "全部成交" && state != "全部取消")
                        Send(Server, datastring, IP);
                }
                Send(Server, "over", IP);
            }
        }

        static void Send(UdpClient Server, string sendStr, IPEndPoint IP)
        {
            byte[] sendByte = Encoding.UTF8.GetBytes(sendStr);
            Server.Send(sendByte, sendByte.Length, IP);
        }
    }
}
