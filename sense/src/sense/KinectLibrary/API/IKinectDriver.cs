/*
 * Contract for a Kinect driver that exposes the sensor and its video, depth and skeleton sources,
 * along with lifecycle calls and seated-mode and smoothing settings.
 */
using Microsoft.Kinect;
using sense.KinectLibrary.API;
using sense.KinectLibrary.API.Skeleton;
using sense.KinectLibrary.Impl;

namespace sense.KinectLibrary.Api
{
	public interface IKinectDriver
	{
		IVideoProvider VideoProvider
		{
			get;
		}

		IDepthProvider DepthProvider
		{
			get;
		}

		KinectSensor Kinect
		{
			get;
		}

		ISkeletonTracker SkeletonTracker
		{
			get;
		}

		void Init();

		void Stop();

		void Resume();

		void SetSeat(bool seat);

		void SetSmooth(KinectDriver.SmoothLevel smoothLevel);
	}
}
