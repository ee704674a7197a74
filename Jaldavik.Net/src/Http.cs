using System;
using System.IO;
using System.Net.Sockets;
using System.Net;
using System.Text;

namespace Jaldavik.Net;

    public static class Http
    {
        public static string GetLocalHostName()
        {
            string hostName;

            hostName = System.Net.Dns.GetHostName();

            return hostName;
        }


        //***************************************************************************

        public static void SocketSendReceive(string server, int port, string location, string destFile)
        {
            // The file is created before the connection, so it is truncated, or left empty, even
            // when connecting fails.
            using FileStream fs = new FileStream(destFile, FileMode.Create, FileAccess.Write);
            // The request uses plain HTTP/1.1 with Connection: Close, so the server closes the
            // stream after sending and that close ends the read loop. The saved file includes the
            // status line and headers.
            String request =
                    "GET " + location + " HTTP/1.1\r\n" +
                    "Host: " + server + "\r\n" +
                    "Connection: Close\r\n" +
                    "\r\n";
            Byte[] bytesSent = Encoding.ASCII.GetBytes(request);
            Byte[] bytesReceived = new Byte[4096];

            //// Create a socket connection with the specified server and port.
            // Both the socket and the file are released when a send or receive throws.
            using Socket socket = ConnectSocket(server, port);
            if (socket == null)
            {
                fs.Close();
                return;
            }

            //// Send request to the server.
            socket.Send(bytesSent, bytesSent.Length, 0);

            // The byte counter is used only for the console progress output.
            int count, bytes = 0;

            do
            {
                //// Receive the server content.
                count = socket.Receive(bytesReceived, bytesReceived.Length, 0);

                //// Write returned bytes to file
                fs.Write(bytesReceived, 0, count);
                // The final pass has count 0, which writes nothing, so the loop ends only when the
                // peer closes the connection.
                bytes += count;
                Console.WriteLine("Bytes transferred: " + bytes);
            } while (count > 0);

            Console.WriteLine("All Bytes transferred");

            //// Close the file
            fs.Close();
            //// Release the socket.
            socket.Shutdown(SocketShutdown.Both);
            socket.Close();
        }

        //***************************************************************************

        private static Socket ConnectSocket(string server, int port)
        {
            // Null is returned when no address connects, and the caller treats that as a silent
            // failure.
            Socket socket = null;
            IPHostEntry hostEntry;

            //// Get host related information.
            hostEntry = System.Net.Dns.GetHostEntry(server);
            //// Loop through the address list (Since we might be dealing with muliple servers supporting the same web site).
            foreach (IPAddress address in hostEntry.AddressList)
            {
                IPEndPoint ipe = new IPEndPoint(address, port);
                //// Creates the Socket to connect to server.
                Socket tempSocket = new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                // Connect to the remote host; an address that refuses or can't be reached is
                // released, and the next one is tried.
                try
                {
                    tempSocket.Connect(ipe);
                }
                catch (SocketException)
                {
                    tempSocket.Close();
                    continue;
                }

                // Make sure the connection is made, if everything is good, break and return such socket
                if (tempSocket.Connected)
                {
                    socket = tempSocket;
                    break;
                }
                //// else continue, go to the next address and try again.
                continue;
            }

            return socket;
        }
    }
