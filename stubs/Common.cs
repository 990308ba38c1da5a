// 替身：LED 控制软件的公共库 Common（公共枚举、智能设置的接口与参数）
using Nova.DMLayer.Object;

namespace Common.Public.Enums
{
    /// <summary>
    /// 网卡电压版本号
    /// </summary>
    public enum FreVerionEnum
    {
        /// <summary>
        /// V5
        /// </summary>
        V5
    }
}

namespace Common.SmartSetting.Interface
{
    /// <summary>
    /// 芯片的智能设置步骤
    /// </summary>
    public interface IChipSmartSettingStepFactory
    {
        /// <summary>
        /// 把下一步参数填充到接收卡的模组信息
        /// </summary>
        void FilledModuleInfoToScanBoardProperty();
    }
}

namespace Common.SmartSetting.CommonData
{
    /// <summary>
    /// 智能设置步骤参数
    /// </summary>
    public class AutoSetStepParam
    {
        /// <summary>
        /// 驱动芯片类型
        /// </summary>
        public ModuleChipType ChipType { get; set; }

        /// <summary>
        /// 驱动芯片属性
        /// </summary>
        public int DriverTypePro { get; set; }

        /// <summary>
        /// 解码芯片类型
        /// </summary>
        public int DecodeType { get; set; }

        /// <summary>
        /// 解码芯片属性
        /// </summary>
        public int DecodeTypePro { get; set; }

        /// <summary>
        /// 屏驱动类型
        /// </summary>
        public int ScrDriveType { get; set; }

        /// <summary>
        /// 串行颜色数
        /// </summary>
        public int SerialColorNum { get; set; }

        /// <summary>
        /// 每种颜色的串行点数
        /// </summary>
        public int SerialDotsNumPerColor { get; set; }

        /// <summary>
        /// 每种颜色的芯片数
        /// </summary>
        public int ChipNumPerColor { get; set; }

        /// <summary>
        /// 模组像素列数
        /// </summary>
        public int PixColsInMod { get; set; }

        /// <summary>
        /// 模组像素行数
        /// </summary>
        public int PixRowsInMod { get; set; }

        /// <summary>
        /// 每个数据组带载的点数
        /// </summary>
        public int TotalPointInTable { get; set; }

        /// <summary>
        /// 扫描类型
        /// </summary>
        public int ScanType { get; set; }

        /// <summary>
        /// 作者
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// 模组名称
        /// </summary>
        public string ModuleName { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 复制一份参数
        /// </summary>
        public AutoSetStepParam Clone()
        {
            return (AutoSetStepParam)MemberwiseClone();
        }
    }

    /// <summary>
    /// 智能设置常量值
    /// </summary>
    public class SmartSettingConstValue
    {
        /// <summary>
        /// 唯一实例
        /// </summary>
        public static SmartSettingConstValue Instance { get; } = new SmartSettingConstValue();

        /// <summary>
        /// 下一步参数
        /// </summary>
        public AutoSetStepParam NextStepParamInstance { get; set; } = new AutoSetStepParam();

        /// <summary>
        /// 上一步参数
        /// </summary>
        public AutoSetStepParam LastStepParamInstance { get; set; }
    }
}
