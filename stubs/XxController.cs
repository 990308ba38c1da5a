// 替身：LED 控制软件芯片库中的芯片 Nova.DMLayer.Object.XxController（芯片、寄存器、芯片界面控件），不含 WPF
using System.Collections.Generic;
using ChipCommon.Interfaces;
using Common.SmartSetting.CommonData;
using Common.SmartSetting.Interface;
using Nova.DMLayer.Common;
using Nova.DMLayer.Object.ChipCommonData;

namespace Nova.DMLayer.Object.XxController
{
    /// <summary>
    /// 芯片
    /// </summary>
    public class XxChip : IChipCurrentGain, IChipSmartSettingStepFactory
    {
        private GainInfo gainInfo = new GainInfo();
        private readonly CurrentGainStepInfo gainStepInfo = new CurrentGainStepInfo();
        private readonly DefaultGain defaultGain = new DefaultGain();

        /// <summary>
        /// 创建芯片及其寄存器、界面控件
        /// </summary>
        public XxChip()
        {
            Register = new List<XxRegister> { new XxRegister { UC_Resister = new XxUserControl { DataContext = this } } };
        }

        /// <summary>
        /// 寄存器列表
        /// </summary>
        public List<XxRegister> Register { get; }

        /// <summary>
        /// 获得功耗电流调节信息
        /// </summary>
        public GainInfo GetGainInfo()
        {
            return gainInfo;
        }

        /// <summary>
        /// 设置功耗电流调节信息
        /// </summary>
        public void SetGainInfo(GainInfo gainInfo)
        {
            this.gainInfo = gainInfo;
        }

        /// <summary>
        /// 创建自定义电流调节信息
        /// </summary>
        public CurrentGainStepInfo CreateDefineCurrentGainStepInfo()
        {
            return new CurrentGainStepInfo();
        }

        /// <summary>
        /// 获得电流调节量级信息
        /// </summary>
        public CurrentGainStepInfo GetGainStepInfo()
        {
            return gainStepInfo;
        }

        /// <summary>
        /// 获得默认功耗等级
        /// </summary>
        public DefaultGain GetDefaultGain()
        {
            return defaultGain;
        }

        /// <summary>
        /// 把下一步参数填充到接收卡第一个模组：每个数据组带载的点数与扫描行数
        /// </summary>
        public void FilledModuleInfoToScanBoardProperty()
        {
            var param = SmartSettingConstValue.Instance.NextStepParamInstance;
            var module = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0];
            module.TotalPointInTable = param.PixColsInMod * param.PixRowsInMod / module.DataGroupCount;
            module.ScanType = module.TotalPointInTable / param.SerialDotsNumPerColor;
        }
    }

    /// <summary>
    /// 芯片寄存器
    /// </summary>
    public class XxRegister
    {
        /// <summary>
        /// 寄存器的界面控件
        /// </summary>
        public XxUserControl UC_Resister { get; set; }
    }

    /// <summary>
    /// 芯片界面控件
    /// </summary>
    public class XxUserControl : IChipUserControl
    {
        /// <summary>
        /// 控件的数据上下文，即芯片
        /// </summary>
        public object DataContext { get; set; }

        /// <summary>
        /// 把芯片加入主接收卡的芯片列表
        /// </summary>
        public void DataSync()
        {
            var card = CommonConstValue.Instance.ReceiverCardInstance;
            if (card.ChipList == null)
                card.ChipList = new List<object>();

            card.ChipList.Add(DataContext);
        }
    }
}
