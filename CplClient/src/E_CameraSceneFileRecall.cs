/*
 * Scene file values skip 1, so file 1 is 2, Std is 6 and Install is 9.
 */
namespace CplClient
{
    public enum E_CameraSceneFileRecall
    {
        kCamSceneFileNone,
        kCamSceneFile1 = 2,
        kCamSceneFile2,
        kCamSceneFile3,
        kCamSceneFile4,
        kCamSceneFileStd,
        kCamSceneFileInstall = 9
    }
}
