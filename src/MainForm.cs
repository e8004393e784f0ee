/*
 * Receives UDP datagrams, decodes each into a message and hands it to a processor chosen by the
 * message type's name, then refreshes the athlete grid and the title. The receive loop starts on
 * load. Because awaits resume on the form's thread, each Receive call runs there too, so
 * processors can change KnownAthletes and Race without locking.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Base;
using Client.Processor;
using log4net;

namespace Client
{
    public class MainForm : Form
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(MainForm));

        private readonly UdpClient _udpClient;

        public KnownAthleteList KnownAthletes { get; } = new KnownAthleteList();
        public Race Race { get; set; }

        public MainForm(int port)
        {
            _udpClient = new UdpClient(port);
            Width = 1100;
            Controls.Add(new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, DataSource = KnownAthletes
            });
        }

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            while (true)
            {
                var result = await _udpClient.ReceiveAsync();
                Receive(Encoding.UTF8.GetString(result.Buffer), result.RemoteEndPoint);
            }
        }

        public void Receive(string text, IPEndPoint senderEndPoint)
        {
            try
            {
                var message = Base.Messages.Message.Decode(text);
                // A RaceStarted message looks up Client.Processor.RaceStartedProcessor. An unknown
                // name throws, and the datagram is dropped.
                var processorType = Type.GetType($"Client.Processor.{message.GetType().Name}Processor", true);
                ((IProcessor)Activator.CreateInstance(processorType)).Execute(this, message, senderEndPoint);
            }
            catch (Exception e)
            {
                Log.Error($"Dropped datagram {text}", e);
            }

            // Runs even after a failure, so the grid shows whatever a processor changed before it
            // threw.
            KnownAthletes.ResetBindings();
            if (Race != null)
                Text = $"{Race.Name}, {Race.Distance} m";
        }
    }
}
