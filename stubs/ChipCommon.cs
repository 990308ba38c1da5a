// 替身：LED 控制软件的芯片库 ChipCommon（芯片接口、传输状态、当前选中芯片、芯片界面工厂），不含 WPF
using System.IO;
using ChipCommon.Enums;
using ChipCommon.Interfaces;
using Nova.DMLayer.Object.ChipCommonData;
using Nova.DMLayer.Object.ChipManager;
using Nova.DMLayer.Object.XxController;

namespace ChipCommon.Interfaces
{
    /// <summary>
    /// 芯片界面控件
    /// </summary>
    public interface IChipUserControl
    {
        /// <summary>
        /// 与主接收卡同步数据
        /// </summary>
        void DataSync();
    }

    /// <summary>
    /// 芯片功耗电流调节
    /// </summary>
    public interface IChipCurrentGain
    {
        /// <summary>
        /// 获得功耗电流调节信息
        /// </summary>
        GainInfo GetGainInfo();

        /// <summary>
        /// 设置功耗电流调节信息
        /// </summary>
        void SetGainInfo(GainInfo gainInfo);

        /// <summary>
        /// 创建自定义电流调节信息
        /// </summary>
        CurrentGainStepInfo CreateDefineCurrentGainStepInfo();

        /// <summary>
        /// 获得电流调节量级信息
        /// </summary>
        CurrentGainStepInfo GetGainStepInfo();

        /// <summary>
        /// 获得默认功耗等级
        /// </summary>
        DefaultGain GetDefaultGain();
    }
}

namespace ChipCommon.Enums
{
    /// <summary>
    /// 传输状态
    /// </summary>
    public enum TransferState
    {
        /// <summary>
        /// 监控芯片
        /// </summary>
        MonitorChip
    }
}

namespace ChipCommon
{
    /// <summary>
    /// 芯片库常量值
    /// </summary>
    public static class ConstValue
    {
        /// <summary>
        /// 当前选中的芯片
        /// </summary>
        public static XxChip NowSelectChipCommon { get; set; }
    }
}

namespace ChipCommon.Factory
{
    /// <summary>
    /// 芯片工厂帮助类
    /// </summary>
    public static class ChipFactoryHelper
    {
        /// <summary>
        /// 创建芯片并选中，返回其界面控件；未知芯片返回 null
        /// </summary>
        public static IChipUserControl CreateUserControl(string driverChipType, string decodeChipType, TransferState state, out bool isCreate, bool isInterface)
        {
            isCreate = File.Exists(ChipManager.GetScriptPath(int.Parse(driverChipType)));
            if (!isCreate)
                return null;

            ConstValue.NowSelectChipCommon = new XxChip();
            return ConstValue.NowSelectChipCommon.Register[0].UC_Resister;
        }
    }
}
