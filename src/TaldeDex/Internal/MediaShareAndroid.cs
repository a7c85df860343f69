/*
 * Hands sharing and mail requests to a Java object. Text payloads are first written to fixed files
 * in the app's temporary cache folder, and only the file path crosses to Java. ShareImage passes
 * its file name through untouched.
 */
using UnityEngine;
using System.IO;

namespace TaldeDex.Internal
{
    public class MediaShareAndroid : IMediaSharePlatform
    {
        private AndroidJavaObject javaObj;

        public MediaShareAndroid()
        {
            javaObj = new AndroidJavaObject("com.fentaragames.unity.FentaRaMediaShare");
        }

        public void MailJSON(string json)
        {
            string filePath = Application.temporaryCachePath + "/gdparams_new.json";

            // A failed delete is ignored, since File.WriteAllText below creates or overwrites the
            // file anyway. If the write throws, the Java call is never made.
            try
            {
                File.Delete(filePath);
            }
            catch (System.Exception)
            {
            }

            File.WriteAllText(filePath, json);

            javaObj.Call("MailJSONFile", filePath);
        }

        public void ShareImage(string fileName)
        {
            javaObj.Call("ShareImage", fileName);
        }

        public void MailIssue(string logText, string screenshot)
        {
            string filePath = Application.temporaryCachePath + "/gamelog.txt";

            try
            {
                File.Delete(filePath);
            }
            catch (System.Exception)
            {
            }

            File.WriteAllText(filePath, logText);

            javaObj.Call("MailIssue", filePath, screenshot);
        }
    }
}
