/*
 * Static helpers used across the game: reading files, showing or destroying child objects,
 * weighted random picks, writing bytes, a blocking connectivity probe, reloading the splash scene,
 * raw UTF-16 string and byte conversion, and building TimeSpans. MyWebClient limits each request
 * to a ten-second timeout for the probe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using UnityEngine;

namespace Jalvinix.Common
{
    public static class Utils
    {

        /// <summary>
        /// One shared System.Random, so rapid calls don't repeat sequences from identical
        /// time-based seeds.
        /// </summary>
        private static System.Random rnd = new System.Random();

        public static string ReadFileAsString(string pathToFile)
        {
            StringBuilder stringArq = new StringBuilder();
            StreamReader reader = new StreamReader(pathToFile, Encoding.Default);
            try
            {
                String line;
                using (StreamReader stream = reader)
                {
                    do
                    {
                        line = reader.ReadLine();
                        if (line != null)
                        {
                            // Lines are rejoined with AppendLine, so line endings become
                            // Environment.NewLine and the text always ends with one.
                            stringArq.AppendLine(line);
                        }
                    } while (line != null);

                    reader.Close();
                    return stringArq.ToString();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown, so callers still see the failure.
                System.Console.WriteLine(ex.ToString());
                throw;
            }
        }


        /// <summary>
        /// All children are hidden first, then the first amount in hierarchy order are shown; with
        /// 4 children and amount 2, children 1–2 show and 3–4 hide, and 0 or less hides them all.
        /// </summary>
        public static void ShowAmountOfGameobjects(Transform parent, int amount)
        {
            foreach (Transform child in parent)
            {
                child.gameObject.SetActive(false);
            }

            int i = 1;
            foreach (Transform child in parent)
            {
                if (i <= amount)
                {
                    child.gameObject.SetActive(true);
                }
                i++;
            }
            return;
        }

        public static void RemoveAllChildren(this Transform parent)
        {
            foreach (Transform child in parent)
            {
                // Destroy is deferred to the end of the frame, so the children remain under parent
                // until then.
                GameObject.Destroy(child.gameObject);
            }
            return;
        }

        /// <summary>
        /// Rolls 0 to weight−1, then walks the weights, subtracting each until one exceeds the
        /// remainder. For [5,3,2] and weight 10, a roll of 6 passes index 0 (remainder 1), and
        /// index 1 is returned. A roll not covered by the weights' sum falls through to 0.
        /// </summary>
        public static int ReturnRandomElementWithWeight(List<int> data, int weight)
        {
            int result = rnd.Next(0, weight);
            int count = 0;
            foreach (int value in data)
            {
                if (value > result)
                {
                    return count;
                }
                result -= value;
                count++;
            }

            return 0;
        }

        public static void WriteFile(string path, byte[] data)
        {
            File.WriteAllBytes(path, data);
        }

        public static bool CheckForInternetConnection()
        {
            Debug.Log("CLAWBERT CheckForInternetConnection...");
            try
            {
                // Any failure, including the 10-second timeout in MyWebClient, is caught and
                // reported as no connection.
                using (var client = new MyWebClient())
                {
                    using (client.OpenRead("http://www.google.com"))
                    {
                        Debug.Log("CLAWBERT CheckForInternetConnection...INTERNET OK");
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        public static void ResetGame()
        {
            LoadingSceneManager.LoadScene("SplashScene");
        }


        public static byte[] GetBytes(string str)
        {
            // Copies the raw UTF-16 code units, two bytes per char, so "ab" becomes 4 bytes;
            // GetString reverses it for even-length arrays.
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        public static string GetString(byte[] bytes)
        {
            char[] chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            return new string(chars);
        }


        public static TimeSpan GetTimeSpan(int time, string type = "h")
        {
            // The unit letter is matched case-insensitively, and anything other than h, m or s
            // falls back to hours; for example, (90, "M") gives about 90 minutes.
            type = type.ToLower();
            switch (type)
            {
                case "h":
                    return (DateTime.Now.AddHours(time) - DateTime.Now);
                case "m":
                    return (DateTime.Now.AddMinutes(time) - DateTime.Now);
                case "s":
                    return (DateTime.Now.AddSeconds(time) - DateTime.Now);
                default:
                    Debug.Log("Defaulting span to hours");
                    return (DateTime.Now.AddHours(time) - DateTime.Now);
            }
        }

    }
}

class MyWebClient : System.Net.WebClient
{
    protected override System.Net.WebRequest GetWebRequest(Uri address)
    {
        System.Net.WebRequest request = base.GetWebRequest(address);
        // WebRequest.Timeout is in milliseconds, so 10000 means ten seconds.
        request.Timeout = 10000;
        return request;
    }
}
