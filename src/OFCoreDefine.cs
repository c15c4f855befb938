namespace ConvertCore
{
    class OFCoreDefine
    {
        /// <summary>
        /// Explicit values keep each numeric code fixed even if members are reordered.
        /// </summary>
        public enum OFCoreResultErrorCode
        {
            OF_CORE_RT_SUCC = 0, // 成功
            OF_CORE_RT_WRONGPWD = 1, // 密码错误
            OF_CORE_RT_WRONGFORMAT = 2, // 文件格式错误
            OF_CORE_RT_FAILED = 3, // 对文档操作时失败
            OF_CORE_RT_TAKEUP = 4, //文件被另外一个程序占用
            OF_CORE_RT_CRASH = 999999, //convert SDK crash
        };  
    }
}
