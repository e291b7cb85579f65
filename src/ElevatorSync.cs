/*
 * Elevator state message: a connection flag followed by an inline elevator report.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ElevatorSync
{//电梯同步
    public int connect;
    public ElevatorReport report;
}
