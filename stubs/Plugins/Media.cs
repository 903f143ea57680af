// Stand-in for Plugin.Media (Xam.Plugin.Media, not served here): the phone's camera. The photo it takes is
// the image file named by the environment variable CAMERA_PHOTO; without it there is no camera.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }
        public string Name { get; set; }
        public int CompressionQuality { get; set; }
        public int CustomPhotoSize { get; set; }
    }

    public class MediaFile
    {
        public MediaFile(string path) { Path = path; }
        public string Path { get; }
        public Stream GetStream() => File.OpenRead(Path);
    }

    public interface IMedia
    {
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        Task<bool> Initialize();
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new Camera();
    }

    class Camera : IMedia
    {
        static string Photo => Environment.GetEnvironmentVariable("CAMERA_PHOTO");
        public bool IsCameraAvailable => File.Exists(Photo);
        public bool IsTakePhotoSupported => IsCameraAvailable;
        public Task<bool> Initialize() => Task.FromResult(true);
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.FromResult(IsCameraAvailable ? new MediaFile(Photo) : null);
    }
}
