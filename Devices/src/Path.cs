/*
 * Holds one PathControl whose DID is derived from a source DID. The source DID is formatted as
 * eight hex digits, and its 080, 040 or 030 prefix is stripped to give an instance offset. The
 * first constructor takes the header value from the caller. The second picks the header from the
 * prefix and takes only a menu parameter. On any failure the error is logged and PathControls
 * stays null.
 */
using System;
using CsLib;
using LogNut;
using SharedEnums;

namespace Devices
{
	public class Path
	{
		private PathControl pathControls;
		public PathControl PathControls
		{
			get
			{
				return pathControls;
			}
		}	

		/// <summary>
		/// The result is iDPM_path_header + iDPM_path_parameter*256 + offset, with the 0x55000000
		/// header handled as a special case below.
		/// </summary>
		internal Path( string name, E_DID did, int iDPM_path_header, int iDPM_path_parameter )
		{
			
			try{
				int header_height, header_height_Remainder;
				int path_instance;

				int path_did;
				int i_did=(int)did;
				string str_did = string.Format("{0:x8}", i_did);
				
				if( str_did.StartsWith("080", StringComparison.Ordinal)){
					path_instance=i_did-0x08000000;
				}
				else if( str_did.StartsWith("040", StringComparison.Ordinal)){
					path_instance=i_did-0x04000000;
				}
				else if( str_did.StartsWith("030", StringComparison.Ordinal)){
					path_instance=i_did-0x03000000;
				}
				else{
					throw new ArgumentException("str (" + str_did.AsNonNullString() + ") indicates DID Header unknown.");
				}

				header_height_Remainder=path_instance%16;
				header_height=path_instance-header_height_Remainder;

				// For this header, only bits 4–7 of the raw DID are kept in place of the offset's
				// higher part. Example: DID 0x080001A5 gives remainder 5, and header_height
				// becomes 0xA0 instead of 0x1A0, so the DID is 0x55000000 + P*256 + 0xA5.
				if ( iDPM_path_header==0x55000000 )
				{
					header_height=i_did & 0x00f0;
				}

				path_did=iDPM_path_header+(iDPM_path_parameter*256)+header_height+header_height_Remainder;

				pathControls=new PathControl(name, (E_DID)path_did);
			}
			catch(Exception except){
				LogManager.LogException("in Devices.Path.ctor1(" + name.AsNonNullString() + "," + did + "," + iDPM_path_header + "," + iDPM_path_parameter + ")", except);
			}
		}

		/// <summary>
		/// The header is chosen by prefix: 080 gives 0x4D000000, 040 gives 0xA2000000, and 030
		/// gives 0xA1000000. The two A-headers exceed the int range, so the arithmetic uses uint
		/// and long.
		/// </summary>
		internal Path( string name, E_DID did, int did_iDPMMenuParameter )
		{
			
			try{
				uint header_height, header_height_Remainder;
				uint path_instance;

				long path_did;
				uint i_did=(uint)(int)did;
				string str_did = string.Format("{0:x8}", i_did);
				uint header=0x4D000000u;
				
				if( str_did.StartsWith("080", StringComparison.Ordinal))
				{
					path_instance=i_did-0x08000000u;
					header=0x4D000000u;
				}
				else if( str_did.StartsWith("040", StringComparison.Ordinal))
				{
					path_instance=i_did-0x04000000u;
					header=0xA2000000u;
				}
				else if( str_did.StartsWith("030", StringComparison.Ordinal))
				{
					path_instance=i_did-0x03000000u;
					header=0xA1000000u;
				}
				else{
					throw new ArgumentException("str (" + str_did.AsNonNullString() + ") indicates DID Header unknown.");
				}

				header_height_Remainder=path_instance%16;
				header_height=path_instance-header_height_Remainder;

				if ( header==0x55000000u )
				{
					header_height=i_did & 0x00f0;
				}

				// Adding the uint values to an int result promotes the sum to long. The cast
				// through int below then wraps values above int.MaxValue to negative DIDs.
				path_did=header+(did_iDPMMenuParameter*256)+header_height+header_height_Remainder;

				pathControls=new PathControl(name, (E_DID)(int)path_did);
			}
			catch(Exception except){
                LogManager.LogException("in" + " Devices.Path.ctor2(" + name.AsNonNullString() + "," + did + "," + did_iDPMMenuParameter + ")", except);
			}
		}
		
	}
}
