// Protocol bodies for the tests: a blank body with each fixed-size array at its declared length.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

public static class Wire
{
    /// <summary>
    /// Gives tests a body whose fixed-size arrays already have their declared length, so they can
    /// be indexed straight away.
    /// </summary>
    public static T Blank<T>()
    {
        return (T)Blank(typeof(T));
    }

    /// <summary>
    /// Fields marked ByValArray get a SizeConst-long array whose struct or class elements are
    /// blanked in turn. ByValTStr fields get an empty string, and other struct fields are blanked
    /// recursively. SetValue writes into the boxed instance, so struct results keep the values.
    /// </summary>
    private static object Blank(Type t)
    {
        object o = Activator.CreateInstance(t);
        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            MarshalAsAttribute m = f.GetCustomAttribute<MarshalAsAttribute>();
            if (m != null && m.Value == UnmanagedType.ByValArray)
            {
                Array a = Array.CreateInstance(f.FieldType.GetElementType(), m.SizeConst);
                Type e = f.FieldType.GetElementType();
                if (!e.IsPrimitive && !e.IsEnum)
                    for (int i = 0; i < a.Length; i++) a.SetValue(Blank(e), i);
                f.SetValue(o, a);
            }
            else if (m != null && m.Value == UnmanagedType.ByValTStr) f.SetValue(o, "");
            else if (!f.FieldType.IsPrimitive && !f.FieldType.IsEnum && f.FieldType.IsValueType) f.SetValue(o, Blank(f.FieldType));
        }
        return o;
    }

    /// <summary>The text in a fixed-size byte array, zeros after.</summary>
    public static byte[] Bytes(string text, int size, Encoding encoding = null)
    {
        // UTF-8 is used unless an encoding is given; text longer than size is cut at size bytes,
        // possibly inside a multi-byte character.
        byte[] b = (encoding ?? Encoding.UTF8).GetBytes(text);
        Array.Resize(ref b, size);
        return b;
    }

    public static Encoding Gb2312 { get { return Encoding.GetEncoding("gb2312"); } }
}
