// 替身：LED 控制软件的通信库 ThirdGenProtocolLib 与 ScanBoardAccessor（发送委托、数据访问器）
namespace ThirdGenProtocolLib.LCTDelegate
{
    /// <summary>
    /// 调用方的发送委托
    /// </summary>
    public delegate bool SendDelegate(byte[] data);
}

namespace ThirdGenProtocolLib
{
    /// <summary>
    /// 数据访问器
    /// </summary>
    public class DataAccessor
    {
        /// <summary>
        /// 发送委托
        /// </summary>
        public LCTDelegate.SendDelegate LCTSendDele { get; set; }
    }
}

namespace ScanBoardAccessor
{
    /// <summary>
    /// 接收卡参数发送
    /// </summary>
    public class SendScanBoardParameters
    {
        /// <summary>
        /// 唯一实例
        /// </summary>
        public static SendScanBoardParameters Instance { get; } = new SendScanBoardParameters();

        /// <summary>
        /// 数据访问器
        /// </summary>
        public object Accessor { get; set; }
    }
}
