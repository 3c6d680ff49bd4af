/*
 * Sends a "GetUnfinished" UDP request to a local service on port 5556 and prints each reply until
 * one reads exactly "over". The request is resent only when an exception escapes the inner receive
 * block.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GetUnfinished
{
    class Program
    {
        static void Main(string[] args)
        {
            IPEndPoint IP = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 5556);
            UdpClient Server = new UdpClient();
            bool pass = false;
            // Makes Receive throw a SocketException with TimedOut after 5000 ms instead of
            // blocking forever.
            Server.Client.ReceiveTimeout = 5000;
            while (!pass)
            {
                try
                {
                    string sendStr = "GetUnfinished";
                    byte[] sendByte = Encoding.UTF8.GetBytes(sendStr);
                    Server.Send(sendByte, sendByte.Length, IP);
                    string datastring;
                    string[] stringarray;
                    string tic_ID = "";
                    try
                    {
                        // Receive replaces IP with the sender's endpoint, so any resend goes
                        // there.
                        while ((datastring = Encoding.UTF8.GetString(Server.Receive(ref IP))) != "over")
                        {
                            stringarray = datastring.Split(',');
                            // A reply with fewer than three comma-separated fields throws here,
                            // and the outer handler resends the request.
                            tic_ID = stringarray[2];
                            Console.WriteLine(datastring);
                        }
                        Console.WriteLine(datastring);

                    }
                    catch (SocketException ex)
                    {

                        if (ex.SocketErrorCode == SocketError.TimedOut)
                            Console.WriteLine("Timeout");
                        else
                            Console.WriteLine("請開啟Smart API");
                    }
                    // Reached after "over", a timeout or another socket error, so each of these
                    // ends the loop.
                    pass = true;
                }
                catch (Exception)
                {
                    Console.WriteLine("請開啟Smart API");
                }

                Thread.Sleep(10);
            }

        }
    }
}
