// Stand-in for the transfer queue of the outside media-server SDK that
// MediaServerChannelController imports: file transfers between the in-memory server's clips
// and files of this machine. Items run one at a time at ServerSettings.TransferBytesPerSecond; an
// export writes the clip's stored media to the file, an import makes a clip of the file's length.
using System;
using System.Linq;
using MediaServerSdk.AppServer;

namespace MediaServerSdk.TransferQueue
{
    public interface IXfrQueue
    {
        void AddXfrItem(string source, string target, string comment, out int token);
        void GetXfrItemProperty(int token, string name, out object value);
        void AbortXfrItem(int token);
        void RemoveXfrItem(int token);
    }

    internal sealed class XfrQueue : IXfrQueue, IDisposable
    {
        private readonly AppServerImpl _appServer;
        private readonly MediaServer _server;

        public XfrQueue(AppServerImpl appServer)
        {
            _appServer = appServer;
            _server = appServer.Server;
        }

        private Transfer Find(int token)
        {
            Transfer transfer = _server.Transfers.FirstOrDefault(t => t.Token == token);
            if (transfer == null)
                throw new ArgumentException("Unknown transfer: " + token);
            return transfer;
        }

        /// <summary>
        /// source and target are "host/kind/path": kind "explodedFile" is a clip of the server at
        /// host, any other "...File" kind a file of this machine.
        /// </summary>
        public void AddXfrItem(string source, string target, string comment, out int token)
        {
            lock (_server.Sync)
            {
                _appServer.Check();
                _server.AdvanceTransfers();
                Transfer transfer = new Transfer { Token = _server.NextCookie(), Source = source, Target = target, Comment = comment };
                _server.Transfers.Add(transfer);
                _server.AdvanceTransfers();
                token = transfer.Token;
            }
        }

        /// <summary>
        /// "state" is 0 queued, 1 active, 2 done, 3 error, 4 aborted.
        /// </summary>
        public void GetXfrItemProperty(int token, string name, out object value)
        {
            lock (_server.Sync)
            {
                _appServer.Check();
                _server.AdvanceTransfers();
                Transfer transfer = Find(token);
                switch (name.ToLowerInvariant())
                {
                    case "state": value = transfer.State; break;
                    case "percentage": value = transfer.Percent; break;
                    case "errorcode": value = transfer.ErrorCode; break;
                    case "source": value = transfer.Source; break;
                    case "target": value = transfer.Target; break;
                    case "comment": value = transfer.Comment; break;
                    default: throw new ArgumentException("Unknown transfer property: " + name);
                }
            }
        }

        public void AbortXfrItem(int token)
        {
            lock (_server.Sync)
            {
                _appServer.Check();
                _server.AdvanceTransfers();
                Transfer transfer = Find(token);
                if (transfer.State != 0 && transfer.State != 1)
                    throw new InvalidOperationException("Transfer " + token + " has ended");
                _server.AbortTransfer(transfer);
            }
        }

        /// <summary>
        /// Only a transfer still waiting in the queue can be removed.
        /// </summary>
        public void RemoveXfrItem(int token)
        {
            lock (_server.Sync)
            {
                _appServer.Check();
                _server.AdvanceTransfers();
                Transfer transfer = Find(token);
                if (transfer.State != 0)
                    throw new InvalidOperationException("Transfer " + token + " is not pending");
                _server.Transfers.Remove(transfer);
            }
        }

        public void Dispose()
        {
        }
    }
}
