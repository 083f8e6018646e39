/*
 * Builds the four light-related controls, all constructed with one DID derived from the incoming
 * DID and two caller-supplied numbers. The constructor strips a known header from the incoming DID
 * to get an instance offset. It then adds a header value and the parameter shifted left by eight
 * bits. Each control property returns its field as set here, so it is null when construction
 * returns early or fails before that assignment.
 */
using System;
using LogNut;
using CsLib;

using SharedEnums;

namespace Devices
{
	
	public class Light
	{
        private LightControl lightControls;
        public LightControl LightControls
        {
            get
            {
                return lightControls;
            }
        }

        private LightColorControl lightColorControls;
        public LightColorControl LightColorControls
        {
            get
            {
                return lightColorControls;
            }
        }

        private FlareColorControl flareColorControls;
        public FlareColorControl FlareColorControls
        {
            get
            {
                return flareColorControls;
            }
        }

        private ShadowColorControl shadowColorControls;
        public ShadowColorControl ShadowColorControls
        {
            get
            {
                return shadowColorControls;
            }
        }
        /// <summary>
        /// The result is did_header_parameter + did_parameter*256 + path_instance. Example: DID
        /// 0x08000023 gives path_instance 0x23, and with header H and parameter 2 the DID is H +
        /// 0x200 + 0x23.
        /// </summary>
        internal Light(string name, E_DID did, int did_header_parameter, int did_parameter)
		{
			
			try{
				int header_height, header_height_Remainder;
				int path_instance;

				int path_did;
				int i_did = (int)did;
                string str_did = string.Format("{0:x8}", i_did);
				
				// The formatted DID is matched by the leading digits of its eight hex digits, and
				// the branches are tried in this order, so a DID matching several patterns takes
				// the first match.
				if( str_did.StartsWith("080", StringComparison.Ordinal)){
					path_instance=i_did-0x08000000;
				}
				else if( str_did.StartsWith("040", StringComparison.Ordinal)){
					path_instance=i_did-0x04000000;
				}
				else if( str_did.StartsWith("30", StringComparison.Ordinal)){
					path_instance=i_did-0x30000000;
				}
                else if (str_did.StartsWith("f0", StringComparison.Ordinal)){
                    // 0xF0000000 does not fit in an int, so the subtraction runs in long and is
                    // cast back. For DID 0xF0000012, i_did is -268435438, the long result is
                    // -4294967278, and the cast to int gives 18 (0x12).
                    path_instance = (int)(i_did - 0xF0000000L);
                }
                else if (str_did.StartsWith("55", StringComparison.Ordinal))
                {
                    // Returns without creating any control, so all four properties stay null.
                    return;
                }
                else{
					throw new ArgumentException("str (" + str_did.AsNonNullString() + ") indicates DID Header is unknown.");
				}

				// For a non-negative offset, splitting into a multiple of 16 plus the remainder
				// and adding both back gives path_instance unchanged. Example: 35 becomes 32 + 3.
				header_height_Remainder=path_instance%16;
				header_height=path_instance-header_height_Remainder;

				path_did=did_header_parameter+(did_parameter*256)+header_height+header_height_Remainder;

                lightControls = new LightControl(name, (E_DID)path_did);
                lightColorControls = new LightColorControl(name, (E_DID)path_did);
                flareColorControls = new FlareColorControl(name, (E_DID)path_did);
                shadowColorControls = new ShadowColorControl(name, (E_DID)path_did);
			}
			catch(Exception except){
				// Any failure, including an unknown header, is logged with the arguments and not
				// rethrown. Controls not yet assigned stay null.
				LogManager.LogException("in Light(" + name.AsNonNullString() + "," + did + "," + did_header_parameter + "," + did_parameter + ")", except);
			}
			
		} 
	}
}
