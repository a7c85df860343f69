/*
 * Implements IMediaSharePlatform by logging requests instead of sharing anything; MailIssue is the
 * only method that writes to disk.
 */
using UnityEngine;


namespace TaldeDex.Internal
{
	public class MediaShareDummy : IMediaSharePlatform
	{
		public MediaShareDummy()
		{
		
		}
			
		public void MailJSON(string json)
		{
			Log.d("TaldeDex.MediaShareDummy::MailJSON(...)");
			Log.t("{0}", json);
		}

		public void ShareImage(string fileName) 
		{
			Log.d("TaldeDex.MediaShareDummy::ShareImage({0})", fileName);
		}

		public void MailIssue(string logText, string screenshot)
		{
			// The file name is fixed, so each call overwrites the previous log; the path, not the
			// text, is then logged.
			string logFile = UnityEngine.Application.temporaryCachePath + "/gamelog.txt";
			System.IO.File.WriteAllText(logFile, logText);

			Log.d("TaldeDex.MediaShareDummy::MailIssue({0}, {1})", logFile, screenshot);
		}
		
	}
}
