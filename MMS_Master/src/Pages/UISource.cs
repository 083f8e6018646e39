/*
 * A smaller source set than E_UISource: None, backgrounds A, B, U1 and U2, then near and far fill
 * and cut for keys 1 to 6, with implicit values starting at zero.
 */
namespace MMS_Master.Pages
{
    public enum UISource
    {
        None,
        BackgroundA,
        BackgroundB,
        BackgroundU1,
        BackgroundU2,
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
        Key6FarCut
    }
}
