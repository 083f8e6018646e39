using System;
using System.Runtime.InteropServices;

namespace MMS_Master.Pages.ImageStore.Image
{
    /// <summary>
    /// The media type block of a DirectShow stream (AM_MEDIA_TYPE).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _AMMediaType
    {
        public Guid majortype;
        public Guid subtype;
        public int bFixedSizeSamples;
        public int bTemporalCompression;
        public uint lSampleSize;
        public Guid formattype;
        public IntPtr pUnk;
        public uint cbFormat;
        public IntPtr pbFormat;
    }

    /// <summary>
    /// The Windows media detector (DirectShow Editing Services, qedit.dll) the thumbnail reader
    /// opens an AVI with: streams, their media types and a frame as bitmap bits.
    /// </summary>
    [ComImport, Guid("65BD0711-24D2-4FF7-9324-ED2E5D3ABAFA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMediaDet
    {
        object Filter { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: MarshalAs(UnmanagedType.IUnknown)] set; }
        int OutputStreams { get; }
        int CurrentStream { get; set; }
        Guid StreamType { get; }
        string StreamTypeB { [return: MarshalAs(UnmanagedType.BStr)] get; }
        double StreamLength { get; }
        string Filename { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        void GetBitmapBits(double streamTime, ref int bufferSize, IntPtr buffer, int width, int height);
        void WriteBitmapBits(double streamTime, int width, int height, [MarshalAs(UnmanagedType.BStr)] string filename);
        _AMMediaType StreamMediaType { get; }
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetSampleGrabber();
        double FrameRate { get; }
        void EnterBitmapGrabMode(double seekTime);
    }

    /// <summary>
    /// The media detector object: "new MediaDetClass()" creates the COM object (CLSID_MediaDet)
    /// and gives its IMediaDet.
    /// </summary>
    [ComImport, Guid("65BD0711-24D2-4FF7-9324-ED2E5D3ABAFA"), CoClass(typeof(MediaDetCoClass))]
    public interface MediaDetClass : IMediaDet
    {
    }

    [ComImport, Guid("65BD0712-24D2-4FF7-9324-ED2E5D3ABAFA")]
    public class MediaDetCoClass
    {
    }
}
