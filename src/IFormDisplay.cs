namespace RENVINIX.Application
{
    /// <summary>
    /// 传递参数值到窗体的输出对象
    /// </summary>
    public interface IFormDisplay
    {
        /// <summary>
        /// 输出数据到输出对象
        /// </summary>
        /// <param name="args">输出对象的参数数组</param>
        void DisplayForm(object[] args);
    }
}
