/*
 * Runs the first step of the smart-setting flow for the chip described by an AutoSetStepParam.
 * EnterFirstStepParamSettiing is the entry point. It first installs a new global receiver card for
 * the chip and writes the param's driver and decode types into every module. Next it creates the
 * chip user control and obtains the IChipSmartSettingStepFactory from the card's first chip. It
 * then snapshots the param into SmartSettingConstValue's next-step and last-step params and lets
 * the factory fill the card from them. GetChipBaseProperty asks ChipManager's script side for a
 * chip's base properties. SaveModuleDisParm rebuilds module 0's data-group arrays from its data
 * group count.
 */
using System;
using Common.SmartSetting.CommonData;
using Common.SmartSetting.Interface;
using Nova.DMLayer.Object.ChipManager;
using Newtonsoft.Json.Linq;
using Nova.SampleFrameWork.Common;
using Frame.Utilities.Helper;
using Newtonsoft.Json;
using Nova.DMLayer.Object;
using Nova.PDLayer.Plugins.ChipsLoader;
using Nova.DMLayer.Common;

namespace LCTDataContext
{
    /// <summary>
    /// 智能设置帮助类
    /// </summary>
    public class SmartSetHelper
    {
        /// <summary>
        /// Shared across calls: InitReceiverCardProperty sets it only when ChipList[0] implements
        /// the interface, while EnterFirstStepParamSettiing casts ChipList[0] unconditionally. A
        /// chip whose first entry lacks the interface therefore fails there with an
        /// InvalidCastException.
        /// </summary>
        public static IChipSmartSettingStepFactory ChipSmartSettingStepFactory { get; set; }

        /// <summary>
        /// 获取芯片基本属性
        /// </summary>
        public static ChipBaseProp GetChipBaseProperty(int chipCode)
        {
            // Both script calls return JSON text. Here "getBaseProp" is deserialized straight into
            // ChipBaseProp; a null return would fail at ToString.
            object retJson = NormalSingleton<ChipManager>.Instance.CallToJs((ModuleChipType)chipCode, "getBaseProp");
            ChipBaseProp chipBaseProp = JsonUtils.ToObject<ChipBaseProp>(retJson.ToString());
            // "getXBitData" is called with a null argument, and its result is parsed as a JSON
            // object only to read the xBitHighValidEn flag.
            object retXBJson = NormalSingleton<ChipManager>.Instance.CallToJs((ModuleChipType)chipCode, "getXBitData", null);
            JObject xBitDataJson = JsonConvert.DeserializeObject(retXBJson.ToString()) as JObject;
            // Traced: xBitHighValidEn "1" gives 1 > 0, so 0, and 0 != 0 is false. "0" gives 1, so
            // true. HighOrLowEffective is therefore true exactly when the flag is 0. A missing key
            // throws NullReferenceException, and a non-numeric value or one above 255 makes
            // byte.Parse throw.
            chipBaseProp.HighOrLowEffective = (byte.Parse(xBitDataJson["xBitHighValidEn"].ToString()) > 0 ? 0 : 1) != 0;

            return chipBaseProp;
        }

        /// <summary>
        /// 进入第一步参数设置，按理第一步参数设置完成后
        /// 可以进入参数细分到具体接收卡算法参数设置
        /// </summary>
        /// <param name="param"></param>
        public static void EnterFirstStepParamSettiing(AutoSetStepParam param)
        {
            // 针对不存在的芯片类型直接报错
            if (!InitReceiverCardProperty(param))
                throw new ArgumentException("不支持的芯片类型", nameof(param));

            //ModuleInfo 中所有参数赋初值
            SaveModuleInfoToAutoStepPram(param);

            //芯片类因子赋值===================================================
            ChipSmartSettingStepFactory = (IChipSmartSettingStepFactory)CommonConstValue.Instance.ReceiverCardInstance.ChipList[0];

            //左侧设置框中的参数信息 填充到接收卡参数中 
            SmartSettingConstValue.Instance.NextStepParamInstance = param.Clone();
            // Runs only after NextStepParamInstance has been replaced by the clone of param, so
            // the factory sees the caller's values rather than the partial copy made in
            // SaveModuleInfoToAutoStepPram.
            ChipSmartSettingStepFactory.FilledModuleInfoToScanBoardProperty();

            // 左侧设置框中的参数信息
            if (CommonConstValue.Instance.ReceiverCardInstance != null &&
               CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos != null &&
               CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos.Length > 0)
            {
                // TotalPointInTable and ScanType in the next-step param are overwritten with
                // module 0's values after the factory has filled the card. The caller's values for
                // these two fields do not survive.
                SmartSettingConstValue.Instance.NextStepParamInstance.TotalPointInTable = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].TotalPointInTable;
                SmartSettingConstValue.Instance.NextStepParamInstance.ScanType = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].ScanType;
            }
        }

        /// <summary>
        /// 保存模组显示参数
        /// </summary>
        public static void SaveModuleDisParm()
        {
            // Only module 0 is rebuilt. DataGroupDriverChipNumPairArray must already hold at least
            // dataGroupCount entries, and every entry takes entry 0's chip count. Example: a count
            // of 4 with entry 0 holding 8 chips gives pairs (0,8), (1,8), (2,8), (3,8). A count of
            // 0 leaves the pairs untouched.
            int dataGroupCount = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].DataGroupCount;
            //DataGroupDriverChipNumPairArray
            for (int i = 0; i < dataGroupCount; i++)
            {
                CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].DataGroupDriverChipNumPairArray[i] = new Nova.DMLayer.Object.DataGroupDriverChipNumPair()
                {
                    DataGroup = i,
                    DriverChipNum = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].DataGroupDriverChipNumPairArray[0].DriverChipNum
                };
            }

            //第一路流模组组流数变更
            CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].
                                                                    ModuleGroupInfoArr = new Nova.DMLayer.Object.CabinetConstruction.ModuleGroupInfo[dataGroupCount];

            // The new array's length equals dataGroupCount; a count of 0 leaves an empty
            // ModuleGroupInfoArr. Each group is placed on connector 0 with the same index in the
            // module and in the cabinet.
            for (int dataIndex = 0; dataIndex < dataGroupCount; dataIndex++)
            {
                Nova.DMLayer.Object.CabinetConstruction.ModuleGroupInfo moduleGroupInfo =
                    new Nova.DMLayer.Object.CabinetConstruction.ModuleGroupInfo();

                moduleGroupInfo.ConnectIndex = 0;
                moduleGroupInfo.DataGroupInModule = dataIndex;
                moduleGroupInfo.DataGroupInCabinet = dataIndex;
                CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].
                                                                       ModuleGroupInfoArr[dataIndex] = moduleGroupInfo;
            }
        }

        /// <summary>
        /// 初始化接收卡：用户自己选择的芯片类型来初始化接收卡，并关联多个属性
        /// </summary>
        /// <param name="param"></param>
        private static bool InitReceiverCardProperty(AutoSetStepParam param)
        {
            //切换芯片后，会初始化一个芯片对应的接收卡类型，替代前一个默认的接收卡信息 param.chiptype
            Nova.DMLayer.Object.ScanBoard.ReceiverCard receiveCard =  FourthChipLoader.GetFourthGenerationReceiverCard(ModuleChipTypeHelpher.Parse((int)param.ChipType));

            //针对不存在的芯片类型直接跳出
            if (receiveCard == null)
                return false;

            // The global card is replaced before control creation. If this method later returns
            // false, the new card stays installed even though the caller reports the chip as
            // unsupported.
            CommonConstValue.Instance.ReceiverCardInstance = receiveCard;

            //通过接口调用的方式 
            CommonConstValue.Instance.ReceiverCardInstance.Is3thApp = true;

            // 网卡电压版本号初始化为 V5（自动，人工设置
            CommonConstValue.Instance.ReceiverCardInstance.FreqVersion = Common.Public.Enums.FreVerionEnum.V5;

            // A card without module infos keeps its loaded chip types, and the user control below
            // is still created from the param's types.
            if (CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo != null &&
                CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos != null &&
                CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos.Length > 0)
            {
                // 1.对Cabinet的模组驱动芯片类型，进行赋值 
                // (代表的是CABINET模组接口芯片配置)  //int 
                CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleDecodeChipType = (int)param.DecodeType;
                // At cabinet level the decode type is stored as an int, while each module below
                // receives param.DecodeType as is.
                CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleDecodeTypePro = param.DecodeTypePro;
                CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleDriverChipType = (int)param.ChipType;
                CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleDriverTypePro = param.DriverTypePro;

                // 2.对模组驱动芯片类型，进行赋值
                for (int ModuleInfoIndex = 0; ModuleInfoIndex < CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos.Length; ModuleInfoIndex++)
                {
                    // Every module gets the same driver and decode types, not just module 0.
                    CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[ModuleInfoIndex].DriverChipType = (int)param.ChipType;
                    CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[ModuleInfoIndex].DriverTypePro = param.DriverTypePro;
                    
                    CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[ModuleInfoIndex].DecodeChipType = param.DecodeType;
                    CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[ModuleInfoIndex].DecodeTypePro = param.DecodeTypePro;
                }
            }

            //创建接口对象
            bool CreateUserControl = true;

            // 芯片列表，如果芯片列表已有内容，则直接置为空
            if (CommonConstValue.Instance.ReceiverCardInstance.ChipList == null)
            {
                // The out argument overwrites the initial true, so the later DataSync and the
                // return value both depend on the factory's own success flag.
                InitHelper.BindUserControl = ChipCommon.Factory.ChipFactoryHelper.CreateUserControl((string)param.ChipType, param.DecodeType.ToString(),
                    ChipCommon.Enums.TransferState.MonitorChip, out CreateUserControl, true);
            }
            else
            {
                // The only difference from the other branch is that an existing chip list is
                // cleared before the same factory call.
                CommonConstValue.Instance.ReceiverCardInstance.ChipList = null;

                InitHelper.BindUserControl = ChipCommon.Factory.ChipFactoryHelper.CreateUserControl((string)param.ChipType, param.DecodeType.ToString(),
                    ChipCommon.Enums.TransferState.MonitorChip, out CreateUserControl, true);
            }

            // 主接收卡同步常量值数据
            if (CreateUserControl)
            {
                // Synchronizes the shared constant data only when creation reported success;
                // otherwise BindUserControl is not touched further.
                InitHelper.BindUserControl.DataSync();
            }

            //此处时为了获得接口对象
            if (CommonConstValue.Instance.ReceiverCardInstance.ChipList?.Count > 0 &&
                       CommonConstValue.Instance.ReceiverCardInstance.ChipList[0] is IChipSmartSettingStepFactory)
            {
                // If ChipList[0] lacks the interface, the factory from a previous chip is left in
                // place here.
                ChipSmartSettingStepFactory = (IChipSmartSettingStepFactory)CommonConstValue.Instance.ReceiverCardInstance.ChipList[0];
            }

            // The result is the control-creation flag, which EnterFirstStepParamSettiing turns
            // into an "unsupported chip type" ArgumentException when false.
            return CreateUserControl;
        }

        /// <summary>
        /// 把第一个主接收卡数据参数保存到NextStepParam, 和 LastStepParam；
        /// </summary>
        /// <param name="param"></param>
        private static void SaveModuleInfoToAutoStepPram(AutoSetStepParam param)
        {
            // Only this subset of fields is written into the existing NextStepParamInstance, which
            // must already be non-null. Other fields keep whatever an earlier step left there.
            SmartSettingConstValue.Instance.NextStepParamInstance.ChipType = param.ChipType;
            SmartSettingConstValue.Instance.NextStepParamInstance.DriverTypePro = param.DriverTypePro;
            SmartSettingConstValue.Instance.NextStepParamInstance.DecodeType = param.DecodeType;
            SmartSettingConstValue.Instance.NextStepParamInstance.DecodeTypePro = param.DecodeTypePro;
            SmartSettingConstValue.Instance.NextStepParamInstance.ScrDriveType = param.ScrDriveType;
            SmartSettingConstValue.Instance.NextStepParamInstance.SerialColorNum = param.SerialColorNum;
            SmartSettingConstValue.Instance.NextStepParamInstance.SerialDotsNumPerColor = param.SerialDotsNumPerColor;
            SmartSettingConstValue.Instance.NextStepParamInstance.Author = param.Author;
            SmartSettingConstValue.Instance.NextStepParamInstance.ModuleName = param.ModuleName;
            SmartSettingConstValue.Instance.NextStepParamInstance.Description = param.Description;
            SmartSettingConstValue.Instance.NextStepParamInstance.PixColsInMod = param.PixColsInMod;
            SmartSettingConstValue.Instance.NextStepParamInstance.PixRowsInMod = param.PixRowsInMod;
            SmartSettingConstValue.Instance.NextStepParamInstance.ChipNumPerColor = param.ChipNumPerColor;

            // The last-step snapshot is taken now, from this partial update.
            // EnterFirstStepParamSettiing replaces NextStepParamInstance with a full clone of
            // param only afterwards, so that later replacement does not affect
            // LastStepParamInstance.
            SmartSettingConstValue.Instance.LastStepParamInstance = SmartSettingConstValue.Instance.NextStepParamInstance.Clone();
        }
    }
}
