/*
 * Models a numbered graphics channel as an external device of type 9 and pairs it with an info
 * object that tracks the interface info for the acquired device. GraphicDeviceInfo first replaces
 * the base class's acquired-device info with one for its own channel's interface DID. After that
 * it rebuilds the info whenever AcquiredDeviceID reports a change, reading the channel from bits
 * 4-11 of the acquired DID. A counter lets the add method keep a single subscription of that
 * handler.
 */
using System;
using System.ComponentModel;

using Devices.CplParameters;

namespace Devices
{
	public class GraphicDevice:ExternalDevice
	{
		/// <summary>
		/// Stays null if the GraphicDeviceInfo constructor throws, because the exception is only
		/// logged; Extra then returns null.
		/// </summary>
		GraphicDeviceInfo extra;

        /// <summary>
        /// Index 1 gives 43 and index 2 gives 44.
        /// </summary>
        static int getIdFromIndex(int idx) { return 43 + idx - 1; }
        public GraphicDevice(string Name, int idx): base(Name, getIdFromIndex(idx), 9 /* GRAPHIC*/)
        {
            try
            {
                extra = new GraphicDeviceInfo(string.Format("GraphicDeviceInfo {0}", idx), idx);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

		public override ExternalDeviceInfo Extra
		{
			get { return extra; }
		}
	}

    public class GraphicDeviceInfo : ExternalDeviceInfo
    {
        static SharedEnums.E_DID GetDeviceIDFromIdx(int idx) { return (SharedEnums.E_DID)(754974720 + idx*16 + 2); }
        int numHandlers = 0;        // Counts the handlers added so that we can add and remove them to avoid multiple add to the same event

        public GraphicDeviceInfo(string Name,int id)
            : base(Name, GetDeviceIDFromIdx(id), id, 9 /* GRAPHIC*/)
        {
            int GraphicDevId = 43 + id - 1;

            SubscribeToGraphicControlAcquireList();
            
            // For id 1, GraphicDevId is 43 and GfxDeviceIf is 1073741832 + 688 = 1073742520.
            SharedEnums.E_DID GfxDeviceIf = (SharedEnums.E_DID)(1073741832 + GraphicDevId*16); 

            // The base constructor has already made the info for an external device's DID; it
            // drops its suite handler and is replaced by this channel's interface info.
            if (edAcquiredDeviceInfo == null)
            {
              edAcquiredDeviceInfo = new ExternalDeviceAcquiredDeviceInfo(string.Format("GraphicDeviceIfProtocolInfo {0}", id), GfxDeviceIf);
            }
            else
            {
                edAcquiredDeviceInfo.RemovePropertyChangedEventHandler();
                edAcquiredDeviceInfo = new ExternalDeviceAcquiredDeviceInfo(string.Format("GraphicDeviceIfProtocolInfo {0}", id), GfxDeviceIf);
            }
            // Hooked after the replacement, so each later change of AcquiredDeviceID rebuilds the
            // interface info for the acquired channel.
            AddPropertyChangedEventHandler();

            isEnabledProperty.Property = true;
        }

        void OnAcquiredGfxDeviceIDPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                SharedEnums.E_DID AcqDid;

                // TryParse is case-insensitive here; a null or unparsable value leaves the current
                // info as it is.
                if ((null != AcquiredDeviceID) && (null != AcquiredDeviceID.Property) &&
                    Enum.TryParse<SharedEnums.E_DID>(AcquiredDeviceID.Property.ToString(), true, out AcqDid))
                {
                    int GfxNumber = ((((int)AcqDid) & 0x0000000000FF0) >> 4);   // Field is in bits 4-11.
                    // If bits 4-11 hold 2, GfxDevId is 44 and GfxDeviceIf is 1073741832 + 704 =
                    // 1073742536.
                    int GfxDevId = 43 + GfxNumber - 1;

                    int id = GfxNumber;
                    SharedEnums.E_DID GfxDeviceIf = (SharedEnums.E_DID)(1073741832 + GfxDevId * 16);

                    if (edAcquiredDeviceInfo == null)
                    {
                        edAcquiredDeviceInfo = new ExternalDeviceAcquiredDeviceInfo(string.Format("GraphicDeviceIfProtocolInfo {0}", id), GfxDeviceIf);
                    }
                    else
                    {
                        // The replaced info drops its suite handler so it is not kept alive.
                        edAcquiredDeviceInfo.RemovePropertyChangedEventHandler();
                        edAcquiredDeviceInfo = new ExternalDeviceAcquiredDeviceInfo(string.Format("GraphicDeviceIfProtocolInfo {0}", id), GfxDeviceIf);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                // The exception is logged and then rethrown to the code that raised the property
                // change.
                throw;
            }
        }

        // Remove the protocol to Cp event handler.
        public void RemovePropertyChangedEventHandler()
        {
            (AcquiredDeviceID as INotifyPropertyChanged).PropertyChanged -= OnAcquiredGfxDeviceIDPropertyChanged;
            numHandlers--;
        }

        public void AddPropertyChangedEventHandler()
        {
            // Removing first stops a repeated call from attaching the handler twice, which would
            // make it run twice per change.
            if (numHandlers > 0)
            {
                RemovePropertyChangedEventHandler();
            }
            (AcquiredDeviceID as INotifyPropertyChanged).PropertyChanged += OnAcquiredGfxDeviceIDPropertyChanged;
            numHandlers++;
        }

    }
}
