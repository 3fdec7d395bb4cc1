// Stand-in for Unity's AndroidJavaObject, through which the game makes the Android banner-ad
// plugin. It records the Java class that it was made for and shows no ad.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>The Java classes of every object made, in order.</summary>
        public static readonly List<string> ClassNames = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            ClassNames.Add(className);
        }
    }
}
