/*
 * Drives a camera over one TCP connection to port 1335 using newline-terminated ASCII text
 * commands. Connect opens the shared commandClient. Each command method builds a command string
 * and passes it to sendCommand, which writes it and does one read for the reply. The call counts
 * as a success only when that reply begins with OK. Dispose closes the client. Every failure,
 * whether no connection, bad arguments, a socket error or a refused reply, is reported as
 * NVT_ERROR_NOT_OPENED, and exceptions are caught rather than passed to the caller.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using melvomex.CameraAPI.CLR;

namespace NovaFinder
{
    /// <summary>
    /// Holds one command connection to a camera; every command method returns NVT_ERROR_NOT_OPENED
    /// until Connect succeeds.
    /// </summary>
    public class IPCamera
    {
        private TcpClient commandClient;
        /// <summary>
        /// Fixed port; Connect takes only the address.
        /// </summary>
        private readonly int commandPort = 1335;

        public ErrorType Connect(string ip)
        {
            try
            {
                // The constructor resolves the address and connects synchronously, so Connect
                // blocks until the camera accepts or the attempt fails.
                commandClient = new TcpClient(ip, commandPort);
                return ErrorType.NVT_OK;

            }
            catch (SocketException e)
            {
                // Only socket errors, such as a refused or unreachable host, are logged; other
                // exceptions, such as a null ip, return the same code silently.
                Console.WriteLine($"{e.Message}");
                return ErrorType.NVT_ERROR_NOT_OPENED;
            }
            catch (Exception)
            {
                return ErrorType.NVT_ERROR_NOT_OPENED;
            }
        }

        /// <summary>
        /// Named Dispose, but it does not implement IDisposable, so a using block will not call it.
        /// Calling it before Connect returns NVT_OK.
        /// </summary>
        public ErrorType Dispose()
        {
            try
            {
                if (commandClient != null)
                {
                    // commandClient stays non-null afterwards, so a later command reaches
                    // GetStream on the closed client, which throws, and the catch there returns
                    // NVT_ERROR_NOT_OPENED.
                    commandClient.Close();
                    commandClient.Dispose();
                }
                return ErrorType.NVT_OK;
            }
            catch (Exception)
            {
                return ErrorType.NVT_ERROR_NOT_OPENED;
            }
        }

        public ErrorType sendCommand(string command, out string response)
        {
            try
            {
                if (commandClient == null)
                {
                    response = "";
                    return ErrorType.NVT_ERROR_NOT_OPENED; //Command TCP is not connect
                }

                NetworkStream stream = commandClient.GetStream();
                // Characters outside ASCII are replaced with '?' before sending.
                byte[] data = Encoding.ASCII.GetBytes(command);
                // The whole command is written before any reply is read; no read timeout is set,
                // so the Read below waits until the camera answers or closes the connection.
                stream.Write(data, 0, data.Length);

                // Read received data
                byte[] receiveData = new byte[1024];
                // A single Read returns whatever bytes have arrived so far, up to 1024, so a
                // longer or split reply is cut short here; a zero count still yields an empty
                // response with NVT_OK.
                Int32 bytes = stream.Read(receiveData, 0, receiveData.Length);
                if (bytes <= 0)
                {
                    Console.WriteLine("Connection closed or Error occurred.");
                }
                response = Encoding.ASCII.GetString(receiveData, 0, bytes);
                return ErrorType.NVT_OK;
            }
            catch (Exception)
            {
                response = "";
                return ErrorType.NVT_ERROR_NOT_OPENED;
            }
        }

        private static bool IsSafeArgument(string value)
        {
            if (value == null)
            {
                return true;
            }
            foreach (char c in value)
            {
                if (char.IsWhiteSpace(c) || char.IsControl(c))
                {
                    return false;
                }
            }
            return true;
        }

        public ErrorType SetStaticIP(string ipAddress, string subnetMask, string gateway)
        {
            try
            {
                if (commandClient == null)
                {
                    return ErrorType.NVT_ERROR_NOT_OPENED;
                }
                if (!IsSafeArgument(ipAddress) || !IsSafeArgument(subnetMask) || !IsSafeArgument(gateway))
                {
                    // Bad input reports the same NVT_ERROR_NOT_OPENED as a dropped link, so callers
                    // cannot tell the two apart.
                    return ErrorType.NVT_ERROR_NOT_OPENED;
                }
                string command =
                    $"SetNetworkConfig OFF {ipAddress} {subnetMask} {gateway}\n";
                string response;
                ErrorType sendResult = sendCommand(command, out response);
                if (sendResult != ErrorType.NVT_OK)
                {
                    return ErrorType.NVT_ERROR_NOT_OPENED;
                }
                // StartsWith with a string argument uses a culture-sensitive comparison; a reply
                // such as "OK\r\n" or "OKAY" passes, while an empty reply from a closed connection
                // fails.
                if (!response.StartsWith("OK"))
                {
                    return ErrorType.NVT_ERROR_NOT_OPENED;
                }

                return ErrorType.NVT_OK;
            }
            catch (Exception)
            {
                return ErrorType.NVT_ERROR_NOT_OPENED;
            }
        }

        public ErrorType SetDHCP()
        {
            try
            {
                if (commandClient == null)
                {
                    return ErrorType.NVT_ERROR_NOT_OPENED;
                }
                // Same command as SetStaticIP, with ON and no address fields.
                string command = "SetNetworkConfig ON\n";
                string response;
                ErrorType sendResult = sendCommand(command, out response);
                if (sendResult != ErrorType.NVT_OK)
                {
                    return ErrorType.NVT_ERROR_NOT_OPENED;
                }
                if (!response.StartsWith("OK"))
                {
                    return ErrorType.NVT_ERROR_NOT_OPENED;
                }
                return ErrorType.NVT_OK;
            }
            catch (Exception)
            {
                return ErrorType.NVT_ERROR_NOT_OPENED;
            }
        }

        public ErrorType UpdateFirmware()
        {
            try
            {
                if (commandClient == null)
                {
                    return ErrorType.NVT_ERROR_NOT_OPENED;
                }
                string command = " Firmware Update??? \n";
                string response;
                ErrorType sendResult = sendCommand(command, out response);
                if (sendResult != ErrorType.NVT_OK)
                {
                    return ErrorType.NVT_ERROR_NOT_OPENED;
                }
                if (!response.StartsWith("OK"))
                {
                    return ErrorType.NVT_ERROR_NOT_OPENED;
                }
                return ErrorType.NVT_OK;
            }
            catch (Exception)
            {
                return ErrorType.NVT_ERROR_NOT_OPENED;
            }
        }

        /// <summary>
        /// Follows the same send-then-check-OK sequence as SetDHCP, with the ResetCamera command.
        /// </summary>
        public ErrorType ResetCamera()
        {
            try
            {
                if (commandClient == null)
                {
                    return ErrorType.NVT_ERROR_NOT_OPENED;
                }
                string command = "ResetCamera\n";
                string response;
                ErrorType sendResult = sendCommand(command, out response);
                if (sendResult != ErrorType.NVT_OK)
                {
                    return ErrorType.NVT_ERROR_NOT_OPENED;
                }
                if (!response.StartsWith("OK"))
                {
                    return ErrorType.NVT_ERROR_NOT_OPENED;
                }
                return ErrorType.NVT_OK;
            }
            catch (Exception)
            {
                return ErrorType.NVT_ERROR_NOT_OPENED;
            }
        }
    }
}
