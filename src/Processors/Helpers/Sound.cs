namespace ImageGear.ART.Forms.Processors.Helpers
{
	using System;
	using System.Runtime.InteropServices;

	internal class Sound
	{
		#region winmm dll constants

		/// <summary>
		/// This flag makes winmm read the first argument as a file path rather than as an alias or
		/// resource.
		/// </summary>
		private const int SND_FILENAME = 131072;// name is file name

		#endregion
		[DllImport("winmm.dll")]
		private static extern int PlaySound(string fileName, int handle, int mode);

		/// <summary>
		/// The call is synchronous under these flags, so it returns only once the sound has
		/// finished; the return value is ignored.
		/// </summary>
		internal static void Play(String fileName)
		{
			//SND_FILENAME - parameter points to the name of a file.
			// The second parameter is just passed on to Win32 PlaySound
			PlaySound (fileName, 0, SND_FILENAME);
		}
	}
}
