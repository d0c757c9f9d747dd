// Stand-in for edtFTPnet/PRO's ExFTPConnection (not served): a small FTP client over TCP with the
// members the usage uploader calls. It logs in, changes folder and stores files in binary or ASCII
// mode through passive data connections. The library's licence properties are kept and not checked.
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace EnterpriseDT.Net.Ftp
{
    public enum FTPTransferType
    {
        ASCII,
        BINARY,
    }

    public class ExFTPConnection : IDisposable
    {
        private TcpClient control;
        private StreamReader reader;
        private StreamWriter writer;
        private FTPTransferType transferType = FTPTransferType.ASCII;

        public ExFTPConnection()
        {
            ServerPort = 21;
        }

        public string LicenseOwner { get; set; }

        public string LicenseKey { get; set; }

        /// <summary>
        /// Logs in with UserName and Password as part of Connect.
        /// </summary>
        public bool AutoLogin { get; set; }

        public string ServerAddress { get; set; }

        public int ServerPort { get; set; }

        /// <summary>
        /// In milliseconds; 0 waits for ever.
        /// </summary>
        public int Timeout { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public FTPTransferType TransferType
        {
            get
            {
                return transferType;
            }
            set
            {
                Command(value == FTPTransferType.BINARY ? "TYPE I" : "TYPE A", 200);
                transferType = value;
            }
        }

        public void Connect()
        {
            control = new TcpClient(ServerAddress, ServerPort) { ReceiveTimeout = Timeout, SendTimeout = Timeout };
            var stream = control.GetStream();
            reader = new StreamReader(stream, Encoding.ASCII);
            writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };

            Expect(ReadReply(), 220);
            if (AutoLogin)
            {
                if (Command("USER " + UserName, 230, 331).StartsWith("331", StringComparison.Ordinal))
                {
                    Command("PASS " + Password, 230, 202);
                }
            }
        }

        public void ChangeWorkingDirectory(string directory)
        {
            Command("CWD " + directory, 250);
        }

        /// <summary>
        /// Stores every file of localDirectory that matches the wildcard under its own name.
        /// </summary>
        public void UploadMultiple(string localDirectory, string wildcard)
        {
            foreach (string file in Directory.GetFiles(localDirectory, wildcard))
            {
                Upload(file, Path.GetFileName(file));
            }
        }

        public void Dispose()
        {
            if (control != null)
            {
                try
                {
                    if (control.Connected)
                    {
                        Command("QUIT", 221);
                    }
                }
                catch (IOException)
                {
                }
                catch (SocketException)
                {
                }

                control.Close();
                control = null;
            }
        }

        private void Upload(string localFile, string remoteName)
        {
            string reply = Command("PASV", 227);
            Match address = Regex.Match(reply, @"(\d+),(\d+),(\d+),(\d+),(\d+),(\d+)");
            if (!address.Success)
            {
                throw new IOException("The server gave no passive address: " + reply);
            }

            string host = string.Join(".", address.Groups[1].Value, address.Groups[2].Value, address.Groups[3].Value, address.Groups[4].Value);
            int port = int.Parse(address.Groups[5].Value, CultureInfo.InvariantCulture) * 256 + int.Parse(address.Groups[6].Value, CultureInfo.InvariantCulture);

            using (var data = new TcpClient(host, port) { SendTimeout = Timeout })
            {
                Command("STOR " + remoteName, 125, 150);
                using (var stream = data.GetStream())
                {
                    if (transferType == FTPTransferType.BINARY)
                    {
                        using (var file = File.OpenRead(localFile))
                        {
                            file.CopyTo(stream);
                        }
                    }
                    else
                    {
                        byte[] text = Encoding.ASCII.GetBytes(File.ReadAllText(localFile).Replace("\r\n", "\n").Replace("\n", "\r\n"));
                        stream.Write(text, 0, text.Length);
                    }
                }
            }

            Expect(ReadReply(), 226, 250);
        }

        /// <summary>
        /// Sends the command and returns the reply, which must carry one of the expected codes.
        /// </summary>
        private string Command(string command, params int[] expected)
        {
            writer.WriteLine(command);
            string reply = ReadReply();
            Expect(reply, expected);
            return reply;
        }

        /// <summary>
        /// A reply is "123 text", or several lines from "123-text" to "123 text".
        /// </summary>
        private string ReadReply()
        {
            string line = reader.ReadLine();
            if (line == null || line.Length < 3)
            {
                throw new IOException("The FTP server closed the connection.");
            }

            if (line.Length > 3 && line[3] == '-')
            {
                string end = line.Substring(0, 3) + " ";
                string next;
                do
                {
                    next = reader.ReadLine();
                    if (next == null)
                    {
                        throw new IOException("The FTP server closed the connection.");
                    }
                }
                while (!next.StartsWith(end, StringComparison.Ordinal));
            }

            return line;
        }

        private static void Expect(string reply, params int[] expected)
        {
            int code;
            if (!int.TryParse(reply.Substring(0, 3), NumberStyles.None, CultureInfo.InvariantCulture, out code) || Array.IndexOf(expected, code) < 0)
            {
                throw new IOException("Unexpected FTP reply: " + reply);
            }
        }
    }
}
