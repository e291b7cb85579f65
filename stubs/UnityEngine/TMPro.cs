// Stand-in for TextMesh Pro: text components that keep their text, colour and size (nothing is
// rendered), and an input field with focus and onEndEdit. Not TextMesh Pro.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
    public class FastAction<A>
    {
        private readonly List<Action<A>> actions = new List<Action<A>>();

        public void Add(Action<A> rhs) { actions.Add(rhs); }
        public void Remove(Action<A> rhs) { actions.Remove(rhs); }
    }

    public static class TMPro_EventManager
    {
        public static readonly FastAction<UnityEngine.Object> TEXT_CHANGED_EVENT = new FastAction<UnityEngine.Object>();
    }

    public struct TMP_CharacterInfo
    {
        public bool isVisible;
        public int materialReferenceIndex;
        public int vertexIndex;
        public Vector3 bottomLeft;
        public Vector3 topRight;
    }

    public struct TMP_LineInfo
    {
        public int firstCharacterIndex;
        public int lastCharacterIndex;
    }

    public struct TMP_MeshInfo
    {
        public Mesh mesh;
        public Vector3[] vertices;
    }

    public class TMP_TextInfo
    {
        public int characterCount;
        public int lineCount;
        public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
        public TMP_LineInfo[] lineInfo = new TMP_LineInfo[0];
        public TMP_MeshInfo[] meshInfo = new TMP_MeshInfo[0];
    }

    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
        public float fontSize = 36;
        public TMP_TextInfo textInfo = new TMP_TextInfo();

        public float alpha
        {
            get { return color.a; }
            set { Color c = color; c.a = value; color = c; }
        }

        /// <summary>
        /// This is an estimate of half the font size per character of the longest line, so 10
        /// characters at size 36 give 180; TextMesh Pro measures the glyphs instead.
        /// </summary>
        public float preferredWidth { get { return LongestLine() * fontSize * 0.5f; } }
        public float preferredHeight { get { return (text ?? "").Split('\n').Length * fontSize; } }

        private int LongestLine()
        {
            int longest = 0;
            foreach (string line in (text ?? "").Split('\n')) longest = Math.Max(longest, line.Length);
            return longest;
        }

        /// <summary>
        /// This does nothing here, so textInfo keeps its empty arrays and zero counts; TextMesh Pro
        /// regenerates the mesh and fills textInfo.
        /// </summary>
        public void ForceMeshUpdate() { }
        public void UpdateGeometry(Mesh mesh, int index) { }
    }

    public class TextMeshPro : TMP_Text { }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : MonoBehaviour
    {
        public class SubmitEvent : UnityEngine.Events.UnityEvent<string> { }

        internal static TMP_InputField focused;

        public string text = "";
        public SubmitEvent onEndEdit = new SubmitEvent();

        /// <summary>Gives this field the focus: the operator's typing goes here.</summary>
        public void ActivateInputField() { focused = this; }
    }
}
