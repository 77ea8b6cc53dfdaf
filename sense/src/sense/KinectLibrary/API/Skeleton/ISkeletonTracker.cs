/*
 * Defines skeleton tracking: start and stop calls, events that carry an IMark, and position
 * lookups by id.
 */
using GestureLibrary.Api;

namespace sense.KinectLibrary.Api.Skeleton
{
	public delegate void SkeletonEventHandler(IMark Mark);
}

namespace sense.KinectLibrary.API.Skeleton
{
	public interface ISkeletonTracker
	{
		/// <summary>
		/// The delegate is in the Api namespace, which differs from this one only by case.
		/// </summary>
		event sense.KinectLibrary.Api.Skeleton.SkeletonEventHandler OnSkeletonEvent;

		void StartTracking();

		void StopTracking();

		void getSceletonPos(int id, ref float x, ref float y, ref float z);
	}
}
