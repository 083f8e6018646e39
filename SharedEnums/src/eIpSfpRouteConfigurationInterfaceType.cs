/*
 * Primary or secondary interface selector, numbered from 1; zero, the default value, has no name.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eIpSfpRouteConfigurationInterfaceType
	{
		kIpSfpRouteConfigurationInterfaceType_Primary   = 1,        /* Primary Interface */
		kIpSfpRouteConfigurationInterfaceType_Secondary = 2,        /* Secondary Interface */
	}
}
