/*
 * Opens a TCP connection to a PAC database server and hands the connected socket to a
 * FileTransferWorker, whose Receive method runs on a separate STA thread. The address string may
 * carry a colon suffix, but only the part before it is used; the port always comes from
 * GLOBAL_VALUE.nPacDbPort. One second after a successful Connect, a one-shot Windows Forms timer
 * sends the worker a command chosen by the active PAC type. Disconnect shuts down and closes the
 * socket that the worker was given.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download
{
    public class FileTransferClient
    {
        PACDownloadDB wnd;

        public Socket client;
        Thread th;
        string client_ip;
        public FileTransferWorker ftw;
        private System.Windows.Forms.Timer aTimer;
        private PAC_TYPE activePACType;
        private EventHandler triggerUpdateList;

        public FileTransferClient(PACDownloadDB wnd, PAC_TYPE _activePACType)
        {
            this.wnd = wnd;
            this.activePACType = _activePACType;
        }

        public bool Connect(string ip)
        {
            try
            {
                string[] array_ip = null;
                string s = ":";
                char[] c = s.ToCharArray();
                array_ip = ip.Split(c);
                ip = array_ip[0];

                IPEndPoint ep = new IPEndPoint(IPAddress.Parse(ip), GLOBAL_VALUE.nPacDbPort);

                client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Blocking receives on this socket fail after 180000 ms, that is three minutes.
                client.ReceiveTimeout = 180000;
                client.Connect(ep);

                client_ip = ip;

                // The worker and its thread are created only after Connect returns, so they never
                // get an unconnected socket.
                ftw = new FileTransferWorker(wnd, client);
                th = new Thread(new ThreadStart(ftw.Receive));
                th.SetApartmentState(ApartmentState.STA);
                th.Start();

                // A Windows Forms timer raises Tick through the message loop of the thread that
                // created it, so the command is sent from that thread rather than from the receive
                // thread.
                this.aTimer = new System.Windows.Forms.Timer();
                this.aTimer.Interval = 1000; // one second
                this.aTimer.Tick += new EventHandler(aTimer_Tick);
                this.aTimer.Enabled = true;

            }
            catch (Exception ex)
            {
                // Any failure, from an unparsable address to a refused connection, is reported
                // only as false.
                return false;
            }

            return true;
        }

        private void aTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot, so each Connect sends one command.
            aTimer.Stop();

            string Pcommand = "";

            switch (activePACType)
            {
                case PAC_TYPE.POS:
                    Pcommand = GLOBAL_VALUE.PCOMMAND_TEXT[3];
                    break;
                case PAC_TYPE.CARD_ACCESS:
                    Pcommand = GLOBAL_VALUE.PCOMMAND_TEXT[5];
                    break;
                case PAC_TYPE.OBJECT_COUNT:
                    // For OBJECT_COUNT in the lite version, and for any type not listed, Pcommand
                    // stays empty and that empty string is still passed to Send.
                    if (!wnd.IsLiteVersion)
                    {
                        Pcommand = GLOBAL_VALUE.PCOMMAND_TEXT[4];
                    }
                    break;
                case PAC_TYPE.ATM:
                    Pcommand = GLOBAL_VALUE.PCOMMAND_TEXT[6];
                    break;
                default:
                    break;
            }

            // send message to server 
            this.ftw.Send(Pcommand);
        }

        public void Disconnect()
        {
            try
            {
                // Called before a successful Connect, client is null and the resulting exception
                // is swallowed by the empty catch.
                if (client.Connected)
                {
                    client.Shutdown(SocketShutdown.Both);
                    client.Close();
                }
            }
            catch (Exception) { }
        }
    }
}
