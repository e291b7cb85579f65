/// <summary>
/// 日志类
/// </summary>
public class LogItem
{

    /// <summary>
    /// 日志信息
    /// </summary>
    public string message;

    /// <summary>
    /// 日志类型
    /// </summary>
    public LogType type;

    /// <summary>
    /// 日志颜色
    /// </summary>
    public LogColor color;

    /// <summary>
    /// 日志对应的序号，对应ListView的ID父组件
    /// </summary>
    public int index;

    /// <summary>
    /// 日志时间
    /// </summary>
    public string logTime;
    public LogItem(string _msg)
    {
        message = _msg;
    }
    public LogItem(string _msg, LogType _type)
    {
        message = _msg;
        type = _type;
    }
}
