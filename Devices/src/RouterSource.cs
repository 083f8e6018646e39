/*
 * Router source device. When constructed, it attaches a handler to the global surface's
 * WhatSuiteAmI change notifications and subscribes to the router acquire list. It exposes enable,
 * name and memory-enable properties, and sends a source index and name as a raw byte event.
 */
using System;
using System.Text;
using Devices.CplParameters;
using SharedEnums;
using System.ComponentModel;

namespace Devices
{
    public class RouterSource :DeviceBase
    {
        public RouterSource(string Name, E_DID DID)
            : base(Name, DID, true)
        {
            (Frame.Instance.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnWhatSuiteAmIPropertyChanged);
            SubscribeToRouterAcquireList();
        }

        public IProperty IsEnabled { get { return isEnabledProperty; } }

        public IProperty RouterName { get { return State[E_PID.eRouter_InputName]; } }

        public IProperty RMemEnable { get { return State[E_PID.eRMemEnable]; } }

        public void setRouterSource(int routerSourceIndex, string sourceName)
        {
            // BitConverter follows the machine's byte order. On a little-endian machine, the
            // reversed copy below stores the index big-endian: index 5 becomes 00 00 00 05.
            byte[] SourceIndexBuf = BitConverter.GetBytes(routerSourceIndex);
            System.Text.ASCIIEncoding asen = new System.Text.ASCIIEncoding();
            // The name is sent null-terminated. ASCIIEncoding turns any non-ASCII character into
            // '?'.
            string content = sourceName + '\0';
            byte[] nameBytes = asen.GetBytes(content);
            int BytesCount = asen.GetByteCount(content);

            // The length is 4 index bytes plus the name bytes, including the terminator. For the
            // name "Cam" that is 4 + 4 = 8. Convert.ToInt16 throws for lengths above 32767.
            Int16 messageLen = Convert.ToInt16(4 + BytesCount);

            byte[] buf = new Byte[messageLen];

            buf[0] = SourceIndexBuf[3];
            buf[1] = SourceIndexBuf[2];
            buf[2] = SourceIndexBuf[1];
            buf[3] = SourceIndexBuf[0];

            int i = 4;

            foreach (byte item in nameBytes)
            {
                buf[i] = item;
                i++;
            }

            SendEvent(E_EID.eSetRMemValues, buf , messageLen);
        }
    }
}
