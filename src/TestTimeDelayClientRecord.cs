/*
 * Four-byte packed record that holds one uint, seqnum, and nothing else.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TestTimeDelayClientRecord
{
    /// unsigned int
    public uint seqnum;
}
