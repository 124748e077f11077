/*
 * Stand-in for TextMesh Pro, not TextMesh Pro: texts with their <link="id">...</link> tags, input
 * fields and dropdowns. A text is laid out on one line, one character per screen unit from x = 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        string m_text = "", parsed = "";
        public Color color;
        public TMP_TextInfo textInfo = new();

        public string text
        {
            get => m_text;
            set
            {
                m_text = value;
                Parse();
            }
        }

        // The text as shown, without its tags.
        public string GetParsedText() => parsed;

        void Parse()
        {
            var shown = new StringBuilder();
            var links = new List<TMP_LinkInfo>();
            var link = new TMP_LinkInfo();
            foreach (Match tag in Regex.Matches(m_text ?? "", "<(/?)(\\w+)(?:=\"([^\"]*)\")?>|[^<]+|<"))
            {
                if (!tag.Groups[2].Success) shown.Append(tag.Value);
                else if (tag.Groups[2].Value != "link") continue;
                else if (tag.Groups[1].Length == 0) link = new TMP_LinkInfo { id = tag.Groups[3].Value, linkTextfirstCharacterIndex = shown.Length };
                else
                {
                    link.linkTextLength = shown.Length - link.linkTextfirstCharacterIndex;
                    links.Add(link);
                }
            }
            parsed = shown.ToString();
            textInfo = new TMP_TextInfo { linkInfo = links.ToArray() };
        }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text { }

    public class TMP_TextInfo
    {
        public TMP_LinkInfo[] linkInfo = new TMP_LinkInfo[0];
    }

    public struct TMP_LinkInfo
    {
        internal string id;
        public int linkTextfirstCharacterIndex, linkTextLength;
        public string GetLinkID() => id;
    }

    public static class TMP_TextUtilities
    {
        // The index of the link whose shown characters cover position.x, else -1.
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            var links = text.textInfo.linkInfo;
            for (int i = 0; i < links.Length; i++)
                if (position.x >= links[i].linkTextfirstCharacterIndex && position.x < links[i].linkTextfirstCharacterIndex + links[i].linkTextLength)
                    return i;
            return -1;
        }
    }

    public class TMP_InputField : Behaviour
    {
        public string text = "";
        [NonSerialized] public UnityEvent<string> onEndEdit = new();

        // There is no keyboard focus here: the host types into the field itself.
        public void ActivateInputField() { }
    }

    public class TMP_Dropdown : Behaviour
    {
        public int value;
    }
}
