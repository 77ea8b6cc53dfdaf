/*
 * Fixed English captions as compile-time constants; FileFilter follows the file-dialog form of
 * description, bar and pattern, matching only .sgs files.
 */
namespace IxveMex
{
    /// <summary>
    /// RecorderForm's captions.
    /// </summary>
    internal static class Localization
    {
        internal static class Get
        {
            internal const string SkeletonFromKinect = "Skeleton from Kinect";
            internal const string EnableKinect = "Kinect is ready: check record to capture a motion";
            internal const string IsntKinectAvailable = "No Kinect is available";
            internal const string FileFilter = "gestures files (*.sgs)|*.sgs";
        }
    }
}
