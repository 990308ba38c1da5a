/*
 * Prepares process-wide state so chip UserControls can run inside a host that is not a normal WPF
 * application. It keeps one WPF Application alive until it is shut down explicitly. It installs a
 * send delegate on the shared scan-board data accessor. It also builds the global receiver card in
 * CommonConstValue.Instance for a chosen driver chip. Init loads that card, forces module 0 to the
 * requested driver chip, recomputes cabinet-derived parameters and clears the chip list. Unless
 * told otherwise, it then creates the chip user control kept in BindUserControl, a field that
 * SmartSetHelper also overwrites.
 */
using System.Windows;
using ThirdGenProtocolLib.LCTDelegate;
using Nova.DMLayer.Common;
using Nova.DMLayer.Object;
using Nova.DMLayer.Object.ScanBoard;
using Nova.PDLayer.Plugins.ChipsLoader;
using Nova.DMLayer.Object.CabinetConstruction;
using ScanBoardAccessor;

namespace LCTDataContext
{
    /// <summary>
    /// 代码初次使用对象
    /// 对程序进行基本初始化，以便UC能工作
    /// </summary>
    public class InitHelper
    {
        /// <summary>
        /// 初始化应用程序
        /// </summary>
        private static readonly Application app = new Application();

        /// <summary>
        /// 初始化应用程序
        /// </summary>
        public static void InitApplication()
        {
            // The Application is created by the static field initializer the first time the class
            // is used, so repeated calls here only reset the shutdown mode. With
            // OnExplicitShutdown, closing chip windows does not end the application.
            app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
        }

        /// <summary>
        /// 将接口传进来的数值设置到 LCT
        /// </summary>
        /// <param name="myDele"></param>
        public static void SetLCTDelegateInfo(ThirdGenProtocolLib.LCTDelegate.SendDelegate myDele)
        {
            // A null delegate leaves everything unchanged; in that case no accessor is created
            // either.
            if (myDele == null)
                return;

            //如果没有创建DataAccessor
            if (ScanBoardAccessor.SendScanBoardParameters.Instance.Accessor == null)
            {
                // The accessor is created only when missing, so an accessor already installed by
                // other code is kept.
                ScanBoardAccessor.SendScanBoardParameters.Instance.Accessor = new ThirdGenProtocolLib.DataAccessor();
            }
         
            //如果DataAccessor尚未设置发送委托则设置
            if (ScanBoardAccessor.SendScanBoardParameters.Instance.Accessor is ThirdGenProtocolLib.DataAccessor dataAccessor)
            {
                // The first delegate set wins and later calls do not replace it. If the accessor
                // is some other type than DataAccessor, no delegate is installed.
                if (dataAccessor.LCTSendDele == null)
                    dataAccessor.LCTSendDele = myDele;
            }
        }

        /// <summary>
        /// 初始化，支持4代与5代接收卡
        /// </summary>
        /// <param name="chipType">芯片类型</param>
        /// <param name="myDele">LCT</param>
        /// <param name="CreateUserControl">是否创建该芯片的界面UserControl</param>
        public static void Init(ModuleChipType chipType, SendDelegate myDele = null, bool CreateUserControl = true)
        {
            // 给接口传进来的数值 赋值到 LCT中
            SetLCTDelegateInfo(myDele);

            // 创建芯片基本信息实例，根据原有的芯片参数
            ReceiverCard receiveCard = FourthChipLoader.GetFourthGenerationReceiverCard(ModuleChipTypeHelpher.Parse(chipType.ChipCode));                      

            // 针对不存在的芯片类型直接报错，不改动当前接收卡
            if (receiveCard == null)
                throw new System.ArgumentException("不支持的芯片类型", nameof(chipType));

            //-------------------------------------------             
            // 以下代码用于加入标志表明是接口库主动加载芯片参数 和 设置某些参数
            // 改变插入的芯片参数
            #region
            CommonConstValue.Instance.ReceiverCardInstance = receiveCard;

            // 标志位置为true 表示 用户主动更改参数
            CommonConstValue.Instance.ReceiverCardInstance.Is3thApp = true;

            // 初始化cabinetconstruction的属性
            CommonConstValue.Instance.ReceiverCardInstance.UpdateRecivedCardParamByCabinetStruct();

            // 将驱动芯片改为用户选择的型号
            CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].DriverChipType = chipType.ChipCode;
            // The cabinet-level driver chip type is copied from module 0, so both levels name the
            // same chip.
            CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleDriverChipType = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].DriverChipType;


            // 初始化数据接收卡各组流数的基本信息（chiptype 改变）（驱动芯片类型，解码芯片，最大选择位置数，最大颜色数，原组流数，Decode芯片宽，Driver芯片宽） 
            // 初始化接收卡驱动能力（所有扩展类型，级联接口数，HUB口数，数据组数） 
            // 确定该接口卡支持解码芯片类型，但默认为第一种
            // 初始化接收卡解码芯片参数 
            // 初始化接收卡CODE型号，版本号
            CommonConstValue.Instance.ReceiverCardInstance.ConstData.ChipRegisterGroups = receiveCard.ConstData.ChipRegisterGroups;
            // These assignments read from receiveCard, which is the same object that was just made
            // ReceiverCardInstance.
            CommonConstValue.Instance.ReceiverCardInstance.ConstData.CapabilityParam = receiveCard.ConstData.CapabilityParam;
            CommonConstValue.Instance.ReceiverCardInstance.ConstData.DecodeParam = receiveCard.ConstData.DecodeParam;

            // 显示相关参数（alpha值，刷新频率，实际扫描逻辑行数，数据组口帧数据头转换关系）
            CommonConstValue.Instance.ReceiverCardInstance.VarData.DisplayParam = receiveCard.VarData.DisplayParam;

            // 根据选中的模组类型 改变实际扫描逻辑行数 等信息 
            // 初始化cabinetconstruction的属性
            CommonConstValue.Instance.ReceiverCardInstance.UpdateRecivedCardParamByCabinetStruct();
            #endregion
            //-------------------------------------------

            // 网卡电压版本号初始化为 V5（自动，人工设置
            CommonConstValue.Instance.ReceiverCardInstance.FreqVersion = Common.Public.Enums.FreVerionEnum.V5;

            // 芯片列表
            if (CommonConstValue.Instance.ReceiverCardInstance.ChipList != null)
            {
                // Any chip list carried by the freshly loaded card is dropped. When
                // CreateUserControl is false the list stays null after Init returns.
                CommonConstValue.Instance.ReceiverCardInstance.ChipList = null;
            }

            // 不创建UI界面，返回
            if (false == CreateUserControl)
            {
                // Returning here leaves BindUserControl holding whatever control an earlier call
                // created.
                return;
            }

            //传入芯片类型--string
            var driverChipType = (string)(ModuleChipType)CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].DriverChipType;
            //传入解码芯片类型--int
            var decodeChipType = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].DecodeChipType;
            //创建芯片页面对象
            BindUserControl = ChipCommon.Factory.ChipFactoryHelper.CreateUserControl(driverChipType, decodeChipType.ToString(),
                    ChipCommon.Enums.TransferState.MonitorChip, out var _, true);
        }

        /// <summary>
        /// 用户控件
        /// </summary>
        public static ChipCommon.Interfaces.IChipUserControl BindUserControl;
    }
}
