using System.Runtime.InteropServices;
namespace ATVideoLib
{
	/// <summary>
	/// Uses the same Guid as _DATVideo. Through CoClass, "new ATVideo()" creates an ATVideoClass
	/// instance.
	/// </summary>
	[ComImport]
	[Guid("572FF7AD-3F3B-40DB-8407-B9E97F5BC4ED")]
	[CoClass(typeof(ATVideoClass))]
	public interface ATVideo : _DATVideo, _DATVideoEvents_Event
	{
	}

	/// <summary>
	/// Has no members here; events are reached through _DATVideoEvents_SinkHelper.
	/// </summary>
	[ComVisible(false)]
	public interface _DATVideoEvents_Event
	{
	}
}
