// 替身：LED 控制软件的芯片加载插件 Nova.PDLayer.Plugins.ChipsLoader（有芯片脚本的芯片即为已知芯片）
using System.IO;
using Nova.DMLayer.Object;
using Nova.DMLayer.Object.CabinetConstruction;
using Nova.DMLayer.Object.ChipManager;
using Nova.DMLayer.Object.ScanBoard;

namespace Nova.PDLayer.Plugins.ChipsLoader
{
    /// <summary>
    /// 4 代接收卡芯片加载
    /// </summary>
    public static class FourthChipLoader
    {
        /// <summary>
        /// 创建该芯片的接收卡，未知芯片返回 null
        /// </summary>
        public static ReceiverCard GetFourthGenerationReceiverCard(ModuleChipType chipType)
        {
            if (!File.Exists(ChipManager.GetScriptPath(chipType.ChipCode)))
                return null;

            var pairs = new DataGroupDriverChipNumPair[32];
            pairs[0] = new DataGroupDriverChipNumPair { DataGroup = 0, DriverChipNum = 1 };
            var module = new ModuleInfo { DriverChipType = chipType.ChipCode, DataGroupCount = 1, DataGroupDriverChipNumPairArray = pairs };

            var card = new ReceiverCard();
            card.ConstData.CabinetConstructionInfo = new CabinetConstructionInfo { ModuleInfos = new[] { module } };
            return card;
        }
    }
}
