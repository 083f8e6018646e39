/*
 * UI source slots: None, then near backgrounds A to D, U1 and U2, then far backgrounds A to D,
 * then near and far fill and cut for keys 1 to 8. Values are implicit, so inserting a member
 * shifts every later number.
 */
namespace MMS_Master.Pages
{
    public enum E_UISource
    {
        None,
        BkgdNearA,
        BkgdNearB,
        BkgdNearC,
        BkgdNearD,
        BkgdNearU1,
        BkgdNearU2,
        BkgdFarA,
        BkgdFarB,
        BkgdFarC,
        BkgdFarD,
        Key1NearFill,
        Key1NearCut,
        Key1FarFill,
        Key1FarCut,
        Key2NearFill,
        Key2NearCut,
        Key2FarFill,
        Key2FarCut,
        Key3NearFill,
        Key3NearCut,
        Key3FarFill,
        Key3FarCut,
        Key4NearFill,
        Key4NearCut,
        Key4FarFill,
        Key4FarCut,
        Key5NearFill,
        Key5NearCut,
        Key5FarFill,
        Key5FarCut,
        Key6NearFill,
        Key6NearCut,
        Key6FarFill,
        Key6FarCut,
        Key7NearFill,
        Key7NearCut,
        Key7FarFill,
        Key7FarCut,
        Key8NearFill,
        Key8NearCut,
        Key8FarFill,
        Key8FarCut
    }
}
