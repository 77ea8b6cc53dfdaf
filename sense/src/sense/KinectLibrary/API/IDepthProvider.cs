/*
 * Contract for sources that push depth images to subscribers through an event.
 */
using System.Drawing;

namespace sense.KinectLibrary.API
{
	public delegate void DepthFrameHandler(Image frame);

	public interface IDepthProvider
	{
		event DepthFrameHandler OnNewDepthFrame;
	}
}
