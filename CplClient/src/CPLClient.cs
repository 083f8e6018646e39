/*
 * Wraps the Devices.CPLClientDotNet client in a lazily created process-wide instance, named
 * "client", which either forwards calls to the underlying client or, in design mode, returns fixed
 * placeholder results without touching it. The underlying client is created on first use through
 * the private CplClientDotNet property. Commands, subscriptions and list subscriptions are handed
 * out as wrappers around objects that client produces. The design-mode flag is taken from
 * CsLib.DesignerProperties when the instance is built, can be changed later through
 * IsInDesignMode, and is checked by each forwarding method on every call. Connection and
 * logging-setup failures are caught, logged through LogNut and reported as false.
 */
using System;

namespace CplClient
{
    public class CPLClient : IDisposable
    {
        /// <summary>
        /// Backing field for The; stays null until The is first read, and nothing in this class
        /// ever clears it.
        /// </summary>
        private static CPLClient _theInstance;

        public static CPLClient The
        {
            get
            {
                if (_theInstance == null)
                {
                    _theInstance = new CPLClient("client");
                }
                return _theInstance;
            }
        }

        private CPLCommand _command;

        /// <summary>
        /// False by default; only the constructors and the IsInDesignMode setter change it.
        /// </summary>
        private bool _isDesignTime;

        public bool IsInDesignMode
        {
            get { return _isDesignTime; }
            set { _isDesignTime = value; }
        }

        public CPLCommand Command
        {
            get
            {
                // The wrapper is built once and cached, so the design-mode value at the first read
                // decides for good whether it forwards to the underlying command or is a
                // design-time stub.
                if (_command == null)
                {
                   if(!_isDesignTime)
                   {
                        _command = new CPLCommand(CplClientDotNet.Command);
                   }
                   else
                   {
                       _command = new CPLCommand();
                   }
                }

                return _command;
            }
        }

        /// <summary>
        /// Splits the numeric value of did into its low nibble (EDPM) and the next nibble
        /// (Channel), ignoring any bits above the lowest eight. Example: a value of 0x37 gives EDPM
        /// = 7 and Channel = 3.
        /// </summary>
        public static void GetChannelID(SharedEnums.E_DID did, out int EDPM, out int Channel)
        {
            var id = (int) did;
            EDPM = id & 0xF;
            Channel = (id & 0xF0) >> 4;
        }

        /// <summary>
        /// Name given to the underlying client when CplClientDotNet creates it; null if the
        /// parameterless constructor was used.
        /// </summary>
        private string mName;
        private Devices.CPLClientDotNet.CPLClient mCplClientDotNet;
        /// <summary>
        /// These two fields hold only the most recently created subscription and list subscription;
        /// each Create call replaces the matching field.
        /// </summary>
        private Devices.CPLClientDotNet.CPLSubscription mCplSubscription;
        private Devices.CPLClientDotNet.CPLListSubscription mCplListSubscription;

        /// <summary>
        /// Outside design mode, each call asks the underlying client for a new subscription and
        /// wraps it; in design mode an unconnected wrapper is returned and no underlying client is
        /// created.
        /// </summary>
        public CPLSubscription CreateSubscription()
        {
            if(!_isDesignTime)
            {
                mCplSubscription = CplClientDotNet.CreateSubscription();
                return new CPLSubscription(mCplSubscription);
            }
            return new CPLSubscription();
        }

        public CPLListSubscription CreateListSubscription()
        {
            if(!_isDesignTime)
            {
                mCplListSubscription = CplClientDotNet.CreateListSubscription();
                return new CPLListSubscription(mCplListSubscription);
            }
            return new CPLListSubscription();
        }

        public bool Connect(string address, int port, SharedEnums.eConnType connType)
        {
            // Stays false in design mode, or when the underlying Connect throws, after the
            // exception is logged.
            var success = false;
            try
            {
                if(!_isDesignTime)
                    success = CplClientDotNet.Connect(address, port, connType);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException("CPLClient.Connect (address,port) FAILED: " + ex.Message, ex);
            }
            return success;
        }

        /// <summary>
        /// Same as the other Connect, but sourcePort is also passed to the underlying client;
        /// failures are handled the same way.
        /// </summary>
        public bool Connect(string address, int port, int sourcePort, SharedEnums.eConnType connType)
        {
            var success = false;
            try
            {
                if(!_isDesignTime)
                    success = CplClientDotNet.Connect(address, port, sourcePort, connType);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException("CPLClient.Connect (ip, client, server) FAILED: " + ex.Message, ex);
            }
            return success;
        }

        public int SetStatusHandle(int hWnd)
        {
            if(!_isDesignTime)
            {
                return CplClientDotNet.SetStatusHandle(hWnd);
            }

            return 0;
        }

        public double Scale(SharedEnums.E_PID nPid, SharedEnums.E_DID nDid)
        {
            
            if(!_isDesignTime)
            {
                return CplClientDotNet.Scale(nPid, nDid);
            }

            // A neutral factor of 1 is returned in design mode; the float literal is widened to
            // double on return.
            return 1.0f;
        }

        public double ScaleJoy(SharedEnums.E_PID nPid, SharedEnums.E_DID nDid)
        {
            
            if(!_isDesignTime)
            {
                return CplClientDotNet.ScaleJoy(nPid, nDid);
            }

            return 1.0f;
        }

        /// <summary>
        /// Load, LoadReg, Save and SaveReg pass every argument through unchanged and return the
        /// underlying result; in design mode they return 0 without creating the underlying client.
        /// </summary>
        public short Load(short fileType, ushort flags, uint device, uint ipAddr, string pFileName, ushort returnId)
        {
            if (!_isDesignTime)
            {
                return CplClientDotNet.Load(fileType, flags, device, ipAddr, pFileName, returnId);
            }

            return 0;
        }

        public short LoadReg(short fileType, ushort flags, uint device, uint ipAddr, string pFileName, uint levels, ushort beginReg, ushort endReg, short offsetReg, ushort returnId)
        {
            if (!_isDesignTime)
            {
                return CplClientDotNet.LoadReg(fileType, flags, device, ipAddr, pFileName, levels, beginReg, endReg, offsetReg,returnId);
            }

            return 0;
        }

        public short Save(short fileType, ushort flags, uint device, uint ipAddr, string pFileName, ushort returnId)
        {
            if (!_isDesignTime)
            {
                return CplClientDotNet.Save(fileType, flags, device, ipAddr, pFileName, returnId);
            }

            return 0;
        }

        public short SaveReg(short fileType, ushort flags, uint device, uint ipAddr, string pFileName, uint levels, ushort beginReg, ushort endReg, ushort returnId)
        {
            if (!_isDesignTime)
            {
                return CplClientDotNet.SaveReg(fileType, flags, device, ipAddr, pFileName, levels, beginReg, endReg, returnId);
            }

            return 0;
        }

        public void Close()
        {
            if (!_isDesignTime)
            {
                // Only a client that already exists is closed; without this check the
                // CplClientDotNet getter would create one just to close it.
                if (mCplClientDotNet != null)
                {
                    CplClientDotNet.Close();
                }

            }
        }

        public void Dispose()
        {
            if (!_isDesignTime)
            {
                // Checked for the same reason as in Close. _theInstance is not cleared, so The
                // keeps returning this instance after disposal.
                if (mCplClientDotNet != null)
                {
                    CplClientDotNet.Dispose();
                }

            }
        }

        private CPLClient()
        {
            // Copies the designer flag whether it is true or false, whereas the named constructor
            // only ever sets it to true.
            IsInDesignMode = CsLib.DesignerProperties.IsInDesignMode;
        }

        private CPLClient(string name)
        {
            mName = name;

            // Outside the designer the flag keeps its default of false.
            if (CsLib.DesignerProperties.IsInDesignMode)
            {
                IsInDesignMode = true;
            }
        }

        private Devices.CPLClientDotNet.CPLClient CplClientDotNet
        {
            get
            {
                // Reaching this in design mode is only logged; the underlying client is still
                // created and returned.
                if (_isDesignTime)
                {
                    LogNut.LogManager.Log("CPLClient.CplClientDotNet property getting called even though in design mode!");
                }
                if (mCplClientDotNet == null)
                {
                    // Created with the name from the constructor; every forwarding call in this
                    // class goes through this getter.
                    mCplClientDotNet = new Devices.CPLClientDotNet.CPLClient(mName);
                }
                return mCplClientDotNet;
            }
        }

        public bool EnableDllLogging(string loggingPath)
        {
            // False in design mode or if enabling throws; the exception is logged, not rethrown.
            var success = false;
            try
            {
                if(!_isDesignTime)
                    success = CplClientDotNet.EnableDllLogging(loggingPath);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException("CPLClient.EnableDllLogging FAILED: " + ex.Message, ex);
            }
            return success;
        }
    }
}
