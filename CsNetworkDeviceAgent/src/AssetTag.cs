/*
 * Wraps the asset tag as a string message under kAssetTagData, created empty, from text, or from
 * the bytes of a received message.
 */
using System.Collections.Generic;

namespace CsNetworkDeviceAgent
{
    public class AssetTag : StringMessage
    {
        public const EKey Key = EKey.kAssetTagData;

        public AssetTag() : base(EKey.kAssetTagData)
        { }

        public AssetTag(string version) : base(EKey.kAssetTagData, version)
        { }

        public AssetTag(IEnumerable<byte> data) : base(EKey.kAssetTagData, data)
        { }
    }
}
