/// <summary>
/// SQL 文本处理：单引号加倍，换行存为 &lt;br/&gt;。
/// </summary>
public class re
{
    public static string replace(string str)
    {
        return str.Replace("'", "''").Replace("\r\n", "<br/>").Replace("\n", "<br/>");
    }
}
