// Stand-in for a fingerprint terminal: listens on port 5500, accepts only its own device number
// and password, and then answers the record request with its nine counts.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Terminal
{
    public class TerminalServer
    {
        #region Public Properties
        public const int Port = 5500;

        /// <summary>
        /// The connections that clients have not closed yet.
        /// </summary>
        public int OpenConnections
        {
            get { return Volatile.Read(ref openConnections); }
        }
        #endregion Public Properties

        #region Private Properties
        private readonly TcpListener listener;
        private readonly int dn;
        private readonly string password;
        private readonly uint[] counts;
        private int openConnections;
        #endregion Private Properties

        #region Constructors
        public TerminalServer(IPAddress address, int dn, string password, uint[] counts)
        {
            this.listener = new TcpListener(address, Port);
            this.dn = dn;
            this.password = password;
            this.counts = counts;
        }
        #endregion Constructors

        #region Public Methods
        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }
        #endregion Public Methods

        #region Private Methods
        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // Stop was called.
            }
            catch (ObjectDisposedException)
            {
                // Stop was called.
            }
        }

        private void Serve(TcpClient client)
        {
            Interlocked.Increment(ref openConnections);
            using (client)
            {
                try
                {
                    var reader = new StreamReader(client.GetStream());
                    var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
                    bool loggedIn = false;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] words = line.Split(new[] { ' ' }, 3);
                        if (words[0] == "LOGIN" && words.Length == 3)
                        {
                            loggedIn = words[1] == dn.ToString() && words[2] == password;
                            writer.WriteLine(loggedIn ? "OK" : "DENIED");
                            if (!loggedIn)
                            {
                                return;
                            }
                        }
                        else if (words[0] == "RECORDS" && loggedIn)
                        {
                            writer.WriteLine(string.Join(" ", counts));
                        }
                        else
                        {
                            writer.WriteLine("ERROR");
                        }
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
                finally
                {
                    Interlocked.Decrement(ref openConnections);
                }
            }
        }
        #endregion Private Methods
    }
}
