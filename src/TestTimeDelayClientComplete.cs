/*
 * Four-byte packed record that holds only one unsigned count.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TestTimeDelayClientComplete
{
    /// unsigned int
    public uint count;
}
