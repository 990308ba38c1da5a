// 替身：LED 控制软件的数据层 Nova.DMLayer（芯片类型、箱体结构、接收卡、芯片公共数据、公共常量）
using System.Collections.Generic;
using Common.Public.Enums;
using Nova.DMLayer.Object.CabinetConstruction;
using Nova.DMLayer.Object.ScanBoard;

namespace Nova.DMLayer.Object
{
    /// <summary>
    /// 驱动芯片类型，以芯片代码标识
    /// </summary>
    public class ModuleChipType
    {
        /// <summary>
        /// 芯片代码
        /// </summary>
        public int ChipCode { get; set; }

        /// <summary>
        /// 芯片代码转为芯片类型
        /// </summary>
        public static explicit operator ModuleChipType(int chipCode)
        {
            return new ModuleChipType { ChipCode = chipCode };
        }

        /// <summary>
        /// 芯片类型转为芯片代码
        /// </summary>
        public static explicit operator int(ModuleChipType chipType)
        {
            return chipType.ChipCode;
        }

        /// <summary>
        /// 芯片类型转为芯片代码文本
        /// </summary>
        public static explicit operator string(ModuleChipType chipType)
        {
            return chipType.ChipCode.ToString();
        }
    }

    /// <summary>
    /// 芯片类型帮助类
    /// </summary>
    public static class ModuleChipTypeHelpher
    {
        /// <summary>
        /// 由芯片代码得到芯片类型
        /// </summary>
        public static ModuleChipType Parse(int chipCode)
        {
            return (ModuleChipType)chipCode;
        }
    }

    /// <summary>
    /// 数据组与其驱动芯片数
    /// </summary>
    public class DataGroupDriverChipNumPair
    {
        /// <summary>
        /// 数据组
        /// </summary>
        public int DataGroup { get; set; }

        /// <summary>
        /// 驱动芯片数
        /// </summary>
        public int DriverChipNum { get; set; }
    }
}

namespace Nova.DMLayer.Object.CabinetConstruction
{
    /// <summary>
    /// 模组信息
    /// </summary>
    public class ModuleInfo
    {
        /// <summary>
        /// 驱动芯片类型
        /// </summary>
        public int DriverChipType { get; set; }

        /// <summary>
        /// 驱动芯片属性
        /// </summary>
        public int DriverTypePro { get; set; }

        /// <summary>
        /// 解码芯片类型
        /// </summary>
        public int DecodeChipType { get; set; }

        /// <summary>
        /// 解码芯片属性
        /// </summary>
        public int DecodeTypePro { get; set; }

        /// <summary>
        /// 数据组数
        /// </summary>
        public int DataGroupCount { get; set; }

        /// <summary>
        /// 每个数据组带载的点数
        /// </summary>
        public int TotalPointInTable { get; set; }

        /// <summary>
        /// 扫描类型（每个数据组扫描的行数）
        /// </summary>
        public int ScanType { get; set; }

        /// <summary>
        /// 各数据组的驱动芯片数
        /// </summary>
        public DataGroupDriverChipNumPair[] DataGroupDriverChipNumPairArray { get; set; }

        /// <summary>
        /// 模组各组流信息
        /// </summary>
        public ModuleGroupInfo[] ModuleGroupInfoArr { get; set; }
    }

    /// <summary>
    /// 模组组流信息
    /// </summary>
    public class ModuleGroupInfo
    {
        /// <summary>
        /// 连接序号
        /// </summary>
        public int ConnectIndex { get; set; }

        /// <summary>
        /// 模组内的数据组
        /// </summary>
        public int DataGroupInModule { get; set; }

        /// <summary>
        /// 箱体内的数据组
        /// </summary>
        public int DataGroupInCabinet { get; set; }
    }

    /// <summary>
    /// 箱体结构信息
    /// </summary>
    public class CabinetConstructionInfo
    {
        /// <summary>
        /// 模组信息
        /// </summary>
        public ModuleInfo[] ModuleInfos { get; set; }

        /// <summary>
        /// 模组驱动芯片类型
        /// </summary>
        public int ModuleDriverChipType { get; set; }

        /// <summary>
        /// 模组驱动芯片属性
        /// </summary>
        public int ModuleDriverTypePro { get; set; }

        /// <summary>
        /// 模组解码芯片类型
        /// </summary>
        public int ModuleDecodeChipType { get; set; }

        /// <summary>
        /// 模组解码芯片属性
        /// </summary>
        public int ModuleDecodeTypePro { get; set; }
    }
}

namespace Nova.DMLayer.Object.ScanBoard
{
    /// <summary>
    /// 接收卡
    /// </summary>
    public class ReceiverCard
    {
        /// <summary>
        /// 常量数据
        /// </summary>
        public ReceiverCardConstData ConstData { get; set; } = new ReceiverCardConstData();

        /// <summary>
        /// 变量数据
        /// </summary>
        public ReceiverCardVarData VarData { get; set; } = new ReceiverCardVarData();

        /// <summary>
        /// 是否由接口库主动加载
        /// </summary>
        public bool Is3thApp { get; set; }

        /// <summary>
        /// 网卡电压版本号
        /// </summary>
        public FreVerionEnum FreqVersion { get; set; }

        /// <summary>
        /// 芯片列表，可为空
        /// </summary>
        public List<object> ChipList { get; set; }

        /// <summary>
        /// 由第一个模组更新箱体的驱动芯片与解码芯片类型
        /// </summary>
        public void UpdateRecivedCardParamByCabinetStruct()
        {
            var cabinet = ConstData.CabinetConstructionInfo;
            cabinet.ModuleDriverChipType = cabinet.ModuleInfos[0].DriverChipType;
            cabinet.ModuleDecodeChipType = cabinet.ModuleInfos[0].DecodeChipType;
        }
    }

    /// <summary>
    /// 接收卡常量数据
    /// </summary>
    public class ReceiverCardConstData
    {
        /// <summary>
        /// 箱体结构信息
        /// </summary>
        public CabinetConstructionInfo CabinetConstructionInfo { get; set; }

        /// <summary>
        /// 芯片寄存器组
        /// </summary>
        public object ChipRegisterGroups { get; set; }

        /// <summary>
        /// 驱动能力参数
        /// </summary>
        public object CapabilityParam { get; set; }

        /// <summary>
        /// 解码芯片参数
        /// </summary>
        public object DecodeParam { get; set; }
    }

    /// <summary>
    /// 接收卡变量数据
    /// </summary>
    public class ReceiverCardVarData
    {
        /// <summary>
        /// 显示参数
        /// </summary>
        public object DisplayParam { get; set; }
    }
}

namespace Nova.DMLayer.Object.ChipCommonData
{
    /// <summary>
    /// 芯片功耗电流调节信息
    /// </summary>
    public class GainInfo
    {
    }

    /// <summary>
    /// 芯片电流调节量级信息
    /// </summary>
    public class CurrentGainStepInfo
    {
    }

    /// <summary>
    /// 芯片默认功耗等级
    /// </summary>
    public class DefaultGain
    {
    }
}

namespace Nova.DMLayer.Common
{
    /// <summary>
    /// 公共常量值
    /// </summary>
    public class CommonConstValue
    {
        /// <summary>
        /// 唯一实例
        /// </summary>
        public static CommonConstValue Instance { get; } = new CommonConstValue();

        /// <summary>
        /// 当前接收卡
        /// </summary>
        public ReceiverCard ReceiverCardInstance { get; set; }
    }
}
