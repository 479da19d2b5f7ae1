using System;
using SoldaNex.MediaLib;

namespace SoldaNex.NativeLib
{
	/// <summary>
	/// 播放声音
	/// </summary>
	public class SoundHelper
	{
		/// <summary>
		/// 异步播放WAV文件(由MediaLib的SoundPlayer播放), 文件不存在时返回false
		/// </summary>
		public static bool Play(string soundFile)
		{
			return SoundPlayer.Play(soundFile);
		}
	}
}
