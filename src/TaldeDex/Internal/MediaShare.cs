/*
 * Turns textures into PNG files in the temporary cache folder and hands their paths, along with
 * mail text, to the platform object given to the constructor. MailJSON passes its string through
 * unchanged.
 */
using UnityEngine;
using System.IO;

namespace TaldeDex.Internal {
	public class MediaShare: IMediaShare {
		IMediaSharePlatform mediaSharePlatform;
		public MediaShare(IMediaSharePlatform platform) {
			mediaSharePlatform = platform;
		}

		public void MailJSON(string json) {
			mediaSharePlatform.MailJSON(json);
		}

		public void ShareImage(Texture2D tex, string nameOverride = "") {
			byte[] texBytes = tex.EncodeToPNG();
			// An empty override falls back to the texture's name, and an empty name to "picture";
			// a texture named "score" with no override becomes "<cache>/score.png".
			string imageName = (nameOverride != string.Empty) ? nameOverride : tex.name;
			if (imageName == string.Empty)
				imageName = "picture";
			string texPath = Application.temporaryCachePath + "/" + imageName + ".png";
			// Writing replaces any file with the same name, so repeated shares under one name
			// reuse a single file.
			File.WriteAllBytes(texPath, texBytes);
			mediaSharePlatform.ShareImage(texPath);
		}

		public void MailIssue(string logText, Texture2D screenshot) {
			byte[] screenshotBytes = screenshot.EncodeToPNG();
			// The file name is fixed, so each report overwrites the previous screenshot.
			string screenshotPath = Application.temporaryCachePath + "/screenshot.png";
			File.WriteAllBytes(screenshotPath, screenshotBytes);
			mediaSharePlatform.MailIssue(logText, screenshotPath);
		}

	}
}
