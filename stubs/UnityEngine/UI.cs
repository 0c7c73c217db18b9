// A plain stand-in for the Unity engine: UI texts and buttons, the ads namespace (an ad service is
// not rebuilt: GameTordadex only names it) and UnityScript's Array, with only what the scripts call.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class Button : MonoBehaviour
    {
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        /// <summary>Setting the item just past the end appends it.</summary>
        public object this[int index]
        {
            set
            {
                if (index == items.Count)
                {
                    items.Add(value);
                }
                else
                {
                    items[index] = value;
                }
            }
        }
    }
}
