// Stand-in for the terminal maker's SDK (Riss.Devices): a TCP connection to a terminal that logs
// in with the device number and password and asks for the record counts, one text line each way
// ("LOGIN <dn> <password>" -> "OK" or "DENIED"; "RECORDS" -> the nine counts).
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;

namespace Riss.Devices
{
    public class DeviceConnection
    {
        #region Private Properties
        private const int TimeoutMilliseconds = 3000;
        private readonly Device device;
        private TcpClient client;
        private StreamReader reader;
        private StreamWriter writer;
        #endregion Private Properties

        #region Constructors
        private DeviceConnection(Device device)
        {
            this.device = device;
        }

        /// <summary>
        /// Keeps the Device object itself: its address and port are read when Open is called.
        /// </summary>
        public static DeviceConnection CreateConnection(ref Device device)
        {
            return new DeviceConnection(device);
        }
        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Returns 1 when the terminal accepts the device number and password, else 0.
        /// </summary>
        public int Open()
        {
            var client = new TcpClient();
            try
            {
                IAsyncResult connecting = client.BeginConnect(device.IpAddress, device.IpPort, null, null);
                if (connecting.AsyncWaitHandle.WaitOne(TimeoutMilliseconds))
                {
                    client.EndConnect(connecting);
                    client.ReceiveTimeout = TimeoutMilliseconds;
                    client.SendTimeout = TimeoutMilliseconds;
                    var stream = client.GetStream();
                    var newReader = new StreamReader(stream);
                    var newWriter = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
                    if (Ask(newReader, newWriter, "LOGIN " + device.DN + " " + device.Password) == "OK")
                    {
                        this.client = client;
                        reader = newReader;
                        writer = newWriter;
                        return 1;
                    }
                }
            }
            catch (Exception)
            {
                // Refused, reset or timed out: the connection is not open.
            }
            client.Close();
            return 0;
        }

        /// <summary>
        /// For DevicePropertyRecord, sets extraData to the terminal's nine record counts.
        /// </summary>
        public bool GetProperty(DeviceProperty property, object extraProperty, ref Device device, ref object extraData)
        {
            if (property != DeviceProperty.DevicePropertyRecord || writer == null)
            {
                return false;
            }
            try
            {
                string answer = Ask(reader, writer, "RECORDS");
                uint[] counts = answer.Split(' ').Select(uint.Parse).ToArray();
                if (counts.Length != 9)
                {
                    return false;
                }
                extraData = counts;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Ends the connection that Open made; GetProperty fails after it.
        /// </summary>
        public void Close()
        {
            client?.Close();
            client = null;
            writer = null;
        }

        #endregion Public Methods

        #region Private Methods
        private static string Ask(StreamReader reader, StreamWriter writer, string line)
        {
            writer.WriteLine(line);
            string answer = reader.ReadLine();
            if (answer == null)
            {
                throw new IOException("The terminal closed the connection.");
            }
            return answer;
        }
        #endregion Private Methods
    }
}
