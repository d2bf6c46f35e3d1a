namespace RENVINIX.Application
{
    /// <summary>
    /// 界面页：
    /// (0) 服务器
    /// (1) 用户
    /// (2) 日志
    /// (3) 对比
    /// </summary>
    public enum Page
    {
        /// <summary>
        /// Page indices follow declaration order; reordering members changes each page's number.
        /// </summary>
        SERVER,
        USER,
        LOG,
        COMPARE
    }
}
