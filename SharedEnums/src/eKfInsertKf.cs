using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// Insert position for a new keyframe: before is 0, after 1.
    /// </summary>
    public enum eKfInsertKf
    {
        kKfInsertBefore = 0,
        kKfInsertAfter = 1,
    }
}
