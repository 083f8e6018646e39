/*
 * Mapper object kinds: the mapper itself is 0, bypass is 1.
 */
using System.Xml.Serialization;
using SharedEnums;

namespace SharedEnums
{
	public enum eMachineControlMapperObjectType
	{
		kMachineControlMapper = 0,
		kMappingBypass = 1,
    }
}
