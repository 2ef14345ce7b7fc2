/*
 * Serves translated strings from the Language.ini asset. Its lines are read once at startup and
 * again on each UpdateLanguage call, and stored trimmed. The file may begin with a
 * "CurrentLanguage=" line, and it contains sections headed "[Name]" followed by "id=text" entries.
 * StringByID finds the section named by CurrentLanguage and returns the text of the first matching
 * id after it. GetAllLanguage lists every section name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Graphics;

namespace Shared
{
    /// <summary>
    /// language方法
    /// </summary>
    public static class Language
    {

        /// <summary>
        /// Trimmed lines of the language file, shared by every lookup; it is empty when the file
        /// could not be read.
        /// </summary>
        private static List<string> currentStringList;
        /// <summary>
        /// 当前语言
        /// </summary>
        public static string CurrentLanguage;
        /// <summary>
        /// 静态构造方法
        /// </summary>
        static Language()
        {
            CurrentLanguage = "English";
            UpdateLanguage();
            // A first line such as "CurrentLanguage=Chinese" replaces the English default with
            // "Chinese"; otherwise English is kept.
            if (0 < currentStringList.Count && currentStringList[0].StartsWith("CurrentLanguage="))
            {
                CurrentLanguage = currentStringList[0].Substring("CurrentLanguage=".Length);
            }
        }

        /// <summary>
        /// 读取语言包
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        static List<string> readStringList(string fileName, Encoding encoding)
        {
            List<string> tempList = new List<string>();
            System.IO.StreamReader tempStreamReader = null;
            try
	        {
                // The file is read from the app's bundled assets.
                System.IO.Stream sr = Application.Activity.Assets.Open(fileName);
                tempStreamReader = new System.IO.StreamReader(sr, encoding);
                string lineString;
                while ((lineString = tempStreamReader.ReadLine()) != null)
                {
                    tempList.Add(lineString.Trim());
                }
                sr.Close();
                return tempList;
	        }
	        catch
	        {
                // Any failure returns the lines read so far, possibly none, instead of throwing to
                // the caller.
                return tempList;
	        }
            finally
            {
                try
                {
                    if (tempStreamReader != null)
                    {
                        tempStreamReader.Close();
                    }
                }
                catch{}
            }
        }
      
        /// <summary>
        /// 更新语言包 
        /// </summary>
        public static void UpdateLanguage()
        {
            // Reloads the file; CurrentLanguage is read at each lookup, so changing it needs no
            // reload.
            currentStringList = readStringList("Language.ini", Encoding.UTF8);

        }
        /// <summary>
        /// 通过指定ID取得对应语言项
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string StringByID(int id)
        {
            
            bool Find = false;
            for (int i = 0; i < currentStringList.Count; i++)
            {
                string curString = currentStringList[i];
                // Lines are ignored until the section header of the current language has been
                // seen.
                if (Find)
                {
                    if (curString.Contains("=") && curString.StartsWith(id.ToString()+"="))
                    {
                        // For id 12, the line "12=Save" returns "Save". The id plus "=" prefix
                        // keeps 1 from matching "12=".
                        return curString.Substring(id.ToString().Length+1);
                    }
                }
                else
                {
                    if (curString == ("[" + CurrentLanguage + "]"))
                    {
                        Find = true;
                    }
                }
            }
            // The empty string is returned when the section or the id is not found.
            return String.Empty;
        }

        /// <summary>
        /// 得到全部语言
        /// </summary>
        /// <returns></returns>
        public static string[] GetAllLanguage()
        {
            List<string> tempList = new List<string>();
            for (int i = 0; i < currentStringList.Count; i++)
            {
                string curString = currentStringList[i];
                curString = curString.Trim();

                if (curString.StartsWith("[") && curString.EndsWith("]"))
                {
                    // Strips the brackets, so "[English]" yields "English".
                    tempList.Add(curString.Substring(1, curString.Length - 2));

                }
              
            }
            return tempList.ToArray();
        }
        
    }
}
