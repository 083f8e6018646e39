/*
 * Holds a device's IP address, subnet mask and gateway as one message under
 * kPrimaryNetworkAddress. The three addresses live in the Value array at the slots named by the
 * index fields. The payload is their address bytes written in that same order. From strings, each
 * address that parses is stored and appended to the payload. From received bytes, the first twelve
 * bytes are split into three four-byte addresses.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Input;
using System.Linq;
using CsLib;

namespace CsNetworkDeviceAgent
{
    public class PrimaryNetworkAddress : Message
    {
       public const EKey Key = EKey.kPrimaryNetworkAddress;

        /// <summary>
        /// These are the slots in Value for each address. The byte parser uses the loop counter
        /// directly, so it relies on this 0, 1, 2 order.
        /// </summary>
        public int ipAddressIndex = 0;
        public int subnetMaskIndex = 1;
        public int gatewayAddressIndex = 2;

        public PrimaryNetworkAddress() : base(EKey.kPrimaryNetworkAddress)
        {
            for (int n = 0; n < 3; n++)
            {
                Value[n] = new IPAddress(0);
            }
        }

        /// <summary>
        /// A string that fails to parse leaves its slot null and adds no bytes, so any later
        /// addresses move forward in the payload. An IPv6 string adds sixteen bytes instead of
        /// four.
        /// </summary>
        public PrimaryNetworkAddress(string ipAddressStr, string subnetMaskStr, string gatewayAddressStr) : base(EKey.kPrimaryNetworkAddress)
        {
            IPAddress ipAddress;
            if (IPAddress.TryParse(ipAddressStr, out ipAddress))
            {
                Value[ipAddressIndex] = ipAddress;
                Add(ipAddress.GetAddressBytes());
            }
            if (IPAddress.TryParse(subnetMaskStr, out ipAddress))
            {
                Value[subnetMaskIndex] = ipAddress;
                Add(ipAddress.GetAddressBytes());
            }
            if (IPAddress.TryParse(gatewayAddressStr, out ipAddress))
            {
                Value[gatewayAddressIndex] = ipAddress;
                Add(ipAddress.GetAddressBytes());
            }
        }


        public PrimaryNetworkAddress(IEnumerable<byte> data) : base(EKey.kPrimaryNetworkAddress)
        {
            if (data.Count() < 12)
            {
                GvMessageBox.ShowError(String.Format("Invalid data size for parse network addresses: {0}", data.Count()));
                for (int n = 0; n < 3; n++)
                {
                    Value[n] = new IPAddress(0);
                }
                return;
            }

            // The whole input is kept as the payload, including any bytes past the twelfth, though
            // only the first twelve are decoded.
            Add(data);
            for( int n = 0 ; n < 3 ; n++ ) 
            {
                // Address n comes from bytes 4n to 4n+3. For example, with n = 2, bytes 8 to 11
                // become the gateway.
                byte[] ipb = data.Skip(n*4).Take<byte>(4).ToArray();
                Value[n] = new IPAddress(ipb);
            }
        }

        public IPAddress[] GetValue()
        {
            return Value;
        }

        public IPAddress GetAddress(ushort addressIndex)
        {
            IPAddress ipAddress = IPAddress.Parse("0.0.0.0");
            if (addressIndex < 3)
            {
                ipAddress = Value[addressIndex];
            }
            return ipAddress;
        }

        /// <summary>
        /// Field initializers run before each constructor body, so this three-slot array already
        /// exists when the constructors fill it.
        /// </summary>
        public IPAddress[] Value = new IPAddress[3];
    }
}
