using Devices;
using LogNut;
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Handles communication to the still store server on the switcher
    /// </summary>
    public class StillStoreServer
    {
        private static StillStoreServer instance;
        
        private string stillStoreIP;

        /// <summary>
        /// Singleton accessor.
        /// </summary>
        public static StillStoreServer Instance
        {
            get
            {
                if( instance == null )
                {
                    instance = new StillStoreServer();
                }

                return instance;
            }
        }

        /// <summary>
        /// Set the still store IP address
        /// </summary>
        /// <param name="ip">string: IP</param>
        public void Initialize( string ip )
        {
            // Until this is called the address is null, which concatenates as empty and yields a
            // URL with no host.
            stillStoreIP = ip;
        }

        /// <summary>
        /// Protected constructor for singleton
        /// </summary>
        protected StillStoreServer()
        {
        }

        /// <summary>
        /// Get the thumbnail URL for a still store image
        /// </summary>
        /// <param name="imageID">uint: the image id of the still image used for the thumbnail</param>
        /// <param name="suite">SuiteIDType: where the still image was originally stored</param>
        /// <param name="field">uint: the thumbnail field to display during multi-field thumbnail animations (0 - 3)</param>
        /// <returns>the URL of the thumbnail</returns>
        public string GetThumbnailUrl( uint imageID, SuiteIDType suite, uint field )
        {
            // Suites other than the four clip stores fall back to suite 1 after the debug log.
            uint selectedSuite = 1;
            switch( suite )
            {
                case SuiteIDType.CLIPSTORE1:
                {
                    selectedSuite = 1;
                    break;
                }
                case SuiteIDType.CLIPSTORE2:
                {
                    selectedSuite = 2;
                    break;
                }
                case SuiteIDType.CLIPSTORE3:
                {
                    selectedSuite = 3;
                    break;
                }
                case SuiteIDType.CLIPSTORE4:
                {
                    selectedSuite = 4;
                    break;
                }
                default:
                {
                    LogManager.LogDebug( "GetThumbnailUrl invalid current suite ID. Continuing..." );
                    break;
                }
            }

            // CLIPSTORE2, image 37, field 1 gives "suite=0002&id=0037&field=0001".
            string thumbnailUrl = "http://" + stillStoreIP + "/cgi-bin/thumbnail.cgi?suite=" + ToFourDigits( selectedSuite ) + "&id=" + ToFourDigits( imageID ) + "&field=" + ToFourDigits( field );

            return thumbnailUrl;
        }

        /// <summary>
        /// Inserts leading 0's in uint to create 4 digit string
        /// </summary>    
        private string ToFourDigits( uint id )
        {
            string result = string.Empty;

            // Zero becomes "0000"; values of 10000 or more get no padding and keep all their
            // digits, so 12345 stays "12345".
            if( id < 10 )
            {
                result = "000";
            }
            else if( id < 100 )
            {
                result = "00";
            }
            else if( id < 1000 )
            {
                result = "0";
            }

            result += id.ToString();

            return result;
        }
    }
}
